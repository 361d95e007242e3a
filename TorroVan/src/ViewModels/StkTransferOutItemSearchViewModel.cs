/*
 * Backs a page for picking items for an outgoing stock transfer from the device's default godown
 * to a chosen destination godown. LoadItemList fetches the source godown's items and passes them
 * through ApplyFilters_Formatting, which applies the stock filter, the category filter, the
 * in-cart marking and the in-cart-only filter in that order. The result goes into ItemList for
 * display and into SourceData, which FilterItems searches by text. The cart lives in
 * StockTransferOutData.StockTransferItems: QuickLoadItem, UpdateUnit and AppendItemToBill change
 * it, TempStorageSaveBulk saves it in bulk, and RemoveItem deletes single lines. LoadStockTransfer
 * and NewStockTransfer load godowns, categories and the transfer concurrently, and the destination
 * godown can only be resolved after the godown list has loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Essentials;
using TorroVan.Views;
using TelmeVel;
using TelmeVel.DataModels;

namespace TorroVan.ViewModels
{
	public class StkTransferOutItemSearchViewModel : ViewModelBaseClass
	{
		/// <summary>
		/// When false, ApplyFilters_Formatting drops items whose StockBalance is not above zero;
		/// LoadStockTransfer switches it on so zero-stock items stay listed.
		/// </summary>
		bool _ZeroStockItems = false;
		bool _NonBilledItems = false;
		bool _InCartItemsOnly = false;
		bool _EnableCategoryFilter = false;
		bool _ItemEditMode = false;
		/// <summary>
		/// Field initialisers run before the constructor body, so these device defaults are already
		/// in place when the constructor copies them into StockTransferOutData.
		/// </summary>
		int _SourceGodownId = HorizonMainClass.DeviceAppDefaults.GodownId;
		int _DestinationGodownId = 0;
		string _SourceGodownName = HorizonMainClass.DeviceAppDefaults.GodownName;
		/// <summary>
		/// Holds the shared placeholder list until LoadGodownList replaces it with the loaded
		/// godowns.
		/// </summary>
		ObservableCollection<CyveZo.GetInv_Name_Id_ListType> _DestinationGodownList = HorizonMainClass.PlaceholderList;
		CyveZo.GetInv_Name_Id_ListType _SelectedGodown;
		public string SelectedCustomerMessage { get; private set; }
		/// <summary>
		/// Has no backing field: the getter derives the object from DestinationGodownList and
		/// DestinationGodownId, and the setter keeps only the id returned by SetSelectedObject.
		/// </summary>
		public CyveZo.GetInv_Name_Id_ListType SelectedGodown
		{
			get
			{
				return GetSelectedObject(DestinationGodownList, DestinationGodownId);
			}
			set
			{
				DestinationGodownId = SetSelectedObject(value);
				OnPropertyChanged(nameof(SelectedGodown)); // In case we didn't actually get validated data
			}
		}
		/// <summary>
		/// Set true while QuickLoadItem or UpdateUnit works on a line already in the cart;
		/// AppendItemToBill reads it to choose between adding a new line and only recalculating
		/// totals.
		/// </summary>
		public bool ItemEditMode
		{
			get { return _ItemEditMode; }
			set { _ItemEditMode = value; OnPropertyChanged(nameof(ItemEditMode)); }
		}
		public int DestinationGodownId
		{
			get { return _DestinationGodownId; }
			set { _DestinationGodownId = value; OnPropertyChanged(nameof(DestinationGodownId)); }
		}
		public int SourceGodownId
		{
			get { return _SourceGodownId; }
			set { _SourceGodownId = value; OnPropertyChanged(nameof(SourceGodownId)); }
		}
		public string SourceGodownName
		{
			get { return _SourceGodownName; }
			set { _SourceGodownName = value; OnPropertyChanged(nameof(SourceGodownName)); }
		}
		public ObservableCollection<CyveZo.GetInv_Name_Id_ListType> DestinationGodownList
		{
			get { return _DestinationGodownList; }
			set { _DestinationGodownList = value; OnPropertyChanged(nameof(DestinationGodownList)); }
		}
		public IList<CyveZo.MobOnlineGetItemListWithPriceType> EmptyItemList { get; private set; }
		/// <summary>
		/// Holds the last list produced by ApplyFilters_Formatting, before any text filter;
		/// FilterItems searches it and UpdateItemList re-marks it against the cart.
		/// </summary>
		List<CyveZo.MobOnlineGetItemListWithPriceType> SourceData { get; set; } = new List<CyveZo.MobOnlineGetItemListWithPriceType>();
		ObservableCollection<CyveZo.MobOnlineGetItemListWithPriceType> _ItemList = new ObservableCollection<CyveZo.MobOnlineGetItemListWithPriceType>();
		/// <summary>
		/// Each entry carries an IsSelected flag; when EnableCategoryFilter is on,
		/// ItemCategory_Filter hides items whose category is unselected here.
		/// </summary>
		ObservableCollection<CyveZo.GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _ItemCategoryList = new ObservableCollection<CyveZo.GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
		public ObservableCollection<CyveZo.GetInv_Name_Id_ListType_WithSelectionFlag_Extension> ItemCategoryList
		{
			get { return _ItemCategoryList; }
			set { _ItemCategoryList = value; OnPropertyChanged(nameof(ItemCategoryList)); }
		}
		TelmeVel.DataModels.StockTransferMaster _StockTransferOutData;
		public TelmeVel.DataModels.StockTransferMaster StockTransferOutData
		{
			get
			{
				return _StockTransferOutData;
			}
			set
			{
				SetProperty(ref _StockTransferOutData, value);
			}
		}
		/// <summary>
		/// The cart line currently being added or edited; AppendItemToBill adds it, then replaces
		/// it with a fresh empty line.
		/// </summary>
		TelmeVel.DataModels.StockJournalItemsViewModel _StockJournalItem = new TelmeVel.DataModels.StockJournalItemsViewModel();
		public TelmeVel.DataModels.StockJournalItemsViewModel StockJournalItem
		{
			get { return _StockJournalItem; }
			set { _StockJournalItem = value; OnPropertyChanged(nameof(StockJournalItem)); }
		}
		public ObservableCollection<CyveZo.MobOnlineGetItemListWithPriceType> ItemList
		{
			get { return _ItemList; }
			set { _ItemList = value; OnPropertyChanged(nameof(ItemList)); }
		}
		public Command<CyveZo.GetInv_Name_Id_ListType> ItemTapped { get; }
		/// <summary>
		/// Each read creates a new Command. Because the await uses ConfigureAwait(false), the rest
		/// of the load may continue off the UI thread.
		/// </summary>
		public Command LoadItemListCommand
		{
			get
			{
				return new Command(async () => await LoadItemList().ConfigureAwait(false));
			}
		}
		public Command LoadGodownListCommand
		{
			get
			{
				return new Command(async () => await LoadGodownList().ConfigureAwait(false));
			}
		}
		public ICommand FilterCommand
		{
			get
			{
				return new Command<string>((FilterStr) => FilterItems(FilterStr));
			}
		}
		public ICommand DeleteCommand
		{
			get
			{
				return new Command<TelmeVel.DataModels.StockJournalItemsViewModel>((Item) => RemoveItem(Item));
			}
		}
		/// <summary>
		/// The counter is read before it is incremented, so the first call shows "Selection 1: "
		/// followed by the item name.
		/// </summary>
		private void ItemSelectionChanged()
		{
			SelectedCustomerMessage = $"Selection {selectionCount}: {_SelectedItem.ItemName}";
			OnPropertyChanged(nameof(SelectedCustomerMessage));
			selectionCount++;
		}
		int selectionCount = 1;
		/// <summary>
		/// The minimum filter length grows with the size of SourceData. For example, with 750 items
		/// obCount is 3: "ab" leaves ItemList unchanged and "abc" filters. An empty string restores
		/// SourceData as it stands, without filtering again.
		/// </summary>
		public async void FilterItems(string filter)
		{
			int temcount = SourceData.Count;
			int obCount = 0;
			if (temcount < 100)
			{
				obCount = 1;
			}
			else if (temcount < 500)
			{
				obCount = 2;
			}
			else if (temcount < 1000)
			{
				obCount = 3;
			}
			else if (temcount < 3000)
			{
				obCount = 4;
			}
			else
			{
				obCount = 5;
			}
			if (filter != "")
			{
				if (filter.Length >= obCount)
				{
					// The typed text goes through Util.Listname before the Contains match against
					// ListName. The matches then go through ApplyFilters_Formatting again, so the
					// in-cart flags follow the current cart.
					var sd = SourceData.Where(SearchStrItem => SearchStrItem.ListName.Contains(Util.Listname(filter))).ToList();
					var itemSource = await ApplyFilters_Formatting(sd.ToAsyncEnumerable()).ToListAsync().ConfigureAwait(false);
					ItemList = new ObservableCollection<CyveZo.MobOnlineGetItemListWithPriceType>(itemSource);
				}
			}
			else
			{
				ItemList = new ObservableCollection<CyveZo.MobOnlineGetItemListWithPriceType>(SourceData);
			}
		}
		private async void OnItemSelected(CyveZo.MobOnlineGetItemListWithPriceType item)
		{
		}
		/// <summary>
		/// Sets IsBusy to true and leaves it set; only a later load such as LoadItemList clears it,
		/// in its finally block.
		/// </summary>
		public async Task OnAppearing()
		{
			IsBusy = true;
			SelectedItem = null;
		}
		public CyveZo.MobOnlineGetItemListWithPriceType SelectedItem
		{
			get { return _SelectedItem; }
			set
			{
				// The value is stored first and then handed to OnItemSelected, whose body is
				// empty.
				SetProperty(ref _SelectedItem, value);
				OnItemSelected(value);
			}
		}
		public TelmeVel.DataModels.StockJournalItemsViewModel SelectedStockJournalItem
		{
			get { return _SelectedStockJournalItem; }
			set
			{
				SetProperty(ref _SelectedStockJournalItem, value);
			}
		}
		CyveZo.MobOnlineGetItemListWithPriceType _SelectedItem = new CyveZo.MobOnlineGetItemListWithPriceType();
		TelmeVel.DataModels.StockJournalItemsViewModel _SelectedStockJournalItem = new TelmeVel.DataModels.StockJournalItemsViewModel();

		/// <summary>
		/// Does nothing unless the line is in the cart. A matching line is removed locally first,
		/// then its server cart row is deleted, keyed by the current source godown, destination
		/// godown and item id.
		/// </summary>
		public async void RemoveItem(TelmeVel.DataModels.StockJournalItemsViewModel _Item)
		{
			if (StockTransferOutData.StockTransferItems.Contains(_Item))
			{
				StockTransferOutData.StockTransferItems.Remove(_Item);
				var tasks = new List<Task>
				{
					DeleteItemFromStkJournalCart(_Item)
				};
				await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
			}
		}
		private async Task DeleteItemFromStkJournalCart(TelmeVel.DataModels.StockJournalItemsViewModel _Item)
		{
			var Dat = new CyveZo.Save_DeleteItemFromStkJournalCart();
			// A null line makes no call; the delete always uses the godown ids current at the time
			// of the call, not those the line was saved with.
			if (_Item != null)
			{
				Dat.SourceGodownId = SourceGodownId;
				Dat.DestinationGodownId = DestinationGodownId;
				Dat.ItemId = _Item.ItemId;
				await Sd.DeleteItemFromStockJournalCart(Dat).ConfigureAwait(false);
			}
		}
		public ICommand ItemSelectionChangedCommand
		{
			get
			{
				return new Command(ItemSelectionChanged);
			}
		}
		/// <summary>
		/// The catch block rethrows unchanged, so a failure while building the transfer from the
		/// device defaults reaches the caller that creates the view model.
		/// </summary>
		public StkTransferOutItemSearchViewModel()
		{
			Title = "Add Product";
			try
			{

				// The source godown and its name come from the device defaults captured when the
				// fields were initialised.
				StockTransferOutData = new TelmeVel.DataModels.StockTransferMaster(HorizonMainClass.DeviceAppDefaults);
				StockTransferOutData.SourceGodown = this.SourceGodownId;
				StockTransferOutData.SourceGodownName = this.SourceGodownName;
			}
			catch (Exception)
			{

				throw;
			}

		}
		/// <summary>
		/// Prints only a saved transfer (StkJournalId not zero). Any earlier StockTransfer.PDF is
		/// deleted before the new bytes are written. If the fetch returns null, nothing is written
		/// and the old file is already gone. The mode "BT PRINTER" prints the file directly; any
		/// other mode opens it.
		/// </summary>
		public async Task PrintInvoice()
		{
			IOpenPDFFileService Service = DependencyService.Get<IOpenPDFFileService>();
			IPrintService _Printing = DependencyService.Get<IPrintService>();
			string PDFPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
																			, "StockTransfer.PDF");
			byte[] RetBinDat = null;
			if (StockTransferOutData.StkJournalId != 0)
			{
				var filter = new CyveZo.GetTransactionPrintPDFType();
				filter.BusinessInfo = HorizonMainClass.CompanyInfo;
				filter.PrintTitle = "STOCK TRANSFER OUT";
				filter.TransactionCode = 10;
				filter.TransactionId = StockTransferOutData.StkJournalId;
				// Series is trimmed before it is sent, so a value padded with spaces still
				// identifies the transaction.
				filter.TransactionSeries = StockTransferOutData.Series.Trim();
				RetBinDat = await GetData.PrintManager_GetTransactionPDF(filter).ConfigureAwait(false);
				if (File.Exists(PDFPath))
				{
					File.Delete(PDFPath);
				}
				if (RetBinDat != null)
				{
					File.WriteAllBytes(PDFPath, RetBinDat);
					if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER")
					{
						_Printing.PrintPdfFromFile(PDFPath);
					}
					else
					{
						Service.OpenSavedPDFFile(PDFPath);
					}
				}
			}
		}

		/// <summary>
		/// Replaces StockTransferOutData with a transfer built from the given id. The godown list,
		/// the transfer and the categories then load concurrently.
		/// </summary>
		public async Task LoadStockTransfer(int _StockTransferId)
		{
			ZeroStockItems = true;
			StockTransferOutData = new TelmeVel.DataModels.StockTransferMaster(_StockTransferId);
			var tasks = new List<Task>
				{
					LoadGodownList()
					,StockTransferOutData.LoadStockTransfer()
					,LoadLists()
				};
			await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
			// Runs only after WhenAll because the lookup searches DestinationGodownList, which
			// LoadGodownList fills.
			var _SelGodown = await GetSeletedGodown(StockTransferOutData.DestinationGodown).ConfigureAwait(false);
			SelectedGodown = _SelGodown;
		}
		/// <summary>
		/// Keeps the transfer object created in the constructor and only loads its new-bill
		/// defaults with the lists.
		/// </summary>
		public async Task NewStockTransfer()
		{
			var tasks = new List<Task>
				{
					LoadGodownList()
					,StockTransferOutData.LoadNewBillDefaults()
					,LoadLists()
				};
			await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
		}
		public async Task LoadItemCart()
		{
			try
			{
				// The cart is reset to an empty collection before fetching, so a failed or null
				// fetch leaves an empty cart rather than stale lines.
				StockTransferOutData.StockTransferItems = new ObservableCollection<TelmeVel.DataModels.StockJournalItemsViewModel>();
				var _ItemList = await GetItemInfoCartItems().ConfigureAwait(false);
				if (_ItemList != null)
				{
					StockTransferOutData.AddItems(_ItemList);
					// Re-marks the displayed items so their in-cart flags and quantities match the
					// cart that was just loaded.
					await UpdateItemList().ConfigureAwait(false);
				}
			}
			catch (Exception)
			{
				await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
				return;
			}
		}
		/// <summary>
		/// Reads the server cart for the current godown pair and turns each row into a cart line.
		/// The single task goes through WhenAll, and its result is read back by casting tasks[0].
		/// </summary>
		private async Task<List<TelmeVel.DataModels.StockJournalItemsViewModel>> GetItemInfoCartItems()
		{
			IAsyncEnumerable<CyveZo.GetSalableItemDETStockJournalCartType> _ItemList = null;
			List<TelmeVel.DataModels.StockJournalItemsViewModel> RetList = null;
			var tasks = new List<Task>
			{
				GetData.GetSalableItemDETStockJournalCart<CyveZo.GetSalableItemDETStockJournalCartType>(this.SourceGodownId, this.DestinationGodownId, 1, 1)
			};
			await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
			_ItemList = ((Task<IAsyncEnumerable<CyveZo.GetSalableItemDETStockJournalCartType>>)tasks[0])?.Result;
			if (_ItemList != null)
			{
				int Slno = 0;
				// The query is deferred, so Slno++ runs during ToList only for rows with Quantity
				// above zero. For example, quantities 3, 0 and 5 get Slno 0 and 1.
				var temp1 = _ItemList.ToEnumerable().Where(b => b.Quantity > 0).Select(b => new TelmeVel.DataModels.StockJournalItemsViewModel
				{
					Slno = Slno++,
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
					InputUnitList = LoadUnitList(b.UnitName.Trim() + ",OUTER,CASES"),
					ItemBaseUnitName = b.UnitName,
					MRP = Convert.ToDouble(b.Mrp),
					Unit = b.SelectedUnit.Trim(),
					InputRate = Convert.ToDouble(b.SelRate),
					Qty = Convert.ToDouble(b.Quantity)
				});
				RetList = temp1.ToList();
			}
			return RetList;
		}
		public bool InCartItemsOnly
		{
			get
			{
				return _InCartItemsOnly;
			}
			set
			{
				SetProperty<bool>(ref _InCartItemsOnly, value, "InCartItemsOnly");
			}
		}
		public bool ZeroStockItems
		{
			get
			{
				return _ZeroStockItems;
			}
			set
			{
				SetProperty<bool>(ref _ZeroStockItems, value, "ZeroStockItems");
			}
		}
		public bool NonBilledItems
		{
			get
			{
				return _NonBilledItems;
			}
			set
			{
				SetProperty<bool>(ref _NonBilledItems, value, "NonBilledItems");
			}
		}
		public bool EnableCategoryFilter
		{
			get
			{
				return _EnableCategoryFilter;
			}
			set
			{
				SetProperty<bool>(ref _EnableCategoryFilter, value, "EnableCategoryFilter");
			}
		}

		/// <summary>
		/// Loads the "ICat" name-id list into ItemCategoryList only when Connectivity reports
		/// internet access; otherwise it only shows a message. Exceptions are rethrown.
		/// </summary>
		public async Task LoadLists()
		{
			if (Connectivity.NetworkAccess == NetworkAccess.Internet)
			{
				try
				{

					var _Dat = await this.ExecuteLoadNameIdList("ICat").ConfigureAwait(false);
					ItemCategoryList = await this.LoadCollection(_Dat).ConfigureAwait(false);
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
		/// Keeps IsBusy set for the duration of the call and clears it in finally. On an exception
		/// it shows a connectivity message and returns null instead of throwing.
		/// </summary>
		private async Task<IAsyncEnumerable<CyveZo.GetInv_Name_Id_ListType_WithSelectionFlag_Extension>> ExecuteLoadNameIdList(string ListParam)
		{
			IAsyncEnumerable<CyveZo.GetInv_Name_Id_ListType_WithSelectionFlag_Extension> Ret = null;
			IsBusy = true;
			try
			{
				Ret = await GetData.GetInv_Name_Id_List<CyveZo.GetInv_Name_Id_ListType_WithSelectionFlag_Extension>(ListParam, 0, 0, 0, 0).ConfigureAwait(false);
			}
			catch (Exception)
			{
				await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
				return Ret;
			}
			finally
			{
				IsBusy = false;
			}
			return Ret;
		}
		/// <summary>
		/// Does nothing while SourceData is empty. The marked sequence is lazy and is enumerated
		/// twice, once for ItemList and once for SourceData, so the join runs twice against the
		/// cart.
		/// </summary>
		private async Task UpdateItemList()
		{
			if (SourceData.Count > 0)
			{
				var _Dat = MarkItemsInCurrentBill(SourceData.ToAsyncEnumerable());
				ItemList = await this.LoadCollection(_Dat).ConfigureAwait(false);
				SourceData = await _Dat.ToListAsync().ConfigureAwait(false);
			}
		}

		/// <summary>
		/// NonBilledItems picks which item list is fetched; both results go through the same
		/// ApplyFilters_Formatting pipeline. That pipeline is enumerated once for ItemList and once
		/// more for SourceData.
		/// </summary>
		private async Task LoadItemList()
		{
			IsBusy = true;
			SelectedItem = new CyveZo.MobOnlineGetItemListWithPriceType();
			try
			{
				IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> _Dat;
				if (!NonBilledItems)
				{
					var AllItemList = await GetData.MobOnlineGetItemListWithPrice<CyveZo.MobOnlineGetItemListWithPriceType>(1, this.SourceGodownId).ConfigureAwait(false);
					_Dat = ApplyFilters_Formatting(AllItemList);
					ItemList = await this.LoadCollection(_Dat).ConfigureAwait(false);
					SourceData = await _Dat.ToListAsync().ConfigureAwait(false);
				}
				else
				{
					var AllItemList = await GetData.MobOnlineGetCustomerNonBilledItemListWithPrice<CyveZo.MobOnlineGetItemListWithPriceType>(1, 24, this.SourceGodownId).ConfigureAwait(false);
					_Dat = ApplyFilters_Formatting(AllItemList);
					ItemList = await this.LoadCollection(_Dat).ConfigureAwait(false);
					SourceData = await _Dat.ToListAsync().ConfigureAwait(false);
				}
			}
			catch (Exception)
			{
				await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
				return;
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// The in-cart-only filter must come after MarkItemsInCurrentBill, because
		/// InCurrentStkTransfer is set there. Example: with ZeroStockItems off and InCartItemsOnly
		/// on, only items that have stock and a cart line remain.
		/// </summary>
		private IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> ApplyFilters_Formatting(IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> _Dat)
		{
			IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> RetDat = null;
			if (!ZeroStockItems)
			{
				RetDat = _Dat.Where(x => x.StockBalance > 0);
			}
			else
			{ 
				RetDat = _Dat;
			}
			RetDat = MarkItemsInCurrentBill(ItemCategory_Filter(RetDat));
			if (InCartItemsOnly)
			{
				RetDat = RetDat.Where(x => x.InCurrentStkTransfer == true);
			}

			return RetDat;
		}

		/// <summary>
		/// Keeps items whose category is not marked unselected, including items whose category is
		/// absent from ItemCategoryList. The unselected list is taken when this method is called,
		/// not when the sequence is enumerated.
		/// </summary>
		private IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> ItemCategory_Filter(IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> _Dat)
		{
			IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> RetDat = null;
			if (EnableCategoryFilter)
			{
				var UnselectedCategories = new List<CyveZo.GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
				UnselectedCategories = ItemCategoryList.Where(x => x.IsSelected == false).ToList();
				RetDat = _Dat.Where(x => (UnselectedCategories?.Any(y => y.Id == x.ItemCatId) ?? false) == false);
			}
			else
			{
				RetDat = _Dat;
			}
			return RetDat;
		}
		/// <summary>
		/// Left-joins the items to the cart lines on ItemId and builds new item objects that copy
		/// only the listed fields. With an empty cart or no transfer, the input passes through
		/// unchanged. An item matched by two cart lines appears twice.
		/// </summary>
		private IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> MarkItemsInCurrentBill(IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> _Dat)
		{
			IAsyncEnumerable<CyveZo.MobOnlineGetItemListWithPriceType> RetDat = null;
			if (StockTransferOutData != null)
			{
				if (StockTransferOutData.StockTransferItems.Count > 0)
				{
					RetDat = _Dat.GroupJoin(StockTransferOutData.StockTransferItems.ToAsyncEnumerable(), left => left.ItemId, right => right.ItemId
									, (x, y) => new { Left = x, Rights = y }).SelectMany(x => x.Rights.DefaultIfEmpty()
									, (x, y) => new CyveZo.MobOnlineGetItemListWithPriceType
									{
										ItemId = x.Left.ItemId,
										ItemName = x.Left.ItemName,
										ListName = x.Left.ListName,
										Mrp = x.Left.Mrp,
										StockBalance = x.Left.StockBalance,
										SelRate = x.Left.SelRate,
										ItemCatId = x.Left.ItemCatId,
										InputUnitList = x.Left.InputUnitList,
										InputUnit = (y != null) ? y.Unit : x.Left.InputUnit,
										LastSInputUnit = x.Left.LastSInputUnit,
										UnitName = x.Left.UnitName,
										InCurrentStkTransfer = (y != null),
										StkTransferQty = Convert.ToDecimal(y?.Qty ?? 0),
										InSufficientStockFlg = (y != null) ? (x.Left.StockBalance < Convert.ToDecimal(y.BaseUnitQty) ? true : false) : false
									});

				}
				else
				{
					RetDat = _Dat;
				}
			}
			else
			{
				RetDat = _Dat;
			}

			return RetDat;
		}

		/// <summary>
		/// Fetches fresh item data into StockJournalItem without adding it to the cart.
		/// </summary>
		public async Task LoadItem(int ItemId)

		{
			var Dat = await GetItemInfo(ItemId).ConfigureAwait(false);
			StockJournalItem = Dat;
		}
		public void LoadItemForEdit(int ItemId)

		{
			// Yields null when the item has no cart line.
			StockJournalItem = StockTransferOutData.StockTransferItems.Where(x => x.ItemId == ItemId).FirstOrDefault();
		}

		/// <summary>
		/// If the item is not in the cart, it is fetched, given the chosen unit and quantity,
		/// added, and the whole cart is saved in bulk. If it is in the cart, only a change of
		/// exactly one is accepted: a quantity of 4 becomes 5, but a value of 8 is ignored.
		/// </summary>
		public async Task QuickLoadItem(CyveZo.MobOnlineGetItemListWithPriceType ItemDat, double QtyValue)
		{
			try
			{
				TelmeVel.DataModels.StockJournalItemsViewModel Dat = new TelmeVel.DataModels.StockJournalItemsViewModel();
				if (StockTransferOutData.StockTransferItems.Where(x => x.ItemId == ItemDat.ItemId).Count() > 0)
					ItemDat.InCurrentStkTransfer = true;
				if (!ItemDat.InCurrentStkTransfer)
				{
					ItemEditMode = false;
					Dat = await GetItemInfo(Convert.ToInt32(ItemDat.ItemId)).ConfigureAwait(false);
					Dat.Unit = ItemDat.InputUnit;
					Dat.Qty = QtyValue;
					if (Dat != null)
						await StockTransferOutData.AddItem(Dat);
					var tasks = new List<Task>
					{
						TempStorageSaveBulk(StockTransferOutData.StockTransferItems)
					};
					await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
				}
				else
				{
					ItemEditMode = true;
					Dat = StockTransferOutData.StockTransferItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
					if (Dat != null)
						if (QtyValue - Dat.Qty == 1 || (QtyValue - Dat.Qty) == -1)
						{
							Dat.Qty = QtyValue;
						}
				}
				// Copies the cart line's quantity and stock flag back onto the displayed item. A
				// quantity of zero removes the line. RemoveItem is async void, so totals are
				// recalculated without waiting for the server delete.
				StockJournalItem = StockTransferOutData.StockTransferItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
				if (StockJournalItem != null)
				{
					ItemDat.StkTransferQty = Convert.ToDecimal(StockJournalItem.Qty);
					ItemDat.InCurrentStkTransfer = ItemDat.StkTransferQty == 0 ? false : true;
					ItemDat.InSufficientStockFlg = ItemDat.StockBalance < Convert.ToDecimal(StockJournalItem.BaseUnitQty) ? true : false;
					if (ItemDat.StkTransferQty == 0 && StockJournalItem != null)
					{ RemoveItem(StockJournalItem); }
				}
				await StockTransferOutData.AccountTotalsCalc().ConfigureAwait(false);
				ItemEditMode = false;
			}
			catch (Exception)
			{
				ItemEditMode = false;
				await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
			}
		}
		/// <summary>
		/// Sends every cart line as a row tagged with the current source and destination godown
		/// ids. The rows go through Util.ToDataTable and then to Sd.SaveStockJournalItemToCartBulk.
		/// </summary>
		private async Task TempStorageSaveBulk(ObservableCollection<TelmeVel.DataModels.StockJournalItemsViewModel> _ItemList)
		{
			DataTable Dat = new DataTable();
			var x = _ItemList.AsEnumerable().Select(b => new
			{
				SourceGodownId = this.SourceGodownId,
				DestinationGodownId = this.DestinationGodownId,
				ItemId = b.ItemId,
				Mrp = b.MRP,
				Unit = b.Unit,
				Qty = b.Qty,
				IsSubtract=b.IsSubtract,
				IsDamaged=b.IsDamaged
			});

			Dat = Util.ToDataTable(x.ToList());
			await Sd.SaveStockJournalItemToCartBulk(Dat).ConfigureAwait(false);
		}
		/// <summary>
		/// Acts only when the item has a cart line whose trimmed unit differs from the item's
		/// InputUnit. The item's StkTransferQty is carried into the new unit, CalculateValues
		/// recomputes the line, and the display flags are synced back the same way as in
		/// QuickLoadItem.
		/// </summary>
		public async Task UpdateUnit(CyveZo.MobOnlineGetItemListWithPriceType ItemDat)
		{
			if (StockTransferOutData.StockTransferItems.Where(x => x.ItemId == ItemDat.ItemId).Count() > 0)
				ItemDat.InCurrentStkTransfer = true;
			if (ItemDat.InCurrentStkTransfer)
			{
				ItemEditMode = true;
				StockJournalItem = StockTransferOutData.StockTransferItems.Where(x => x.ItemId == ItemDat.ItemId).FirstOrDefault();
				if (StockJournalItem != null && StockJournalItem.Unit.Trim() != ItemDat.InputUnit.Trim())
				{
					StockJournalItem.Unit = ItemDat.InputUnit;
					StockJournalItem.Qty = Convert.ToDouble(ItemDat.StkTransferQty);
					StockJournalItem.CalculateValues();
					ItemDat.StkTransferQty = Convert.ToDecimal(StockJournalItem.Qty);
					ItemDat.InCurrentStkTransfer = ItemDat.StkTransferQty == 0 ? false : true;
					ItemDat.InSufficientStockFlg = ItemDat.StockBalance < Convert.ToDecimal(StockJournalItem.BaseUnitQty) ? true : false;
					if (ItemDat.StkTransferQty == 0 && StockJournalItem != null)
					{ RemoveItem(StockJournalItem); }
					await StockTransferOutData.AccountTotalsCalc().ConfigureAwait(false);
					ItemEditMode = false;
				}
				ItemEditMode = false;
			}
		}
		public async Task AppendItemToBill()
		{
			// A line with a quantity of zero or less is neither added nor recalculated.
			if (StockJournalItem.Qty > 0)
			{

				if (!ItemEditMode)
				{
					await StockTransferOutData.AddItem(StockJournalItem).ConfigureAwait(false);
					StockJournalItem = new TelmeVel.DataModels.StockJournalItemsViewModel();
				}
				else
				{
					await StockTransferOutData.AccountTotalsCalc().ConfigureAwait(false);
					ItemEditMode = false;
				}
				await UpdateItemList().ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Loads the "Godown" name-id list into DestinationGodownList; callers such as
		/// LoadStockTransfer depend on it finishing before a godown lookup.
		/// </summary>
		public async Task LoadGodownList()
		{
			try
			{
				var _Dat = await this.ExecuteLoadNameIdList("Godown");
				DestinationGodownList = await this.LoadCollection<CyveZo.GetInv_Name_Id_ListType>(_Dat).ConfigureAwait(false);
			}
			catch (Exception)
			{

				throw;
			}
		}

		/// <summary>
		/// Each record overwrites the same line, so the last record wins. With no records, a blank
		/// line with default values is returned. Slno is the current cart count, which continues
		/// the zero-based numbering. Unit and rates come from the last purchase values.
		/// </summary>
		private async Task<TelmeVel.DataModels.StockJournalItemsViewModel> GetItemInfo(int ItemId)
		{
			TelmeVel.DataModels.StockJournalItemsViewModel AddDat = new TelmeVel.DataModels.StockJournalItemsViewModel();

			IAsyncEnumerable<CyveZo.GetMastDataForViewEditType_StkJournalAdd> Dat = null;
			Dat = await GetData.GetMastDataForViewEdit<CyveZo.GetMastDataForViewEditType_StkJournalAdd>("StkJournalAdd"
										, ItemId, 1, 24, 1).ConfigureAwait(false);
			await foreach (var Rec in Dat)
			{
				AddDat.Slno = StockTransferOutData.StockTransferItems.Count;
				AddDat.ItemName = Rec.ItemName;
				AddDat.ItemId = Convert.ToInt32(Rec.ItemId);
				AddDat.ItemBaseUnitId = Rec.UnitId;
				AddDat.ItemBaseUnitName = Rec.UnitName;
				AddDat.InputUnitList = LoadUnitList(Rec.UnitName.Trim() + ",OUTER,CASES");
				AddDat.Unit = Rec.LastPInputUnit;
				AddDat.InputRate = Convert.ToDouble(Rec.LastPInputRate);
				AddDat.SelRate = Convert.ToDouble(Rec.DefaultSelRate);
				AddDat.MRP = Convert.ToDouble(Rec.Mrp);
				AddDat.ItemTaxConfId = Rec.TaxConfId;
				AddDat.SalesMargin = Convert.ToDouble(Rec.SalesMargin);
				AddDat.MarginOnMrp = Convert.ToDouble(Rec.MarginOnMrp);
				AddDat.OuterPerCase = Rec.OuterPerCase;
				AddDat.NosPerOuter = Rec.NosPerOuter;
				AddDat.MaintainBatch = Rec.MaintainBatch;
				AddDat.MaintainPartNo = Rec.MaintainPartNo;
				AddDat.MrpTax = Rec.MrpTax;
				AddDat.MrpInclOfTax = Rec.MrpIncTax;
				AddDat.TaxableInclusiveOfScheme = Rec.TaxableInclusiveOfScheme;
				AddDat.AllowDecimalQty = Rec.AllowDecimal;
				AddDat.LandingCost = Convert.ToDouble(Rec.Cost);
				AddDat.BaseUnitRate = Convert.ToDouble(Rec.LastPurchaseRate);
			}
			return AddDat;
		}
		private ObservableCollection<string> LoadUnitList(string UnitList)
		{
			// Splits on commas without trimming, so the spaces around each unit name are kept as
			// written.
			return new ObservableCollection<string>(UnitList.Split(',').ToList());
		}
		private async Task<CyveZo.GetInv_Name_Id_ListType> GetSeletedGodown(int GodownId)
		{
			// Falls back to a new empty object, so callers never receive null even when the id is
			// not in the list.
			CyveZo.GetInv_Name_Id_ListType RetStr = new CyveZo.GetInv_Name_Id_ListType();
			RetStr = DestinationGodownList.Where(x => x.Id == GodownId).FirstOrDefault();
			if (RetStr == null)
			{
				RetStr = new CyveZo.GetInv_Name_Id_ListType();
			}
			return RetStr;
		}
		protected override void ValidateData(string PropertyName)
		{
		}
	}
}
