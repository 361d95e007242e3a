/*
 * Lets a user pick products into a sales order for one customer, and keeps the order's lines in
 * step with a cart stored on the server. Priced items are fetched once into SourceData, then
 * passed through stock, category and in-order filters to build ItemList, the collection the page
 * shows. SalesOrderData.SalesItems holds the order lines; QuickLoadItem, UpdateUnit,
 * AppendItemToOrder and RemoveItem change it, refresh the matching display row and totals, and
 * save or delete the cart entry. A constructor sets the customer and price list first; NewOrder or
 * LoadOrder then loads categories, cart lines or order lines. PrintInvoice fetches and shows a PDF
 * for an order that has been saved.
 */
using TelmeVel;
using TelmeVel.DataModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CyveZo;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace TorroVan.ViewModels
{
    /// <summary>
    /// Filter flags such as ZeroStockItems, InCartItemsOnly, NonBilledItems, TopBilledItems and
    /// EnableCategoryFilter only store a value and raise a notification. They take effect the next
    /// time LoadItemList, FilterItems or UpdateItemList runs, so changing a flag must be followed
    /// by one of those calls.
    /// </summary>
    public class OrderItemSearchViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Starts at 1 and is incremented after each message, so the first call to
        /// ItemSelectionChanged writes "Selection 1" and the third writes "Selection 3".
        /// </summary>
        private int selectionCount = 1;

        /// <summary>
        /// The setter is private and raises nothing, so ItemSelectionChanged raises the change
        /// notification by hand after assigning it.
        /// </summary>
        public string SelectedCustomerMessage
        {
            get; private set;
        }

        //Local Object Data Used To Store Records filtered From The Database to accelerate items search
        private List<MobOnlineGetItemListWithPriceType> SourceData { get; set; } = new List<MobOnlineGetItemListWithPriceType>();
        //Local Object Data used to temorarily store cart items 
        public IList<MobOnlineGetItemListWithPriceType> EmptyItemList
        {
            get; private set;
        }
        #region Collection Properties
        /// <summary>
        /// Each entry carries an IsSelected flag that ItemCategory_Filter reads when
        /// EnableCategoryFilter is on. LoadLists replaces the whole collection rather than changing
        /// its entries.
        /// </summary>
        private ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _ItemCategoryList = new ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
        public ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> ItemCategoryList
        {
            get => _ItemCategoryList;
            set
            {
                _ItemCategoryList = value;
                OnPropertyChanged(nameof(ItemCategoryList));
            }
        }
        #endregion
        private bool _StepperReceiveInput = true;
        public bool StepperReceiveInput
        {
            get => _StepperReceiveInput;
            set
            {
                _StepperReceiveInput = value;
                OnPropertyChanged(nameof(StepperReceiveInput));
            }
        }
        /// <summary>
        /// Sent as the ledger id in every cart save and delete and in item and billing history
        /// queries. The constructors and LoadOrder overwrite it, so the starting value is only used
        /// if neither runs.
        /// </summary>
        private int _CustomerId = 24;
        public int CustomerId
        {
            get => _CustomerId;
            set
            {
                _CustomerId = value;
                OnPropertyChanged(nameof(CustomerId));
            }
        }
        /// <summary>
        /// True while an existing order line is being changed. AppendItemToOrder reads it to choose
        /// between adding SalesOrderItem as a new line and only recomputing totals for a line
        /// already in the order.
        /// </summary>
        private bool _ItemEditMode;
        public bool ItemEditMode
        {
            get => _ItemEditMode;
            set
            {
                _ItemEditMode = value;
                OnPropertyChanged(nameof(ItemEditMode));
            }
        }
        /// <summary>
        /// Read from the device defaults when the object is created, and passed as the stock
        /// location to every item list and item detail query.
        /// </summary>
        private int _GodownId = HorizonMainClass.DeviceAppDefaults.GodownId;
        public int GodownId
        {
            get => _GodownId;
            set
            {
                _GodownId = value;
                OnPropertyChanged(nameof(GodownId));
            }
        }
        /// <summary>
        /// Chooses rates in the item queries and is stamped on each line built by GetItemInfo and
        /// GetItemInfoCartItems.
        /// </summary>
        private int _PriceListId = 1;
        public int PriceListId
        {
            get => _PriceListId;
            set
            {
                _PriceListId = value;
                OnPropertyChanged(nameof(PriceListId));
            }
        }

        /// <summary>
        /// An empty value means no text filter and shows the whole filtered source. Any other value
        /// is applied only once its length reaches a minimum that grows with the number of cached
        /// items.
        /// </summary>
        private string _ItemFilterString = String.Empty;
        public string ItemFilterString
        {
            get => _ItemFilterString;
            set
            {
                _ItemFilterString = value;
                OnPropertyChanged(nameof(ItemFilterString));
            }
        }

        /// <summary>
        /// The order being built or edited. Its SalesItems collection is the one list of lines that
        /// marking, removal, totals and cart saves all read.
        /// </summary>
        private SalesOrderMaster _SalesOrderData;
        public SalesOrderMaster SalesOrderData
        {
            get => _SalesOrderData;
            set
            {
                SetProperty(ref _SalesOrderData, value);
            }
        }

        /// <summary>
        /// The line currently shown for viewing or editing. LoadItem, LoadItemForEdit,
        /// QuickLoadItem and UpdateUnit set it, and AppendItemToOrder adds it to the order and then
        /// resets it.
        /// </summary>
        public SalesItemsViewModel SalesOrderItem
        {
            get => _SalesOrderItem;
            set
            {
                _SalesOrderItem = value;
                OnPropertyChanged(nameof(SalesOrderItem));
            }
        }

        private SalesItemsViewModel _SalesOrderItem = new SalesItemsViewModel();

        /// <summary>
        /// Always replaced with a new collection instead of being changed in place, so the setter's
        /// notification is what refreshes the bound list.
        /// </summary>
        private ObservableCollection<MobOnlineGetItemListWithPriceType> _ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>();
        public ObservableCollection<MobOnlineGetItemListWithPriceType> ItemList
        {
            get
            {
                return _ItemList;
            }
            set
            {
                _ItemList = value;
                OnPropertyChanged(nameof(ItemList));
            }
        }

        public Command<GetInv_Name_Id_ListType> ItemTapped { get; }
        /// <summary>
        /// Builds a new Command on every read. LoadItemList catches its own errors and shows a
        /// message, so nothing escapes from the command.
        /// </summary>
        public Command LoadItemListCommand
        {
            get => new Command(async () => await LoadItemList().ConfigureAwait(false));
        }

        /// <summary>
        /// Filters the cached SourceData again without calling the server.
        /// </summary>
        public ICommand FilterCommand
        {
            get => new Command(FilterItems);
        }
        /// <summary>
        /// Passes the tapped line to RemoveItem, which does nothing for a line that is not in
        /// SalesItems.
        /// </summary>
        public ICommand DeleteCommand
        {
            get => new Command<SalesItemsViewModel>(RemoveItem);
        }
        public ICommand ItemSelectionChangedCommand
        {
            get => new Command(ItemSelectionChanged);
        }
        public ICommand AddItemQty
        {
            get => new Command<MobOnlineGetItemListWithPriceType>(AddQuantitytoItem);
        }
        public ICommand SubtractItemQty
        {
            get => new Command<MobOnlineGetItemListWithPriceType>(SubtractQuantityfromItem);
        }

        /// <summary>
        /// LoadItemList and FilterItems clear the selection by assigning a new empty item, while
        /// OnAppearing and AppendItemToOrder assign null; the setter passes either value on to
        /// OnItemSelected.
        /// </summary>
        private MobOnlineGetItemListWithPriceType _SelectedItem = new MobOnlineGetItemListWithPriceType();
        public MobOnlineGetItemListWithPriceType SelectedItem
        {
            get => _SelectedItem;
            set
            {
                SetProperty(ref _SelectedItem, value);
                OnItemSelected(value);
            }
        }

        private SalesItemsViewModel _SelectedSalesOrderItem = new SalesItemsViewModel();
        public SalesItemsViewModel SelectedSalesOrderItem
        {
            get => _SelectedSalesOrderItem;
            set
            {
                SetProperty(ref _SelectedSalesOrderItem, value);
            }
        }
        /// <summary>
        /// This and the discount and scheme flags below start as the inverse of the user's matching
        /// restriction, read once when the object is created.
        /// </summary>
        private bool _EnableRateEditing = !HorizonMainClass.UserSplRights.DisableRateEditingInSales;
        public bool EnableRateEditing
        {
            get => _EnableRateEditing;
            set
            {
                SetProperty(ref _EnableRateEditing, value);
            }
        }

        private bool _EnableDiscountEditing = !HorizonMainClass.UserSplRights.DisableDiscountEditingInSales;
        public bool EnableDiscountEditing
        {
            get => _EnableDiscountEditing;
            set
            {
                SetProperty(ref _EnableDiscountEditing, value);
            }
        }

        private bool _EnableSchemeEditing = !HorizonMainClass.UserSplRights.DisableSchemeEditingInSales;

        public bool EnableSchemeEditing
        {
            get => _EnableSchemeEditing;
            set
            {
                SetProperty(ref _EnableSchemeEditing, value);
            }
        }

        /// <summary>
        /// When true, ApplyFilters_Formatting keeps only items marked InCurrentOrder. LoadOrder
        /// turns it on so an opened order shows just its own lines.
        /// </summary>
        private bool _InCartItemsOnly = false;
        public bool InCartItemsOnly
        {
            get => _InCartItemsOnly;
            set
            {
                SetProperty(ref _InCartItemsOnly, value);
            }
        }

        /// <summary>
        /// When false, items whose StockBalance is zero or negative are dropped from the list.
        /// </summary>
        private bool _ZeroStockItems = false;

        public bool ZeroStockItems
        {
            get => _ZeroStockItems;
            set
            {
                SetProperty(ref _ZeroStockItems, value);
            }
        }
        /// <summary>
        /// Chooses the customer's non-billed item query in LoadItemList. If it is true together
        /// with TopBilledItems, this flag wins.
        /// </summary>
        private bool _NonBilledItems = false;

        public bool NonBilledItems
        {
            get => _NonBilledItems;
            set
            {
                SetProperty(ref _NonBilledItems, value);
            }
        }

        /// <summary>
        /// Chooses the top-billed query, which is the only item query that does not take
        /// PriceListId. In QuickLoadItem it also lets a new line start at the item's MaxQty.
        /// </summary>
        private bool _TopBilledItems = false;

        public bool TopBilledItems
        {
            get => _TopBilledItems;
            set
            {
                SetProperty(ref _TopBilledItems, value);
            }
        }
        /// <summary>
        /// When true, ItemCategory_Filter hides items in any category the user has deselected in
        /// ItemCategoryList.
        /// </summary>
        private bool _EnableCategoryFilter = false;
        public bool EnableCategoryFilter
        {
            get => _EnableCategoryFilter;
            set
            {
                SetProperty(ref _EnableCategoryFilter, value);
            }
        }

        /// <summary>
        /// Builds a new order from the customer's ledger details and the device defaults. It takes
        /// the customer and price list from the same ledger, so later item queries use that
        /// customer's prices.
        /// </summary>
        public OrderItemSearchViewModel(LedgerInfoSalesVoucher _LedgerInfo)
        {
            Title = "Add Product";
            try
            {
                SalesOrderData = new SalesOrderMaster(_LedgerInfo, HorizonMainClass.DeviceAppDefaults, 0);
                CustomerId = _LedgerInfo.LedgerId;
                PriceListId = _LedgerInfo.PriceListId;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// SalesOrderData stays null until LoadOrder assigns one; ApplyFilters_Formatting checks
        /// for null and skips the in-order marking.
        /// </summary>
        public OrderItemSearchViewModel()
        {
            Title = "Add Product";
        }

        /// <summary>
        /// Edits an order that is already loaded. Its LedgerInfo must be set, because the price
        /// list is read from it here.
        /// </summary>
        public OrderItemSearchViewModel(SalesOrderMaster _OrderForEdit)
        {
            Title = "Edit Order";
            SalesOrderData = _OrderForEdit;
            CustomerId = SalesOrderData.LedgerId;
            PriceListId = SalesOrderData.LedgerInfo.PriceListId;
        }

        /// <summary>
        /// Starts the order defaults, the saved cart and the category list all at once and waits
        /// for all three. LoadItemCart refreshes ItemList only when SourceData already holds items;
        /// before LoadItemList has run, its UpdateItemList call does nothing.
        /// </summary>
        public async Task NewOrder()
        {
            //NewOrder First Load 
            await Task.WhenAll(new List<Task>()
                {
                    SalesOrderData.LoadNewOrderDefaults(false),
                    LoadItemCart(),
                    LoadLists(),
                }).ConfigureAwait(false);
        }

        /// <summary>
        /// Turns on ZeroStockItems as well as InCartItemsOnly, so an order line whose item now has
        /// no stock still appears. CustomerId and PriceListId are read only after the load
        /// finishes, so the item reload below uses the loaded order's customer and price list.
        /// </summary>
        public async Task LoadOrder(int _SalesOrderId)
        {
            //On Order Fetch  
            SalesOrderData = new SalesOrderMaster(_SalesOrderId);
            InCartItemsOnly = true;
            ZeroStockItems = true;
            await Task.WhenAll(new List<Task>()
                {
                    SalesOrderData.LoadOrder(false),
                    LoadLists(),
                }).ConfigureAwait(false);
            CustomerId = SalesOrderData.LedgerId;
            PriceListId = SalesOrderData.LedgerInfo.PriceListId;
            // The list is loaded again once the lines are in, so the filters above show just them.
            await LoadItemList().ConfigureAwait(false);
        }
        /// <summary>
        /// Loads categories only when the device reports Internet access. Otherwise it shows a
        /// message and leaves ItemCategoryList as it was.
        /// </summary>
        public async Task LoadLists()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    var ItemCategoryData = await ExecuteLoadNameIdList("ICat").ConfigureAwait(false);
                    ItemCategoryList = await LoadCollection(ItemCategoryData).ConfigureAwait(false);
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
        /// Adds the lines saved in the server cart to the order and refreshes the list. Any error
        /// is caught and shown as a connectivity message, so the calls NewOrder runs alongside it
        /// keep going.
        /// </summary>
        private async Task LoadItemCart()
        {
            try
            {
                List<SalesItemsViewModel> SalesItemData = null;
                SalesItemData = await GetItemInfoCartItems().ConfigureAwait(false);
                if (SalesItemData != null)
                {
                    SalesOrderData.AddItems(SalesItemData);
                    await UpdateItemList().ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
        }
        public async void AddQuantitytoItem(MobOnlineGetItemListWithPriceType _Item)
        {
        }

        public async void SubtractQuantityfromItem(MobOnlineGetItemListWithPriceType _Item)
        {
        }

        /// <summary>
        /// Returns null after showing a message if the query fails. IsBusy is reset in finally
        /// whether the query succeeds or not.
        /// </summary>
        private async Task<IAsyncEnumerable<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>> ExecuteLoadNameIdList(string ListParam)
        {
            IAsyncEnumerable<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>(ListParam, 0, 0, 0, 0).ConfigureAwait(false);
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
        /// Applies the current filters to SourceData again. The lazy sequence is read twice, and
        /// when the order has lines MarkItemsInCurrentOrder creates new objects on each read, so
        /// ItemList and SourceData end up holding separate instances. SourceData then keeps only
        /// the filtered result, so items the filters drop stay out of later FilterItems calls until
        /// LoadItemList fetches again. An empty SourceData makes this a no-op.
        /// </summary>
        private async Task UpdateItemList()
        {
            if (SourceData.Count > 0)
            {
                var _Dat = ApplyFilters_Formatting(SourceData.ToAsyncEnumerable());
                ItemList = await LoadCollection(_Dat).ConfigureAwait(false);
                SourceData = await _Dat.ToListAsync().ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Fetches the priced item list from the server, caches it in SourceData, then builds
        /// ItemList from it using the same length rule and text match as FilterItems. Any failure
        /// is shown as a connectivity message, and IsBusy is cleared in finally.
        /// </summary>
        private async Task LoadItemList()
        {
            IsBusy = true;
            int ItemCount = 0; int MinFilterStringLength = 0;
            try
            {
                SelectedItem = new MobOnlineGetItemListWithPriceType();
                IAsyncEnumerable<MobOnlineGetItemListWithPriceType> ItemData = null;
                // The flags are checked in order, so NonBilledItems takes precedence and the plain
                // price list query runs only when neither flag is set.
                if (NonBilledItems == true)
                {
                    ItemData = await GetData.MobOnlineGetCustomerNonBilledItemListWithPrice<MobOnlineGetItemListWithPriceType>(PriceListId, CustomerId, GodownId).ConfigureAwait(false);
                }
                else if (TopBilledItems == true)
                {
                    ItemData = await GetData.MobOnlineGetCustomerTopBilledItemListWithPrice<MobOnlineGetItemListWithPriceType>(CustomerId, GodownId).ConfigureAwait(false);
                }
                else
                {
                    ItemData = await GetData.MobOnlineGetItemListWithPrice<MobOnlineGetItemListWithPriceType>(PriceListId, GodownId).ConfigureAwait(false);
                }
                // A null result leaves both SourceData and ItemList unchanged.
                if (ItemData != null)
                {
                    SourceData = await LoadList(ItemData).ConfigureAwait(false);
                    ItemCount = SourceData.Count;
                    // The more items are cached, the longer the filter text must be. For example,
                    // 99 items need 1 character, 100 need 2, 999 need 3, 2999 need 4 and 3000 need
                    // 5.
                    if (ItemCount < 100)
                    {
                        MinFilterStringLength = 1;
                    }
                    else if (ItemCount < 500)
                    {
                        MinFilterStringLength = 2;
                    }
                    else if (ItemCount < 1000)
                    {
                        MinFilterStringLength = 3;
                    }
                    else if (ItemCount < 3000)
                    {
                        MinFilterStringLength = 4;
                    }
                    else
                    {
                        MinFilterStringLength = 5;
                    }
                    if (ItemFilterString != "")
                    {
                        // Text shorter than the minimum changes nothing, so ItemList keeps its
                        // previous contents. With 750 items, "ab" is ignored and "abc" is applied.
                        if (ItemFilterString.Length >= MinFilterStringLength)
                        {
                            // The text match runs on the plain cached items before stock, category
                            // and in-order filters are applied to the matches.
                            var _Dat = SourceData.Where(SearchStrItem => SearchStrItem.ListName.Contains(Util.Listname(ItemFilterString))).ToList();
                            _Dat = await ApplyFilters_Formatting(_Dat.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                            ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(_Dat);
                        }
                    }
                    else
                    {
                        var _Dat = await ApplyFilters_Formatting(SourceData.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                        ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(_Dat);
                    }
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
        }
        /// <summary>
        /// The steps run in a fixed order: stock, then category, then in-order marking, then the
        /// in-cart filter. The in-cart filter has to come last because it reads InCurrentOrder,
        /// which the marking step sets; without an order, items keep whatever flag they already
        /// had.
        /// </summary>
        private IAsyncEnumerable<MobOnlineGetItemListWithPriceType> ApplyFilters_Formatting(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            //Standard Filter to Real Stock in Hand
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Output = null;
            // The test is strictly greater than zero, so an item with exactly 0 in stock is hidden
            // as well.
            if (ZeroStockItems == false)
            {
                _Output = _Dat.Where(x => x.StockBalance > 0);
            }
            else
            {
                _Output = _Dat;
            }
            if (this.SalesOrderData != null)
            {
                _Output = MarkItemsInCurrentOrder(ItemCategory_Filter(_Output));
            }
            else
            {
                _Output = ItemCategory_Filter(_Output);
            }
            if (InCartItemsOnly == true)
            {
                _Output = _Output.Where(x => x.InCurrentOrder == true);
            }
            return _Output;
        }
        /// <summary>
        /// Removes only items whose ItemCatId matches a deselected category, so an item whose
        /// category is missing from ItemCategoryList is kept. For example, with category 3 selected
        /// and 5 deselected, items in categories 3 and 8 stay and items in 5 go. The deselected set
        /// is taken when this method is called, not when the result is read.
        /// </summary>
        private IAsyncEnumerable<MobOnlineGetItemListWithPriceType> ItemCategory_Filter(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Output = null;

            if (EnableCategoryFilter == true)
            {
                var UnselectedCategories = new List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
                UnselectedCategories = ItemCategoryList.Where(x => x.IsSelected == false).ToList();
                _Output = _Dat.Where(x => UnselectedCategories.Any(y => y.Id == x.ItemCatId) == false);
            }
            else
            {
                _Output = _Dat;
            }
            return _Output;
        }

        /// <summary>
        /// Performs a left outer join from the items to the order lines on ItemId, using GroupJoin
        /// with DefaultIfEmpty, and copies each item into a new object with order details added.
        /// When an item is matched, its unit, quantity and stock warning come from the order line.
        /// If two lines share an ItemId, the item appears twice. Properties not set in the
        /// initializer keep their defaults. With no lines, the input passes through untouched.
        /// </summary>
        private IAsyncEnumerable<MobOnlineGetItemListWithPriceType> MarkItemsInCurrentOrder(IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Dat)
        {
            IAsyncEnumerable<MobOnlineGetItemListWithPriceType> _Output = null;
            // The line count is read when this method is called, so lines added before the result
            // is read are joined only if at least one line existed at that point.
            if (SalesOrderData.SalesItems.Count > 0)
            {
                // Example: stock 10 and a matched line with BaseUnitQty 12 give InCurrentOrder
                // true, OrderQty equal to the line's Qty, and InSufficientStockFlg true. An
                // unmatched item gets OrderQty 0 and both flags false.
                _Output = _Dat.GroupJoin(
                        SalesOrderData.SalesItems.ToAsyncEnumerable(),
                        left => left.ItemId,
                        right => right.ItemId,
                        (x, y) => new { Left = x, Rights = y })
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
                                 InputUnit = y != null ? y.Unit.Trim() : x.Left.InputUnit.Trim(),
                                 LastSInputUnit = x.Left.LastSInputUnit.Trim(),
                                 UnitName = x.Left.UnitName.Trim(),
                                 InCurrentOrder = y != null,
                                 OrderQty = y != null ? Convert.ToDecimal(y.Qty) : 0,
                                 InSufficientStockFlg = y != null ? (x.Left.StockBalance < Convert.ToDecimal(y.BaseUnitQty)) ? true : false : false,
                                 MaxQty = x.Left.MaxQty
                             });
            }
            else
            {
                _Output = _Dat;
            }
            return _Output;
        }

        private void ItemSelectionChanged()
        {
            // Reads the backing field, so it shows whichever item is currently selected, or no
            // name once SelectedItem has been set to null.
            SelectedCustomerMessage = $"Selection {selectionCount}: {_SelectedItem?.ItemName}";
            OnPropertyChanged(nameof(SelectedCustomerMessage));
            selectionCount++;
        }
        /// <summary>
        /// Filters the cached SourceData using the same length thresholds and text match as
        /// LoadItemList, with no server call. With 250 cached items the minimum is 2, so "a" leaves
        /// ItemList unchanged and "ab" filters it.
        /// </summary>
        public async void FilterItems()
        {
            var ItemCount = SourceData.Count; int MinFilterStringLength = 0;
            if (ItemCount < 100)
            {
                MinFilterStringLength = 1;
            }
            else if (ItemCount < 500)
            {
                MinFilterStringLength = 2;
            }
            else if (ItemCount < 1000)
            {
                MinFilterStringLength = 3;
            }
            else if (ItemCount < 3000)
            {
                MinFilterStringLength = 4;
            }
            else
            {
                MinFilterStringLength = 5;
            }
            // Clears the selection even when the text turns out to be too short to apply.
            SelectedItem = new MobOnlineGetItemListWithPriceType();
            if (ItemFilterString != "")
            {
                if (ItemFilterString.Length >= MinFilterStringLength)
                {
                    var _Dat = SourceData.Where(SearchStrItem => SearchStrItem.ListName.Contains(Util.Listname(ItemFilterString))).ToList();
                    _Dat = await ApplyFilters_Formatting(_Dat.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                    ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(_Dat);
                }
            }
            else
            {
                var _Dat = await ApplyFilters_Formatting(SourceData.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
                ItemList = new ObservableCollection<MobOnlineGetItemListWithPriceType>(_Dat);
            }
        }

        async void OnItemSelected(MobOnlineGetItemListWithPriceType item)
        {
            _ = item;
        }

        /// <summary>
        /// Sets IsBusy and leaves it set until a method that clears it in finally, such as
        /// LoadItemList or ExecuteLoadNameIdList, next finishes.
        /// </summary>
        public void OnAppearing()
        {
            IsBusy = true;
            SelectedItem = null;
        }

        /// <summary>
        /// Removes the line locally first, renumbers the remaining lines and recomputes totals, and
        /// only then deletes the cart entry on the server. Because the method is async void,
        /// callers such as QuickLoadItem and UpdateUnit do not wait for the delete to finish.
        /// </summary>
        public async void RemoveItem(SalesItemsViewModel _Item)
        {
            if (SalesOrderData.SalesItems.Contains(_Item))
            {
                SalesOrderData.SalesItems.Remove(_Item);
                SalesOrderData.ReCalculateSlno();
                SalesOrderData.AccountTotalsCalc();
                await Task.WhenAll(new List<Task>()
                {
                  DeleteItemFromSalesOrderCart(_Item)
                }).ConfigureAwait(false);
            }
        }
        /// <summary>
        /// The cart entry is identified by the current customer and the item id. A null item sends
        /// nothing.
        /// </summary>
        private async Task DeleteItemFromSalesOrderCart(SalesItemsViewModel _Item)
        {
            Save_DeleteItemFromCart _CartItem = new Save_DeleteItemFromCart();
            if (_Item != null)
            {
                _CartItem.LedgerId = this.CustomerId;
                _CartItem.ItemId = _Item.ItemId;
                await Sd.DeleteItemFromSalesOrderCart(_CartItem).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Fetches fresh details into SalesOrderItem without adding a line to the order;
        /// AppendItemToOrder does that later.
        /// </summary>
        public async Task LoadItem(int ItemId)
        {
            var _Item = await GetItemInfo(ItemId).ConfigureAwait(false);
            SalesOrderItem = _Item;
        }

        /// <summary>
        /// ItemId must already be a line in SalesItems. Billing history is fetched only when the
        /// line has none loaded, so opening the line again does not query the server a second time.
        /// </summary>
        public async Task LoadItemForEdit(int ItemId)
        {
            SalesOrderItem = SalesOrderData.SalesItems.Where(x => x.ItemId == ItemId).FirstOrDefault();
            if (SalesOrderItem.ItemBillingHistoryList.Count == 0)
            {
                await SalesOrderItem.GetItemBillingHistory(CustomerId, ItemId);
            }
        }

        /// <summary>
        /// Changes the order from a list row's quantity control. A new item is fetched, added and
        /// saved with the whole cart. An existing line changes only by a one-step difference. The
        /// row's display state is then synced with its line, the line is removed if it drops to
        /// zero, totals are recomputed and any scheme is applied. A free product the scheme adds is
        /// saved and marked in the list.
        /// </summary>
        public async Task QuickLoadItem(MobOnlineGetItemListWithPriceType ItemDat, double QtyValue)
        {
            try
            {
                var _SalesOrderItemTemp = new SalesItemsViewModel();
                // The row's own flag may be stale, so the order lines decide whether the item is
                // already in the order.
                if (this.SalesOrderData.SalesItems.Any(x => x.ItemId == ItemDat.ItemId))
                {
                    ItemDat.InCurrentOrder = true;
                }
                if (ItemDat.InCurrentOrder == false)
                {
                    ItemEditMode = false;
                    _SalesOrderItemTemp = await GetItemInfo(Convert.ToInt32(ItemDat.ItemId)).ConfigureAwait(false);
                    _SalesOrderItemTemp.Unit = ItemDat.InputUnit.Trim();
                    // For example, with TopBilledItems on, MaxQty 4 and a fetched line with
                    // quantity 0, the line starts at 4 whatever QtyValue was passed; otherwise
                    // QtyValue is used.
                    if (TopBilledItems == true && ItemDat.MaxQty > 0 && _SalesOrderItemTemp.Qty == 0)
                    {
                        _SalesOrderItemTemp.Qty = Convert.ToDouble(ItemDat.MaxQty);
                    }
                    else
                    {
                        _SalesOrderItemTemp.Qty = QtyValue;
                    }
                    // This check comes after _SalesOrderItemTemp has already been used above, so a
                    // null here would have thrown first, and the catch below would have caught
                    // it.
                    if (_SalesOrderItemTemp != null)
                    {
                        SalesOrderData.AddItem(_SalesOrderItemTemp);
                        // Saves every line in the order in one call, not just the new one.
                        await Task.WhenAll(new List<Task>()
                        {
                            TempStorageSaveBulk(this.SalesOrderData.SalesItems)
                        }).ConfigureAwait(false);
                    }
                }
                else
                {
                    ItemEditMode = true;
                    _SalesOrderItemTemp = this.SalesOrderData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
                    if (_SalesOrderItemTemp != null)
                    {
                        // Only a change of exactly one unit is applied. With a line at 3, QtyValue
                        // 4 or 2 is saved, while 6 is ignored and the line stays at 3.
                        if ((QtyValue - _SalesOrderItemTemp.Qty) == 1 || (QtyValue - _SalesOrderItemTemp.Qty) == -1)
                        {
                            _SalesOrderItemTemp.Qty = QtyValue;
                            await TempStorageSave(_SalesOrderItemTemp).ConfigureAwait(false);
                        }
                    }
                }
                // Reads the line again after the change so the row is synced with what the order
                // actually holds.
                SalesOrderItem = this.SalesOrderData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
                if (SalesOrderItem != null)
                {
                    ItemDat.OrderQty = Convert.ToDecimal(SalesOrderItem.Qty);
                    // A quantity of 0 clears the row's in-order mark, and the stock warning
                    // compares stock with the line's base-unit quantity.
                    ItemDat.InCurrentOrder = ItemDat.OrderQty == 0 ? false : true;
                    ItemDat.InSufficientStockFlg = ItemDat.StockBalance < Convert.ToDecimal(SalesOrderItem.BaseUnitQty) ? true : false;
                    // The line is removed only when the caller explicitly passed 0, not just
                    // because the stored quantity reads zero.
                    if (ItemDat.OrderQty == 0 && SalesOrderItem != null && QtyValue == 0)
                    {
                        RemoveItem(SalesOrderItem);
                    }
                }
                // Totals are recomputed after every path, including one where the quantity change
                // was ignored.
                SalesOrderData.AccountTotalsCalc();
                ItemEditMode = false;
                if (_SalesOrderItemTemp != null)
                {
                    // A nonzero result is the id of a free product the scheme applies to this
                    // line.
                    var FreeProductId = await SalesOrderData.ApplyScheme(_SalesOrderItemTemp, -1);
                    if (FreeProductId != 0)
                    {
                        // The free product is looked up in ItemList, so one hidden by the current
                        // filters is neither saved nor marked here.
                        var FreeProduct = ItemList.Where(x => x.ItemId == FreeProductId).FirstOrDefault();
                        if (FreeProduct != null)
                        {
                            if (FreeProduct.InCurrentOrder == false)
                            {
                                // Here FirstOrDefault can return null when ApplyScheme did not add
                                // a line for FreeProductId. The null dereference would go to the
                                // catch below.
                                var SalesOrderItem = SalesOrderData.SalesItems.Where(x => x.ItemId == FreeProductId).FirstOrDefault();
                                // The free line is saved to the cart only when it carries a tax
                                // configuration.
                                if (SalesOrderItem.TaxConf != null)
                                {
                                    await Task.WhenAll(new List<Task>()
                                    {
                                        TempStorageSave(SalesOrderItem)
                                    }).ConfigureAwait(false);
                                }
                                // The row is marked as in the order even when the save above was
                                // skipped.
                                FreeProduct.InCurrentOrder = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Every failure on any path, including ones that are not network errors, is shown
                // as this connectivity message.
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }

        }

        /// <summary>
        /// Applies a unit picked on a list row to that item's order line. The line takes the new
        /// unit and the row's OrderQty and recalculates, and the row is then synced from the line.
        /// It changes nothing when the item is not in the order or the unit is unchanged.
        /// </summary>
        public void UpdateUnit(MobOnlineGetItemListWithPriceType ItemDat)
        {
            if (this.SalesOrderData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).Count() > 0)
            {
                ItemDat.InCurrentOrder = true;
            }
            if (ItemDat.InCurrentOrder == true)
            {
                ItemEditMode = true;
                SalesOrderItem = this.SalesOrderData.SalesItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
                if ((SalesOrderItem != null) && (SalesOrderItem.Unit.Trim() != (ItemDat.InputUnit.Trim())))
                {
                    SalesOrderItem.Unit = ItemDat.InputUnit.Trim();
                    SalesOrderItem.Qty = Convert.ToDouble(ItemDat.OrderQty);
                    SalesOrderItem.CalculateValues();
                    ItemDat.OrderQty = Convert.ToDecimal(SalesOrderItem.Qty);
                    ItemDat.InCurrentOrder = ItemDat.OrderQty == 0 ? false : true;
                    ItemDat.InSufficientStockFlg = ItemDat.StockBalance < Convert.ToDecimal(SalesOrderItem.BaseUnitQty) ? true : false;
                    // A recalculated quantity of zero removes the line; otherwise the line is
                    // saved to the cart.
                    if (ItemDat.OrderQty == 0 && SalesOrderItem != null)
                    {
                        RemoveItem(SalesOrderItem);
                    }
                    else
                    {
                        // The save is not awaited, so totals are recomputed and the method returns
                        // before the cart is updated.
                        _ = TempStorageSave(SalesOrderItem);
                    }
                    SalesOrderData.AccountTotalsCalc();
                    ItemEditMode = false;
                }
            }
        }
        /// <summary>
        /// Commits SalesOrderItem. A new line is saved to the cart first and then added to the
        /// order on the main thread. A line already in the order only needs totals and the list
        /// refreshed.
        /// </summary>
        public async Task AppendItemToOrder()
        {

            // Free quantity counts, so a line with Qty 0 and FQty 2 is still committed, while 0
            // and 0 does nothing.
            if ((SalesOrderItem.Qty + SalesOrderItem.FQty) > 0)
            {
                if (this.ItemEditMode == false)
                {
                    SelectedItem = null;
                    await Task.WhenAll(new List<Task>()
                        {
                            TempStorageSave(this.SalesOrderItem)
                        }).ConfigureAwait(false);
                    // Earlier awaits use ConfigureAwait(false) and may resume off the UI thread,
                    // so the changes to bound collections are posted to the main thread. Posting
                    // only queues the work, so this method can return before the line has been
                    // added.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        this.SalesOrderData.AddItem(SalesOrderItem);
                        SalesOrderItem = new SalesItemsViewModel();
                        await UpdateItemList();
                        this.SalesOrderData.AccountTotalsCalc();
                    });
                }
                else
                {
                    this.SalesOrderData.AccountTotalsCalc();
                    ItemEditMode = false;
                    await UpdateItemList().ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// Copies one line's quantity, rate, discount, scheme and free quantity into a cart record
        /// keyed by the current customer and the item, and saves it.
        /// </summary>
        private async Task TempStorageSave(SalesItemsViewModel _Item)
        {
            SaveOrderItemToCart Item = new SaveOrderItemToCart();
            Item.LedgerId = this.CustomerId;
            Item.ItemId = _Item.ItemId;
            Item.MRP = _Item.MRP;
            Item.Unit = _Item.Unit;
            Item.Quantity = _Item.Qty;
            Item.Rate = _Item.InputRate;
            Item.DiscountPercent = _Item.LineDiscountPercent;
            Item.DiscountAmount = _Item.LineDiscountAmount;
            Item.SchemePercent = _Item.LineSchemePercent;
            Item.SchemeAmount = _Item.LineSchemeAmount;
            Item.FreeQty = _Item.FQty;
            await Sd.SaveOrderItemToCart(Item).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends every non-null line in one table. Unlike the single-line save, each row also
        /// carries the line's PriceListId.
        /// </summary>
        private async Task TempStorageSaveBulk(ObservableCollection<SalesItemsViewModel> _ItemList)
        {
            DataTable _ItemTable = new DataTable();
            var Temp = (from b in _ItemList.AsEnumerable()
                        where b != null
                        select new
                        {
                            LedgerId = this.CustomerId,
                            ItemId = b.ItemId,
                            PriceListId = b.PriceListId,
                            MRP = b.MRP,
                            Unit = b.Unit,
                            Qty = b.Qty,
                            Rate = b.InputRate,
                            DisPer = b.LineDiscountPercent,
                            DisAmt = b.LineDiscountAmount,
                            SchPer = b.LineSchemePercent,
                            SchAmt = b.LineSchemeAmount,
                            FQty = b.FQty
                        }
                        );
            _ItemTable = Util.ToDataTable(Temp.ToList());

            await Sd.SaveSalesOrderItemToCartBulk(_ItemTable).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the item detail query and the billing history query at the same time, then builds
        /// one line from the result. Slno is set to one more than the current line count, so with
        /// three lines the new one is 4. With no detail rows, an almost empty line is returned.
        /// </summary>
        private async Task<SalesItemsViewModel> GetItemInfo(int ItemId)
        {
            SalesItemsViewModel AddDat = new SalesItemsViewModel();
            IAsyncEnumerable<GetMastDataForViewEditType_SalesItemAdd> Editdat = null;
            IAsyncEnumerable<GetItemBillingHistoryType> DataBillHist = null;
            var tasks = new List<Task>
            {
                GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesItemAdd>("SalesItemAdd", ItemId, PriceListId,CustomerId,GodownId),
                 GetData.GetItemBillingHistory<GetItemBillingHistoryType>(CustomerId, ItemId)
            };

            await Task.WhenAll(tasks).ConfigureAwait(false);
            // The casts work only because the tasks were created from these exact typed queries;
            // changing either query's result type here would throw InvalidCastException.
            Editdat = ((Task<IAsyncEnumerable<GetMastDataForViewEditType_SalesItemAdd>>)tasks[0]).Result;
            DataBillHist= ((Task<IAsyncEnumerable<GetItemBillingHistoryType>>)tasks[1]).Result;
            AddDat.ItemBillingHistoryList = DataBillHist.ToEnumerable().ToList();
            // Each row overwrites the scalar fields, so with several rows the last one wins, while
            // InputUnitList keeps growing by three entries per row.
            await foreach (var Row in Editdat)
            {
                AddDat.Slno = (SalesOrderData.SalesItems.Count + 1);
                AddDat.ItemName = Row.ItemName.Trim();
                AddDat.ItemId = Convert.ToInt32(Row.ItemId);
                AddDat.ItemBaseUnitId = Row.UnitId;
                // The unit choices are the base unit plus the fixed "OUTER" and "CASES", the same
                // set LoadUnitList builds for cart lines.
                AddDat.InputUnitList.Add(Row.UnitName.Trim());
                AddDat.InputUnitList.Add("OUTER");
                AddDat.InputUnitList.Add("CASES");
                AddDat.ItemBaseUnitName = Row.UnitName.Trim();
                // Defaults to the unit last used when selling the item; QuickLoadItem then
                // replaces it with the row's InputUnit.
                AddDat.Unit = Row.LastSInputUnit.Trim();
                AddDat.PriceListId = PriceListId;
                AddDat.MRP = Convert.ToDouble(Row.Mrp);
                AddDat.TaxPer = Convert.ToDouble(Row.TaxPer);
                AddDat.InputRate = Convert.ToDouble(Row.SelRate);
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
                // Tax configuration is fetched with transaction type "S" and awaited once for each
                // row.
                var Temp = await GetTaxConf(CustomerId, AddDat.ItemId, AddDat.ItemTaxConfId, "S").ConfigureAwait(false);
                AddDat.TaxConf = TaxConfObjectConverter(Temp, AddDat.ItemId, AddDat.Slno);

                AddDat.BaseUnitRate = Convert.ToDouble(Row.DefaultSelRate);
                AddDat.LineDiscountAmount = Convert.ToDouble(Row.DiscountAmt);
                AddDat.LineDiscountPercent = Convert.ToDouble(Row.DiscountPer);
                AddDat.AllowDecimalQty = Row.AllowDecimal;
                AddDat.OrdSeries = String.Empty;
                AddDat.Stock = Convert.ToDouble(Row.StockBalance);
                AddDat.Cost = Convert.ToDouble(Row.Cost);
                AddDat.Discription = Row.Discription.Trim();
            }
            return AddDat;
        }
        /// <summary>
        /// Turns each tax component row into a configuration tied to the given item and serial
        /// number. The initializer runs after the constructor, so its ItemId and ItemSlno come from
        /// the row. Component names are trimmed.
        /// </summary>
        private ObservableCollection<SalesItemTaxConfiguration> TaxConfObjectConverter(IAsyncEnumerable<PurchaseWindowTaxConfType> TaxConf, int _ItemId, int _ItemSlno)
        {

            var TaxConfs = new ObservableCollection<SalesItemTaxConfiguration>();


            TaxConfs = new ObservableCollection<SalesItemTaxConfiguration>(TaxConf.ToEnumerable().Select(b => new SalesItemTaxConfiguration(_ItemId, _ItemSlno)
            {
                TaxComponentSlNo = b.TaxComponentSlNo,
                ItemId = b.ItemId,
                ItemSlno = b.ItemSlno,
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
            }).ToList());
            return TaxConfs;
        }
        /// <summary>
        /// From the full cart tax list, keeps only the components for one cart line, matched on
        /// both ItemId and SalesOrderItemCartId. It is called once per cart line, so the whole list
        /// is read again for each line. Names are not trimmed here.
        /// </summary>
        private ObservableCollection<SalesItemTaxConfiguration> GetItemTaxCOnf(IAsyncEnumerable<GetItemTaxConfigurationOrderCartListType> TaxConfData, int _ItemId, int _SalesOrderItemCartId)
        {
            var TaxConfs = new ObservableCollection<SalesItemTaxConfiguration>();
            TaxConfs = new ObservableCollection<SalesItemTaxConfiguration>(TaxConfData.ToEnumerable()
                .Where(b => b.ItemId == _ItemId && b.SalesOrderItemCartId == _SalesOrderItemCartId)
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
                }).ToList());
            return TaxConfs;
        }
        /// <summary>
        /// Fetches the saved cart lines and all of their tax components at the same time and builds
        /// a line for each cart row. It returns null when the cart query returns null, so
        /// LoadItemCart then adds nothing.
        /// </summary>
        private async Task<List<SalesItemsViewModel>> GetItemInfoCartItems()
        {
            var tasks = new List<Task>
            {
                GetData.GetSalableItemDETOrderCart<GetSalableItemDETOrderCartType>(PriceListId,CustomerId,GodownId),
                GetData.GetItemTaxConfigurationOrderCartList<GetItemTaxConfigurationOrderCartListType>(CustomerId)
            };

            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            IAsyncEnumerable<GetSalableItemDETOrderCartType>  EditData = ((Task<IAsyncEnumerable<GetSalableItemDETOrderCartType>>)tasks[0]).Result;
            IAsyncEnumerable<GetItemTaxConfigurationOrderCartListType> TaxConfTemp = ((Task<IAsyncEnumerable<GetItemTaxConfigurationOrderCartListType>>)tasks[1]).Result;

            List<SalesItemsViewModel> Temp1 = null;
            if (EditData != null)
            {
                int count = 0;
                // Slno uses a post-increment, so three rows are numbered 0, 1 and 2. The quantity,
                // rate, discounts, scheme and unit come from the cart, while stock, cost and tax
                // come from the item.
                var Temp = EditData.ToEnumerable().Select(b => new SalesItemsViewModel()
                {
                    Slno = count++,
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
                    OrdSeries = String.Empty,
                    InputUnitList = LoadUnitList(b.UnitName.Trim() + ",OUTER,CASES"),
                    ItemBaseUnitName = b.UnitName,
                    TaxConf = GetItemTaxCOnf(TaxConfTemp, b.ItemId, b.SalesOrderItemCartId),
                    MRP = Convert.ToDouble(b.Mrp),
                    Unit = b.SelectedUnit.Trim(),
                    InputRate = Convert.ToDouble(b.Rate),
                    Qty = Convert.ToDouble(b.Quantity),
                    LineDiscountPercent = Convert.ToDouble(b.DiscountPercent),
                    LineDiscountAmount = Convert.ToDouble(b.DiscountAmount),
                    LineSchemePercent = Convert.ToDouble(b.SchemePercent),
                    LineSchemeAmount = Convert.ToDouble(b.SchemeAmount),
                    FQty = Convert.ToDouble(b.FreeQty)

                });

                // ToList reads the projection exactly once, so the counter advances once per row.
                Temp1 = Temp.ToList();
            }
            return Temp1;
        }

        /// <summary>
        /// Splits a comma-separated list into unit choices; a base unit "BOX" gives BOX, OUTER and
        /// CASES. A comma inside a unit name would split it into extra entries.
        /// </summary>
        private ObservableCollection<String> LoadUnitList(String UnitList)
        {
            return new ObservableCollection<String>(UnitList.Split(',').ToList());
        }

        /// <summary>
        /// Passes a single command string built from the arguments, with the transaction type in
        /// quotes. For example, (7, 105, 2, "S") gives GetItemTaxConfiguration 7, 105, 2,'S'. The
        /// defaults apply only when arguments are left out; GetItemInfo passes all four.
        /// </summary>
        private async Task<IAsyncEnumerable<PurchaseWindowTaxConfType>> GetTaxConf(int LedgerId = 0, int ItemID = 0, int TaxConfId = 1, string TransactionType = "P")
        {
            return await GetData.PurchaseWindowTaxConf<PurchaseWindowTaxConfType>("GetItemTaxConfiguration " +
                LedgerId.ToString() + ", " + ItemID.ToString() + ", " + TaxConfId.ToString() + ",'" + TransactionType + "'").ConfigureAwait(false); ;
        }

        /// <summary>
        /// Works only for an order that has a nonzero SalesOrderId. It writes the fetched PDF to a
        /// fixed file in the documents folder, then prints it when the device is set to "BT
        /// PRINTER" mode and otherwise opens it.
        /// </summary>
        public async Task PrintInvoice()
        {
            IOpenPDFFileService _OpenPDFService = DependencyService.Get<IOpenPDFFileService>();
            IPrintService _Printing = DependencyService.Get<IPrintService>();
            string PDFPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SalesOrderPrint.PDF");
            byte[] Data = null;
            if (SalesOrderData.SalesOrderId != 0)
            {
                GetTransactionPrintPDFType _PDFParam = new GetTransactionPrintPDFType();
                _PDFParam.BusinessInfo = HorizonMainClass.CompanyInfo;
                _PDFParam.PrintTitle = "SALES ORDER";
                _PDFParam.TransactionCode = 7;
                _PDFParam.TransactionId = SalesOrderData.SalesOrderId;
                _PDFParam.TransactionSeries = SalesOrderData.Series.Trim();
                Data = await GetData.PrintManager_GetTransactionPDF(_PDFParam).ConfigureAwait(false);
                // The old file is deleted before the null check, so when no PDF comes back no
                // earlier print is left behind to be opened.
                if (System.IO.File.Exists(PDFPath))
                {
                    System.IO.File.Delete(PDFPath);
                }
                if (Data != null)
                {
                    System.IO.File.WriteAllBytes(PDFPath, Data);
                    if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER")
                    {
                        _Printing.PrintPdfFromFile(PDFPath);
                    }
                    else
                    {
                        _OpenPDFService.OpenSavedPDFFile(PDFPath);
                    }
                }
            }
        }

        /// <summary>
        /// No property has validation rules, so every name reaches the default case and nothing is
        /// checked.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
            switch (PropertyName)
            {
                default:
                    break;
            }
        }
    }
}
