/*
 * Drives an item-picking screen for building or editing a sales bill: it pulls a priced item list
 * from a remote data source, filters it by search text, stock, category and cart membership, and
 * keeps each list row's quantity and flags in step with the lines of the current SalesMaster.
 * SourceData holds the last fetched list and ItemList is the filtered copy shown to the view;
 * LoadItemList fills both, while UpdateItemList and FilterItems refilter SourceData without going
 * back to the server. Adding, changing or removing a bill line also writes that line to a
 * server-side cart keyed by CustomerId and ItemId, and LoadItemCart reads that cart back into a
 * new bill. CustomerId, PriceListId and GodownId are the keys for every fetch, so the constructors
 * and load methods set them before any list is loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Windows.Input;
using CyveZo;
using TorroVan.ViewModels;
using System.Data;
using TelmeVel.DataModels;
using Xamarin.Essentials;

namespace TorroVan.ViewModels
{
    /// <summary>
    /// IsBusy, Title, SetProperty, OnPropertyChanged and _messageServiceVM are not declared in this
    /// class and are used as inherited members.
    /// </summary>
    public class BillItemSearchViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Holds the unfiltered result of the last LoadItemList fetch. FilterItems searches it by
        /// ListName, and UpdateItemList replaces it with its own filtered, cart-marked version.
        /// </summary>
        private List<MobOnlineGetItemListWithPriceType> SourceData { get; set; } = new List<MobOnlineGetItemListWithPriceType>();
        public bool CounterMode { get; set; }

        public string SelectedCustomerMessage { get; private set; }

        public IList<MobOnlineGetItemListWithPriceType> EmptyItemList { get; private set; }

        /// <summary>
        /// Filled by LoadLists from the "ICat" name/id list; ItemCategory_Filter reads each entry's
        /// IsSelected flag when EnableCategoryFilter is on.
        /// </summary>
        private ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _ItemCategoryList = new ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
        public ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> ItemCategoryList
        {
            get { return _ItemCategoryList; }
            set { _ItemCategoryList = value; OnPropertyChanged("ItemCategoryList"); }
        }

        /// <summary>
        /// True while QuickLoadItem or UpdateUnit works on a line that is already in the bill;
        /// AppendItemToBill checks it to choose between adding SalesBillItem as a new line and only
        /// refreshing totals.
        /// </summary>
        private bool _ItemEditMode = false;
        private LedgerInfoSalesVoucher LedgerInfo = null;
        private bool _StepperReceiveInput = true;
        /// <summary>
        /// LoadItemList, UpdateItemList and FilterItems clear this while ItemList is being rebuilt
        /// and set it again afterwards; LoadItemList also sets it in its finally block, so a failed
        /// fetch there does not leave it false.
        /// </summary>
        public bool StepperReceiveInput
        {
            get { return _StepperReceiveInput; }
            set { _StepperReceiveInput = value; OnPropertyChanged("StepperReceiveInput"); }
        }

        /// <summary>
        /// Counter shown in SelectedCustomerMessage; it starts at 1, grows by one on each run of
        /// ItemSelectionChangedCommand and is never reset.
        /// </summary>
        private int selectionCount = 1;
        /// <summary>
        /// This starting value holds only until a constructor or load method copies a ledger id in;
        /// the parameterless constructor keeps it.
        /// </summary>
        private int _CustomerId = 24;
        
        /// <summary>
        /// Ledger key sent with every item-list, history, tax and cart call, so changing it points
        /// all later cart reads, saves and deletes at that ledger's lines.
        /// </summary>
        public int CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; OnPropertyChanged("CustomerId"); }
        }

        public bool ItemEditMode
        {
            get { return _ItemEditMode; }
            set { _ItemEditMode = value; OnPropertyChanged("ItemEditMode"); }
        }
        /// <summary>
        /// Copied from the device defaults when the instance is built; later changes to those
        /// defaults do not reach an existing instance.
        /// </summary>
        private int _GodownId = HorizonMainClass.DeviceAppDefaults.GodownId;

        public int GodownId
        {
            get { return _GodownId; }
            set { _GodownId = value; OnPropertyChanged("GodownId"); }
        }

        /// <summary>
        /// Stays 1 until a constructor, ConvertOrder or LoadBill copies the ledger's price list in.
        /// </summary>
        private int _PriceListId = 1;

        public int PriceListId
        {
            get { return _PriceListId; }
            set { _PriceListId = value; OnPropertyChanged("PriceListId"); }
        }

        private string _ItemFilterString = string.Empty;

        /// <summary>
        /// Setting the search text only raises a change notification; the list is filtered by it
        /// only when FilterCommand or LoadItemList runs.
        /// </summary>
        public string ItemFilterString
        {
            get { return _ItemFilterString; }
            set
            {
                _ItemFilterString = value;
                OnPropertyChanged("ItemFilterString");
            }
        }

        private SalesMaster _SalesBillData;
        /// <summary>
        /// NewInvoice, ConvertOrder and LoadBill replace this with a new instance, so any reference
        /// taken before those calls points at the old bill.
        /// </summary>
        public SalesMaster SalesBillData
        {
            get { return _SalesBillData; }
            set { SetProperty(ref _SalesBillData, value); }
        }

        private MobOnlineGetItemListWithPriceType _SelectedItem = new MobOnlineGetItemListWithPriceType();
        private SalesItemsViewModel _SelectedSalesBillItem = new SalesItemsViewModel();
        private SalesItemsViewModel _SalesBillItem = new SalesItemsViewModel();

        /// <summary>
        /// The line currently open for entry: LoadItem fills it from the server, LoadItemForEdit
        /// and QuickLoadItem point it at an existing bill line, and AppendItemToBill commits it.
        /// </summary>
        public SalesItemsViewModel SalesBillItem { get { return _SalesBillItem; } set { _SalesBillItem = value; OnPropertyChanged("SalesBillItem"); } }

        private ObservableCollection<MobOnlineGetItemListWithPriceType> _ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>();
        /// <summary>
        /// Rows bound to the view. In this class the collection is only ever replaced, never added
        /// to or removed from, though QuickLoadItem and UpdateUnit change fields of its rows in
        /// place.
        /// </summary>
        public ObservableCollection<MobOnlineGetItemListWithPriceType> ItemList
        {
            get { return _ItemList; }
            set { _ItemList = value; OnPropertyChanged("ItemList"); }
        }

        public Command<GetInv_Name_Id_ListType> ItemTapped { get; }
        /// <summary>
        /// Starts a fresh bill for the given ledger: the SalesMaster is built from the ledger and
        /// the device defaults, and the ledger's id and price list become the keys for later
        /// fetches. Lists and cart lines are loaded only when NewBill is called.
        /// </summary>
        public BillItemSearchViewModel(LedgerInfoSalesVoucher _LedgerInfo) : base()
        {
            Title = "Add Product";

            try
            {
                LedgerInfo = _LedgerInfo;
                SalesBillData = new SalesMaster(_LedgerInfo, HorizonMainClass.DeviceAppDefaults);
                CustomerId = _LedgerInfo.LedgerId;
                PriceListId = _LedgerInfo.PriceListId;
            }
            catch (Exception er) { throw; }
        }

        /// <summary>
        /// Leaves SalesBillData null until NewInvoice, ConvertOrder or LoadBill creates it; while
        /// it is null, MarkItemsInCurrentBill passes rows through unmarked.
        /// </summary>
        public BillItemSearchViewModel() : base()
        {
            Title = "Add Product";
        }

        /// <summary>
        /// Wraps an existing bill; the bill's LedgerInfo has to be set, because the price list is
        /// read from it here.
        /// </summary>
        public BillItemSearchViewModel(SalesMaster _BillForEdit)
        {
            Title = "Edit Bill";
            SalesBillData = _BillForEdit;
            CustomerId = SalesBillData.LedgerId;
            PriceListId = SalesBillData.LedgerInfo.PriceListId;
        }

        #region "Public Funcs"

        /// <summary>
        /// Replaces the bill with a fresh one for the given ledger and then runs NewBill.
        /// CustomerId and PriceListId are not changed here, so they keep the values a constructor
        /// or an earlier load left.
        /// </summary>
        public async Task NewInvoice(LedgerInfoSalesVoucher _LedgerInfo)
        {
            LedgerInfo = _LedgerInfo;
            SalesBillData = new SalesMaster(_LedgerInfo, HorizonMainClass.DeviceAppDefaults);
            await NewBill().ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches a server-rendered PDF of the saved bill and either sends it to the print service
        /// or opens it in a viewer, depending on the device's printing mode. Nothing is done for a
        /// bill with SalesId 0.
        /// </summary>
        public async Task PrintInvoice()
        {
            IOpenPDFFileService _PDFOpener = DependencyService.Get<IOpenPDFFileService>();
            IPrintService _Printing = DependencyService.Get<IPrintService>();
            // One fixed file name in the documents folder, so each print overwrites the file from
            // the previous one.
            string PDFPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "InvoicePrint.PDF");
            byte[] Ret = null;

            if (SalesBillData.SalesId != 0)
            {
                // The bill's id and trimmed series select the transaction to render; Series has to
                // be non-null because Trim is called on it.
                GetTransactionPrintPDFType para = new GetTransactionPrintPDFType()
                {
                    BusinessInfo = HorizonMainClass.CompanyInfo,
                    PrintTitle = "SALES INVOICE",
                    TransactionCode = 1,
                    TransactionId = SalesBillData.SalesId,
                    TransactionSeries = SalesBillData.Series.Trim()
                };
                Ret = await GetData.PrintManager_GetTransactionPDF(para).ConfigureAwait(false);

                // The old file is deleted before the result is checked, so a null render leaves no
                // earlier PDF in place to be opened.
                if (System.IO.File.Exists(PDFPath))
                {
                    System.IO.File.Delete(PDFPath);
                }

                if (Ret != null)
                {
                    System.IO.File.WriteAllBytes(PDFPath, Ret);
                    // Only the exact text "BT PRINTER" selects direct printing; every other mode
                    // opens the saved file.
                    if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER")
                    {
                        _Printing.PrintPdfFromFile(PDFPath);
                    }
                    else
                    {
                        _PDFOpener.OpenSavedPDFFile(PDFPath);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the bill defaults, the cart reload and the category load together and finishes
        /// when all three have; an exception from any of them surfaces from this await.
        /// </summary>
        public async Task NewBill()
        {
            await Task.WhenAll(new List<Task>()
            {
                SalesBillData.LoadNewBillDefaults(retainNar:false),
                LoadItemCart(),
                LoadLists()
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds a new bill from the device defaults and converts the order into it. CustomerId
        /// and PriceListId are read only after all three tasks finish, because the converted bill
        /// supplies them.
        /// </summary>
        public async Task ConvertOrder(int OrderId)
        {
            SalesBillData = new SalesMaster(HorizonMainClass.DeviceAppDefaults);

            await Task.WhenAll(new List<Task>()
            {
                SalesBillData.LoadNewBillDefaults(retainNar:false),
                SalesBillData.ConvertOrderToBill(OrderId, false),
                LoadLists()
            }).ConfigureAwait(false);

            CustomerId = SalesBillData.LedgerId;
            PriceListId = SalesBillData.LedgerInfo.PriceListId;
        }

        /// <summary>
        /// Opens a saved bill for editing. InCartItemsOnly and ZeroStockItems stay set after the
        /// load, so later refilters also keep to the bill's lines until they are cleared.
        /// </summary>
        public async Task LoadBill(int _SalesId)
        {
            SalesBillData = new SalesMaster(_SalesId);
            InCartItemsOnly = true;
            ZeroStockItems = true;

            await Task.WhenAll(new List<Task>()
            {
                SalesBillData.LoadBill(false),
                LoadLists()
            }).ConfigureAwait(false);

            CustomerId = SalesBillData.LedgerId;
            PriceListId = SalesBillData.LedgerInfo.PriceListId;
            // The list is loaded again once the lines are in, so the filters above show just them.
            await LoadItemList().ConfigureAwait(false);
        }

        /// <summary>
        /// Refreshes the category list only when the device reports internet access; otherwise it
        /// shows a message and returns, leaving the old list in place. A failed fetch gives a null
        /// result, and that null is passed on to LoadCollection.
        /// </summary>
        public async Task LoadLists()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await _messageServiceVM.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }

            try
            {
                ItemCategoryList = await LoadCollection(await ExecuteLoadNameIdList("ICat").ConfigureAwait(false)).ConfigureAwait(false);
            }
            catch (Exception e1) { throw; }
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Reads the cart saved on the server for this customer, price list and godown, adds its
        /// lines to the bill and refilters the current list. Errors are logged and shown as a
        /// connectivity message instead of being thrown, so NewBill still completes when the cart
        /// call fails.
        /// </summary>
        private async Task LoadItemCart()
        {
            try
            {
                List<SalesItemsViewModel> itemsTemp = null;
                itemsTemp = await GetItemInfoCartItems().ConfigureAwait(false);
                if (itemsTemp != null)
                {
                    SalesBillData.AddItems(itemsTemp);
                    // UpdateItemList does nothing while SourceData is empty, so on a fresh
                    // instance this call only adds the lines.
                    await UpdateItemList().ConfigureAwait(false);
                }
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1);
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
        }
        /// <summary>
        /// Fetches a name/id list by its code with all four numeric arguments set to 0. IsBusy is
        /// cleared in finally even when the call fails, and the method then returns null after
        /// showing a message.
        /// </summary>
        private async Task<IAsyncEnumerable<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>> ExecuteLoadNameIdList(string ListParam)
        {
            IAsyncEnumerable<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>(ListParam, 0, 0, 0, 0).ConfigureAwait(false);
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1);
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        /// <summary>
        /// Refilters the held list without a server call; when SourceData is empty nothing has
        /// loaded yet, and ItemList is left unchanged.
        /// </summary>
        private async Task UpdateItemList()
        {
            if (SourceData.Count > 0)
            {
                StepperReceiveInput = false;
                // The query is lazy, and ToListAsync runs it again on its own, so when the bill
                // has lines the join builds separate row objects for SourceData and for whatever
                // LoadCollection produced.
                IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat = ApplyFilters_Formatting(SourceData.ToAsyncEnumerable());
                ItemList = await LoadCollection(_Dat).ConfigureAwait(false);
                // SourceData is narrowed to the filtered rows here, so rows dropped by the stock,
                // category or cart filters stay out of later FilterItems searches until
                // LoadItemList fetches again.
                SourceData = await _Dat.ToListAsync().ConfigureAwait(false);
                StepperReceiveInput = true;
            }
        }
        /// <summary>
        /// Fetches the item list from the server, keeps it in SourceData and shows its filtered
        /// part in ItemList. Only one source is used: the customer's non-billed items take
        /// priority, then the customer's top-billed items, then the full price list.
        /// </summary>
        private async Task LoadItemList()
        {
            IsBusy = true;
            int SCLen = 0;
            int Limiter = 0;
            try
            {
                StepperReceiveInput = false;
                // Clears the selection before the list changes; the SelectedItem setter also calls
                // OnItemSelected.
                SelectedItem = new MobOnlineGetItemListWithPriceType();

                IAsyncEnumerable<MobOnlineGetItemListWithPriceType> Temp0 = null;
                if (NonBilledItems)
                {
                    Temp0 = await GetData.MobOnlineGetCustomerNonBilledItemListWithPrice<MobOnlineGetItemListWithPriceType>(PriceListId, CustomerId, GodownId).ConfigureAwait(false);
                }
                else if (TopBilledItems)
                {
                    // This query takes no price list, only the customer and the godown.
                    Temp0 = await GetData.MobOnlineGetCustomerTopBilledItemListWithPrice<MobOnlineGetItemListWithPriceType>(CustomerId, GodownId).ConfigureAwait(false);
                }
                else
                {
                    Temp0 = await GetData.MobOnlineGetItemListWithPrice<MobOnlineGetItemListWithPriceType>(PriceListId, GodownId).ConfigureAwait(false);
                }

                if (Temp0 != null)
                {
                    SourceData = await LoadList(Temp0).ConfigureAwait(false);
                    SCLen = SourceData.Count;
                    // The minimum search length grows with the list size: under 100 rows it is 1
                    // character, 100 to 499 is 2, 500 to 999 is 3, 1000 to 2999 is 4, and 3000 or
                    // more is 5.
                    if (SCLen < 100)
                    { Limiter = 1; }
                    else if (SCLen < 500)
                    { Limiter = 2; }
                    else if (SCLen < 1000)
                    { Limiter = 3; }
                    else if (SCLen < 3000)
                    { Limiter = 4; }
                    else
                    { Limiter = 5; }

                    if (ItemFilterString != "")
                    {
                        // A search shorter than the limit leaves ItemList as it was; for example,
                        // with 750 rows the limit is 3, so a two-letter search changes nothing.
                        if (ItemFilterString.Length >= Limiter)
                        {
                            // The match is string Contains, which is case-sensitive, on ListName
                            // against the search text after Util.Listname; Util.Listname is
                            // applied only to the search text, not to ListName.
                            List<MobOnlineGetItemListWithPriceType> ItemListWSearch = SourceData.Where(SearchStrItem => SearchStrItem.ListName.Contains(Util.Listname(ItemFilterString))).ToList();
                            List<MobOnlineGetItemListWithPriceType> Temp = await ApplyFilters_Formatting(ItemListWSearch.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                            ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(Temp);
                        }
                    }
                    else
                    {
                        // An empty search shows every row that passes the filters.
                        List<MobOnlineGetItemListWithPriceType> Temp = await ApplyFilters_Formatting(SourceData.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                        ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(Temp);
                    }
                }
                StepperReceiveInput = true;
            }
            catch (Exception e1)
            {
                // Any failure, including one raised while filtering, is reported as a connectivity
                // problem; finally then clears IsBusy and sets StepperReceiveInput again.
                Debug.WriteLine(e1);
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
                StepperReceiveInput = true;
            }
        }

        /// <summary>
        /// Builds a lazy query over the given rows in a fixed order: it drops rows with no stock
        /// unless ZeroStockItems is set, drops unselected categories, marks the rows that are bill
        /// lines, and then, if InCartItemsOnly is set, keeps only the marked rows. The cart filter
        /// comes after the marking because InCurrentBill matches the current bill only once
        /// MarkItemsInCurrentBill has run.
        /// </summary>
        private IAsyncEnumerable<MobOnlineGetItemListWithPriceType> ApplyFilters_Formatting(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> Temp = null;
            if (!ZeroStockItems)
            {
                // Only StockBalance above 0 passes, so rows with zero and negative stock are both
                // hidden.
                Temp = _Dat.Where(x => x.StockBalance > 0);
            }
            else
            {
                Temp = _Dat;
            }

            Temp = MarkItemsInCurrentBill(ItemCategory_Filter(Temp));

            if (InCartItemsOnly)
            {
                Temp = Temp.Where(x => x.InCurrentBill == true);
            }

            return Temp;
        }

        /// <summary>
        /// When enabled, keeps rows whose category is not marked unselected; rows whose ItemCatId
        /// matches no entry in ItemCategoryList are kept. The unselected set is taken when the
        /// query is built, and the rows are checked when it runs.
        /// </summary>
        private IAsyncEnumerable<MobOnlineGetItemListWithPriceType> ItemCategory_Filter(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> Temp = null;
            if (EnableCategoryFilter == true)
            {
                List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> UnselectedCategories = new List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
                // Every row is checked against this list with Any, so the work is the number of
                // rows times the number of unselected categories.
                UnselectedCategories = ItemCategoryList.Where(x => x.IsSelected == false).ToList();
                Temp = _Dat.Where(x => !UnselectedCategories.Any(y => y.Id == x.ItemCatId));

            }
            else
            {
                Temp = _Dat;
            }
            return Temp;
        }

        /// <summary>
        /// Left-joins the rows to the bill lines on ItemId and builds new row objects: a row with a
        /// line takes its MRP, unit and quantity from that line and gets InCurrentBill true, and a
        /// row without one keeps its own values and gets BillQty 0. With no bill or no lines the
        /// rows pass through untouched, keeping whatever BillQty and InCurrentBill they already
        /// carry.
        /// </summary>
        private IAsyncEnumerable<MobOnlineGetItemListWithPriceType> MarkItemsInCurrentBill(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> Temp = null;

            if (SalesBillData != null)
            {
                if (SalesBillData.SalesItems.Count > 0)
                {
                    // If two bill lines share an ItemId, the join gives one output row per line,
                    // so that item appears twice.
                    Temp = from x in _Dat
                                  join y in SalesBillData.SalesItems.ToAsyncEnumerable() on x.ItemId equals y.ItemId into Rights
                                  from Right in Rights.DefaultIfEmpty() //Left outer join
                                  select new MobOnlineGetItemListWithPriceType()
                                  {
                                      ItemId = x.ItemId,
                                      ItemName = x.ItemName,
                                      ListName = x.ListName,
                                      Mrp = (Right != null) ? Convert.ToDecimal(Right.MRP) : x.Mrp,
                                      StockBalance = x.StockBalance,
                                      SelRate = x.SelRate,
                                      ItemCatId = x.ItemCatId,
                                      InputUnitList = x.InputUnitList,
                                      InputUnit = (Right != null) ? Right.Unit : x.InputUnit.Trim(),
                                      LastSInputUnit = x.LastSInputUnit.Trim(),
                                      UnitName = x.UnitName.Trim(),
                                      InCurrentBill = Right != null,
                                      BillQty = (Right != null) ? Convert.ToDecimal(Right.Qty) : Convert.ToDecimal(0.0),
                                      InSufficientStockFlg = (Right != null) ? (x.StockBalance < Convert.ToDecimal(Right.BaseUnitQty)) ? true : false : false,
                                      MaxQty = x.MaxQty
                                  };
                }
                else
                {
                    Temp = _Dat;
                }
            }
            else
            {
                Temp = _Dat;
            }
            return Temp;
        }

        /// <summary>
        /// Builds the message from the counter and the current SelectedItem name, which becomes
        /// empty text when SelectedItem is null, then moves the counter on; the first call gives
        /// "Selection 1: " followed by the item name.
        /// </summary>
        private void ItemSelectionChanged()
        {
            SelectedCustomerMessage = $"Selection {selectionCount}: {_SelectedItem?.ItemName}";
            OnPropertyChanged("SelectedCustomerMessage");
            selectionCount++;
        }

        /// <summary>
        /// Reruns the search and the filters over SourceData without a server call, using the same
        /// length limits as LoadItemList. As the FilterCommand handler it cannot be awaited, so
        /// ItemList may change after the command has returned.
        /// </summary>
        public async void FilterItems()
        {

            int SCLen = SourceData.Count;
            int Limiter = 0;
            if (SCLen < 100)
            { Limiter = 1; }
            else if (SCLen < 500)
            { Limiter = 2; }
            else if (SCLen < 1000)
            { Limiter = 3; }
            else if (SCLen < 3000)
            { Limiter = 4; }
            else
            { Limiter = 5; }

            StepperReceiveInput = false;
            if (ItemFilterString != "")
            {
                if (ItemFilterString.Length >= Limiter)
                {
                    List<MobOnlineGetItemListWithPriceType> ItemListWSearch = SourceData.Where(SearchStrItem => SearchStrItem.ListName.Contains(Util.Listname(ItemFilterString))).ToList();
                    List<MobOnlineGetItemListWithPriceType> Temp = await ApplyFilters_Formatting(ItemListWSearch.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                    ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(Temp);
                }
            }
            else
            {
                List<MobOnlineGetItemListWithPriceType> Temp = await ApplyFilters_Formatting(SourceData.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(Temp);
            }
            StepperReceiveInput = true;
        }

        private async void OnItemSelected(MobOnlineGetItemListWithPriceType item)
        {
        }

        /// <summary>
        /// Marks the instance busy and clears the selection; IsBusy is not cleared here, so it
        /// stays true until a later load resets it in a finally block.
        /// </summary>
        public async Task OnAppearing()
        {
            IsBusy = true;
            SelectedItem = null;
        }

        public MobOnlineGetItemListWithPriceType SelectedItem
        {
            get => _SelectedItem;
            // OnItemSelected is called after SetProperty even when the new value equals the old
            // one.
            set
            {
                SetProperty(ref _SelectedItem, value);
                OnItemSelected(value);
            }
        }

        public SalesItemsViewModel SelectedSalesBillItem
        {
            get => _SelectedSalesBillItem;
            set
            {
                SetProperty(ref _SelectedSalesBillItem, value);
            }
        }



        /// <summary>
        /// Each read of these expression-bodied properties creates a new Command instance.
        /// </summary>
        public Command LoadItemListCommand => new Command(async () => await LoadItemList().ConfigureAwait(false));

        public ICommand FilterCommand => new Command(FilterItems);
        public ICommand DeleteCommand => new Command<SalesItemsViewModel>(RemoveItem);
        public ICommand AddItemQty => new Command<MobOnlineGetItemListWithPriceType>(AddQuantitytoItem);
        public ICommand SubtractItemQty => new Command<MobOnlineGetItemListWithPriceType>(SubtractQuantityfromItem);
        public ICommand ItemSelectionChangedCommand => new Command(ItemSelectionChanged);


        /// <summary>
        /// Removes the line only when the bill's Contains finds it, renumbers the remaining lines
        /// and recalculates totals, then deletes this customer's cart row for the item. Since this
        /// is async void, callers such as QuickLoadItem and UpdateUnit continue before the cart
        /// delete finishes.
        /// </summary>
        public async void RemoveItem(SalesItemsViewModel _Item)
        {
            if (SalesBillData.SalesItems.Contains(_Item))
            {
                SalesBillData.SalesItems.Remove(_Item);
                SalesBillData.ReCalculateSlno();
                SalesBillData.AccountTotalsCalc();
                await Task.WhenAll(new List<Task>()
                {
                    DeleteItemFromBillCart(_Item)
                }).ConfigureAwait(false);
            }
        }

        public async void AddQuantitytoItem(MobOnlineGetItemListWithPriceType _Item)
        {
        }

        public async void SubtractQuantityfromItem(MobOnlineGetItemListWithPriceType _Item)
        {
        }

        /// <summary>
        /// Fetches a fresh line for the item and makes it the entry line; it is added to the bill
        /// only by AppendItemToBill.
        /// </summary>
        public async Task LoadItem(int ItemId)
        {
            SalesItemsViewModel TempVar = await GetItemInfo(ItemId).ConfigureAwait(false);
            SalesBillItem = TempVar;
        }

        /// <summary>
        /// Points the entry line at the existing bill line for the item and fetches its billing
        /// history only if none has been loaded yet. The item has to be a bill line already,
        /// because the FirstOrDefault result is used without a null check.
        /// </summary>
        public async Task LoadItemForEdit(int ItemId)
        {
            SalesBillItem = SalesBillData.SalesItems.Where(x => x.ItemId == ItemId).FirstOrDefault();
            if (SalesBillItem.ItemBillingHistoryList.Count == 0)
            {
                await SalesBillItem.GetItemBillingHistory(CustomerId, ItemId);
            }
        }

        /// <summary>
        /// Applies a stepper value from a list row to the bill. A new item is fetched, added with
        /// the given quantity, and the whole bill is saved to the cart; an existing line changes
        /// only when the new value is one more or one less than its quantity, and then only that
        /// line is saved. The row's bill quantity and flags are then copied back from the line,
        /// totals are recalculated and any scheme free item is saved. Errors are only logged.
        /// </summary>
        public async Task QuickLoadItem(MobOnlineGetItemListWithPriceType ItemDat, double QtyValue)
        {
            try
            {
                SalesItemsViewModel _SalesBillItemTemp = new SalesItemsViewModel();

                if (SalesBillData.SalesItems.Any(x => x.ItemId == ItemDat.ItemId))
                {
                    ItemDat.InCurrentBill = true;
                }
                else
                {
                    ItemDat.InCurrentBill = false;
                }

                if (!ItemDat.InCurrentBill)
                {
                    ItemEditMode = false;
                    _SalesBillItemTemp = await GetItemInfo(Convert.ToInt32(ItemDat.ItemId)).ConfigureAwait(false);
                    _SalesBillItemTemp.Unit = ItemDat.InputUnit.Trim();
                    // With top-billed items shown, a positive MaxQty from the row replaces the
                    // stepper value when the fetched line has Qty 0; for example, MaxQty 6 with
                    // stepper value 1 adds the item with quantity 6.
                    if ((TopBilledItems == true) && (ItemDat.MaxQty > Convert.ToDecimal(0.0)) && (_SalesBillItemTemp.Qty == 0))
                    {
                        _SalesBillItemTemp.Qty = Convert.ToDouble(ItemDat.MaxQty);
                    }
                    else
                    {
                        _SalesBillItemTemp.Qty = QtyValue;
                    }
                    if (_SalesBillItemTemp != null)
                    {
                        SalesBillData.AddItem(_SalesBillItemTemp);
                        await TempStorageSaveBulk(SalesBillData.SalesItems).ConfigureAwait(false);
                    }
                }
                else
                {
                    ItemEditMode = true;
                    _SalesBillItemTemp = SalesBillData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
                    if (_SalesBillItemTemp != null)
                    {
                        // A jump of more than one, such as from 2 to 5, is ignored and the line
                        // keeps 2, and the row's BillQty is then set back to 2 below.
                        if (QtyValue - _SalesBillItemTemp.Qty == 1 || QtyValue - _SalesBillItemTemp.Qty == -1)
                        {
                            _SalesBillItemTemp.Qty = QtyValue;
                            await TempStorageSave(_SalesBillItemTemp).ConfigureAwait(false);
                        }
                    }
                }

                // The line is looked up again because a newly added item only entered the bill
                // through AddItem above.
                SalesBillItem = SalesBillData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
                if (SalesBillItem != null)
                {
                    ItemDat.BillQty = Convert.ToDecimal(SalesBillItem.Qty);
                    ItemDat.InCurrentBill = ItemDat.BillQty != Convert.ToDecimal(0);
                    ItemDat.InSufficientStockFlg = (ItemDat.StockBalance < Convert.ToDecimal(SalesBillItem.BaseUnitQty)) ? true : false;
                    // Removal needs both a zero quantity on the line and a zero stepper value.
                    if ((ItemDat.BillQty == Convert.ToDecimal(0.0)) && (SalesBillItem != null) && (QtyValue == 0))
                    {
                        RemoveItem(SalesBillItem);
                    }
                }

                SalesBillData.AccountTotalsCalc();
                ItemEditMode = false;

                if (_SalesBillItemTemp != null)
                {
                    // A nonzero result is used as an item id: if that item is in ItemList and not
                    // yet marked, its bill line is saved to the cart when it has a tax
                    // configuration, and the row is marked as in the bill.
                    int FreeProductId = await SalesBillData.ApplyScheme(_SalesBillItemTemp);
                    if (FreeProductId != 0)
                    {
                        MobOnlineGetItemListWithPriceType FreeProduct = ItemList.Where(x => x.ItemId == FreeProductId).FirstOrDefault();
                        if (FreeProduct != null && !FreeProduct.InCurrentBill)
                        {
                            SalesItemsViewModel FreeProductBillItem = SalesBillData.SalesItems.Where(x => x.ItemId == FreeProductId).FirstOrDefault();
                            if (FreeProductBillItem.TaxConf != null)
                            {
                                await Task.WhenAll(new List<Task>()
                                {
                                    TempStorageSave(FreeProductBillItem)
                                }).ConfigureAwait(false); ;
                            }

                            FreeProduct.InCurrentBill = true;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1);
            }
        }

        /// <summary>
        /// Applies a unit change chosen on a list row to the matching bill line, if there is one.
        /// The row's BillQty is written into the line as Qty, the line's values are recalculated
        /// and the row's flags refreshed; a line left at zero is removed, otherwise it is saved to
        /// the cart. Nothing changes when the units are equal after trimming.
        /// </summary>
        public void UpdateUnit(MobOnlineGetItemListWithPriceType ItemDat)
        {

            // This only ever sets InCurrentBill to true; a row already flagged stays flagged even
            // with no matching line, and the null check below covers that case.
            if (SalesBillData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).Count() > 0)
            {
                ItemDat.InCurrentBill = true;
            }

            if (ItemDat.InCurrentBill)
            {
                ItemEditMode = true;
                SalesBillItem = SalesBillData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
                if ((SalesBillItem != null) && (SalesBillItem.Unit.Trim() != ItemDat.InputUnit.Trim()))
                {
                    SalesBillItem.Unit = ItemDat.InputUnit.Trim();
                    SalesBillItem.Qty = Convert.ToDouble(ItemDat.BillQty);
                    SalesBillItem.CalculateValues();
                    ItemDat.BillQty = Convert.ToDecimal(SalesBillItem.Qty);
                    ItemDat.InCurrentBill = ItemDat.BillQty != Convert.ToDecimal(0);
                    ItemDat.InSufficientStockFlg = (ItemDat.StockBalance < Convert.ToDecimal(SalesBillItem.BaseUnitQty)) ? true : false;
                    if ((ItemDat.BillQty == Convert.ToDecimal(0.0)) && (SalesBillItem != null))
                    {
                        RemoveItem(SalesBillItem);
                    }
                    else
                    {
                        // The returned task is discarded, so the save runs on while totals are
                        // recalculated and its errors are not observed here.
                        _ = TempStorageSave(SalesBillItem);
                    }

                    SalesBillData.AccountTotalsCalc();
                    ItemEditMode = false;
                }
            }

        }

        /// <summary>
        /// Commits the entry line when quantity plus free quantity is above zero. A new line is
        /// saved to the cart first, then on the main thread it is added, a fresh entry line is
        /// started, the list is refiltered and totals recalculated; that part is only queued, so
        /// this method can return before it runs. In edit mode the line is already in the bill, so
        /// only totals and the list are refreshed.
        /// </summary>
        public async Task AppendItemToBill()
        {
            if (SalesBillItem.Qty + SalesBillItem.FQty > 0)
            {
                if (!ItemEditMode)
                {
                    SelectedItem = null;
                    await Task.WhenAll(new List<Task>()
                    {
                        TempStorageSave(SalesBillItem)
                    }).ConfigureAwait(false);

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        SalesBillData.AddItem(SalesBillItem);

                        SalesBillItem = new SalesItemsViewModel();
                        await UpdateItemList();
                        SalesBillData.AccountTotalsCalc();

                    });
                }
                else
                {
                    SalesBillData.AccountTotalsCalc();
                    ItemEditMode = false;
                    await UpdateItemList().ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// Sends one line to the server cart under CustomerId and the line's ItemId, with its price
        /// list, MRP, unit, quantity, rate, discount, scheme and free quantity; a null line sends
        /// nothing.
        /// </summary>
        private async Task TempStorageSave(SalesItemsViewModel _Item)
        {
            SaveBillItemToCart SltSqlPara = new SaveBillItemToCart();

            if (_Item != null)
            {
                SltSqlPara.LedgerId = CustomerId;
                SltSqlPara.ItemId = _Item.ItemId;
                SltSqlPara.PriceListId = _Item.PriceListId;
                SltSqlPara.MRP = _Item.MRP;
                SltSqlPara.Unit = _Item.Unit;
                SltSqlPara.Quantity = _Item.Qty;
                SltSqlPara.Rate = _Item.InputRate;
                SltSqlPara.DiscountPercent = _Item.LineDiscountPercent;
                SltSqlPara.DiscountAmount = _Item.LineDiscountAmount;
                SltSqlPara.SchemePercent = _Item.LineSchemePercent;
                SltSqlPara.SchemeAmount = _Item.LineSchemeAmount;
                SltSqlPara.FreeQty = _Item.FQty;

                await Sd.SaveBillItemToCart(SltSqlPara).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sends every non-null bill line in one call as a DataTable built by Util.ToDataTable;
        /// each anonymous row carries the same fields as TempStorageSave, with CustomerId as
        /// LedgerId.
        /// </summary>
        private async Task TempStorageSaveBulk(ObservableCollection<SalesItemsViewModel> _ItemList)
        {
            DataTable TempTable = new DataTable();

            var TempWorkSpace = from b in _ItemList.AsEnumerable()
                                where b != null
                                select new
                                {
                                    LedgerId = CustomerId,
                                    ItemId = b.ItemId,
                                    PriceListId = b.PriceListId,
                                    MRP = b.MRP,
                                    Unit = b.Unit,
                                    Quantity = b.Qty,
                                    Rate = b.InputRate,
                                    DiscountPercent = b.LineDiscountPercent,
                                    DiscountAmount = b.LineDiscountAmount,
                                    SchemePercent = b.LineSchemePercent,
                                    SchemeAmount = b.LineSchemeAmount,
                                    FreeQty = b.FQty
                                };
            TempTable = Util.ToDataTable(TempWorkSpace.ToList());
            await Sd.SaveBillItemToCartBulk(TempTable).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes the cart row keyed by CustomerId and the line's ItemId; a null line sends
        /// nothing.
        /// </summary>
        private async Task DeleteItemFromBillCart(SalesItemsViewModel _Item)
        {
            Save_DeleteItemFromCart para = new Save_DeleteItemFromCart();

            if (_Item != null)
            {
                para.LedgerId = CustomerId;
                para.ItemId = _Item.ItemId;
                await Sd.DeleteItemFromBillCart(para).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Builds a new bill line for an item: master data and this customer's billing history for
        /// the item are fetched together, then each master row fills the line and its tax
        /// configuration is fetched. If several master rows come back, later rows overwrite the
        /// fields and add three more entries to InputUnitList; with no rows the line keeps its
        /// defaults.
        /// </summary>
        private async Task<SalesItemsViewModel> GetItemInfo(int ItemId)
        {
            SalesItemsViewModel AddDat = new SalesItemsViewModel();
            IAsyncEnumerable<GetMastDataForViewEditType_SalesItemAdd> MasterInfo = null;
            IAsyncEnumerable<GetItemBillingHistoryType> HistoryInfo = null;
            List<Task> tasks = new List<Task>()
            {

                GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesItemAdd>("SalesItemAdd", ItemId, PriceListId, CustomerId, GodownId),
                GetData.GetItemBillingHistory<GetItemBillingHistoryType>(CustomerId, ItemId)
            };
            await Task.WhenAll(tasks).ConfigureAwait(false);
            // The casts rely on the order of the task list above: index 0 is master data and index
            // 1 is history.
            MasterInfo = ((Task<IAsyncEnumerable<GetMastDataForViewEditType_SalesItemAdd>>)tasks[0]).Result;
            HistoryInfo = ((Task<IAsyncEnumerable<GetItemBillingHistoryType>>)tasks[1]).Result;

            AddDat.ItemBillingHistoryList = HistoryInfo.ToEnumerable().ToList();

            await foreach (GetMastDataForViewEditType_SalesItemAdd Row in MasterInfo)
            {
                // Slno is one past the bill's current line count, so a bill with 3 lines gives 4;
                // the same number is passed to the tax configuration.
                AddDat.Slno = SalesBillData.SalesItems.Count + 1;
                AddDat.ItemName = Row.ItemName.Trim();
                AddDat.ItemId = Convert.ToInt32(Row.ItemId);
                AddDat.ItemBaseUnitId = Row.UnitId;
                // The base unit comes first, followed by the fixed OUTER and CASES choices; Unit
                // starts as the last sales input unit from the master row.
                AddDat.InputUnitList.Add(Row.UnitName.Trim());
                AddDat.InputUnitList.Add("OUTER");
                AddDat.InputUnitList.Add("CASES");
                AddDat.ItemBaseUnitName = Row.UnitName.Trim();
                AddDat.Unit = Row.LastSInputUnit.Trim();
                AddDat.PriceListId = PriceListId;
                AddDat.MRP = Convert.ToDouble(Row.Mrp);
                AddDat.TaxPer = Convert.ToDouble(Row.TaxPer);
                if (Convert.ToBoolean(0) == true)
                {
                    AddDat.InputRate = Convert.ToDouble(Row.MrpExclOfTax);
                }
                else
                {
                    AddDat.InputRate = Convert.ToDouble(Row.SelRate);
                }
                AddDat.ItemTaxConfId = Row.TaxConfId;
                AddDat.SalesMargin = Convert.ToDouble(Row.SalesMargin);
                AddDat.MarginOnMrp = Convert.ToDouble(Row.MarginOnMrp);
                AddDat.OuterPerCase = Row.OuterPerCase;
                AddDat.NosPerOuter = Row.NosPerOuter;
                AddDat.MaintainBatch = Row.MaintainBatch;
                AddDat.MaintainPartNo = Row.MaintainPartNo;
                AddDat.MrpTax = Row.MrpTax;
                AddDat.MrpInclOfTax = Row.MrpIncTax;
                AddDat.TaxableInclusiveOfScheme = Row.TaxableInclusiveOfScheme;

                // Tax configuration is fetched for this customer, item and tax configuration id
                // with transaction type "S", and each entry is tagged with the item id and Slno.
                AddDat.TaxConf = TaxConfObjectConverter(await GetTaxConf(CustomerId, AddDat.ItemId, AddDat.ItemTaxConfId, "S").ConfigureAwait(false), AddDat.ItemId, AddDat.Slno);

                AddDat.BaseUnitRate = Convert.ToDouble(Row.DefaultSelRate);
                AddDat.LineDiscountAmount = Convert.ToDouble(Row.DiscountAmt);
                AddDat.LineDiscountPercent = Convert.ToDouble(Row.DiscountPer);
                AddDat.AllowDecimalQty = Row.AllowDecimal;
                AddDat.OrdSeries = string.Empty;
                AddDat.Stock = Convert.ToDouble(Row.StockBalance);
                AddDat.Cost = Convert.ToDouble(Row.Cost);
                AddDat.Discription = Row.Discription.Trim();

            }
            return AddDat;
        }

        /// <summary>
        /// Maps tax configuration rows to line tax objects, stamping each with the given item id
        /// and Slno and trimming component names.
        /// </summary>
        private ObservableCollection<SalesItemTaxConfiguration> TaxConfObjectConverter(IAsyncEnumerable<PurchaseWindowTaxConfType> TaxConf, int _ItemId, int _ItemSlno)
        {
            List<SalesItemTaxConfiguration> TaxConfTemp = new List<SalesItemTaxConfiguration>();
            ObservableCollection<SalesItemTaxConfiguration> TaxConfTemp1 = new ObservableCollection<SalesItemTaxConfiguration>(TaxConf.ToEnumerable()
                .Select(b => new SalesItemTaxConfiguration(_ItemId, _ItemSlno)
                {
                    TaxComponentSlNo = b.TaxComponentSlNo,
                    ItemId = _ItemId,
                    ItemSlno = _ItemSlno,
                    TaxComponentId = b.TaxComponentId,
                    TaxComponentName = b.TaxComponentName.Trim(),
                    TaxComponentHashString = b.TaxComponentHashString,
                    AssesableValueFormula = b.AssesableValueFormula,
                    AssesablePercentage = Convert.ToDouble(b.AssesablePercentage),
                    ComponentPercentage = Convert.ToDouble(b.ComponentPercentage),
                    AssesableAmount = Convert.ToDouble(b.AssesableAmount),
                    ComputedAmount = Convert.ToDouble(b.ComputedAmount),
                    IsBaseTax = b.IsBaseTax,
                    IsTax = b.IsTax,
                    IsLedger = b.IsLedger,
                    IsDisplayed = b.IsDisplayed,
                    LedgerId = b.LedgerId,
                    AccountHeadId = b.AccountHeadId
                }).ToList()
            );

            return TaxConfTemp1;
        }

        /// <summary>
        /// Picks the rows for one item and one cart entry out of the whole cart tax list and maps
        /// them; unlike TaxConfObjectConverter it keeps ItemSlno from the data and does not trim
        /// names. The full list is scanned once for each cart line.
        /// </summary>
        private ObservableCollection<SalesItemTaxConfiguration> GetItemTaxCOnf(IAsyncEnumerable<GetItemTaxConfigurationBillCartListType> TaxConfData, int _ItemId, int _SalesItemCartId)
        {
            ObservableCollection<SalesItemTaxConfiguration> TaxConfTemp1 = new ObservableCollection<SalesItemTaxConfiguration>();
            List<SalesItemTaxConfiguration> TaxConfTemp2 = new List<SalesItemTaxConfiguration>();
            TaxConfTemp1 = new ObservableCollection<SalesItemTaxConfiguration>(TaxConfData.ToEnumerable().Where(b => b.ItemId == _ItemId && b.SalesItemCartId == _SalesItemCartId)
                .Select(b => new SalesItemTaxConfiguration()
                {
                    TaxComponentSlNo = b.TaxComponentSlNo,
                    ItemId = b.ItemId,
                    ItemSlno = b.ItemSlno,
                    TaxComponentId = b.TaxComponentId,
                    TaxComponentName = b.TaxComponentName,
                    TaxComponentHashString = b.TaxComponentHashString,
                    AssesableValueFormula = b.AssesableValueFormula,
                    AssesablePercentage = Convert.ToDouble(b.AssesablePercentage),
                    ComponentPercentage = Convert.ToDouble(b.ComponentPercentage),
                    AssesableAmount = Convert.ToDouble(b.AssesableAmount),
                    ComputedAmount = Convert.ToDouble(b.ComputedAmount),
                    IsBaseTax = b.IsBaseTax,
                    IsTax = b.IsTax,
                    IsLedger = b.IsLedger,
                    IsDisplayed = b.IsDisplayed,
                    LedgerId = b.LedgerId,
                    AccountHeadId = b.AccountHeadId
                }).ToList()
            );
            return TaxConfTemp1;
        }

        /// <summary>
        /// Fetches this customer's saved cart lines and their tax rows together and turns each line
        /// whose quantity plus free quantity is above zero into a bill line. It returns null when
        /// the cart query gives null, which LoadItemCart treats as no lines.
        /// </summary>
        private async Task<List<SalesItemsViewModel>> GetItemInfoCartItems()
        {
            int Counter;
            IAsyncEnumerable<GetSalableItemDETBillCartType> Temp0 = null;
            IAsyncEnumerable<GetItemTaxConfigurationBillCartListType> TaxConfTemp = null;
            List<SalesItemsViewModel> Temp1 = null;
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(PriceListId, CustomerId, GodownId));
            tasks.Add(GetData.GetItemTaxConfigurationBillCartList<GetItemTaxConfigurationBillCartListType>(CustomerId));
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            Temp0 = ((Task<IAsyncEnumerable<GetSalableItemDETBillCartType>>)tasks[0]).Result;
            TaxConfTemp = ((Task<IAsyncEnumerable<GetItemTaxConfigurationBillCartListType>>)tasks[1]).Result;

            if (Temp0 != null)
            {
                Counter = 0;
                // Slno counts from 0 in read order, since Counter++ yields its value before
                // incrementing, so three lines get 0, 1 and 2; the numbers are assigned when
                // ToList runs the lazy Select.
                IEnumerable<SalesItemsViewModel> x = Temp0.ToEnumerable().Where(b => b.Quantity + b.FreeQty > 0).Select(b => new SalesItemsViewModel
                {
                    Slno = Counter++,
                    ItemName = b.ItemName,
                    Stock = Convert.ToDouble(b.StockBalance),
                    ItemId = b.ItemId,
                    ItemTaxConfId = b.TaxConfId,
                    ItemBaseUnitId = b.UnitId,
                    SalesMargin = Convert.ToDouble(b.SalesMargin),
                    MarginOnMrp = Convert.ToDouble(b.MarginOnMrp),
                    OuterPerCase = b.OuterPerCase,
                    NosPerOuter = b.NosPerOuter,
                    MaintainBatch = b.MaintainBatch,
                    MaintainPartNo = b.MaintainPartNo,
                    MrpTax = b.MrpTax,
                    TaxableInclusiveOfScheme = b.TaxableInclusiveOfScheme,
                    BaseUnitRate = Convert.ToDouble(b.DefaultSelRate),
                    AllowDecimalQty = b.AllowDecimal,
                    Cost = Convert.ToDouble(b.Cost),
                    TaxPer = Convert.ToDouble(b.TaxPer),
                    Discription = b.Discription,
                    IsService = b.IsService,
                    PriceListId = PriceListId,
                    OrdSeries = string.Empty,
                    InputUnitList = LoadUnitList(b.UnitName.Trim() + ",OUTER,CASES"),
                    ItemBaseUnitName = b.UnitName,
                    TaxConf = GetItemTaxCOnf(TaxConfTemp, b.ItemId, b.SalesItemCartId),
                    MRP = Convert.ToDouble(b.Mrp),
                    Unit = b.SelectedUnit.Trim(),
                    InputRate = Convert.ToDouble(b.Rate),
                    Qty  = Convert.ToDouble(b.Quantity),
                    LineDiscountPercent = Convert.ToDouble(b.DiscountPercent),
                    LineDiscountAmount = Convert.ToDouble(b.DiscountAmount),
                    LineSchemePercent = Convert.ToDouble(b.SchemePercent),
                    LineSchemeAmount = Convert.ToDouble(b.SchemeAmount),
                    FQty = Convert.ToDouble(b.FreeQty),
                });
                Temp1 = x.ToList();
            }

            return Temp1;
        }
        /// <summary>
        /// Splits a comma list into units, keeping empty parts; for example "BOX,OUTER,CASES" gives
        /// three entries.
        /// </summary>
        private ObservableCollection<string> LoadUnitList(string UnitList)
        {
            return new ObservableCollection<string>(UnitList.Split(',').ToList());
        }

        /// <summary>
        /// Builds command text naming GetItemTaxConfiguration with the numeric arguments and the
        /// transaction type in single quotes: ledger 7, item 12, configuration 1 and type "S" give
        /// GetItemTaxConfiguration 7, 12, 1,'S'. The type defaults to "P" when not given.
        /// </summary>
        private async Task<IAsyncEnumerable<PurchaseWindowTaxConfType>> GetTaxConf(int LedgerId = 0, int ItemID = 0, int TaxConfId = 1, string TransactionType = "P")
        {
            return await GetData.PurchaseWindowTaxConf<PurchaseWindowTaxConfType>("GetItemTaxConfiguration " + LedgerId + ", " + ItemID + ", " + TaxConfId + ",'" + TransactionType + "'").ConfigureAwait(false);
        }
        /// <summary>
        /// Overrides the base hook with an empty body, so no property of this class is validated
        /// through it.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
        #endregion

        #region "Command Items"

        /// <summary>
        /// Changing this or the other filter flags below only raises a notification; the list
        /// reflects the change on the next LoadItemList, FilterItems or UpdateItemList.
        /// </summary>
        public bool InCartItemsOnly
        {
            get => _InCartItemsOnly;
            set { SetProperty(ref _InCartItemsOnly, value); }
        }

        public bool ZeroStockItems
        {
            get => _ZeroStockItems;
            set { SetProperty(ref _ZeroStockItems, value); }
        }

        /// <summary>
        /// Picks the fetch source in LoadItemList and wins over TopBilledItems when both are set.
        /// </summary>
        public bool NonBilledItems
        {
            get => _NonBilledItems;
            set { SetProperty(ref _NonBilledItems, value); }
        }

        /// <summary>
        /// Besides picking the fetch source, this makes QuickLoadItem start new lines at the row's
        /// MaxQty.
        /// </summary>
        public bool TopBilledItems
        {
            get => _TopBilledItems;
            set { SetProperty(ref _TopBilledItems, value); }
        }

        /// <summary>
        /// ZeroStockItems starts true, so rows with no stock are shown by default.
        /// </summary>
        private bool _ZeroStockItems = true;
        private bool _NonBilledItems = false;
        private bool _TopBilledItems = false;
        private bool _InCartItemsOnly = false;

        public bool EnableCategoryFilter
        {
            get => _EnableCategoryFilter;
            set { SetProperty(ref _EnableCategoryFilter, value); }
        }


        public bool EnableRateEditing
        {
            get => _EnableRateEditing;
            set { SetProperty(ref _EnableRateEditing, value); }
        }

        public bool EnableDiscountEditing
        {
            get => _EnableDiscountEditing;
            set { SetProperty(ref _EnableDiscountEditing, value); }
        }

        public bool EnableSchemeEditing
        {
            get => _EnableSchemeEditing;
            set { SetProperty(ref _EnableSchemeEditing, value); }
        }
        /// <summary>
        /// The category filter starts off, so ItemCategoryList selections have no effect until it
        /// is enabled.
        /// </summary>
        private bool _EnableCategoryFilter = false;

        /// <summary>
        /// These editing flags start as the inverse of the user's special rights and are read once,
        /// when the instance is built.
        /// </summary>
        private bool _EnableRateEditing = !HorizonMainClass.UserSplRights.DisableRateEditingInSales;
        private bool _EnableDiscountEditing = !HorizonMainClass.UserSplRights.DisableDiscountEditingInSales;
        private bool _EnableSchemeEditing = !HorizonMainClass.UserSplRights.DisableSchemeEditingInSales;

        #endregion

    }
}
