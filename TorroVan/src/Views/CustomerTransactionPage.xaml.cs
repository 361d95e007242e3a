/*
 * Shows one customer's transaction history on a tabbed page with lists of bills, orders and
 * receipts, and opens the pages that create or open those documents. The constructor creates the
 * view model and makes it the binding context, and OnAppearing hands loading over to it. Each
 * button and tap handler first checks Connectivity.NetworkAccess for Internet; without it, the
 * handler shows a "No Connectivity" message and stays on this page. New documents start from the
 * ledger info returned by the view model's GetLedgerInfo, while tapping an order or bill row opens
 * that existing document by its id.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using TorroVan.ViewModels;
using CyveZo;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerTransactionPage : TabbedPage
    {
        /// <summary>
        /// The same instance is the BindingContext, so the handlers below read the customer id,
        /// ledger info and selected rows from the object the lists are bound to.
        /// </summary>
        private CustomerTransactionViewModel _viewModel;


        /// <summary>
        /// Resolved through DependencyService in each constructor and used only to show
        /// connectivity messages.
        /// </summary>
        private readonly IMessageService _messageService;
        /// <summary>
        /// CustomerId is not set here, so it keeps whatever value the view model starts with.
        /// </summary>
        public CustomerTransactionPage()
        {
            InitializeComponent();
            this._messageService = DependencyService.Get<IMessageService>();
            BindingContext = _viewModel = new CustomerTransactionViewModel();
        }
        /// <summary>
        /// The customer id is set after the view model is created and before the page appears, so
        /// the view model's OnAppearing, called when the page appears, loads that customer.
        /// </summary>
        public CustomerTransactionPage(int _CustomerId)
        {
            InitializeComponent();
            this._messageService = DependencyService.Get<IMessageService>();
            BindingContext = _viewModel = new CustomerTransactionViewModel();
            _viewModel.CustomerId= _CustomerId;
        }

        /// <summary>
        /// Tab selections are cleared on leaving so that tapping the same row again on return
        /// counts as a new selection.
        /// </summary>
        protected async override void OnDisappearing()
        {
            SalesReportListView.SelectedItem = null;
            OrderReportListView.SelectedItem = null;
            ReceiptReportListView.SelectedItem = null;
        }
        protected async override void OnAppearing()
        {
            // With ConfigureAwait(false), any code added after this await may resume off the UI
            // thread and would need MainThread to touch the page.
            await _viewModel.OnAppearing().ConfigureAwait(false);
        }
        protected override bool OnBackButtonPressed()
        {
            // Online, the press returns the base result at once, while disposal and the pop are
            // queued on the main thread; offline, the press is swallowed and a message is shown.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                MainThread.BeginInvokeOnMainThread(async () => {
                    // The view model is disposed before BindingContext is cleared, and both happen
                    // on the main thread because changing the binding context updates bound UI.
                    _viewModel.Dispose();
                    BindingContext = null;
                    await Navigation.PopAsync();
                });
                return base.OnBackButtonPressed();
            }
            else
            {
                _messageService.ShowAsync("No Connectivity","DormeFen");
                // Returning true tells Xamarin.Forms the back press was handled, so the page stays
                // open while offline.
                return true;
            }
        }
        private async void New_Receipt_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Any exception from building the ledger info, constructing the page or
                    // pushing it is reported as a connectivity problem.
                    await Navigation.PushAsync(new CollectionEntryPage(_viewModel.GetLedgerInfo()));
                }
                catch(Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                }
            }
            else
            {
                
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void Customer_Information_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The customer information page receives only the id, not the ledger info.
                    await Navigation.PushAsync(new CustomerInformationPage(_viewModel.CustomerId));
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void New_Order_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // A new order uses the ledger-info constructor of OrderItemSearchPage, whereas
                    // tapping an order row uses its integer-id constructor.
                    await Navigation.PushAsync(new OrderItemSearchPage(_viewModel.GetLedgerInfo()));
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void New_Bill_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The same false second argument is passed when a bill row is tapped; its
                    // meaning is decided by BillItemSearchPage.
                    await Navigation.PushAsync(new BillItemSearchPage(_viewModel.GetLedgerInfo(), false));
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void TapGestureOrderList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // A tap that arrives while nothing is selected in the list does nothing.
                if (OrderReportListView.SelectedItem != null)
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                    // The cast requires every item in this list to be a
                    // MobOnlineGetCustomerWiseOrderSummaryType; an item of another type throws
                    // here, and this handler has no try block.
                    _viewModel.SelectedOrder = (MobOnlineGetCustomerWiseOrderSummaryType)OrderReportListView.SelectedItem;
                    // Convert.ToInt32 turns the stored id into an int, so an id of 42 opens order
                    // 42, and a null id becomes 0.
                    await Navigation.PushAsync(new OrderItemSearchPage(Convert.ToInt32(_viewModel.SelectedOrder.SalesOrderId)));
                    activityIndicator.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void TapGestureReceiptList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (ReceiptReportListView.SelectedItem != null)
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator
                    {
                        IsRunning = true,
                        Color = Color.Blue
                    };
                    // A receipt tap only records the selection in the view model; unlike orders
                    // and bills, it opens no page.
                    _viewModel.SelectedReceipt = (MobOnlineGetCustomerWiseReceiptsSummaryType)ReceiptReportListView.SelectedItem;
                    activityIndicator.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void TapGestureBillList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (SalesReportListView.SelectedItem != null)
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator
                    {
                        IsRunning = true,
                        Color = Color.Blue
                    };
                    // The cast requires each item in the sales list to be a
                    // MobOnlineGetCustomerWiseBillSummaryType.
                    _viewModel.SelectedBill = (MobOnlineGetCustomerWiseBillSummaryType)SalesReportListView.SelectedItem;
                    // SalesId goes through Convert.ToInt32 in the same way as the order id, so a
                    // null id becomes 0.
                    await Navigation.PushAsync(new BillItemSearchPage(Convert.ToInt32(_viewModel.SelectedBill.SalesId), false));
                    activityIndicator.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void Auto_Generate_Order_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The view model fills the order cart first; if that throws, the push is
                    // skipped and the connectivity message is shown.
                    await _viewModel.LoadOrderCartAutoGenerate();
                    await Navigation.PushAsync(new OrderItemSearchPage(_viewModel.GetLedgerInfo()));
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }
        private async void Auto_Generate_Bill_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The bill cart is filled before the push in the same way, and a failure in
                    // either call shows the same message.
                    await _viewModel.LoadBillCartAutoGenerate();
                    await Navigation.PushAsync(new BillItemSearchPage(_viewModel.GetLedgerInfo(), false));
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }

    }
}
