/*
 * Loads and holds everything shown about one customer, keyed by CustomerId, which must be set
 * before loading starts. OnAppearing leads to LoadTransactionHistoryofCustomer, which starts five
 * server fetches at once, waits for all of them, and then copies each result into its bound
 * property: three recent-history lists, the full transaction history and the ledger record in
 * CustomerData. The Refresh commands re-run a single fetch and replace only that list. Each fetch
 * sets IsBusy around its call. If the fetch throws, it shows a connectivity message and returns
 * null, false or a blank record instead of rethrowing. GetLedgerInfo reshapes the loaded ledger
 * record into a LedgerInfoSalesVoucher.
 */
using TorroVan.Views;
using TelmeVel;
using CyveZo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorroVan.ViewModels
{
    public class CustomerTransactionViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Ledger id of the customer. Each customer-level GetData call below passes it, so it has
        /// to be assigned before OnAppearing or any Refresh command runs.
        /// </summary>
        private int _CustomerId;
        public int CustomerId
        {
            get => _CustomerId;
            set
            {
                _CustomerId = value;
                OnPropertyChanged("CustomerId");
            }
        }
        /// <summary>
        /// Starts as a blank instance so bindings and GetLedgerInfo have an object before loading.
        /// It is replaced by the result of LoadCustomerInformation, which can be null when the
        /// server returns no row.
        /// </summary>
        private GetLedgerIdInfoForSalesType _CustomerData = new GetLedgerIdInfoForSalesType();
        public GetLedgerIdInfoForSalesType CustomerData
        {
            get => _CustomerData;
            set
            {
                _CustomerData = value;
                OnPropertyChanged("CustomerData");
            }
        }
        /// <summary>
        /// Each history list is replaced as a whole through its setter rather than edited in place,
        /// so the setter's change notice is what makes the view rebind to the new collection.
        /// </summary>
        private ObservableCollection<TransactionHistoryType> _CustomerTransactionHistory = new ObservableCollection<TransactionHistoryType>();
        public ObservableCollection<TransactionHistoryType> CustomerTransactionHistory
        {
            get => _CustomerTransactionHistory;
            set
            {
                _CustomerTransactionHistory = value;
                OnPropertyChanged("CustomerTransactionHistory");
            }
        }
        private ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType> _CustomerRecentBillingHistory = new ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType>();
        public ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType> CustomerRecentBillingHistory
        {
            get => _CustomerRecentBillingHistory;
            set
            {
                _CustomerRecentBillingHistory = value;
                OnPropertyChanged("CustomerRecentBillingHistory");
            }
        }
        private ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType> _CustomerRecentOrderHistory = new ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType>();
        public ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType> CustomerRecentOrderHistory
        {
            get => _CustomerRecentOrderHistory;
            set
            {
                _CustomerRecentOrderHistory = value;
                OnPropertyChanged("CustomerRecentOrderHistory");
            }
        }
        private ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType> _CustomerRecentCollectionHistory = new ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType>();
        public ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType> CustomerRecentCollectionHistory
        {
            get => _CustomerRecentCollectionHistory;
            set
            {
                _CustomerRecentCollectionHistory = value;
                OnPropertyChanged("CustomerRecentCollectionHistory");
            }
        }

        /// <summary>
        /// Selection targets for the order, bill and receipt lists. They start as blank instances
        /// and are set through the base class SetProperty.
        /// </summary>
        private MobOnlineGetCustomerWiseOrderSummaryType _SelectedOrder = new MobOnlineGetCustomerWiseOrderSummaryType();
        public MobOnlineGetCustomerWiseOrderSummaryType SelectedOrder
        {
            get => _SelectedOrder;
            set => SetProperty(ref _SelectedOrder, value);
        }


        private MobOnlineGetCustomerWiseBillSummaryType _SelectedBill = new MobOnlineGetCustomerWiseBillSummaryType();
        public MobOnlineGetCustomerWiseBillSummaryType SelectedBill
        {
            get => _SelectedBill;
            set => SetProperty(ref _SelectedBill, value);
        }

        private MobOnlineGetCustomerWiseReceiptsSummaryType _SelectedReceipt = new MobOnlineGetCustomerWiseReceiptsSummaryType();
        public MobOnlineGetCustomerWiseReceiptsSummaryType SelectedReceipt
        {
            get => _SelectedReceipt;
            set => SetProperty(ref _SelectedReceipt, value);
        }

        /// <summary>
        /// Each read of this getter builds a new Command. The Action wraps an async lambda, so
        /// Execute returns at the first await and the refresh carries on afterwards.
        /// </summary>
        public Command RefreshBillingHistoryCommand
        {
            get
            {
                return new Command(new Action(async () => { await RefreshCustomerRecentBillingHistory().ConfigureAwait(false); }));
            }
        }
        public Command RefreshOrderHistoryCommand
        {
            get
            {
                return new Command(new Action(async () => { await RefreshCustomerRecentOrderHistory().ConfigureAwait(false); }));
            }
        }
        public Command RefreshCollectionHistoryCommand
        {
            get
            {
                return new Command(new Action(async () => { await RefreshCustomerRecentCollectionHistory().ConfigureAwait(false); }));
            }
        }
        public CustomerTransactionViewModel()
        {
            Title = "Outlet Information";
        }
        public LedgerInfoSalesVoucher GetLedgerInfo()
        {
            LedgerInfoSalesVoucher Ret = new LedgerInfoSalesVoucher()
            {
                LedgerId = CustomerId,
                LedgerName = CustomerData.LedgerName,
                Address = CustomerData.Add1,
                Tin = CustomerData.TinNo,
                BillWiseCreditLimit = Convert.ToDouble(CustomerData.BillWiseCreditLimit),
                BillWiseCreditDays = CustomerData.BillWiseCreditDays,
                OverallCreditLimit = Convert.ToDouble(CustomerData.OverallCreditLimit),
                MaxNoOfPendingBills = CustomerData.MaxNoOfPendingBills,
                SeriesWiseBlocking = CustomerData.SeriesWiseBlocking,
                BalAmt = Convert.ToDouble(CustomerData.BalAmt),

                PriceListId = CustomerData.PriceListId,
                PriceListName = CustomerData.PriceListName,
                PendingBillCount = CustomerData.PendingBillCount,
                PendingBillDayCount = CustomerData.PendingBillDayCount,
                BillAmt = Convert.ToDouble(CustomerData.BalAmt),

                SalesBillSeries = CustomerData.SalesBillSeries,
                PurchaseBillSeries = CustomerData.PurchaseBillSeries,
                CustomerEmail = CustomerData.EmailId,
                IsGSTRegistered = CustomerData.IsGSTRegistered
            };
            return Ret;
        }
        /// <summary>
        /// Entry point used by OnAppearing; it only forwards to LoadTransactionHistoryofCustomer.
        /// </summary>
        public async Task LoadCustomerData()
        {
            await LoadTransactionHistoryofCustomer().ConfigureAwait(false);
        }
        public async Task LoadTransactionHistoryofCustomer()
        {
            // Each fetch starts as soon as it is added, so all five run concurrently. The
            // positions in this list are relied on below, where tasks[0] to tasks[4] are cast back
            // to their result types. Adding, removing or reordering an entry here must be matched
            // there, or the cast throws InvalidCastException.
            List<Task> tasks = new List<Task>();
            tasks.Add(LoadCustomerBillingHistory());
            tasks.Add(LoadCustomerOrderHistory());
            tasks.Add(LoadCustomerReceiptHistory());
            tasks.Add(LoadCustomerTransactionHistory());
            tasks.Add(LoadCustomerInformation());

            // Waiting on all tasks first means every .Result below reads a finished task and does
            // not block. Each loader catches its own fetch error, so a failed call arrives here as
            // a null result rather than a faulted task.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            // Because of ConfigureAwait(false), these assignments can run on a thread-pool thread
            // rather than the one that called. A failed fetch passes null into LoadCollection
            // here.
            CustomerRecentBillingHistory = await LoadCollection<MobOnlineGetCustomerWiseBillSummaryType>(((Task<IAsyncEnumerable<MobOnlineGetCustomerWiseBillSummaryType>>)tasks[0]).Result).ConfigureAwait(false);
            CustomerRecentOrderHistory = await LoadCollection<MobOnlineGetCustomerWiseOrderSummaryType>(((Task<IAsyncEnumerable<MobOnlineGetCustomerWiseOrderSummaryType>>)tasks[1]).Result).ConfigureAwait(false);
            CustomerRecentCollectionHistory = await LoadCollection<MobOnlineGetCustomerWiseReceiptsSummaryType>(((Task<IAsyncEnumerable<MobOnlineGetCustomerWiseReceiptsSummaryType>>)tasks[2]).Result).ConfigureAwait(false);
            CustomerTransactionHistory = await LoadCollection<TransactionHistoryType>(((Task<IAsyncEnumerable<TransactionHistoryType>>)tasks[3]).Result).ConfigureAwait(false);
            // CustomerData is set last. After a failed fetch it is the blank record made in
            // LoadCustomerInformation; after an empty reply it is null from FirstOrDefaultAsync.
            CustomerData = ((Task<GetLedgerIdInfoForSalesType>)tasks[4]).Result;
        }
        /// <summary>
        /// The three Refresh methods repeat one fetch and replace only the matching list, leaving
        /// the other lists and CustomerData untouched.
        /// </summary>
        public async Task RefreshCustomerRecentBillingHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseBillSummaryType> Items = await LoadCustomerBillingHistory().ConfigureAwait(false);
            CustomerRecentBillingHistory = await LoadCollection<MobOnlineGetCustomerWiseBillSummaryType>(Items).ConfigureAwait(false);
        }
        public async Task RefreshCustomerRecentOrderHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseOrderSummaryType> Items = await LoadCustomerOrderHistory().ConfigureAwait(false);
            CustomerRecentOrderHistory = await LoadCollection<MobOnlineGetCustomerWiseOrderSummaryType>(Items).ConfigureAwait(false);
        }
        public async Task RefreshCustomerRecentCollectionHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseReceiptsSummaryType> Items = await LoadCustomerReceiptHistory().ConfigureAwait(false);
            CustomerRecentCollectionHistory = await LoadCollection<MobOnlineGetCustomerWiseReceiptsSummaryType>(Items).ConfigureAwait(false);
        }
        /// <summary>
        /// Pattern shared by the loaders below: IsBusy is raised before the call and cleared in
        /// finally. Any exception from the fetch is caught, a connectivity message is shown, and
        /// the initial value (null here) is returned.
        /// </summary>
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerWiseBillSummaryType>> LoadCustomerBillingHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseBillSummaryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerWiseBillSummary<MobOnlineGetCustomerWiseBillSummaryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerWiseOrderSummaryType>> LoadCustomerOrderHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseOrderSummaryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerWiseOrderSummary<MobOnlineGetCustomerWiseOrderSummaryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerWiseReceiptsSummaryType>> LoadCustomerReceiptHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseReceiptsSummaryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerWiseReceiptsSummary<MobOnlineGetCustomerWiseReceiptsSummaryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        private async Task<GetLedgerIdInfoForSalesType> LoadCustomerInformation()
        {
            GetLedgerIdInfoForSalesType Dat = new GetLedgerIdInfoForSalesType();
            IsBusy = true;
            try
            {
                // Two awaits: the first yields the query result as an async sequence, the second
                // takes its first element, or null if the sequence is empty.
                Dat = await (await GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(CustomerId).ConfigureAwait(false)).FirstOrDefaultAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Dat;
        }
        private async Task<IAsyncEnumerable<TransactionHistoryType>> LoadCustomerTransactionHistory()
        {
            IAsyncEnumerable<TransactionHistoryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.TransactionHistory<TransactionHistoryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerPendingSalesOrderType>> LoadOpenOrderHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerPendingSalesOrderType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerPendingSalesOrder<MobOnlineGetCustomerPendingSalesOrderType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        /// <summary>
        /// Asks the server to refill the order cart from order SalesOrderId. The reply is a string,
        /// and only a case-insensitive "true" (e.g. "True" or "TRUE") gives true; any other text
        /// gives false. A null reply throws inside the try, so it ends in the message and false.
        /// </summary>
        private async Task<Boolean> LoadOrderCartFromPreviousOrder(int SalesOrderId)
        {
            Boolean Ret = false;
            IsBusy = true;
            try
            {
                String UI = await GetData.LoadOrderCartFromPreviousOrder<String>(SalesOrderId).ConfigureAwait(false);
                if (UI.ToUpper() == "TRUE")
                {
                    Ret = true;
                }
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        /// <summary>
        /// Same reply handling as LoadOrderCartFromPreviousOrder, but keyed by CustomerId instead
        /// of a previous order.
        /// </summary>
        public async Task<Boolean> LoadOrderCartAutoGenerate()
        {
            Boolean Ret = false;
            IsBusy = true;
            try
            {
                String UI = await GetData.LoadOrderCartAutoGenerate<String>(CustomerId).ConfigureAwait(false);
                if (UI.ToUpper() == "TRUE")
                {
                    Ret = true;
                }
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        /// <summary>
        /// Bill counterpart of LoadOrderCartFromPreviousOrder, keyed by the previous SalesId.
        /// </summary>
        private async Task<Boolean> LoadBillCartFromPreviousBill(int SalesId)
        {
            Boolean Ret = false;
            IsBusy = true;
            try
            {
                String UI = await GetData.LoadBillCartFromPreviousBill<String>(SalesId).ConfigureAwait(false);
                if (UI.ToUpper() == "TRUE")
                {
                    Ret = true;
                }
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        /// <summary>
        /// Bill counterpart of LoadOrderCartAutoGenerate, keyed by CustomerId.
        /// </summary>
        public async Task<Boolean> LoadBillCartAutoGenerate()
        {
            Boolean Ret = false;
            IsBusy = true;
            try
            {
                String UI = await GetData.LoadBillCartAutoGenerate<String>(CustomerId).ConfigureAwait(false);
                if (UI.ToUpper() == "TRUE")
                {
                    Ret = true;
                }
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        /// <summary>
        /// Raises IsBusy before the first loader does, then loads everything; clearing it is left
        /// to the loaders' finally blocks.
        /// </summary>
        public async Task OnAppearing()
        {
            IsBusy = true;
            await LoadCustomerData().ConfigureAwait(false);
        }
        /// <summary>
        /// No property checks are made for this view model.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
