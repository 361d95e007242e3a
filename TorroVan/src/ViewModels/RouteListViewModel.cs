/*
 * Backs a filterable list of routes. LoadLists, which OnAppearing awaits, and LoadRouteCommand
 * both fetch the "Route" name/id list through ExecuteLoadNameIdList, publish it as RouteList and
 * keep a copy in SourceData. FilterItems edits RouteList in place against that copy, and an empty
 * filter rebuilds it whole.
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

namespace TorroVan.ViewModels
{
	public class RouteListViewModel : ViewModelBaseClass
	{
		public string SelectedRouteMessage { get; private set; }
		private List<GetInv_Name_Id_ListType> SourceData { get; set; }
		public IList<GetInv_Name_Id_ListType> EmptyRouteList { get; private set; }

		/// <summary>
		/// Number shown in SelectedRouteMessage; it rises by one for each selection change.
		/// </summary>
		private int selectionCount = 1;

		private int _RouteId;

		private ObservableCollection<GetInv_Name_Id_ListType> _AreaList = HorizonMainClass.PlaceholderList;
		private ObservableCollection<GetInv_Name_Id_ListType> _CustomerCategoryList = HorizonMainClass.PlaceholderList;
		private ObservableCollection<GetInv_Name_Id_ListType> _CustomerGroupList = HorizonMainClass.PlaceholderList;
		private ObservableCollection<GetInv_Name_Id_ListType> _StateList = HorizonMainClass.PlaceholderList;

		private ObservableCollection<GetInv_Name_Id_ListType> _RouteList = HorizonMainClass.PlaceholderList;
		public ObservableCollection<GetInv_Name_Id_ListType> RouteList { get => _RouteList; set { _RouteList = value; OnPropertyChanged("RouteList"); } }

		public Command<GetInv_Name_Id_ListType> ItemTapped { get; }

		public Command LoadRouteCommand => new Command(async () => await LoadRouteList().ConfigureAwait(false));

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

		public RouteListViewModel()
		{
			Title = "Route List";

			// A tap goes to OnItemSelected, the same handler the SelectedRoute setter calls.
			ItemTapped = new Command<GetInv_Name_Id_ListType>(OnItemSelected);
		}

		/// <summary>
		/// Does the same steps as LoadRouteList; OnAppearing awaits this public one, while
		/// LoadRouteCommand runs the private one.
		/// </summary>
		public async Task LoadLists()
		{
			IAsyncEnumerable<GetInv_Name_Id_ListType> LoadResult = null;
			LoadResult = await ExecuteLoadNameIdList("Route").ConfigureAwait(false);

			RouteList = await this.LoadCollection<GetInv_Name_Id_ListType>(LoadResult).ConfigureAwait(false);

			if (RouteList != null)
			{
				// Keeps a separate copy so filtering can remove items from RouteList without
				// losing them.
				SourceData = new List<GetInv_Name_Id_ListType>(RouteList);
			}
		}

		private async Task LoadRouteList()
		{
			IAsyncEnumerable<GetInv_Name_Id_ListType> LoadResult = null;
			LoadResult = await ExecuteLoadNameIdList("Route").ConfigureAwait(false);

			RouteList = await this.LoadCollection<GetInv_Name_Id_ListType>(LoadResult).ConfigureAwait(false);

			if (RouteList != null)
			{
				SourceData = new List<GetInv_Name_Id_ListType>(RouteList);
			}
		}

		private void ItemSelectionChanged()
		{
			SelectedRouteMessage = $"Selection {selectionCount}: {_SelectedRoute.Name}";
			OnPropertyChanged("SelectedRouteMessage");
			selectionCount++;
		}

		public void FilterItems(string filter)
		{
			// For a non-empty filter, each SourceData item that doesn't match is removed and each
			// matching item that is missing is appended, so order can drift. With SourceData
			// [A,B,C], a filter matching only B gives [B], and a later filter matching all gives
			// [B,A,C].
			if (filter != "")
			{
				var filteredItems = SourceData
					.Where(SearchStrItem => SearchStrItem.Listname.Contains(Util.Listname(filter)))
					.ToList();

				foreach (var item in SourceData)
				{
					if (filteredItems.Contains(item) == false)
					{
						RouteList.Remove(item);
						OnPropertyChanged("RouteList");

						continue;
					}

					if (RouteList.Contains(item) == false)
					{
						RouteList.Add(item);
						OnPropertyChanged("RouteList");
					}
				}
			}
			else
			{
				// An empty filter restores the full list in SourceData order.
				RouteList = new ObservableCollection<GetInv_Name_Id_ListType>(SourceData);
			}
		}

		GetInv_Name_Id_ListType _SelectedRoute;
		public GetInv_Name_Id_ListType SelectedRoute
		{
			get => _SelectedRoute;
			set
			{
				SetProperty(ref _SelectedRoute, value);
				OnItemSelected(value);
			}
		}

		private async void OnItemSelected(GetInv_Name_Id_ListType item)
		{
			if (item == null)
				return;
		}

		public async Task OnAppearing()
		{
			// Sets IsBusy, clears the selection and then reloads the routes.
			IsBusy = true;
			SelectedRoute = null;
			await LoadLists().ConfigureAwait(false);
		}

		protected override void ValidateData(string PropertyName)
		{
		}
	}
}
