/*
 * Parameterless constructor of a XAML-compiled page that builds the page's controls and sets
 * nothing else.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StkTransferInItemSearchPage : ContentPage
    {
        public StkTransferInItemSearchPage()
        {
            // Named elements from the XAML stay null until this call creates them.
            InitializeComponent();
        }
    }
}
