/*
 * Entry page for incoming stock transfers: it binds a StockTransferINViewModel, asks it to load
 * when the page appears, and opens StkTransferInItemSearchPage either empty for a new transfer or
 * with the journal id of a tapped row. Every action first checks that Connectivity reports
 * internet access and otherwise shows a "No Connectivity" alert. Leaving by the back button
 * disposes the view model and clears the binding before popping.
 */
#pragma warning disable CS0168
using CyveZo;
using TelmeVel;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using TorroVan.ViewModels;
using System.Net.Http;
using System.Net;
using System.Net.Http.Headers;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferINStartPage : ContentPage
    {
        /// <summary>
        /// Resolved from the Xamarin DependencyService when the page is built; every alert on this
        /// page goes through it.
        /// </summary>
        IMessageService _messageService = DependencyService.Get<IMessageService>();

        public StockTransferINStartPage()
        {
            InitializeComponent();
            // The same instance is kept in the field so OnAppearing can load it and the back
            // handler can dispose it.
            this.BindingContext = _viewModel = new StockTransferINViewModel();
        }
        StockTransferINViewModel _viewModel;
        protected async override void OnDisappearing()
        {
            base.OnDisappearing();
            
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Any exception from the load is reported as a connectivity problem, not
                    // rethrown.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception e)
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
                // Disposal and the pop are queued on the main thread, while the handler returns
                // the base result at once.
                MainThread.BeginInvokeOnMainThread(async () => {
                    _viewModel.Dispose();
                    this.BindingContext = null;
                    await Navigation.PopAsync();
                });
                return base.OnBackButtonPressed();
            }
            else
            {
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                // Returning true marks the back press as handled, so the page stays while offline.
                return true;
            }
        }
        private async void New_Stock_Transfer_IN_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                    try
                    {
                        await Navigation.PushAsync(new StkTransferInItemSearchPage());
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
                // A tap with no selected row does nothing.
                if (ReportListView.SelectedItem != null)
                {
                    var loadingIcon = new ActivityIndicator() { IsRunning = true, Color = Color.Blue };
                    var selected = ReportListView.SelectedItem as MobOnlineGetStockTransferInListType;
                    // The row's StkJournalId is converted to int to open that existing transfer.
                    await Navigation.PushAsync(new StkTransferInItemSearchPage(Convert.ToInt32(selected.StkJournalId)));
                    loadingIcon.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
    }
}
