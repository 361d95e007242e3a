/*
 * Backs a page for picking items from a chosen source godown into a stock-transfer-in document
 * whose destination godown comes from the device defaults. Item rows fetched through GetData go
 * through a lazy filter chain (stock, category, cart marking, cart-only), are kept in SourceData
 * as the base for text search, and are shown through ItemList. Cart lines live in
 * StockTransferINData.StockTransferItems. QuickLoadItem, UpdateUnit, AppendItemToBill and
 * RemoveItem change these lines, recompute totals and mirror changes to a server-side cart through
 * Sd, keyed by the source and destination godown ids. A source godown must be chosen, which needs
 * LoadGodownList to have filled SourceGodownList, before LoadItemList fetches anything or the cart
 * calls use a meaningful key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TelmeVel.DataModels;
using CyveZo;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorroVan.ViewModels
{
    /// <summary>
    /// Page state and commands for searching items and editing the lines of a stock transfer in.
    /// </summary>
    public class StkTransferInItemSearchViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Set only by ItemSelectionChanged.
        /// </summary>
        public string SelectedCustomerMessage { get; private set; }
        
        /// <summary>
        /// Toggle flags behind the navbar properties near the end of the class.
        /// ApplyFilters_Formatting and LoadItemList read them each time they run.
        /// </summary>
        private bool _ZeroStockItems;
        private bool _NonBilledItems;
        private bool _InCartItemsOnly;
        private bool _EnableCategoryFilter;

        /// <summary>
        /// True while an existing cart line is being changed rather than a new one added.
        /// AppendItemToBill reads it to choose between adding the line and only recalculating
        /// totals.
        /// </summary>
        private bool _ItemEditMode;
        #region "Page Properties"
        //Location Properties
        public int DestinationGodownId
        {
            get => _DestinationGodownId;
            set
            {
                _DestinationGodownId = value;
                OnPropertyChanged("DestinationGodownId");
            }

        }
        /// <summary>
        /// Field initializers run before the constructor body, so the constructor can copy this
        /// default into StockTransferINData.
        /// </summary>
        private int _DestinationGodownId = HorizonMainClass.DeviceAppDefaults.GodownId;
        public int SourceGodownId
        {
            get => _SourceGodownId;
            set
            {
                _SourceGodownId = value;
                OnPropertyChanged("SourceGodownId");
            }
        }
        /// <summary>
        /// Zero means no source godown is chosen, and LoadItemList then skips fetching. Together
        /// with DestinationGodownId it also keys every server cart call.
        /// </summary>
        private int _SourceGodownId;

        public string DestinationGodownName
        {
            get => _DestinationGodownName;
            set
            {
                _DestinationGodownName = value;
                OnPropertyChanged("DestinationGodownName");
            }

        }
        private string _DestinationGodownName = HorizonMainClass.DeviceAppDefaults.GodownName;

        public bool ItemEditMode
        {
            get => _ItemEditMode;
            set
            {
                _ItemEditMode = value;
                OnPropertyChanged("ItemEditMode");
            }
        }

        /// <summary>
        /// The getter looks up the godown object for SourceGodownId in SourceGodownList. The setter
        /// stores the id that SetSelectedObject returns, so the source godown can be set through
        /// either this property or SourceGodownId.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedGodown
        {
            get => GetSelectedObject(SourceGodownList, SourceGodownId);
            set
            {
                SourceGodownId = SetSelectedObject(value); OnPropertyChanged("SelectedGodown");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> SourceGodownList
        {
            get => _SourceGodownList;
            set
            {
                _SourceGodownList = value;
                OnPropertyChanged("SourceGodownList");
            }
        }
        /// <summary>
        /// Holds HorizonMainClass.PlaceholderList until LoadGodownList replaces the whole
        /// collection.
        /// </summary>
        private ObservableCollection<GetInv_Name_Id_ListType> _SourceGodownList = HorizonMainClass.PlaceholderList;




        /// <summary>
        /// The filtered item list that text search runs against, while ItemList holds what is
        /// displayed. LoadItemList and UpdateItemList replace this list rather than change it in
        /// place.
        /// </summary>
        private List<MobOnlineGetItemListWithPriceType> SourceData { get; set; } = new List<MobOnlineGetItemListWithPriceType>();
        public IList<MobOnlineGetItemListWithPriceType> EmptyItemList { get; private set; }

        public ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> ItemCategoryList
        {
            get => _ItemCategoryList;
            set
            {
                _ItemCategoryList = value;
                OnPropertyChanged("ItemCategoryList");
            }

        }
        /// <summary>
        /// Categories with a selection flag. ItemCategory_Filter hides items whose category is
        /// listed here but not selected.
        /// </summary>
        private ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _ItemCategoryList = new ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();

        #region Location properties

        #endregion
        #region Item Search Properties
        #region "Transaction"
        /// <summary>
        /// The document being built. The constructor creates it from device defaults and
        /// LoadStockTransfer replaces it. Cart marking, totals and printing all read it.
        /// </summary>
        public StockTransferMaster StockTransferINData
        {
            get => _StockTransferINData;
            set => SetProperty(ref _StockTransferINData, value);
        }
        private StockTransferMaster _StockTransferINData;
        #endregion
        #endregion
        #endregion
        #region Item properties

        /// <summary>
        /// The setter also calls OnItemSelected, which does nothing.
        /// </summary>
        public MobOnlineGetItemListWithPriceType SelectedItem
        {
            get => _SelectedItem;
            set
            {
                SetProperty(ref _SelectedItem, value);
                OnItemSelected(value);
            }
        }
        private MobOnlineGetItemListWithPriceType _SelectedItem = new MobOnlineGetItemListWithPriceType();
        private StockJournalItemsViewModel _SelectedStockJournalItem = new StockJournalItemsViewModel();
        public StockJournalItemsViewModel SelectedStockJournalItem
        {
            get => _SelectedStockJournalItem;
            set => SetProperty(ref _SelectedStockJournalItem, value);
        }

        /// <summary>
        /// The line currently being added or edited. AppendItemToBill adds it to the document when
        /// ItemEditMode is false.
        /// </summary>
        public StockJournalItemsViewModel StockJournalItem
        {
            get => _StockJournalItem;
            set
            {
                _StockJournalItem = value;
                OnPropertyChanged("StockJournalItem");
            }
        }
        private StockJournalItemsViewModel _StockJournalItem = new StockJournalItemsViewModel();

        private ObservableCollection<MobOnlineGetItemListWithPriceType> _ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>();
        public ObservableCollection<MobOnlineGetItemListWithPriceType> ItemList
        {
            get => _ItemList;
            set
            {
                _ItemList = value;
                OnPropertyChanged("ItemList");
            }
        }

        public Command<GetInv_Name_Id_ListType> ItemTapped { get; }

        #endregion

        /// <summary>
        /// Each read of these command properties builds a new Command instance.
        /// </summary>
        public Command LoadItemListCommand
        {
            get => new Command(async () => await LoadItemList().ConfigureAwait(false));
        }
        public Command LoadGodownListCommand
        {
            get => new Command(async () => await LoadGodownList().ConfigureAwait(false));
        }

        public ICommand FilterCommand
        {
            get => new Command<string>(FilterItems);
        }

        public ICommand DeleteCommand
        {
            get => new Command<StockJournalItemsViewModel>(RemoveItem);
        }

        

        #region "Variables"
        #endregion

        #region "Commands"
        /// <summary>
        /// Starts at 1 and grows by one per selection change, so the first message reads "Selection
        /// 1: …".
        /// </summary>
        private int selectionCount = 1;
        public ICommand ItemSelectionChangedCommand
        {
            get => new Command(ItemSelectionChanged);

        }
        /// <summary>
        /// Builds the message from the backing field _SelectedItem. The counter is incremented
        /// after the message is formed.
        /// </summary>
        void ItemSelectionChanged()
        {
            SelectedCustomerMessage = $"Selection {selectionCount}: {_SelectedItem.ItemName}";
            OnPropertyChanged("SelectedRouteMessage");
            selectionCount++;

        }

        /// <summary>
        /// Runs a text search over SourceData. The shortest query that triggers a search grows with
        /// the list size, which limits the number of matches on large lists.
        /// </summary>
        public async void FilterItems(string filter)
        {


            // Thresholds: fewer than 100 items need 1 character, fewer than 500 need 2, fewer than
            // 1000 need 3, fewer than 3000 need 4, and anything larger needs 5. With 750 items,
            // "ab" is ignored and ItemList stays as it was, while "abc" searches.
            int SLen = SourceData.Count;
            int minsearchchar = 0;
            if (SLen < 100)
            {
                minsearchchar = 1;
            }
            else if (SLen < 500)
            {
                minsearchchar = 2;
            }
            else if (SLen < 1000)
            {
                minsearchchar = 3;
            }
            else if (SLen <3000)
            {
                minsearchchar = 4;
            }
            else
            {
                minsearchchar = 5;
            }


            // An empty query restores the whole SourceData without re-running the filters, because
            // SourceData already came out of ApplyFilters_Formatting. A non-empty query shorter
            // than the threshold changes nothing.
            if (filter != "")
            {
                if (filter.Length >= minsearchchar)
                {
                    // Matches on ListName containing the query after it passes through
                    // Util.Listname.
                    var vm = SourceData.Where(SearchStrItem =>
                    (SearchStrItem.ListName.Contains(Util.Listname(filter)))).ToList();
                    // Re-running the filter chain on the matches applies the current toggles and
                    // refreshes the cart quantities and flags on them.
                    var _Dat = await ApplyFilters_Formatting(vm.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);

                    ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(_Dat);
                }
            }
            else
            {
                ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(SourceData);
            }
        }

        private async void OnItemSelected(MobOnlineGetItemListWithPriceType item)
        {
        }
        #region "Startup Functions"
        /// <summary>
        /// Clears the selection and loads the godown list. IsBusy is cleared again by the finally
        /// block in ExecuteLoadNameIdList.
        /// </summary>
        public async Task OnAppearing()
        {

            IsBusy = true;
            SelectedItem = null;
            await LoadGodownList().ConfigureAwait(false);
        }

        /// <summary>
        /// Does nothing for a line that is not in the cart. Otherwise the line is removed from the
        /// local collection before its first await, and then from the server cart.
        /// </summary>
        public async void RemoveItem(StockJournalItemsViewModel _Item)
        {
            if (StockTransferINData.StockTransferItems.Contains(_Item) == true)
            {
                StockTransferINData.StockTransferItems.Remove(_Item);
                var tasks = new List<Task>
                {
                
                    DeleteItemFromStkJournalCart(_Item)

                };
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            }

        }

        /// <summary>
        /// Deletes the server cart entry for this item under the current source and destination
        /// godown pair. A null item sends nothing.
        /// </summary>
        async Task DeleteItemFromStkJournalCart(StockJournalItemsViewModel _Item)
        {
            var Param = new Save_DeleteItemFromStkJournalCart();
            if (_Item != null)
            {
                Param.SourceGodownId = SourceGodownId;
                Param.DestinationGodownId = DestinationGodownId;
                Param.ItemId = _Item.ItemId;
                await Sd.DeleteItemFromStockJournalCart(Param).ConfigureAwait(false);
            }
        }



        #endregion


        #region "Print Invoice"
        /// <summary>
        /// Prints only a saved document, that is one with a nonzero StkJournalId. It fetches the
        /// PDF bytes, writes them to a fixed StockTransfer.PDF under MyDocuments, and then sends
        /// them to the Bluetooth printer or opens them in a viewer depending on
        /// DefaultPrintingMode.
        /// </summary>
        public async Task PrintInvoice()
        {
            var service = DependencyService.Get<IOpenPDFFileService>();
            IPrintService _Printing = DependencyService.Get<IPrintService>();
            string PDFPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "StockTransfer.PDF");
            byte[] _Data = null;
            if (StockTransferINData.StkJournalId != 0)
            {
                var Param = new GetTransactionPrintPDFType
                {
                    BusinessInfo = HorizonMainClass.CompanyInfo,
                    PrintTitle = "STOCK TRANSFER IN",
                    TransactionCode = 10,
                    TransactionId = StockTransferINData.StkJournalId,
                    TransactionSeries = StockTransferINData.Series.Trim()
                };
                _Data = await GetData.PrintManager_GetTransactionPDF(Param).ConfigureAwait(false);
                // The old file is deleted before the result is checked, so when the fetch returns
                // null no file remains and nothing is printed or opened.
                if (File.Exists(PDFPath) == true)
                {
                    File.Delete(PDFPath);
                }

                if (_Data != null)
                {
                    File.WriteAllBytes(PDFPath, _Data);
                    if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER")
                    {
                        _Printing.PrintPdfFromFile(PDFPath);
                    }
                    else
                    {
                        service.OpenSavedPDFFile(PDFPath);
                    }
                }
            }

        }
        #endregion

        #region "Stock Transfer"
        /// <summary>
        /// Opens an existing transfer. ZeroStockItems is turned on so items without stock still
        /// pass the filters. The document and the category list load concurrently, and then the
        /// document's source godown is selected, which sets SourceGodownId.
        /// </summary>
        public async Task LoadStockTransfer(int _StockTransferId)
        {
            ZeroStockItems = true;
            StockTransferINData = new StockTransferMaster(_StockTransferId);
            var Ltasks = new List<Task>
                {
                    StockTransferINData.LoadStockTransfer(),
                    LoadLists()
                };
            await Task.WhenAll(Ltasks.ToArray()).ConfigureAwait(false);
            // GetSeletedGodown reads SourceGodownList, so LoadGodownList must have completed
            // before this point for the match to be found.
            var Dat = await GetSeletedGodown(StockTransferINData.SourceGodown).ConfigureAwait(false);
            SelectedGodown = Dat;
        }

        /// <summary>
        /// Reuses the document created in the constructor, loading its new-bill defaults alongside
        /// the category list.
        /// </summary>
        public async Task NewStockTransfer()
        {
            var Ltasks = new List<Task>
                {
                    StockTransferINData.LoadNewBillDefaults(),
                    LoadLists()
                };

            await Task.WhenAll(Ltasks.ToArray()).ConfigureAwait(false);


        }

        #region "Item Cart"
        /// <summary>
        /// Rebuilds the local cart from the server cart for the current godown pair and then
        /// re-marks the item list. When the server returns nothing the cart is left empty. Any
        /// exception becomes a connectivity message.
        /// </summary>
        public async Task LoadItemCart()
        {
            try
            {
                StockTransferINData.StockTransferItems = new ObservableCollection<StockJournalItemsViewModel>();
                List<StockJournalItemsViewModel> _DatItem = null;
                _DatItem = await GetItemInfoCartItems().ConfigureAwait(false);
                if (_DatItem != null)
                {

                    StockTransferINData.AddItems(_DatItem);
                    await UpdateItemList().ConfigureAwait(false);
                }

            }
            catch (Exception)
            {

                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }


        }

        /// <summary>
        /// Fetches server cart rows and turns each row with a positive quantity into a cart line.
        /// Returns null when the fetch yields no sequence.
        /// </summary>
        private async Task<List<StockJournalItemsViewModel>> GetItemInfoCartItems()
        {
            int SlNo;
            List<StockJournalItemsViewModel> _TempList = null;
            IAsyncEnumerable<GetSalableItemDETStockJournalCartType> _Dat = null;
            var tasks = new List<Task>();
            tasks.Add(GetData.GetSalableItemDETStockJournalCart<GetSalableItemDETStockJournalCartType>(SourceGodownId, DestinationGodownId, 1, 1));
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            // The only task in the list is the one added above, so the cast matches it, and after
            // WhenAll the task is complete, so Result does not wait.
            _Dat = ((Task<IAsyncEnumerable<GetSalableItemDETStockJournalCartType>>)tasks[0]).Result;

            if (_Dat != null)
            {
                SlNo = 0;
                // SlNo++ runs lazily inside Select, so numbering happens during ToList and counts
                // only the rows kept by Where. Three positive rows get Slno 0, 1 and 2.
                var LTempList = _Dat.ToEnumerable()
                    .Where(b => b.Quantity > decimal.Zero)
                    .Select(b => new StockJournalItemsViewModel
                        {
                            Slno = SlNo++,
                            ItemName = b.ItemName,
                            ItemId = b.ItemId,
                        ItemTaxConfId = b.TaxConfId,
                        ItemBaseUnitId = b.UnitId,
                        SalesMargin = Convert.ToDouble(b.SalesMargin),
                        MarginOnMrp = Convert.ToDouble(b.MarginOnMrp),
                        OuterPerCase = b.OuterPerCase,
                        NosPerOuter = b.NosPerOuter,
                        MaintainBatch = b.MaintainBatch,
                        MrpTax = b.MrpTax,
                        TaxableInclusiveOfScheme = b.TaxableInclusiveOfScheme,
                        BaseUnitRate = Convert.ToDouble(b.DefaultSelRate),
                        AllowDecimalQty = b.AllowDecimal,
                        LandingCost = Convert.ToDouble(b.Cost),
                        InputUnitList = LoadUnitList((b.UnitName.Trim() + ",OUTER,CASES")),
                        ItemBaseUnitName = b.UnitName,
                        MRP = Convert.ToDouble(b.Mrp),
                        Unit = b.SelectedUnit.Trim(),
                        InputRate = Convert.ToDouble(b.SelRate),
                        Qty = Convert.ToDouble(b.Quantity)
                    });
                _TempList = LTempList.ToList();




            }

            return _TempList;


        }



        #endregion


        #endregion

        #endregion

        #region "Load lists"
        /// <summary>
        /// Loads the item category list only when the device reports internet access; otherwise it
        /// shows a message and keeps the current list. Exceptions from building the collection are
        /// rethrown.
        /// </summary>
        public async Task LoadLists()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    var _Dat = await ExecuteLoadNameIdList("ICat").ConfigureAwait(false);
                    var Ret = await LoadCollection(_Dat).ConfigureAwait(false);
                    ItemCategoryList = Ret;
                }
                catch (Exception)
                {

                    throw;
                }
            }
            else
            {
                await _messageServiceVM.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        /// <summary>
        /// Fetches a named id/name list with IsBusy raised for the duration. On failure it shows a
        /// connectivity message and returns null instead of throwing.
        /// </summary>
        async Task<IAsyncEnumerable<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>> ExecuteLoadNameIdList(string ListParam)
        {
            IAsyncEnumerable<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>(ListParam).ConfigureAwait(false);


            }
            catch (Exception)
            {

                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally { IsBusy = false; }
            return Ret;
        }

        #endregion
        #region "Load Item multiple categories"




        #endregion

        #region "Item list Related"

        /// <summary>
        /// Re-applies cart marking to the existing SourceData, shows the result and stores it back
        /// as SourceData, so quantities and flags follow cart changes without a refetch. An empty
        /// SourceData leaves everything unchanged.
        /// </summary>
        async Task UpdateItemList()
        {
            if (SourceData.Count > 0)
            {
                // The marking query is lazy. ToListAsync below enumerates it again, and when the
                // cart is not empty each enumeration builds new item objects.
                var _Dat = MarkItemsInCurrentBill(SourceData.ToAsyncEnumerable());
                var Ret = await LoadCollection(_Dat).ConfigureAwait(false);
                ItemList = Ret;

                var _TempList = await _Dat.ToListAsync().ConfigureAwait(false);
                SourceData = _TempList;
            }
        }

        /// <summary>
        /// Fetches the item list for the chosen source godown. NonBilledItems switches to the
        /// alternate server query. Both branches run the result through ApplyFilters_Formatting and
        /// keep it as SourceData. Any failure shows a connectivity message, and IsBusy is always
        /// cleared.
        /// </summary>
        async Task LoadItemList()
        {
            IsBusy = true;
            // Resets the selection to a blank item, not null, before the list is refetched.
            SelectedItem = new MobOnlineGetItemListWithPriceType();
            try
            {
                if (SourceGodownId != 0)
                {
                    IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat;

                    if (NonBilledItems == false)
                    {
                        var Items = await GetData.MobOnlineGetItemListWithPrice<MobOnlineGetItemListWithPriceType>(1, SourceGodownId).ConfigureAwait(false);
                        _Dat = ApplyFilters_Formatting(Items);
                        var Ret = await LoadCollection(_Dat).ConfigureAwait(false);
                        ItemList = Ret;
                        var _TempList = await _Dat.ToListAsync().ConfigureAwait(false);
                        SourceData = _TempList;
                    }
                    else
                    {
                        var Items = await GetData.MobOnlineGetCustomerNonBilledItemListWithPrice<MobOnlineGetItemListWithPriceType>(1, 24, SourceGodownId).ConfigureAwait(false);
                        _Dat = ApplyFilters_Formatting(Items);
                        var Ret = await LoadCollection(_Dat).ConfigureAwait(false);
                        ItemList = Ret;
                        var _TempList = await _Dat.ToListAsync().ConfigureAwait(false);
                        SourceData = _TempList;
                    }



                    // The displayed list is finally rebuilt from SourceData, so the display and
                    // the search base hold the same objects.
                    ItemList.Clear();
                    ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(SourceData);
                }



            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally { IsBusy = false; }

        }


        /// <summary>
        /// Order matters here. The stock filter runs first unless ZeroStockItems is set, then the
        /// category filter, then cart marking. The cart-only filter comes last because it reads
        /// InCurrentStkTransfer, which marking sets.
        /// </summary>
        IAsyncEnumerable<MobOnlineGetItemListWithPriceType> ApplyFilters_Formatting(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _RetDat = null;
            if (ZeroStockItems == false)
            {
                _RetDat = _Dat.Where(x => x.StockBalance > decimal.Zero);
            }
            else
            {
                _RetDat = _Dat;
            }
            _RetDat = MarkItemsInCurrentBill(ItemCategory_Filter(_RetDat));
            if (InCartItemsOnly == true)
            {
                _RetDat = _RetDat.Where(x => x.InCurrentStkTransfer == true);
            }
            return _RetDat;
        }



        /// <summary>
        /// When enabled, an item is dropped only if its category appears in ItemCategoryList
        /// unselected. With category 1 selected and category 2 unselected, items in categories 1
        /// and 3 stay and those in category 2 go. An empty category list drops nothing.
        /// </summary>
        IAsyncEnumerable<MobOnlineGetItemListWithPriceType> ItemCategory_Filter(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _RetDat = null;

            if (EnableCategoryFilter == true)
            {
                var UnselectedCategories = new List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
                // The unselected set is captured when the chain is built, so flag changes made
                // later do not affect an already built sequence.
                UnselectedCategories = ItemCategoryList.Where(x => x.IsSelected == false).ToList();
                _RetDat = _Dat.Where(x => UnselectedCategories.Any(y => y.Id == x.ItemCatId) == false);
            }
            else
            {
                _RetDat = _Dat;
            }

            return _RetDat;
        }



        /// <summary>
        /// Left-joins items to cart lines on ItemId. A matched item takes the line's unit and
        /// quantity and is flagged in the cart, while an unmatched item keeps its own unit with
        /// quantity zero. Returns the input unchanged when there is no document or the cart is
        /// empty.
        /// </summary>
        IAsyncEnumerable<MobOnlineGetItemListWithPriceType> MarkItemsInCurrentBill(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _RetDat = null;
            if (StockTransferINData != null)
            {
                if (StockTransferINData.StockTransferItems.Count > 0)
                {
                    // SelectMany yields one row per matching line, so two cart lines with the same
                    // ItemId give two rows. Only the properties listed below are copied; others
                    // keep their defaults.
                    _RetDat = _Dat.GroupJoin(StockTransferINData.StockTransferItems.ToAsyncEnumerable(),
                                           left => left.ItemId, right => right.ItemId, (x, y) => new { Left = x, Rights = y })
                           .SelectMany(x => x.Rights.DefaultIfEmpty(), (x, y) => new MobOnlineGetItemListWithPriceType
                           {
                               ItemId = x.Left.ItemId,
                               ItemName = x.Left.ItemName,
                               ListName = x.Left.ListName,
                               Mrp = x.Left.Mrp,
                               StockBalance = x.Left.StockBalance,
                               SelRate = x.Left.SelRate,
                               ItemCatId = x.Left.ItemCatId,
                               InputUnitList = x.Left.InputUnitList,
                               InputUnit = y != null ? y.Unit : x.Left.InputUnit,
                               LastSInputUnit = x.Left.LastSInputUnit,
                               UnitName = x.Left.UnitName,
                               InCurrentStkTransfer = (y != null) ? true : false,
                               StkTransferQty = y != null ? Convert.ToDecimal(y.Qty) : decimal.Zero,
                               InSufficientStockFlg = (y != null) ? ((x.Left.StockBalance < Convert.ToDecimal(y.BaseUnitQty)) ? true : false) : false
                           });
                }
                else
                {
                    _RetDat = _Dat;
                }
            }
            else
            {
                _RetDat = _Dat;
            }



            return _RetDat;
        }
        #endregion
        #region "Item Best Fit"
        /// <summary>
        /// Builds a fresh line from item master data for adding.
        /// </summary>
        public async Task LoadItem(int ItemId)
        {
            var NewDat = await GetItemInfo(ItemId).ConfigureAwait(false);
            StockJournalItem = NewDat;
        }
        /// <summary>
        /// Picks the existing cart line for editing; gives null when the item is not in the cart.
        /// </summary>
        public void LoadItemForEdit(int ItemId)
        {
            StockJournalItem = StockTransferINData.StockTransferItems.Where(x => x.ItemId == ItemId).FirstOrDefault();
        }

        /// <summary>
        /// Applies a quantity change made from the item list. An item not in the cart is fetched,
        /// given the list's unit and quantity, added, and the whole cart is saved to the server. An
        /// item already in the cart is updated in place. Afterwards the list row is synced from the
        /// line and totals are recomputed. Any exception shows a connectivity message.
        /// </summary>
        public async Task QuickLoadItem(MobOnlineGetItemListWithPriceType ItemDat, double QtyValue)
        {
            try
            {
                StockJournalItemsViewModel AddDat = new StockJournalItemsViewModel();
                // The cart is checked directly, so a list row whose flag is stale is still treated
                // as already in the cart.
                if (StockTransferINData.StockTransferItems.Where(x => (x.ItemId == ItemDat.ItemId)).Count() > 0)
                {
                    ItemDat.InCurrentStkTransfer = true;
                }

                if (ItemDat.InCurrentStkTransfer == false)
                {

                    ItemEditMode = false;

                    AddDat = await GetItemInfo(Convert.ToInt32(ItemDat.ItemId)).ConfigureAwait(false);
                    AddDat.Unit = ItemDat.InputUnit;
                    AddDat.Qty = QtyValue;
                    if (AddDat != null)
                    {
                        await StockTransferINData.AddItem(AddDat);
                    }
                    var tasks = new List<Task>
                    {
                        TempStorageSaveBulk(StockTransferINData.StockTransferItems)
                    };
                    await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

                }
                else
                {
                    ItemEditMode = true;
                    AddDat = StockTransferINData.StockTransferItems.Where(x => (x.ItemId == ItemDat.ItemId)).FirstOrDefault();
                    if (AddDat != null)
                    {
                        // Only a step of exactly one is applied. From 3, a new value of 4 or 2 is
                        // taken, while 7 leaves the line at 3 and the list row is then reset to 3
                        // below.
                        if (QtyValue - AddDat.Qty == 1 || (QtyValue - AddDat.Qty) == -1)
                        {

                            AddDat.Qty = QtyValue;

                        }
                    }
                }

                StockJournalItem = StockTransferINData.StockTransferItems.Where(x => (x.ItemId == ItemDat.ItemId)).FirstOrDefault();
                if (StockJournalItem != null)
                {
                    ItemDat.StkTransferQty = Convert.ToDecimal(StockJournalItem.Qty);
                    ItemDat.InCurrentStkTransfer = (ItemDat.StkTransferQty != decimal.Zero) ? true : false;
                    ItemDat.InSufficientStockFlg = (ItemDat.StockBalance < Convert.ToDecimal(StockJournalItem.BaseUnitQty)) ? true : false;
                    // RemoveItem is not awaited, but it removes the line from the collection
                    // before its first await, so the totals below already exclude it.
                    if (ItemDat.StkTransferQty == decimal.Zero && StockJournalItem != null)
                    {
                        RemoveItem(StockJournalItem);
                    }
                }
                await StockTransferINData.AccountTotalsCalc().ConfigureAwait(false);

                ItemEditMode = false;
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }



        }


        /// <summary>
        /// Sends every cart line, not just the changed one. Each row carries both godown ids with
        /// the line's item, MRP, unit, quantity and the two flags, converted to a DataTable by
        /// Util.ToDataTable.
        /// </summary>
        async Task TempStorageSaveBulk(ObservableCollection<StockJournalItemsViewModel> _ItemList)
        {
            DataTable _SI = new DataTable();
            var ListSA = _ItemList.AsEnumerable().Select(b => new { SourceGodownId, DestinationGodownId, b.ItemId, b.MRP, b.Unit, b.Qty, b.IsSubtract, b.IsDamaged })
                                                .ToList();
            _SI = Util.ToDataTable(ListSA);
            await Sd.SaveStockJournalItemToCartBulk(_SI).ConfigureAwait(false);


        }

        /// <summary>
        /// Applies a unit change picked on a list row to its cart line. Nothing happens for items
        /// not in the cart, or when the trimmed units already match. Otherwise the line takes the
        /// new unit and the row's quantity, recalculates its values, and the row is synced back,
        /// with a zero quantity removing the line.
        /// </summary>
        public async Task UpdateUnit(MobOnlineGetItemListWithPriceType ItemDat)
        {

            if (StockTransferINData.StockTransferItems.Where(x => (x.ItemId == ItemDat.ItemId)).Count() > 0)
            {
                ItemDat.InCurrentStkTransfer = true;
            }
            if (ItemDat.InCurrentStkTransfer == true)
            {
                ItemEditMode = true;
                StockJournalItem = StockTransferINData.StockTransferItems.Where(x => (x.ItemId == ItemDat.ItemId)).FirstOrDefault();
                if (StockJournalItem != null)
                {
                    if (StockJournalItem.Unit.Trim() != ItemDat.InputUnit.Trim())
                    {
                        StockJournalItem.Unit = ItemDat.InputUnit;
                        StockJournalItem.Qty = Convert.ToDouble(ItemDat.StkTransferQty);
                        StockJournalItem.CalculateValues();
                        ItemDat.StkTransferQty = Convert.ToDecimal(StockJournalItem.Qty);
                        ItemDat.InCurrentStkTransfer = (ItemDat.StkTransferQty != decimal.Zero) ? true : false;
                        ItemDat.InSufficientStockFlg = (ItemDat.StockBalance < Convert.ToDecimal(StockJournalItem.BaseUnitQty)) ? true : false;
                        if (ItemDat.StkTransferQty == decimal.Zero && StockJournalItem != null)
                        {
                            RemoveItem(StockJournalItem);
                        }
                        await StockTransferINData.AccountTotalsCalc().ConfigureAwait(false);

                        ItemEditMode = false;

                    }
                }
                ItemEditMode = false;
            }


        }




        /// <summary>
        /// Does nothing unless the line's quantity is positive. A new line is added and the editor
        /// gets a blank line. In edit mode the line is already in the collection and was changed in
        /// place, so only totals are recomputed. The item list is then re-marked either way.
        /// </summary>
        public async Task AppendItemToBill()
        {
            if (StockJournalItem.Qty > 0d)
            {
                if (ItemEditMode == false)
                {

                    await StockTransferINData.AddItem(StockJournalItem).ConfigureAwait(false);
                    StockJournalItem = new StockJournalItemsViewModel();
                }
                else
                {
                    await StockTransferINData.AccountTotalsCalc().ConfigureAwait(false);
                    ItemEditMode = false;
                }


                await UpdateItemList().ConfigureAwait(false);
            }
        }
        #endregion
        #region "Source godown list"

        /// <summary>
        /// Loads the godown list used for source selection. Exceptions from building the collection
        /// are rethrown to the caller.
        /// </summary>
        public async Task LoadGodownList()
        {
            try
            {
                var _Dat = await ExecuteLoadNameIdList("Godown").ConfigureAwait(false);
                var Ret = await LoadCollection<GetInv_Name_Id_ListType>(_Dat).ConfigureAwait(false);
                SourceGodownList = Ret;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Never returns null. An id not found in SourceGodownList gives a new blank object.
        /// </summary>
        async Task<GetInv_Name_Id_ListType> GetSeletedGodown(int GodownId)
        {
            GetInv_Name_Id_ListType Ret = new GetInv_Name_Id_ListType();

            {
                Ret = SourceGodownList.Where(x => x.Id == GodownId).FirstOrDefault();
                if (Ret == null)
                {
                    Ret = new GetInv_Name_Id_ListType();
                }
            }


            return Ret;

        }
        #endregion


        #region "Item Info"
        /// <summary>
        /// Fetches master data for one item into a new line. Each returned record overwrites the
        /// same object, so the last one wins, and no records give a blank line.
        /// </summary>
        async Task<StockJournalItemsViewModel> GetItemInfo(int ItemId)
        {
            var AddDat = new StockJournalItemsViewModel();
            IAsyncEnumerable<GetMastDataForViewEditType_StkJournalAdd> _Dat = null;

            {
                _Dat = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_StkJournalAdd>("StkJournalAdd", ItemId, 1, 24, 1).ConfigureAwait(false);
            }

            await foreach (var x in _Dat)
            {

                // Slno continues the 0-based numbering: with three lines in the cart, the new line
                // gets 3.
                AddDat.Slno = StockTransferINData.StockTransferItems.Count;
                AddDat.ItemName = x.ItemName;
                AddDat.ItemId = Convert.ToInt32(x.ItemId);
                AddDat.InputUnitList = LoadUnitList((x.UnitName.Trim() + ",OUTER,CASES"));
                AddDat.ItemBaseUnitId = x.UnitId;
                AddDat.ItemBaseUnitName = x.UnitName;
                // Falls back to the base unit name when the last purchase input unit is blank.
                AddDat.Unit = x.LastPInputUnit.Trim() == "" ? x.UnitName.Trim() : x.LastPInputUnit.Trim();
                AddDat.InputRate = Convert.ToDouble(x.LastPInputRate);
                AddDat.SelRate = Convert.ToDouble(x.DefaultSelRate);
                AddDat.MRP = Convert.ToDouble(x.Mrp);
                AddDat.ItemTaxConfId = x.TaxConfId;
                AddDat.SalesMargin = Convert.ToDouble(x.SalesMargin);
                AddDat.MarginOnMrp = Convert.ToDouble(x.MarginOnMrp);
                AddDat.OuterPerCase = x.OuterPerCase;
                AddDat.NosPerOuter = x.NosPerOuter;
                AddDat.MaintainBatch = x.MaintainBatch;
                AddDat.MaintainPartNo = x.MaintainPartNo;
                AddDat.MrpTax = x.MrpTax;
                AddDat.MrpInclOfTax = x.MrpIncTax;
                AddDat.TaxableInclusiveOfScheme = x.TaxableInclusiveOfScheme;
                AddDat.AllowDecimalQty = x.AllowDecimal;
                AddDat.LandingCost = Convert.ToDouble(x.Cost);
                AddDat.BaseUnitRate = Convert.ToDouble(x.LastPurchaseRate);
            }

            return AddDat;



        }
        /// <summary>
        /// Splits on commas without trimming, so "BOX,OUTER,CASES" gives three entries, and empty
        /// parts are kept as empty strings.
        /// </summary>
        ObservableCollection<string> LoadUnitList(string UnitList)
        {
            return new ObservableCollection<string>(UnitList.Split(',').ToList());
        }

        #endregion
        #region "Data Validator"
        /// <summary>
        /// No property checks are made for this page.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {


        }
        #endregion


        #region "Toggle Navbar buttons"
        
        /// <summary>
        /// Nothing in this class reloads the list when these toggles change. The new values take
        /// effect on the next LoadItemList or FilterItems call.
        /// </summary>
        public bool InCartItemsOnly
        {
            get => _InCartItemsOnly;
            set => SetProperty(ref _InCartItemsOnly, value);
        }
        public bool ZeroStockItems
        {
            get => _ZeroStockItems;
            set => SetProperty(ref _ZeroStockItems, value);
        }
        public bool NonBilledItems
        {
            get => _NonBilledItems;
            set => SetProperty(ref _NonBilledItems, value);
        }
        public bool EnableCategoryFilter
        {
            get => _EnableCategoryFilter;
            set => SetProperty(ref _EnableCategoryFilter, value);
        }
        #endregion

        /// <summary>
        /// Creates the document from device defaults and copies in the destination godown id and
        /// name already set by the field initializers. Any exception is rethrown to whoever creates
        /// the view model.
        /// </summary>
        public StkTransferInItemSearchViewModel()
        {
            Title = "Add Product";

            try
            {
                StockTransferINData = new StockTransferMaster(HorizonMainClass.DeviceAppDefaults);
                StockTransferINData.DestinationGodown = DestinationGodownId;
                StockTransferINData.DestinationGodownName = DestinationGodownName;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
