/*
 * Builds the orders report page, whose layout comes from XAML compiled at build time and loaded in
 * the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using TorroVan.Services;
using System.Linq.Expressions;
using Xamarin.Forms.PlatformConfiguration;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptOrdersPage : ContentPage
    {
        public RptOrdersPage()
        {
            // Loads the XAML layout; elements named in it remain null until this runs.
            InitializeComponent();
        }
    }
}
