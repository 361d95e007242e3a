/*
 * Sets up the tabbed transactions page: loads its XAML, binds a new view model and sets the title.
 */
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
            InitializeComponent();
            // Each page instance gets its own view model.
            BindingContext = new CustomerTransactionViewModel();
            Title = $"Transactions";
        }
    }
}
