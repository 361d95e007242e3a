/*
 * Builds an order report for the device's salesman. OnAppearing loads the route list into
 * FilterList, and the load command fetches rows for the FromDate to ToDate range. It drops rows of
 * unselected routes when EnableCategoryFilter is on and replaces ReportData, whose GrandTotal
 * values feed ReportTotal. Tapping a route chip clears that route, recomputes the filter switch
 * and reruns the same load. A failed route fetch is rethrown out of LoadLists and OnAppearing
 * rather than shown as a message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using TelmeVel;
using TorroVan.Views;
using CyveZo;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorroVan.ViewModels
{
    public class RptOrdersViewModel : ViewModelBaseClass
    {
        #region PROPERTIES
        private bool _EnableCategoryFilter = false;
        public bool EnableCategoryFilter
        {
            get => _EnableCategoryFilter;
            set => SetProperty(ref _EnableCategoryFilter, value);
        }
        #endregion
        #region List
        List<MobOnlineRptOrdersType> SourceData { get; set; }
        #endregion
        #region Menu

        #region Buttons

        #endregion
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Read once when the instance is built, so every request from this instance sends the
        /// salesman id the app defaults held then.
        /// </summary>
        int SalesManId = HorizonMainClass.DeviceAppDefaults.SalesManId;
        public DateTime FromDate
        {
            get => _FromDate;
            set
            {
                _FromDate = value;
                OnPropertyChanged("FromDate");
            }
        }
        public DateTime ToDate
        {
            get => _ToDate;
            set
            {
                _ToDate = value;
                OnPropertyChanged("ToDate");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> FilterList
        {
            get => _FilterList;
            set
            {
                _FilterList = value;
                OnPropertyChanged("FilterList");
            }
        }
        public ObservableCollection<MobOnlineRptOrdersType> ReportData
        {
            get => _ReportData;
            set
            {
                _ReportData = value;
                OnPropertyChanged("ReportData");
            }
        }
        public double ReportTotal
        {
            get
            {
                return GetReportTotal();
            }
        }
        public Command LoadReportCommand
        {
            get
            {
                // Each read wraps LoadReportData in a new Command; the command keeps no state of
                // its own.
                return new Command(async () => await LoadReportData().ConfigureAwait(false));
            }
        }
        /// <summary>
        /// A tap on a route chip drops that route from the filter and reloads; the filter goes off
        /// with the last selected route.
        /// </summary>
        public Command RemoveFilterCommand
        {
            get
            {
                return new Command<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>(async (_Route) =>
                {
                    // The chip's item is changed in place, and the item must not be null. The Any
                    // check that follows reads FilterList, so it sees this change only when the
                    // tapped item is one of FilterList's own entries.
                    _Route.IsSelected = false;
                    // Recomputing the switch matters. If it stayed on after every route was
                    // cleared, every row of a listed route would be dropped, and only rows of
                    // unlisted routes would show. With it off, Apply_Filter passes all rows
                    // through.
                    EnableCategoryFilter = FilterList.Any(p => p.IsSelected);
                    await LoadReportData().ConfigureAwait(false);
                });
            }
        }
        #endregion
        #region VARIABLES
        /// <summary>
        /// The defaults span this time yesterday to now; only the dates are sent.
        /// </summary>
        DateTime _FromDate = DateTime.Now.AddDays(-1);
        DateTime _ToDate = DateTime.Now;
        ObservableCollection<MobOnlineRptOrdersType> _ReportData = new ObservableCollection<MobOnlineRptOrdersType>();
        ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _FilterList = new ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
        #endregion
        public RptOrdersViewModel()
        {
            Title = "Order Report";
        }
        public async Task LoadLists()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // A failure in the fetch or in LoadCollection propagates to the caller with
                    // FilterList unchanged. Without internet, only a message is shown and nothing
                    // throws.
                    FilterList = await LoadCollection(await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>("Route").ConfigureAwait(false));
                }
                catch (Exception _e) { _ = _e; throw; }
            }
            else
                await _messageServiceVM.ShowAsync("No Connectivity", "Horizon ERP");
        }



        async Task LoadReportData()
        {
            // The order is fetch, then filter, then materialise. ReportTotal is raised only after
            // ReportData is replaced, so it sums the new rows.
            ReportData = await LoadCollection(ApplyFilters_Formatting(await ExecuteLoadReportData().ConfigureAwait(false))).ConfigureAwait(false);
            OnPropertyChanged("ReportTotal");
        }

        IAsyncEnumerable<MobOnlineRptOrdersType> ApplyFilters_Formatting(IAsyncEnumerable<MobOnlineRptOrdersType> _Dat)
        {
            return Apply_Filter(_Dat);
        }

        IAsyncEnumerable<MobOnlineRptOrdersType> Apply_Filter(IAsyncEnumerable<MobOnlineRptOrdersType> _Dat)
        {
            var _ret = (IAsyncEnumerable<MobOnlineRptOrdersType>)null;

            // Suppose routes 4 and 5 are listed, with 4 selected and 5 not. Rows with RouteId 4, 5
            // and 9 leave as 4 and 9, because only listed-but-unselected routes are removed. A
            // null input skips the filter and is returned as is.
            if (EnableCategoryFilter && _Dat != null)
            {
                List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> UnselectedCategories = new List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
                // ToList snapshots the unselected routes at this moment, so later taps do not
                // change a filter already built.
                UnselectedCategories = FilterList.Where(x => x.IsSelected == false)?.ToList();
                _ret = _Dat.Where(x => UnselectedCategories.Any(y => y.Id == x.RouteId) == false);
            }
            else
            {
                _ret = _Dat;
            }
            return _ret;
        }

        async Task<IAsyncEnumerable<MobOnlineRptOrdersType>> ExecuteLoadReportData()
        {
            // MM/dd/yyyy under the invariant culture keeps month-first order and slashes on any
            // device culture, and discards the time of day.
            string _FromDate = FromDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string _ToDate = ToDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            IAsyncEnumerable<MobOnlineRptOrdersType> Ret = null;

            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineRptOrders<MobOnlineRptOrdersType>(_FromDate, _ToDate, SalesManId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            // Null when the call throws; the caller then shows an empty report.
            return Ret;
        }

        private double GetReportTotal()
        {
            // Sums GrandTotal over all rows on every read and rounds to two places; for example,
            // 40.1 and 9.996 give 50.096, read as 50.1.
            return (Convert.ToDouble(Math.Round(ReportData.Sum(Pi => Pi.GrandTotal), 2)));
        }

        public async Task OnAppearing()
        {
            // Set here and cleared once the route list load ends, whether or not it succeeds.
            IsBusy = true;
            try
            {
                await LoadLists().ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The base hook is overridden with no checks, so nothing here is validated.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
