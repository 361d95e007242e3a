/*
 * Backs a customer screen that comes before billing. A customer is chosen from a route list
 * narrowed by typed text, or found through a privilege card code. Then, keyed by CustomerId, the
 * view model loads that customer's ledger info, bill, order, receipt and transaction history, and
 * pending orders through GetData, and publishes each result into bindable properties that raise
 * change notifications. CustomerId is the shared key every load and cart method reads, so it must
 * be set before LoadCustomerData runs. A separate path fills lookup lists for a new-customer form
 * and autofills its address from GSTIN and PIN code lookups. PrintLedgerStatement writes a
 * statement PDF that is then printed or opened. Most load methods catch their own failures, show a
 * connectivity message and return null, false or a default object.
 */
using TelmeVel;
using TelmeVel.DataModels;
using TelmeVel.GeneralClasses;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.ViewModels
{
    public class POSBillingStartPageViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Service taken from shared static state when the view model is built; only ValidateGSTIN
        /// and ValidatePINCode use it.
        /// </summary>
        private VASServices _VASData = HorizonMainClass.VASData;

        #region "Declarations"
        private string _CustomerPrivilageCardCode = string.Empty;
        private int _PendingOrderCount = 0;
        private int _PendingBillCount = 0;
        /// <summary>
        /// Starts at 1; it is sent when fetching the route customer list and copied into
        /// NewCustomer.RouteID by NewCustomerLoad.
        /// </summary>
        private int _RouteId = 1;
        /// <summary>
        /// Until a customer is picked or found by privilege card, every history, cart and
        /// ledger-info call sends this starting id.
        /// </summary>
        private int _CustomerId = 24; // Walkin Customer Id - 24 
        private bool _SearchWithCustomerName = false;
        private bool _SearchWithCustomerPhoneNumber = true;

        /// <summary>
        /// Both dates start at construction time, so an unchanged range asks for a single-day
        /// statement.
        /// </summary>
        private DateTime _LedgerStatementFromDate = DateTime.Now;
        private DateTime _LedgerStatementToDate = DateTime.Now;

        /// <summary>
        /// Only SearchPrivilageCusatomer sets these, from the card lookup's point balance and point
        /// value.
        /// </summary>
        private double _PrivilagePoints = 0.00;
        private double _PrivilageValue = 0.00;

        private ObservableCollection<MobOnlineGetRouteCustomerListType> _CustomerList = new ObservableCollection<MobOnlineGetRouteCustomerListType>();
        /// <summary>
        /// The four lookup lists start from HorizonMainClass.PlaceholderList and hold it until
        /// LoadLists replaces each one with server data.
        /// </summary>
        private ObservableCollection<GetInv_Name_Id_ListType> _AreaList = HorizonMainClass.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _CustomerCategoryList = HorizonMainClass.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _CustomerGroupList = HorizonMainClass.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _StateList = HorizonMainClass.PlaceholderList;
        
        /// <summary>
        /// Starts as an empty object so GetLedgerInfo and bindings have something to read before
        /// LoadTransactionHistoryofCustomer assigns the loaded record.
        /// </summary>
        private GetLedgerIdInfoForSalesType _CustomerData = new GetLedgerIdInfoForSalesType();

        private ObservableCollection<TransactionHistoryType> _CustomerTransactionHistory = new ObservableCollection<TransactionHistoryType>();
        private ObservableCollection<MobOnlineGetCustomerPendingSalesOrderType> _CustomerPendingOrder = new ObservableCollection<MobOnlineGetCustomerPendingSalesOrderType>();

        private ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType> _CustomerRecentBillingHistory = new ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType>();
        private ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType> _CustomerRecentOrderHistory = new ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType>();
        private ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType> _CustomerRecentCollectionHistory = new ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType>();
        
        /// <summary>
        /// The three selections start as empty objects, not null, so bindings that read them before
        /// any pick do not see null.
        /// </summary>
        private MobOnlineGetCustomerWiseOrderSummaryType _SelectedOrder = new MobOnlineGetCustomerWiseOrderSummaryType();
        private MobOnlineGetCustomerWiseBillSummaryType _SelectedBill = new MobOnlineGetCustomerWiseBillSummaryType();
        private MobOnlineGetCustomerWiseReceiptsSummaryType _SelectedReceipt = new MobOnlineGetCustomerWiseReceiptsSummaryType();
        /// <summary>
        /// Null until NewCustomerLoad runs. The Selected* getters fall back to id 1 while it is
        /// null, but their setters write into it directly and so need it to exist.
        /// </summary>
        private LedgersViewModel _NewCustomer;
        #endregion
        /// <summary>
        /// Plain auto-property: changing it raises no change notification, unlike the other public
        /// properties here.
        /// </summary>
        public bool isPopupActive { get; set; }
        /// <summary>
        /// The card code that SearchPrivilageCusatomer sends to the privilege lookup.
        /// </summary>
        public string CustomerPrivilageCardCode
        {
            get => _CustomerPrivilageCardCode;
            set
            {
                _CustomerPrivilageCardCode = value;
                OnPropertyChanged(nameof(CustomerPrivilageCardCode));
            }
        }
        public int RouteId
        {
            get => _RouteId;
            set
            {
                _RouteId = value;
                OnPropertyChanged(nameof(RouteId));
            }
        }
        public bool SearchWithCustomerName
        {
            get => _SearchWithCustomerName;
            set
            {
                _SearchWithCustomerName = value;
                OnPropertyChanged(nameof(SearchWithCustomerName));
            }
        }
        public bool SearchWithCustomerPhoneNumber
        {
            get => _SearchWithCustomerPhoneNumber;
            set
            {
                _SearchWithCustomerPhoneNumber = value;
                OnPropertyChanged(nameof(SearchWithCustomerPhoneNumber));
            }
        }
        /// <summary>
        /// Setting this does not reload anything; callers must run LoadCustomerData or a refresh
        /// afterwards to show the new customer's data.
        /// </summary>
        public int CustomerId
        {
            get => _CustomerId;
            set
            {
                _CustomerId = value;
                OnPropertyChanged(nameof(CustomerId));
            }
        }
        public double PrivilagePoints
        {
            get => _PrivilagePoints;
            set
            {
                _PrivilagePoints = value;
                OnPropertyChanged(nameof(PrivilagePoints));
            }
        }
        public double PrivilageValue
        {
            get => _PrivilageValue;
            set
            {
                _PrivilageValue = value;
                OnPropertyChanged(nameof(PrivilageValue));
            }
        }
        public int PendingOrderCount
        {
            get => _PendingOrderCount;
            set
            {
                _PendingOrderCount = value;
                OnPropertyChanged(nameof(PendingOrderCount));
            }
        }
        public int PendingBillCount
        {
            get => _PendingBillCount;
            set
            {
                _PendingBillCount = value;
                OnPropertyChanged(nameof(PendingBillCount));
            }
        }
        /// <summary>
        /// Replaced as the last step of LoadTransactionHistoryofCustomer; it can become null when
        /// the ledger query returns no rows.
        /// </summary>
        public GetLedgerIdInfoForSalesType CustomerData
        {
            get => _CustomerData;
            set
            {
                _CustomerData = value;
                OnPropertyChanged(nameof(CustomerData));
            }
        }
        public ObservableCollection<TransactionHistoryType> CustomerTransactionHistory
        {
            get => _CustomerTransactionHistory;
            set
            {
                _CustomerTransactionHistory = value;
                OnPropertyChanged(nameof(CustomerTransactionHistory));
            }
        }
        public ObservableCollection<MobOnlineGetCustomerPendingSalesOrderType> CustomerPendingOrder
        {
            get => _CustomerPendingOrder;
            set
            {
                _CustomerPendingOrder = value;
                OnPropertyChanged(nameof(CustomerPendingOrder));
            }
        }
        public ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType> CustomerRecentBillingHistory
        {
            get => _CustomerRecentBillingHistory;
            set
            {
                _CustomerRecentBillingHistory = value;
                OnPropertyChanged(nameof(CustomerRecentBillingHistory));
            }
        }
        public ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType> CustomerRecentOrderHistory
        {
            get => _CustomerRecentOrderHistory;
            set
            {
                _CustomerRecentOrderHistory = value;
                OnPropertyChanged(nameof(CustomerRecentOrderHistory));
            }
        }
        public ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType> CustomerRecentCollectionHistory
        {
            get => _CustomerRecentCollectionHistory;
            set
            {
                _CustomerRecentCollectionHistory = value;
                OnPropertyChanged(nameof(CustomerRecentCollectionHistory));
            }
        }

        public ObservableCollection<GetInv_Name_Id_ListType> AreaList
        {
            get => _AreaList;
            set
            {
                _AreaList = value;
                OnPropertyChanged(nameof(AreaList));
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> CustomerCategoryList
        {
            get => _CustomerCategoryList;
            set
            {
                _CustomerCategoryList = value;
                OnPropertyChanged(nameof(CustomerCategoryList));
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> CustomerGroupList
        {
            get => _CustomerGroupList;
            set
            {
                _CustomerGroupList = value;
                OnPropertyChanged(nameof(CustomerGroupList));
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> StateList
        {
            get => _StateList;
            set
            {
                _StateList = value;
                OnPropertyChanged(nameof(StateList));
            }
        }
        public LedgersViewModel NewCustomer
        {
            get => _NewCustomer;
            set
            {
                _NewCustomer = value;
                OnPropertyChanged(nameof(NewCustomer));
            }
        }
        /// <summary>
        /// The getter passes StateList and the new customer's StateId (or 1 while NewCustomer is
        /// null) to GetSelectedObject. The setter stores the id that SetSelectedObject takes from
        /// the picked item. ValidateGSTIN writes StateId directly and then raises this property's
        /// change so the picker re-reads it.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedState
        {
            get => GetSelectedObject(StateList, NewCustomer == null ? 1 : NewCustomer.StateId);
            set
            {
                NewCustomer.StateId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedState));
            }
        }
        /// <summary>
        /// Same lookup and write-back pattern as SelectedState, using AreaList and
        /// NewCustomer.AreaId.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedArea
        {
            get => GetSelectedObject(AreaList, NewCustomer == null ? 1 : NewCustomer.AreaId);
            set
            {
                NewCustomer.AreaId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedArea));
            }
        }
        /// <summary>
        /// Same pattern, using CustomerCategoryList and NewCustomer.CustCatID.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedCustomerCategory
        {
            get => GetSelectedObject(CustomerCategoryList, NewCustomer == null ? 1 : NewCustomer.CustCatID);
            set
            {
                NewCustomer.CustCatID = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedCustomerCategory));
            }
        }
        /// <summary>
        /// Same pattern, using CustomerGroupList and NewCustomer.CustGroupID.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedCustomerGroup
        {
            get => GetSelectedObject(CustomerGroupList, NewCustomer == null ? 1 : NewCustomer.CustGroupID);
            set
            {
                NewCustomer.CustGroupID = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedCustomerGroup));
            }
        }

        /// <summary>
        /// The list shown on screen. FilterItems replaces it with a new collection built from
        /// SourceData, so it can be a subset of the last load.
        /// </summary>
        public ObservableCollection<MobOnlineGetRouteCustomerListType> CustomerList
        {
            get => _CustomerList;
            set
            {
                _CustomerList = value;
                OnPropertyChanged(nameof(CustomerList));
            }
        }
        public DateTime LedgerStatementFromDate
        {
            get => _LedgerStatementFromDate;
            set
            {
                _LedgerStatementFromDate = value;
                OnPropertyChanged(nameof(LedgerStatementFromDate));
            }
        }
        public DateTime LedgerStatementToDate
        {
            get => _LedgerStatementToDate;
            set
            {
                _LedgerStatementToDate = value;
                OnPropertyChanged(nameof(LedgerStatementToDate));
            }
        }

        /// <summary>
        /// Unfiltered copy of the last route customer load. FilterItems always filters from here
        /// rather than from CustomerList, so widening a search brings back items that a narrower
        /// one hid.
        /// </summary>
        private List<MobOnlineGetRouteCustomerListType> SourceData { get; set; }
        public IList<MobOnlineGetRouteCustomerListType> EmptyCustomerList { get; private set; }

        #region "Command Objects"

        /// <summary>
        /// Unlike the order, bill and receipt selections, this one starts null.
        /// </summary>
        private MobOnlineGetRouteCustomerListType _SelectedCustomer;

        /// <summary>
        /// These three use SetProperty, which holds the field assignment and change notification
        /// that the properties above write out by hand.
        /// </summary>
        public MobOnlineGetCustomerWiseOrderSummaryType SelectedOrder
        {
            get => _SelectedOrder;
            set => SetProperty(ref _SelectedOrder, value);
        }
        public MobOnlineGetCustomerWiseBillSummaryType SelectedBill
        {
            get => _SelectedBill;
            set => SetProperty(ref _SelectedBill, value);
        }
        public MobOnlineGetCustomerWiseReceiptsSummaryType SelectedReceipt
        {
            get => _SelectedReceipt;
            set => SetProperty(ref _SelectedReceipt, value);
        }
        public MobOnlineGetRouteCustomerListType SelectedCustomer
        {
            get => _SelectedCustomer;
            set
            {
                SetProperty(ref _SelectedCustomer, value, nameof(SelectedCustomer));
            }
        }

        /// <summary>
        /// Each read of these properties builds a new Command. Because of ConfigureAwait(false),
        /// work after the awaits, including the property setters that raise notifications, may
        /// continue on a thread-pool thread.
        /// </summary>
        public Command LoadCustomerCommand { get => new Command(async () => await LoadCustomerList().ConfigureAwait(false)); }
        public Command RefreshBillingHistoryCommand { get => new Command(async () => await RefreshCustomerRecentBillingHistory().ConfigureAwait(false)); }
        public Command RefreshOrderHistoryCommand { get => new Command(async () => await RefreshCustomerRecentOrderHistory().ConfigureAwait(false)); }
        public Command RefreshCollectionHistoryCommand { get => new Command(async () => await RefreshCustomerRecentCollectionHistory().ConfigureAwait(false)); }

        /// <summary>
        /// Passes the command parameter string straight to FilterItems.
        /// </summary>
        public ICommand FilterCommand { get => new Command<string>(FilterItems); }

        #endregion
        /// <summary>
        /// Only sets the page title; nothing loads until a command, LoadCustomerData or
        /// NewCustomerLoad is invoked.
        /// </summary>
        public POSBillingStartPageViewModel()
        {
            Title = "Customer Information";
        }

        /// <summary>
        /// Copies the currently loaded CustomerData plus CustomerId into a sales voucher ledger
        /// header. Nothing is fetched here, so the result is only as current as the last
        /// LoadCustomerData. CustomerData must not be null when this is called.
        /// </summary>
        public LedgerInfoSalesVoucher GetLedgerInfo()
        {
            // A price list id of 0 is sent as 1, so a ledger always carries a price list. BillAmt
            // takes the balance.
            return new LedgerInfoSalesVoucher()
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
                PriceListId = CustomerData.PriceListId == 0 ? 1 : CustomerData.PriceListId,
                PriceListName = CustomerData.PriceListName,
                PendingBillCount = CustomerData.PendingBillCount,
                PendingBillDayCount = CustomerData.PendingBillDayCount,
                BillAmt = Convert.ToDouble(CustomerData.BalAmt),
                SalesBillSeries = CustomerData.SalesBillSeries,
                PurchaseBillSeries = CustomerData.PurchaseBillSeries,
                CustomerEmail = CustomerData.EmailId,
                IsGSTRegistered = CustomerData.IsGSTRegistered
            };
        }
        /// <summary>
        /// Fetches pending sales orders for CustomerId and turns the result into the
        /// CustomerPendingOrder collection through LoadCollection.
        /// </summary>
        public async Task LoadCustomerPendingOrderData()
        {
            CustomerPendingOrder = await LoadCollection(await LoadOpenOrderHistory().ConfigureAwait(false)).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts the five fetches together. Their results are read back by position and cast, so
        /// the Add order is a contract: 0 bills, 1 orders, 2 receipts, 3 transactions, 4 ledger
        /// info. Reordering one side without the other makes the as-cast yield null and throw.
        /// </summary>
        public async Task LoadTransactionHistoryofCustomer()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(LoadCustomerBillingHistory());
            tasks.Add(LoadCustomerOrderHistory());
            tasks.Add(LoadCustomerReceiptHistory());
            tasks.Add(LoadCustomerTransactionHistory());
            tasks.Add(LoadCustomerInformation());
            // Awaiting WhenAll first means every .Result below is already complete and does not
            // block. Each loader catches its own exceptions, so a failed fetch arrives here as
            // null or a default value rather than faulting WhenAll.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            CustomerRecentBillingHistory = await LoadCollection((tasks[0] as Task<IAsyncEnumerable<MobOnlineGetCustomerWiseBillSummaryType>>).Result).ConfigureAwait(false);
            CustomerRecentOrderHistory = await LoadCollection((tasks[1] as Task<IAsyncEnumerable<MobOnlineGetCustomerWiseOrderSummaryType>>).Result).ConfigureAwait(false);
            CustomerRecentCollectionHistory = await LoadCollection((tasks[2] as Task<IAsyncEnumerable<MobOnlineGetCustomerWiseReceiptsSummaryType>>).Result).ConfigureAwait(false);
            CustomerTransactionHistory = await LoadCollection((tasks[3] as Task<IAsyncEnumerable<TransactionHistoryType>>).Result).ConfigureAwait(false);
            // Assigned after the four collections, so bindings to CustomerData update last.
            CustomerData = (tasks[4] as Task<GetLedgerIdInfoForSalesType>).Result;
        }

        /// <summary>
        /// These three refresh one history list each for the current CustomerId and back the
        /// Refresh*HistoryCommand properties.
        /// </summary>
        public async Task RefreshCustomerRecentBillingHistory()
        {
            CustomerRecentBillingHistory = await LoadCollection(await LoadCustomerBillingHistory().ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task RefreshCustomerRecentOrderHistory()
        {
            CustomerRecentOrderHistory = await LoadCollection(await LoadCustomerOrderHistory().ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task RefreshCustomerRecentCollectionHistory()
        {
            CustomerRecentCollectionHistory = await LoadCollection(await LoadCustomerReceiptHistory().ConfigureAwait(false)).ConfigureAwait(false);
        }

        #region "Load Methods"

        /// <summary>
        /// Pattern shared by the loaders below: set IsBusy, fetch by CustomerId, on any exception
        /// show the connectivity message and return null, and always clear IsBusy in finally. When
        /// these loaders run concurrently, the first one to finish clears IsBusy for all of them.
        /// </summary>
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerWiseBillSummaryType>> LoadCustomerBillingHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseBillSummaryType> Ret = null;
            IsBusy = true;
            try { Ret = await GetData.MobOnlineGetCustomerWiseBillSummary<MobOnlineGetCustomerWiseBillSummaryType>(CustomerId).ConfigureAwait(false); }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Order summary variant of the shared loader pattern; it returns null on failure.
        /// </summary>
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerWiseOrderSummaryType>> LoadCustomerOrderHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseOrderSummaryType> Ret = null;
            IsBusy = true;
            try { Ret = await GetData.MobOnlineGetCustomerWiseOrderSummary<MobOnlineGetCustomerWiseOrderSummaryType>(CustomerId).ConfigureAwait(false); }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Receipt summary variant of the shared loader pattern; it returns null on failure.
        /// </summary>
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerWiseReceiptsSummaryType>> LoadCustomerReceiptHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerWiseReceiptsSummaryType> Ret = null;
            IsBusy = true;
            try { Ret = await GetData.MobOnlineGetCustomerWiseReceiptsSummary<MobOnlineGetCustomerWiseReceiptsSummaryType>(CustomerId).ConfigureAwait(false); }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Starts from a new empty object, so an exception returns that empty object. A successful
        /// query with no rows returns null, because FirstOrDefaultAsync yields the default value on
        /// an empty sequence.
        /// </summary>
        private async Task<GetLedgerIdInfoForSalesType> LoadCustomerInformation()
        {
            GetLedgerIdInfoForSalesType Dat = new GetLedgerIdInfoForSalesType();
            IsBusy = true;
            try { Dat = await (await GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(CustomerId).ConfigureAwait(false)).FirstOrDefaultAsync().ConfigureAwait(false); }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Dat;
        }
        /// <summary>
        /// Transaction history variant of the shared loader pattern; it returns null on failure.
        /// </summary>
        private async Task<IAsyncEnumerable<TransactionHistoryType>> LoadCustomerTransactionHistory()
        {
            IAsyncEnumerable<TransactionHistoryType> Ret = null;
            IsBusy = true;
            try { Ret = await GetData.TransactionHistory<TransactionHistoryType>(CustomerId).ConfigureAwait(false); }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Pending sales order variant, used only through LoadCustomerPendingOrderData.
        /// </summary>
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerPendingSalesOrderType>> LoadOpenOrderHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerPendingSalesOrderType> Ret = null;
            IsBusy = true;
            try { Ret = await GetData.MobOnlineGetCustomerPendingSalesOrder<MobOnlineGetCustomerPendingSalesOrderType>(CustomerId).ConfigureAwait(false); }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }

        /// <summary>
        /// The server answers with a string. Upper-casing it before comparing makes "true", "True"
        /// and "TRUE" all count as success, and any other text gives false. A null answer throws at
        /// ToUpper, which the catch turns into the connectivity message and false.
        /// </summary>
        private async Task<bool> LoadOrderCartFromPreviousOrder(int SalesOrderId)
        {
            bool Ret = false;
            IsBusy = true;
            try
            {
                var _data = await GetData.LoadOrderCartFromPreviousOrder<string>(SalesOrderId).ConfigureAwait(false);
                if (_data.ToUpper() == "TRUE") Ret = true;
            }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Same string check as the previous-order loader, but keyed by CustomerId rather than a
        /// document id.
        /// </summary>
        public async Task<bool> LoadOrderCartAutoGenerate()
        {
            bool Ret = false;
            IsBusy = true;
            try
            {
                var _data = await GetData.LoadOrderCartAutoGenerate<string>(CustomerId).ConfigureAwait(false);
                if (_data.ToUpper() == "TRUE") Ret = true;
            }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Bill-side twin of LoadOrderCartFromPreviousOrder, keyed by the earlier sales id.
        /// </summary>
        private async Task<bool> LoadBillCartFromPreviousBill(int SalesId)
        {
            bool Ret = false;
            IsBusy = true;
            try
            {
                var _data = await GetData.LoadBillCartFromPreviousBill<string>(SalesId).ConfigureAwait(false);
                if (_data.ToUpper() == "TRUE") Ret = true;
            }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Bill-side twin of LoadOrderCartAutoGenerate, keyed by CustomerId.
        /// </summary>
        public async Task<bool> LoadBillCartAutoGenerate()
        {
            bool Ret = false;
            IsBusy = true;
            try
            {
                var _data = await GetData.LoadBillCartAutoGenerate<string>(CustomerId).ConfigureAwait(false);
                if (_data.ToUpper() == "TRUE") Ret = true;
            }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// Unlike the other loaders there is no try/catch here, so lookup or conversion errors
        /// reach the caller and IsBusy is not touched. Only the first returned row is used: the
        /// loop returns true after loading that customer's data. A null or empty result returns
        /// false and leaves CustomerId unchanged.
        /// </summary>
        public async Task<bool> SearchPrivilageCusatomer()
        {
            // The is var pattern binds the awaited result and null-checks it in a single
            // condition.
            if (await GetData.GetCustomerPrivilageInfo<GetCustomerPrivilageInfoType>(CustomerPrivilageCardCode).ConfigureAwait(false) is var CustomerPrivilageData && CustomerPrivilageData != null)
            {
                await foreach (var d in CustomerPrivilageData)
                {
                    // CustomerId is set before LoadCustomerData, because every loader inside it
                    // reads CustomerId.
                    CustomerId = Convert.ToInt32(d.ledgerId);
                    PrivilagePoints = Convert.ToDouble(d.PrivilagePointsBalance);
                    PrivilageValue = Convert.ToDouble(d.PointValue);
                    await LoadCustomerData().ConfigureAwait(false);
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region New Customer
        /// <summary>
        /// The lists load first so the pickers have items before the new form exists. RouteID is
        /// assigned after LoadDefaults, so the current route is kept even if the defaults set one.
        /// </summary>
        public async Task NewCustomerLoad()
        {
            await LoadLists().ConfigureAwait(false);

            NewCustomer = new LedgersViewModel("frmCustomer");
            await NewCustomer.LoadDefaults().ConfigureAwait(false);
            NewCustomer.RouteID = RouteId;
        }
        /// <summary>
        /// Fetches the four lookup kinds at once, each with all numeric arguments 0. Results are
        /// read back by index in the same order as the Add calls. There is no try/catch, so any
        /// failed fetch faults WhenAll and the exception reaches the caller.
        /// </summary>
        public async Task LoadLists()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Area", 0, 0, 0, 0));
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustCat", 0, 0, 0, 0));
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustGroup", 0, 0, 0, 0));
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("State", 0, 0, 0, 0));
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            AreaList = await LoadCollection((tasks[0] as Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>).Result).ConfigureAwait(false);
            CustomerCategoryList = await LoadCollection((tasks[1] as Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>).Result).ConfigureAwait(false);
            CustomerGroupList = await LoadCollection((tasks[2] as Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>).Result).ConfigureAwait(false);
            StateList = await LoadCollection((tasks[3] as Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>).Result).ConfigureAwait(false);
        }
        #endregion

        /// <summary>
        /// Contains no await, so it completes synchronously; it only sets IsBusy and loads nothing.
        /// </summary>
        public async Task OnAppearing()
        {
            IsBusy = true;
        }

        /// <summary>
        /// Sequential: the full history and ledger-info load finishes before the pending orders are
        /// fetched.
        /// </summary>
        public async Task LoadCustomerData()
        {
            await LoadTransactionHistoryofCustomer().ConfigureAwait(false);
            await LoadCustomerPendingOrderData().ConfigureAwait(false);
        }

        /// <summary>
        /// The same fetched sequence is enumerated twice, once for the shown list and once for the
        /// filter copy. When the fetch fails and _Dat is null, SourceData becomes null and
        /// FilterItems then does nothing.
        /// </summary>
        private async Task LoadCustomerList()
        {
            var _Dat = await ExecuteLoadRouteCustomerIdList("Customer").ConfigureAwait(false);
            this.CustomerList = await LoadCollection(_Dat).ConfigureAwait(false);
            this.SourceData = _Dat == null ? null : await _Dat.ToListAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Only the argument "Customer" triggers a fetch; any other value returns null without
        /// calling the server.
        /// </summary>
        private async Task<IAsyncEnumerable<MobOnlineGetRouteCustomerListType>> ExecuteLoadRouteCustomerIdList(string ListParam)
        {
            IAsyncEnumerable<MobOnlineGetRouteCustomerListType> Ret = null;
            IsBusy = true;
            try
            {
                if (ListParam == "Customer") { Ret = await GetData.MobOnlineGetRouteCustomerList<MobOnlineGetRouteCustomerListType>(RouteId).ConfigureAwait(false); }
            }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }
        /// <summary>
        /// The minimum search length grows with list size: under 100 items it is 1, under 500 it is
        /// 2, under 1000 it is 3, under 3000 it is 4, otherwise 5. For example, with 750 customers,
        /// "ab" leaves the shown list as it was, while "abc" filters it. An empty string restores
        /// the full list. The filter is expected to be non-null, since null passes the empty-string
        /// test and reaches filter.Length.
        /// </summary>
        public void FilterItems(string filter)
        {
            if (SourceData == null) return;
            int dataItems = SourceData.Count;
            int SearchTxtCharLimit = 0;
            if (dataItems < 100) { SearchTxtCharLimit = 1; }
            else if (dataItems < 500) { SearchTxtCharLimit = 2; }
            else if (dataItems < 1000) { SearchTxtCharLimit = 3; }
            else if (dataItems < 3000) { SearchTxtCharLimit = 4; }
            else { SearchTxtCharLimit = 5; }

            if (filter != "")
            {
                if (filter.Length >= SearchTxtCharLimit)
                {
                    // string.Contains(string) compares ordinally, so matching is case-sensitive
                    // against whatever Util.Listname returns for the typed text.
                    var FilterData = SourceData.Where(SearchStrItem => SearchStrItem.ListName.Contains(Util.Listname(filter))).ToList();
                    CustomerList = new ObservableCollection<MobOnlineGetRouteCustomerListType>(FilterData);
                }
            }
            else { CustomerList = new ObservableCollection<MobOnlineGetRouteCustomerListType>(SourceData); }
        }

        /// <summary>
        /// Fills the new customer from a GSTIN lookup and returns true only when the lookup gives a
        /// row with a non-empty LegalName. Any exception, including a null GSTIN reaching
        /// Regex.Match, shows the connectivity message and returns false.
        /// </summary>
        public async Task<bool> ValidateGSTIN()
        {
            bool Ret = false;
            VASFetch_GSTIN_InfoType _Dat = new VASFetch_GSTIN_InfoType();
            List<VASFetch_GSTIN_InfoType> _DatFullData = new List<VASFetch_GSTIN_InfoType>();
            IsBusy = true;
            try
            {
                // Shape check: 2 digits, 5 letters, 4 digits, 1 letter, 1 character from 1-9 or a
                // letter, a literal Z, then 1 letter or digit. "29ABCDE1234F1Z5" passes. The
                // pattern has no anchors, so Match also succeeds when that shape appears inside
                // longer text.
                Regex regex = new Regex("[0-9]{2}[a-zA-Z]{5}[0-9]{4}[a-zA-Z]{1}[1-9A-Za-z]{1}[Z]{1}[0-9a-zA-Z]{1}");

                if (regex.Match(NewCustomer.GSTIN).Success)
                {
                    _Dat = (await _VASData.Fetch_GSTIN_Info(NewCustomer.GSTIN).ConfigureAwait(false)).FirstOrDefault();

                    // Acceptance depends on LegalName, but the ledger name below is taken from
                    // TradeName.
                    if (_Dat != null && _Dat.LegalName.Length > 0)
                    {
                        NewCustomer.LedgerName = _Dat.TradeName;
                        NewCustomer.Add1 = _Dat.Add1;
                        NewCustomer.Add2 = _Dat.Add2;
                        NewCustomer.Add3 = _Dat.Add3;
                        NewCustomer.Add4 = _Dat.Add4;
                        NewCustomer.PinCode = Convert.ToString(_Dat.AddrPncd);
                        NewCustomer.StateName = _Dat.StateName;
                        // StateId is set directly rather than through SelectedState, so no picker
                        // notification fires until the next line raises one.
                        NewCustomer.StateId = _Dat.StateId;

                        this.OnPropertyChanged(nameof(SelectedState));
                        Ret = true;
                    }
                }
            }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }

        /// <summary>
        /// Sends PinCode without any format check. On a hit with a non-empty post office name, it
        /// overwrites Add2–Add4, including values ValidateGSTIN may have written. Failures show the
        /// connectivity message and return false.
        /// </summary>
        public async Task<bool> ValidatePINCode()
        {
            bool Ret = false;
            VASFetch_PINCODE_InfoType _Dat = new VASFetch_PINCODE_InfoType();
            List<VASFetch_PINCODE_InfoType> _DatFullData = new List<VASFetch_PINCODE_InfoType>();
            IsBusy = true;
            try
            {
                _Dat = (await _VASData.Fetch_PINCODE_Info(NewCustomer.PinCode).ConfigureAwait(false)).FirstOrDefault();

                if (_Dat != null && _Dat.PostOfficeName.Length > 0)
                {
                    NewCustomer.Add2 = _Dat.PostOfficeName;
                    NewCustomer.Add3 = _Dat.District;
                    NewCustomer.Add4 = _Dat.Region;
                    Ret = true;
                }
            }
            catch (Exception) { await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            finally { IsBusy = false; }
            return Ret;
        }

        /// <summary>
        /// This method is use to print ledger statement of selected customer
        /// </summary>
        /// <returns></returns>
        public async Task PrintLedgerStatement()
        {
            //Instanciate dependancy service for open pdf file service
            IOpenPDFFileService objOpenPDF = DependencyService.Get<IOpenPDFFileService>();
            //Instanciate dependancy service for print
            IPrintService objPrint = DependencyService.Get<IPrintService>();

            //Get the current date as string
            String strDate = Regex.Replace(DateTime.Now.ToString("MM/dd/yyyy"), "[^0-9]", "");

            //Prepare a pdf file path 
            string PDFPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), HorizonMainClass.CompanyInfo.FirmName + "_" + strDate + "_StockReport" + ".PDF");

            //Create byte 
            byte[] arrData = null;

            //Create model class for report params
            PrintLedgerStatementProperties objrptLdgrStatementProperties = new PrintLedgerStatementProperties();
            // The report uses the current date range and CustomerId, so these must be set before
            // printing. The file name is built from the firm name and the date as eight digits in
            // month-day-year order. Any existing file with that name is deleted even when no bytes
            // come back. The PDF is sent to the printer only when the mode string is exactly "BT
            // PRINTER"; otherwise it is opened.
            objrptLdgrStatementProperties.RptFromDate = LedgerStatementFromDate;
            objrptLdgrStatementProperties.RptToDate = LedgerStatementToDate;
            objrptLdgrStatementProperties.BusinessInfo = HorizonMainClass.CompanyInfo;
            objrptLdgrStatementProperties.LedgerId = CustomerId;
            //Get File in Byte From DB
            arrData = await GetData.PrintLedgerStatement_GetReportPdf(objrptLdgrStatementProperties).ConfigureAwait(false);

            //check if pdf file already exist in selected folder
            if (File.Exists(PDFPath))
            {
                //Delete pdf if file already exist
                File.Delete(PDFPath);
            }
            //Check if the pdf file data in byte type is not null
            if (arrData != null)
            {
                //Write all byte to PDF at specfied file path
                File.WriteAllBytes(PDFPath, arrData);
                //Check the selected printing mode
                if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER")
                {
                    //Print pdf
                    objPrint.PrintPdfFromFile(PDFPath);
                }
                else//open pdf in specified path
                    objOpenPDF.OpenSavedPDFFile(PDFPath);
            }
        }
        /// <summary>
        /// Overrides the base hook with an empty body, so this view model adds no property
        /// validation.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
