/*
 * Hosts a Xamarin.Forms page whose data comes from a DBOverdueBillsViewModel kept in both a field
 * and BindingContext. The view model is disposed when the page hides and rebuilt when it shows
 * again. Data loads, and back navigation is allowed, only while the device reports internet
 * access.
 */
using CyveZo;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XForms = Xamarin.Forms;
using Xamarin.Essentials;
using TorroVan.ViewModels;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class DBOverdueBills : ContentPage
    {
        DBOverdueBillsViewModel _viewModel;
        IMessageService _messageService = DependencyService.Get<IMessageService>();

        public DBOverdueBills()
        {
            InitializeComponent();
            // Setting the field and BindingContext together makes both refer to the same instance.
            BindingContext = _viewModel = new DBOverdueBillsViewModel();
            
        }

        protected async override void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.Dispose();
            // Clearing BindingContext lets OnAppearing see that the disposed view model must be
            // replaced.
            BindingContext = null;
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    if (BindingContext == null)
                        BindingContext = _viewModel = new DBOverdueBillsViewModel();

                    // Any exception from this load is caught below and shown as a connectivity
                    // message.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception e1) { e1.ToString(); await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                return base.OnBackButtonPressed();
            else
            {
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                // Returning true consumes the back press, so the user stays on the page while
                // offline.
                return true;
            }

        }

        private async void FilterReport_Clicked(object sender, EventArgs e)
        {

        }

        private async void Filter_Ok_Clicked(object sender, EventArgs e)
        {

        }


    }
}
