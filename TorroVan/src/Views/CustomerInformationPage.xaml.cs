/*
 * Shows a customer's information page bound to a CustomerInformationViewModel, and checks that
 * Connectivity.NetworkAccess is Internet before each network action. The constructors set item
 * templates on two list views and make a new view model the binding context. OnAppearing then asks
 * the view model to load its data. The new-order and receipt buttons push OrderItemSearchPage or
 * CollectionEntryPage with the view model's ledger info. The pending-orders button loads orders
 * into a popup, and tapping a selected order opens OrderItemSearchPage by its sales order id.
 * Going back online disposes the view model before the page is popped.
 */
using TorroVan.ViewModels;
using CyveZo;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerInformationPage : ContentPage
    {
        /// <summary>
        /// Resolved once, when the page is created, and used for the connectivity and error
        /// dialogs.
        /// </summary>
        readonly IMessageService _messageService = DependencyService.Get<IMessageService>();
        private CustomerInformationViewModel _viewModel;

        public CustomerInformationPage()
        {
            InitializeComponent();
            TransactionHistoryListView.ItemTemplate = CreateOrderHistoryItemTemplate();
            OrderHistoryListView.ItemTemplate = new DataTemplate(CreatePendingSalesOrderItem);
            BindingContext = _viewModel = new CustomerInformationViewModel();
        }

        /// <summary>
        /// Runs the same setup as the parameterless constructor, then gives the already-bound view
        /// model its CustomerId before OnAppearing runs.
        /// </summary>
        public CustomerInformationPage(int _CustomerId)
        {
            InitializeComponent();
            TransactionHistoryListView.ItemTemplate = CreateOrderHistoryItemTemplate();
            OrderHistoryListView.ItemTemplate = new DataTemplate(CreatePendingSalesOrderItem);
            BindingContext = _viewModel = new CustomerInformationViewModel();
            _viewModel.CustomerId = _CustomerId;
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Any exception from the load shows the same connectivity message, whatever
                    // its cause. With ConfigureAwait(false), code after the await may resume off
                    // the UI thread.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        /// <summary>
        /// Online, the disposal and pop are queued on the main thread, and the base result is
        /// returned. Offline, returning true consumes the back press, so the page stays.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {

                    // The view model is disposed and the binding context cleared, so the bindings
                    // no longer point at the disposed model when the page is popped.
                    _viewModel.Dispose();
                    BindingContext = null;
                    await Navigation.PopAsync();

                });
                return base.OnBackButtonPressed();

            }
            else
            {
                // Not awaited, because OnBackButtonPressed must return a bool synchronously.
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {

        }

        private async void New_Order_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                try
                {
                    await Navigation.PushAsync(new OrderItemSearchPage(_viewModel.GetLedgerInfo()));
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void Receipt_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {

                    await Navigation.PushAsync(new CollectionEntryPage(_viewModel.GetLedgerInfo()));
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }

            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void Return_Clicked(object sender, EventArgs e)
        {
        }

        private void OrderHistory_Ok_Clicked(object sender, EventArgs e)
        {
            // Hiding the popup is the only effect. No data in the view model is changed.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpPendingOrder.IsVisible = false;
            });
        }

        private async void PendingOrders_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                // Because of ConfigureAwait(false), the popup may be shown from a background
                // thread, so its visibility is set through BeginInvokeOnMainThread.
                await _viewModel.LoadCustomerPendingOrderData().ConfigureAwait(false);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PopUpPendingOrder.IsVisible = true;
                });
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                // A tap with no selected item does nothing.
                if (OrderHistoryListView.SelectedItem != null)
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator
                    {
                        IsRunning = true,
                        Color = Color.Blue
                    };

                    // The cast requires the selected item to be a
                    // MobOnlineGetCustomerPendingSalesOrderType. Any other item type throws
                    // InvalidCastException.
                    _viewModel.SelectedOrder = (MobOnlineGetCustomerPendingSalesOrderType)OrderHistoryListView.SelectedItem;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        PopUpPendingOrder.IsVisible = false;
                    });

                    // Convert.ToInt32 throws OverflowException if SalesOrderId is outside the
                    // Int32 range.
                    await Navigation.PushAsync(new OrderItemSearchPage(Convert.ToInt32( _viewModel.SelectedOrder.SalesOrderId)));
                    activityIndicator.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
    }
}
