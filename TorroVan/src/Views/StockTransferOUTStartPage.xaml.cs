/*
 * Entry page for outgoing stock transfers. It loads the view model's data when the page appears,
 * starts a new transfer, or opens the transfer selected in the list. Every action first checks for
 * internet access and shows a message instead when offline. The back button releases the view
 * model and leaves the page only when online.
 */
using TorroVan.ViewModels;
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferOUTStartPage : ContentPage
    {
        /// <summary>
        /// Resolved once when the page is constructed, and shared by every connectivity message on
        /// this page.
        /// </summary>
        IMessageService _messageService = DependencyService.Get<IMessageService>();
        StockTransferOUTViewModel _viewModel;
        public StockTransferOUTStartPage()
        {
            InitializeComponent();
            // The same instance is bound to the XAML and kept in a field, so OnAppearing and the
            // back button act on the data the page shows.
            BindingContext = _viewModel = new StockTransferOUTViewModel();
        }
        protected async override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        protected override async  void OnAppearing()
        {
            base.OnAppearing();
            // Only the full Internet access level counts as online; any other level takes the
            // offline branch.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Any exception from loading is reported as a connectivity problem and not
                    // rethrown.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception)
                {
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
                // The dispose, unbind and pop steps are queued on the main thread, so they run
                // after this method has already returned.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    _viewModel.Dispose();
                    BindingContext = null;
                    await Navigation.PopAsync();
                });
                return base.OnBackButtonPressed();
            }
            else
            {
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                // Returning true consumes the back press, so the page stays open while offline.
                return true;
            }
        }

        private async void New_Stock_Transfer_OUT_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The parameterless constructor opens the item search for a new transfer.
                    await Navigation.PushAsync(new StkTransferOutItemSearchPage());
                }
                catch (Exception)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void TapGestureStkTansferList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // A tap with nothing selected does nothing.
                if(ReportListView.SelectedItem !=null)
                {
                    ActivityIndicator showActivity = new ActivityIndicator
                    {
                        IsRunning = true,
                        Color = Color.Blue,
                    };
                    var selectedItem = (CyveZo.MobOnlineGetStockTransferOutListType)ReportListView.SelectedItem;
                    // The selected row's journal id is converted to int and passed so the search
                    // page opens that existing transfer.
                    await Navigation.PushAsync(new StkTransferOutItemSearchPage(Convert.ToInt32(selectedItem.StkJournalId)));
                    showActivity.IsRunning = false;
                }

            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
    }
}
