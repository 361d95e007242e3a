/*
 * Builds a sales report for the device's salesman over a date range, with an optional route
 * filter. OnAppearing calls LoadLists to fill FilterList with routes, and the report waits for
 * LoadReportCommand. That command runs LoadReportData, which fetches rows through
 * ExecuteLoadReportData and drops rows of unselected routes in Apply_Filter before replacing
 * ReportData. ReportTotal is computed from ReportData on each read, so LoadReportData raises its
 * change after the swap.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorroVan.ViewModels
{
    public class RptSalesViewModel : ViewModelBaseClass
    {
        private bool _EnableCategoryFilter;
        public bool EnableCategoryFilter { get { return _EnableCategoryFilter; } set { SetProperty(ref _EnableCategoryFilter, value); } }
        private List<MobOnlineRptSalesType> SourceData { get; set; }
        /// <summary>
        /// Read once from the device defaults when the view model is built; later changes to the
        /// defaults don't reach this instance.
        /// </summary>
        private int SalesManId = HorizonMainClass.DeviceAppDefaults.SalesManId;
        /// <summary>
        /// The range defaults to the day before construction through the moment of construction.
        /// </summary>
        private DateTime _FromDate = DateTime.Now.AddDays(-1);
        public DateTime FromDate { get { return _FromDate; } set { _FromDate = value; OnPropertyChanged("FromDate"); } }
        private DateTime _ToDate = DateTime.Now;
        public DateTime ToDate { get { return _ToDate; } set { _ToDate = value; OnPropertyChanged("ToDate"); } }
        private ObservableCollection<MobOnlineRptSalesType> _ReportData = new ObservableCollection<MobOnlineRptSalesType>();
        private ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _FilterList = new ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
        public ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> FilterList { get { return _FilterList; } set { _FilterList = value; OnPropertyChanged("FilterList"); } }
        public ObservableCollection<MobOnlineRptSalesType> ReportData { get { return _ReportData; } set { _ReportData = value; OnPropertyChanged("ReportData"); } }
        public double ReportTotal
        {
            get { return GetReportTotal(); }
        }

        public Command LoadReportCommand
        {
            get
            {
                // A new Command is built on every read of the property, each wrapping the same
                // report load.
                return new Command(async () => await LoadReportData().ConfigureAwait(false));
            }
        }
        public RptSalesViewModel()
        {
            Title = "Sales Report";
        }

        public async Task LoadLists()
        {
            // Without internet access the route list is not requested, FilterList keeps its
            // previous contents and only a message is shown.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Failures of the list request are rethrown unchanged to the caller, such as
                // OnAppearing.
                try
                {
                    var _List1 = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>("Route").ConfigureAwait(false);
                    FilterList = await this.LoadCollection(_List1).ConfigureAwait(false);
                }
                catch (Exception) { throw; }
            }
            else
            {
                await _messageServiceVM.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        private async Task LoadReportData()
        {
            var _Dat = await ExecuteLoadReportData().ConfigureAwait(false);
            // If the fetch failed, _Dat is null; the filter passes it on and the report is empty.
            ReportData = await this.LoadCollection(ApplyFilters_Formatting(_Dat)).ConfigureAwait(false);
            // ReportTotal has no backing field, so its binding only refreshes when this change is
            // raised after ReportData is replaced.
            OnPropertyChanged("ReportTotal");
        }

        private IAsyncEnumerable<MobOnlineRptSalesType> ApplyFilters_Formatting(IAsyncEnumerable<MobOnlineRptSalesType> _Dat)
        {
            IAsyncEnumerable<MobOnlineRptSalesType> Dat = null;
            Dat = _Dat;
            Dat = Apply_Filter(Dat);
            return Dat;
        }

        private IAsyncEnumerable<MobOnlineRptSalesType> Apply_Filter(IAsyncEnumerable<MobOnlineRptSalesType> _Dat)
        {
            IAsyncEnumerable<MobOnlineRptSalesType> Dat = null;
            // A null sequence skips filtering and is returned as it came; with the filter off
            // every row passes.
            if (EnableCategoryFilter && _Dat != null)
            {
                List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> UnselectedCategories = new List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
                // FilterList holds the route list, matched against each row's RouteId. A row is
                // kept unless its route is in FilterList and unselected: with route 1 selected and
                // route 2 unselected, rows for route 2 are dropped, while rows for route 1 or for
                // a route missing from FilterList stay.
                UnselectedCategories = FilterList.Where(x => x.IsSelected == false).ToList();
                Dat = _Dat.Where(x => UnselectedCategories.Any(y => y.Id == x.RouteId) == false);
            }
            else Dat = _Dat;
            return Dat;
        }

        private async Task<IAsyncEnumerable<MobOnlineRptSalesType>> ExecuteLoadReportData()
        {
            // Dates go to the service as month/day/year text in the invariant culture;
            // time of day is dropped.
            var _FromDate = this.FromDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            var _ToDate = this.ToDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            IAsyncEnumerable<MobOnlineRptSalesType> Ret = null;
            // IsBusy covers the fetch only and is cleared in finally whether the call succeeds or
            // throws.
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineRptSales<MobOnlineRptSalesType>(_FromDate, _ToDate, SalesManId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The exception is not passed on after the message, so Ret stays null and the
                // caller receives null.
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
            // Sums GrandTotal over the rows now shown and rounds to two places; rows of 10.126 and
            // 5.2 give 15.326, reported as 15.33.
            return Convert.ToDouble(Math.Round(ReportData.Sum(Pi => Pi.GrandTotal), 2));
        }
        /// <summary>
        /// Runs when the page shows and loads only the route list.
        /// </summary>
        public async Task OnAppearing()
        {
            IsBusy = true;
            await LoadLists().ConfigureAwait(false);
        }

        protected override void ValidateData(string PropertyName)
        {

        }
    }
}
