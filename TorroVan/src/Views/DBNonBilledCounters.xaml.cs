/*
 * Hosts a page bound to a view model that loads its data when the page appears, but only while the
 * device reports internet access. The view model is disposed and unbound when the page disappears,
 * then rebuilt on the next appearance. Load failures and missing connectivity are reported through
 * a message service resolved from the dependency service.
 */
using TorroVan.ViewModels;
using CyveZo;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DBNonBilledCounters : ContentPage
    {
        DBNonBilledCountersViewModel _viewModel;
        /// <summary>
        /// Resolved once per page instance and used for every alert this page shows.
        /// </summary>
        private IMessageService _messageService = DependencyService.Get<IMessageService>();

        public DBNonBilledCounters()
        {
            InitializeComponent();
            this.BindingContext =  _viewModel = new DBNonBilledCountersViewModel();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.Dispose();
            BindingContext = null;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // A null context means OnDisappearing disposed the previous view model, so a
                    // fresh one is built before loading.
                    if (this.BindingContext == null)
                    {
                        this.BindingContext = _viewModel = new DBNonBilledCountersViewModel();
                    }
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return base.OnBackButtonPressed();
            }
            else
            {
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                // Returning true consumes the back press, which keeps the user on this page while
                // offline.
                return true;
            }
        }

        async void FilterReport_Clicked(object sender, EventArgs e)
        {
        }

        async void Filter_Ok_Clicked(object sender, EventArgs e)
        {
        }
    }
}
