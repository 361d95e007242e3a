/*
 * Backs a screen that lists the customers on one route, filters them by text and fills in a form
 * for a new customer. LoadCustomerCommand fetches the customers for RouteId into CustomerList and
 * keeps an unfiltered copy in SourceData, and FilterItems later narrows that copy into a fresh
 * CustomerList. NewCustomerLoad builds a LedgersViewModel, loads its defaults, stamps RouteId on
 * it and then fills the four lookup lists. The Selected* properties map those lists to and from
 * the ids held on NewCustomer. ValidateGSTIN and ValidatePINCode query the VAS service and copy
 * the returned fields into NewCustomer, and every remote call sets IsBusy around itself and shows
 * a connectivity message on any exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using TelmeVel.DataModels;
using CyveZo;
using TelmeVel.GeneralClasses;

namespace TorroVan.ViewModels
{
	public class RouteCustomerListViewModel : ViewModelBaseClass
	{
		public string SelectedCustomerMessage { get; private set; }

		private List<MobOnlineGetRouteCustomerListType> SourceData { get; set; }
		public IList<MobOnlineGetRouteCustomerListType> EmptyCustomerList { get; private set; }

        /// <summary>
        /// Lookup service taken from the shared HorizonMainClass.VASData when the object is built;
        /// only the two validation methods use it.
        /// </summary>
        private VASServices _VASData = HorizonMainClass.VASData;
		/// <summary>
		/// Number shown in SelectedCustomerMessage; it starts at 1 and rises by one for each
		/// handled non-null selection.
		/// </summary>
		private int selectionCount = 1;

		/// <summary>
		/// Route whose customers are fetched; it is 1 until a caller sets RouteId.
		/// </summary>
		private int _RouteId = 1;

		/// <summary>
		/// Each lookup list starts as the shared placeholder collection and is replaced as a whole
		/// by LoadLists, which raises the property-change notification.
		/// </summary>
		private ObservableCollection<GetInv_Name_Id_ListType> _AreaList = HorizonMainClass.PlaceholderList;
		private ObservableCollection<GetInv_Name_Id_ListType> _CustomerCategoryList = HorizonMainClass.PlaceholderList;
		private ObservableCollection<GetInv_Name_Id_ListType> _CustomerGroupList = HorizonMainClass.PlaceholderList;
		private ObservableCollection<GetInv_Name_Id_ListType> _StateList = HorizonMainClass.PlaceholderList;
		private ObservableCollection<MobOnlineGetRouteCustomerListType> _CustomerList = new ObservableCollection<MobOnlineGetRouteCustomerListType>();

		public ObservableCollection<GetInv_Name_Id_ListType> AreaList { get => _AreaList; set { _AreaList = value; OnPropertyChanged("AreaList"); } }
		public ObservableCollection<GetInv_Name_Id_ListType> CustomerCategoryList { get => _CustomerCategoryList; set { _CustomerCategoryList = value; OnPropertyChanged("CustomerCategoryList"); } }
		public ObservableCollection<GetInv_Name_Id_ListType> CustomerGroupList { get => _CustomerGroupList; set { _CustomerGroupList = value; OnPropertyChanged("CustomerGroupList"); } }
		public ObservableCollection<GetInv_Name_Id_ListType> StateList { get => _StateList; set { _StateList = value; OnPropertyChanged("StateList"); } }
		public ObservableCollection<MobOnlineGetRouteCustomerListType> CustomerList { get => _CustomerList; set { _CustomerList = value; OnPropertyChanged("CustomerList"); } }

		public Command<MobOnlineGetRouteCustomerListType> ItemTapped { get; }

		private LedgersViewModel _NewCustomer;
		public LedgersViewModel NewCustomer { get => _NewCustomer; set { _NewCustomer = value; OnPropertyChanged("NewCustomer"); } }

		public GetInv_Name_Id_ListType SelectedArea
		{
			// The getter looks up the item for the form's id, falling back to id 1 when there is
			// no NewCustomer; the setter writes through _NewCustomer and so needs it to be
			// non-null.
			get => GetSelectedObject(AreaList, NewCustomer == null ? 1 : NewCustomer.AreaId);
			set { _NewCustomer.AreaId = SetSelectedObject(value); OnPropertyChanged("SelectedArea"); }
		}
		public GetInv_Name_Id_ListType SelectedCustomerCategory
		{
			get => GetSelectedObject(CustomerCategoryList, NewCustomer == null ? 1 : NewCustomer.CustCatID);
			set { _NewCustomer.CustCatID = SetSelectedObject(value); OnPropertyChanged("SelectedCustomerCategory"); }
		}
		public GetInv_Name_Id_ListType SelectedCustomerGroup
		{
			get => GetSelectedObject(CustomerGroupList, NewCustomer == null ? 1 : NewCustomer.CustGroupID);
			set { _NewCustomer.CustGroupID = SetSelectedObject(value); OnPropertyChanged("SelectedCustomerGroup"); }
		}
		public GetInv_Name_Id_ListType SelectedState
		{
			get => GetSelectedObject(StateList, NewCustomer == null ? 1 : NewCustomer.StateId);
			set { _NewCustomer.StateId = SetSelectedObject(value); OnPropertyChanged("SelectedState"); }
		}

		public int RouteId
        {
			get => _RouteId;
			set
            {
				_RouteId = value;
				OnPropertyChanged("RouteId");
            }
        }


		/// <summary>
		/// Each read returns a new Command that wraps FilterItems.
		/// </summary>
		public ICommand FilterCommand
		{
			get
			{
				return new Command<string>(new Action<string>(FilterItems));
			}
		}

		public ICommand ItemSelectionChangedCommand
		{
			get
			{
				return new Command(new Action(ItemSelectionChanged));
			}
		}

		public RouteCustomerListViewModel()
		{
			Title = "Route Outlet List";

			NewCustomer = new LedgersViewModel("frmCustomer");
			// At construction RouteId still holds its initial 1, so the form starts with RouteID
			// 1.
			NewCustomer.RouteID = RouteId;
		}

		public async Task NewCustomerLoad()
        {
			// Replaces the form built in the constructor; RouteID is set after LoadDefaults
			// finishes, so it takes the RouteId current at call time.
			NewCustomer = new LedgersViewModel("frmCustomer");
			await NewCustomer.LoadDefaults().ConfigureAwait(false);
			NewCustomer.RouteID = RouteId;
			await LoadLists().ConfigureAwait(false);
		}

		public async Task LoadLists()
		{
			// All four lookups start at once and are awaited together; their order matters because
			// the results are read back by index 0 to 3.
			var ListTasks = new List<Task>();
			ListTasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Area"));
			ListTasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustCat"));
			ListTasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustGroup"));
			ListTasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("State"));
			await Task.WhenAll(ListTasks.ToArray()).ConfigureAwait(false);

			// Reading .Result does not block here, because WhenAll has already finished every
			// task; with ConfigureAwait(false), these assignments and their notifications may run
			// off the original synchronization context.
			AreaList = await this.LoadCollection<GetInv_Name_Id_ListType>(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)ListTasks[0]).Result).ConfigureAwait(false);
			CustomerCategoryList = await this.LoadCollection<GetInv_Name_Id_ListType>(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)ListTasks[1]).Result).ConfigureAwait(false);
			CustomerGroupList = await this.LoadCollection<GetInv_Name_Id_ListType>(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)ListTasks[2]).Result).ConfigureAwait(false);
			StateList = await this.LoadCollection<GetInv_Name_Id_ListType>(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)ListTasks[3]).Result).ConfigureAwait(false);

		}

		/// <summary>
		/// Each read creates a new Command that runs LoadCustomerList through an async lambda.
		/// </summary>
		public Command LoadCustomerCommand => new Command(async () => await LoadCustomerList().ConfigureAwait(false));

		private async Task LoadCustomerList()
		{
			IAsyncEnumerable<MobOnlineGetRouteCustomerListType> LoadResult = null;
			LoadResult = await ExecuteLoadRouteCustomerIdList("Customer").ConfigureAwait(false);

			CustomerList = await this.LoadCollection<MobOnlineGetRouteCustomerListType>(LoadResult).ConfigureAwait(false);

			// SourceData is a separate list copy, so filtering can replace CustomerList without
			// losing the full set; it is refreshed only when the loaded collection is non-null.
			if (CustomerList != null)
			{
				SourceData = new List<MobOnlineGetRouteCustomerListType>(CustomerList);
			}
		}

		private async Task<IAsyncEnumerable<MobOnlineGetRouteCustomerListType>> ExecuteLoadRouteCustomerIdList(string ListParam)
		{
			// Returns null for any ListParam other than "Customer" or when the fetch throws, and
			// that null is then passed on to LoadCollection.
			IAsyncEnumerable<MobOnlineGetRouteCustomerListType> Ret = null;

			// IsBusy is reset in finally, so it clears after both success and failure.
			IsBusy = true;
			try
			{
				if (ListParam == "Customer")
				{
					Ret = await GetData.MobOnlineGetRouteCustomerList<MobOnlineGetRouteCustomerListType>(RouteId).ConfigureAwait(false);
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

		private void ItemSelectionChanged()
		{
			// A cleared selection is ignored, so the number counts only real picks; choosing A and
			// then B shows "Selection 1: A" and then "Selection 2: B".
			if (_SelectedCustomer == null) { return; }
			SelectedCustomerMessage = $"Selection {selectionCount}: {_SelectedCustomer.Name}";
			OnPropertyChanged("SelectedCustomerMessage");
			selectionCount++;
		}

		public void FilterItems(string filter)
		{
			// There is nothing to filter before the first successful load.
			if (SourceData == null) { return; }
			var TotalCustomers = SourceData.Count;
			var FilterLength = 0;

			// The minimum filter length grows with list size: 250 customers need at least 2
			// characters, and 3000 or more need 5. A shorter non-empty filter leaves CustomerList
			// as it is.
			if (TotalCustomers < 100)
			{
				FilterLength = 1;
			}
			else if (TotalCustomers < 500)
			{
				FilterLength = 2;
			}
			else if (TotalCustomers < 1000)
			{
				FilterLength = 3;
			}
			else if (TotalCustomers < 3000)
			{
				FilterLength = 4;
			}
			else
			{
				FilterLength = 5;
			}

			// An empty filter restores the whole list from SourceData.
			if (filter != "")
			{
				if (filter.Length >= FilterLength)
				{
					// Keeps items whose ListName contains the filter after it passes through
					// Util.Listname, and builds a new collection each time.
					var filteredItems = SourceData
						.Where(SearchStrItem => SearchStrItem.ListName.Contains(Util.Listname(filter)))
						.ToList();

					CustomerList = new ObservableCollection<MobOnlineGetRouteCustomerListType>(filteredItems);
				}
			}
			else
			{
				CustomerList = new ObservableCollection<MobOnlineGetRouteCustomerListType>(SourceData);
			}
		}

		MobOnlineGetRouteCustomerListType _SelectedCustomer;
		public MobOnlineGetRouteCustomerListType SelectedCustomer
		{
			get => _SelectedCustomer;
			set
			{
				// Stores the value and raises change notification through SetProperty, then passes
				// the value on to OnItemSelected.
				SetProperty(ref _SelectedCustomer, value);
				OnItemSelected(value);
			}
		}

		public async Task<bool> ValidateGSTIN()
		{
			bool Ret = false;
			var GSTINinfo = new VASFetch_GSTIN_InfoType();

			IsBusy = true;
			try
			{
				// The pattern checks a 15-character shape: two digits, five letters, four digits,
				// a letter, a digit 1-9 or a letter, a literal Z and one alphanumeric. It has no
				// anchors, so a matching run anywhere in the string passes.
				var rege = new System.Text.RegularExpressions.Regex(@"[0-9]{2}[a-zA-Z]{5}[0-9]{4}[a-zA-Z]{1}[1-9A-Za-z]{1}[Z]{1}[0-9a-zA-Z]{1}");

				if (rege.Match(NewCustomer.GSTIN).Success)
				{
					// Only the first result is used; a record with an empty LegalName counts as
					// not found and leaves NewCustomer unchanged.
					GSTINinfo = (await _VASData.Fetch_GSTIN_Info(NewCustomer.GSTIN).ConfigureAwait(false))
						.FirstOrDefault();

					if (GSTINinfo != null && GSTINinfo.LegalName.Length > 0)
					{
						NewCustomer.LedgerName = GSTINinfo.TradeName;
						NewCustomer.Add1 = GSTINinfo.Add1;
						NewCustomer.Add2 = GSTINinfo.Add2;
						NewCustomer.Add3 = GSTINinfo.Add3;
						NewCustomer.Add4 = GSTINinfo.Add4;
						NewCustomer.PinCode = Convert.ToString(GSTINinfo.AddrPncd);
						NewCustomer.StateName = GSTINinfo.StateName;
						NewCustomer.StateId = GSTINinfo.StateId;

						// StateId was changed directly on NewCustomer, so SelectedState is raised
						// by hand to make bindings read it again.
						OnPropertyChanged("SelectedState");

						Ret = true;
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
			// True only when the pattern matched and a record with a non-empty LegalName came
			// back; false when there is no match, no result or an exception.
			return Ret;
		}

		public async Task<bool> ValidatePINCode()
		{
			bool Ret = false;
			var PINinfo = new VASFetch_PINCODE_InfoType();

			IsBusy = true;
			try
			{
				// Looks up PinCode as entered; a hit overwrites Add2 to Add4 with post office,
				// district and region and leaves Add1 alone.
				PINinfo = (await _VASData.Fetch_PINCODE_Info(NewCustomer.PinCode).ConfigureAwait(false))
					.FirstOrDefault();

				if (PINinfo != null && PINinfo.PostOfficeName.Length > 0)
				{
					
					NewCustomer.Add2 = PINinfo.PostOfficeName;
					NewCustomer.Add3 = PINinfo.District;
					NewCustomer.Add4 = PINinfo.Region;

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

		private async void OnItemSelected(MobOnlineGetRouteCustomerListType item)
		{
			if (item == null) { return; }
		}

		public async Task OnAppearing()
		{
			IsBusy = true;
			// Clears the selection each time the screen appears; the setter also passes the null
			// on to OnItemSelected.
			SelectedCustomer = null;
		}

		protected override void ValidateData(string PropertyName)
		{
		}
	}
}
