/*
 * Builds a collection report for the device's salesman. When the page appears, the route list is
 * fetched into FilterList. The load command then fetches rows for the FromDate to ToDate range,
 * drops rows of unselected routes when EnableCategoryFilter is on, and replaces ReportData.
 * ReportTotal has no stored value and is summed from ReportData on each read, so the load raises
 * its change only after ReportData is swapped. The route filter can only act on routes once
 * LoadLists has filled FilterList.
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

using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorroVan.ViewModels
{
    public class RptCollectionViewModel : ViewModelBaseClass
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
        List<MobOnlineRptCollectionType> SourceData { get; set; }
        #endregion


        #region Menu

        #region Buttons

        #endregion
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Read once when the instance is built, so every report request from this instance uses
        /// the salesman id the app defaults held at that moment.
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
        public ObservableCollection<MobOnlineRptCollectionType> ReportData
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
        #endregion

        #region VARIABLES
        /// <summary>
        /// The defaults cover this time yesterday to now, but only the calendar date of each
        /// reaches the request.
        /// </summary>
        DateTime _FromDate = DateTime.Now.AddDays(-1);
        DateTime _ToDate = DateTime.Now;
        ObservableCollection<MobOnlineRptCollectionType> _ReportData = new ObservableCollection<MobOnlineRptCollectionType>();
        ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _FilterList = new ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
        #endregion

        public RptCollectionViewModel()
        {
            Title = "Collection Report";

        }

        public async Task LoadLists()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Any failure in the fetch or in LoadCollection is caught here and shown as a
                    // connectivity message. FilterList then keeps its earlier value, so nothing is
                    // thrown to OnAppearing.
                    FilterList = await LoadCollection(await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>("Route").ConfigureAwait(false));
                }
                catch (Exception _e) { _ = _e; await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP"); }
            }
            else
                await _messageServiceVM.ShowAsync("No Connectivity", "Horizon ERP");
        }

        async Task LoadReportData()
        {
            // The order is fetch, then filter, then materialise into a new collection. ReportTotal
            // is raised after ReportData is replaced, so the total is summed from the new rows.
            ReportData = await LoadCollection(ApplyFilters_Formatting(await ExecuteLoadReportData().ConfigureAwait(false))).ConfigureAwait(false);
            OnPropertyChanged("ReportTotal");
        }

        IAsyncEnumerable<MobOnlineRptCollectionType> ApplyFilters_Formatting(IAsyncEnumerable<MobOnlineRptCollectionType> _Dat)
        {
            return Apply_Filter(_Dat);
        }

        IAsyncEnumerable<MobOnlineRptCollectionType> Apply_Filter(IAsyncEnumerable<MobOnlineRptCollectionType> _Dat)
        {
            var _ret = (IAsyncEnumerable<MobOnlineRptCollectionType>)null;

            // With route 1 selected and route 2 unselected in FilterList, rows with RouteId 1, 2
            // and 3 come out as 1 and 3. Only rows of a listed but unselected route are dropped,
            // and rows whose route is absent from FilterList pass.
            if (EnableCategoryFilter && _Dat != null)
            {
                List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> UnselectedCategories = new List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
                // ToList snapshots the unselected routes now, so selection changes made after this
                // call do not alter the filter already built.
                UnselectedCategories = FilterList.Where(x => x.IsSelected == false)?.ToList();
                _ret = _Dat.Where(x => UnselectedCategories.Any(y => y.Id == x.RouteId) == false);
            }
            else
            {
                _ret = _Dat;
            }
            return _ret;
        }

        async Task<IAsyncEnumerable<MobOnlineRptCollectionType>> ExecuteLoadReportData()
        {
            // MM/dd/yyyy with the invariant culture fixes month-first order and slash separators
            // whatever the device culture is, and drops the time of day.
            string _FromDate = FromDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string _ToDate = ToDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            IAsyncEnumerable<MobOnlineRptCollectionType> Ret = null;

            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineRptCollection<MobOnlineRptCollectionType>(_FromDate, _ToDate, SalesManId).ConfigureAwait(false);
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

        private double GetReportTotal()
        {
            // Sums RecAmt over every row on each read and rounds to two decimals; for example,
            // rows of 12.5 and 7.333 give 19.833, read as 19.83.
            return (Convert.ToDouble(Math.Round(ReportData.Sum(Pi => Pi.RecAmt), 2)));
        }

        public async Task OnAppearing()
        {
            IsBusy = true;
            await LoadLists().ConfigureAwait(false);
        }

        /// <summary>
        /// The base hook is overridden with no checks, so no property of this report is validated.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
