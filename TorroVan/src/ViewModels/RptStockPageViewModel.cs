/*
 * Builds a stock report for the device's godown in two views: a summary of item stock against
 * pending orders, and a ledger of one item's movements between FromDate and ToDate; it can also
 * print the report as a PDF. OnAppearing fills FilterList with item categories. LoadReportCommand
 * fetches the summary and passes it through ApplyFilters_Formatting, which can hide rows without
 * positive stock, and then through Apply_Filter, which drops unselected categories and flags short
 * rows, before replacing ReportData. LoadReportDetailCommand fetches the ledger for ItemId into
 * ReportDataDetail, and PrintReport asks the server for a PDF built from the same settings.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

namespace TorroVan.ViewModels
{
    public class RptStockPageViewModel : ViewModelBaseClass
    {
        private MobOnlineRptItemStockAndOrdersType _SelectedReportItem;
        public MobOnlineRptItemStockAndOrdersType SelectedReportItem { get { return _SelectedReportItem; } set { SetProperty(ref _SelectedReportItem, value); } }
        /// <summary>
        /// Read once from the device defaults at construction; the summary, the ledger and the
        /// print request all use this godown.
        /// </summary>
        private int GodownId = HorizonMainClass.DeviceAppDefaults.GodownId;
        /// <summary>
        /// The item whose ledger LoadReportDetailCommand fetches and PrintReport sends; it is 1
        /// until a caller sets it.
        /// </summary>
        private int _ItemId = 1;
        public int ItemId { get { return _ItemId; } set { _ItemId = value; OnPropertyChanged("ItemId"); } }
        private int SalesManId = 25;
        private bool _EnableCategoryFilter;
        public bool EnableCategoryFilter { get { return _EnableCategoryFilter; } set { SetProperty(ref _EnableCategoryFilter, value); } }
        private List<MobOnlineRptItemStockAndOrdersType> SourceData { get; set; }
        private List<RptItemGodownLedgerStatementType> SourceDataDetail { get; set; }
        private DateTime _FromDate = DateTime.Now.AddDays(-1);
        public DateTime FromDate { get { return _FromDate; } set { _FromDate = value; OnPropertyChanged("FromDate"); } }
        private DateTime _ToDate = DateTime.Now;
        public DateTime ToDate { get { return _ToDate; } set { _ToDate = value; OnPropertyChanged("ToDate"); } }
        /// <summary>
        /// On by default, so a first load shows only rows whose Stock is above zero.
        /// </summary>
        private bool _HideZeroStockItems = true;
        public bool HideZeroStockItems { get { return _HideZeroStockItems; } set { SetProperty(ref _HideZeroStockItems, value); } }
        private ObservableCollection<RptItemGodownLedgerStatementType> _ReportDataDetail = new ObservableCollection<RptItemGodownLedgerStatementType>();
        private ObservableCollection<MobOnlineRptItemStockAndOrdersType> _ReportData = new ObservableCollection<MobOnlineRptItemStockAndOrdersType>();
        private ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> _FilterList = new ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
        public ObservableCollection<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> FilterList { get { return _FilterList; } set { _FilterList = value; OnPropertyChanged("FilterList"); } }
        public ObservableCollection<MobOnlineRptItemStockAndOrdersType> ReportData { get { return _ReportData; } set { _ReportData = value; OnPropertyChanged("ReportData"); } }
        public ObservableCollection<RptItemGodownLedgerStatementType> ReportDataDetail { get { return _ReportDataDetail; } set { _ReportDataDetail = value; OnPropertyChanged("ReportDataDetail"); } }
        public double ReportTotal
        {
            get { return GetReportTotal(); }
        }

        public Xamarin.Forms.Command LoadReportCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () => await LoadReportData().ConfigureAwait(false));
            }
        }
        public Xamarin.Forms.Command LoadReportDetailCommand
        {
            get
            {
                // Unlike LoadReportCommand, the detail load keeps the caller's synchronization
                // context after the await.
                return new Xamarin.Forms.Command(async () => await LoadReportDataDetail());
            }
        }
        public RptStockPageViewModel()
        {
            Title = "Stock Report";
        }

        public async Task LoadLists()
        {
            // Categories come from the "ICat" list; offline, FilterList stays as it was and only a
            // message is shown.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    var _List1 = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>("ICat").ConfigureAwait(false);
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
            // A failed fetch returns null, so the method stops here and the previous ReportData
            // and total stay on screen.
            if (_Dat == null) return;
            ReportData = await this.LoadCollection(await ApplyFilters_Formatting(_Dat).ConfigureAwait(false)).ConfigureAwait(false);
            OnPropertyChanged("ReportTotal");
        }
        private async Task LoadReportDataDetail()
        {
            var _Dat = await ExecuteLoadReportDataDetail().ConfigureAwait(false);
            ReportDataDetail = await this.LoadCollection(_Dat).ConfigureAwait(false);
            OnPropertyChanged("ReportTotal");
        }
        private async Task<IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType>> ExecuteLoadReportData()
        {
            var _FromDate = this.FromDate.ToString("MM/dd/yyyy");
            var _ToDate = this.ToDate.ToString("MM/dd/yyyy");
            IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineRptItemStockAndOrders<MobOnlineRptItemStockAndOrdersType>(GodownId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The exception is not passed on after the message, so Ret stays null; IsBusy is
                // cleared in finally either way.
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }

        private async Task<IAsyncEnumerable<RptItemGodownLedgerStatementType>> ExecuteLoadReportDataDetail()
        {
            var _FromDate = this.FromDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            var _ToDate = this.ToDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            IAsyncEnumerable<RptItemGodownLedgerStatementType> Ret = null;
            IsBusy = true;
            try
            {
                // The ledger is keyed by both item and godown, with the dates sent as invariant
                // month/day/year text.
                Ret = await GetData.GetRptItemGodownLedgerStatement<RptItemGodownLedgerStatementType>(_FromDate, _ToDate, ItemId, GodownId).ConfigureAwait(false);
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

        private async Task<IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType>> ApplyFilters_Formatting(IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType> _Dat)
        {
            IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType> Dat = null;
            // Hides any row with Stock at or below zero: rows with Stock of -2, 0 and 5 leave only
            // the 5.
            if (HideZeroStockItems) Dat = _Dat.Where(x => x.Stock > 0);
            else Dat = _Dat;
            Dat = await Apply_Filter(Dat);
            return Dat;
        }

        private async Task<IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType>> Apply_Filter(IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType> _Dat)
        {
            IAsyncEnumerable<MobOnlineRptItemStockAndOrdersType> Dat = null;
            if (EnableCategoryFilter)
            {
                List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension> UnselectedCategories = new List<GetInv_Name_Id_ListType_WithSelectionFlag_Extension>();
                // A row is kept unless its ItemCatId matches an unselected entry in FilterList, so
                // a category absent from FilterList is never filtered out.
                UnselectedCategories = FilterList.Where(x => x.IsSelected == false).ToList();
                Dat = _Dat.Where(x => UnselectedCategories.Any(y => y.Id == x.ItemCatId) == false);
            }
            else Dat = _Dat;
            // Enumerates the filtered sequence and marks each row whose pending orders exceed its
            // stock: PendingOrderQty 8 with Stock 5 sets StkFlg, while 5 with 5 does not. Rows
            // already removed by either filter are not reached here.
            await foreach (var item in Dat.Where(w => w.PendingOrderQty > w.Stock))
            {
                item.StkFlg = true;
            }
            return Dat;
        }
        private double GetReportTotal()
        {
            // The total is the summed Stock of the rows left in ReportData after both filters,
            // rounded to two places.
            return Convert.ToDouble(Math.Round(ReportData.Sum(Pi => Pi.Stock), 2));
        }
        /// <summary>
        /// Loads only the category list; the report waits for LoadReportCommand.
        /// </summary>
        public async Task OnAppearing()
        {
            IsBusy = true;
            await LoadLists().ConfigureAwait(false);
        }

        protected override void ValidateData(string PropertyName)
        {

        }
        public async Task PrintReport()
        {
            // Both platform services are resolved before the request; the print mode below decides
            // which one is used.
            IOpenPDFFileService _OpenPdf = DependencyService.Get<IOpenPDFFileService>();
            IPrintService _Printing = DependencyService.Get<IPrintService>();
            // Every non-digit is stripped, so the date part is eight digits, month then day then
            // year, whatever separator the current culture puts in place of the slash.
            string _ReportDate = Regex.Replace(DateTime.Now.ToString("MM/dd/yyyy"), "[^0-9]", "");
            // The file name depends only on the firm name and the day, so a second print on the
            // same day reuses the same path.
            string PDFPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), HorizonMainClass.CompanyInfo.FirmName + "_" + _ReportDate + "_StockReport.PDF");
            byte[] PDFBytesReceived = null;
            // The braces below are a plain block of assignments, not an object initializer; they
            // copy the view model's dates, item, godown and zero-stock setting into the request.
            PrintStockReportProperties PrintPropsStockReport = new PrintStockReportProperties();
            {
                PrintPropsStockReport.RptFromDate = this.FromDate;
                PrintPropsStockReport.RptToDate = this.ToDate;
                PrintPropsStockReport.BusinessInfo = HorizonMainClass.CompanyInfo;
                PrintPropsStockReport.ItemId = ItemId;
                PrintPropsStockReport.GodownId = GodownId;
                PrintPropsStockReport.HideZeroStockItems = HideZeroStockItems;
            };
            PDFBytesReceived = await GetData.PrintStockReport_GetReportPdf(PrintPropsStockReport).ConfigureAwait(false);
            // The old file is deleted before the new bytes are checked, so when the server returns
            // null the previous PDF is gone and nothing is opened.
            if (File.Exists(PDFPath)) { File.Delete(PDFPath); }
            if (PDFBytesReceived != null)
            {
                File.WriteAllBytes(PDFPath, PDFBytesReceived);
                // Only the exact text "BT PRINTER" sends the file to the print service; any other
                // mode opens it in the PDF viewer.
                if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER")
                    _Printing.PrintPdfFromFile(PDFPath);
                else _OpenPdf.OpenSavedPDFFile(PDFPath);
            }
        }
    }
}
