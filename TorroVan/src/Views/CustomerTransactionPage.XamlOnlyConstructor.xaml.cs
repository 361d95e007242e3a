/*
 * Builds the tabbed customer transaction page from its compiled XAML markup through a
 * parameterless constructor.
 */
using TelmeVel;
using CyveZo;
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerTransactionPage : TabbedPage
    {
        public CustomerTransactionPage()
        {
            // Without this call, none of the elements declared in the page's XAML would be
            // created.
            InitializeComponent();
        }
    }
}
