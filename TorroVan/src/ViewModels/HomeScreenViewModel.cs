/*
 * A view model for a home screen that edits the device's default salesman, godown, document
 * series, billing mode and printing mode, and shows a dashboard summary. Its fields start from the
 * shared HorizonMainClass.DeviceAppDefaults. LoadListsCommand fetches the pick lists concurrently
 * and builds the billing and printing lists locally, and the Selected* properties translate
 * between list entries and the stored id or series values. SetDeviceDefaults saves the current
 * values through DeviceAppDefaultsManager and replaces the shared defaults, and DeviceConfReset
 * deletes the config files. OnAppearing sets IsBusy on the first appearance, and LoadReportCommand
 * clears it when the dashboard load ends.
 */
using TorroVan.Views;
using TelmeVel.GeneralClasses;
using CyveZo;
using HorizonGVM = TorroVan.ViewModels.HorizonMainClass;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using System.IO;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace TorroVan.ViewModels
{
    public class HomeScreenViewModel : ViewModelBaseClass
    {
        #region" Declaration "
        /// <summary>
        /// Starts true and is cleared by the first OnAppearing call, so IsBusy is set only once for
        /// each instance.
        /// </summary>
        private bool firstload = true;
        /// <summary>
        /// Used to check whether defaults exist for the current company (DeviceAppConfigStatus) and
        /// to save them (SetDeviceDefaults).
        /// </summary>
        DeviceAppDefaultsManager DevM = new DeviceAppDefaultsManager();

        /// <summary>
        /// Field initializers read HorizonMainClass.DeviceAppDefaults once, when the instance is
        /// built. Defaults changed elsewhere afterwards are not reflected here unless a new
        /// instance is created.
        /// </summary>
        private int _SalesManId = HorizonMainClass.DeviceAppDefaults.SalesManId;
        private int _GodownId = HorizonMainClass.DeviceAppDefaults.GodownId;
        /// <summary>
        /// The default range runs from 24 hours before construction up to construction time. For
        /// example, an instance built at 10:00 gets 10:00 yesterday to 10:00 today.
        /// </summary>
        private DateTime _FromDate = System.DateTime.Now.AddDays(-1);
        private DateTime _ToDate = System.DateTime.Now;

        /// <summary>
        /// Both the bill series and the invoice series start from BillSeries. SetDeviceDefaults
        /// writes only SalesInvoiceSeries back to BillSeries.
        /// </summary>
        private string _SalesBillSeries = HorizonMainClass.DeviceAppDefaults.BillSeries;
        private string _SalesInvoiceSeries = HorizonMainClass.DeviceAppDefaults.BillSeries;
        private string _SalesOrderSeries = HorizonMainClass.DeviceAppDefaults.SalesOrderSeries;
        private string _ReceiptSeries = HorizonMainClass.DeviceAppDefaults.ReceiptSeries;
        private string _PaymentSeries = HorizonMainClass.DeviceAppDefaults.PaymentSeries;
        private string _StockJournalSeries = HorizonMainClass.DeviceAppDefaults.StockJournalSeries;
        private string _BillingMode = HorizonMainClass.DeviceAppDefaults.DefaultBillingMode;
        private string _PrintingMode = HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode;
        private string _SalesmanName = HorizonMainClass.DeviceAppDefaults.SalesmanName;
        private string _GodownName = HorizonMainClass.DeviceAppDefaults.GodownName;

        /// <summary>
        /// Every list starts as HorizonGVM.PlaceholderList until LoadLists assigns the fetched or
        /// locally built collections.
        /// </summary>
        private ObservableCollection<GetInv_Name_Id_ListType> _SalesInvoiceSeriesList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _SalesManList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _GodownList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _SalesOrderSeriesList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _ReceiptSeriesList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _PaymentSeriesList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _StockJournalSeriesList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _BillingModeList = HorizonGVM.PlaceholderList;
        private ObservableCollection<GetInv_Name_Id_ListType> _PrintingModeList = HorizonGVM.PlaceholderList;

        /// <summary>
        /// Starts empty, and LoadDashBoardData replaces the whole collection instead of adding to
        /// it.
        /// </summary>
        private ObservableCollection<MobOnlineDashBoardSummaryInfoType> _TransactionSummary = new ObservableCollection<MobOnlineDashBoardSummaryInfoType>();

        /// <summary>
        /// Each list setter swaps the whole collection and raises a change notification, so bound
        /// pickers rebind to the new instance.
        /// </summary>
        public ObservableCollection<GetInv_Name_Id_ListType> SalesInvoiceSeriesList
        {
            get => _SalesInvoiceSeriesList;
            set
            {
                _SalesInvoiceSeriesList = value;
                OnPropertyChanged("SalesInvoiceSeriesList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> SalesManList
        {
            get => _SalesManList;
            set
            {
                _SalesManList = value;
                OnPropertyChanged("SalesManList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> GodownList
        {
            get => _GodownList;
            set
            {
                _GodownList = value;
                OnPropertyChanged("GodownList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> SalesOrderSeriesList
        {
            get => _SalesOrderSeriesList;
            set
            {
                _SalesOrderSeriesList = value;
                OnPropertyChanged("SalesOrderSeriesList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> ReceiptSeriesList
        {
            get => _ReceiptSeriesList;
            set
            {
                _ReceiptSeriesList = value;
                OnPropertyChanged("ReceiptSeriesList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> PaymentSeriesList
        {
            get => _PaymentSeriesList;
            set
            {
                _PaymentSeriesList = value;
                OnPropertyChanged("PaymentSeriesList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> StockJournalSeriesList
        {
            get => _StockJournalSeriesList;
            set
            {
                _StockJournalSeriesList = value;
                OnPropertyChanged("StockJournalSeriesList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> BillingModeList
        {
            get => _BillingModeList;
            set
            {
                _BillingModeList = value;
                OnPropertyChanged("BillingModeList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> PrintingModeList
        {
            get => _PrintingModeList;
            set
            {
                _PrintingModeList = value;
                OnPropertyChanged("PrintingModeList");
            }
        }

        /// <summary>
        /// The getter asks GetSelectedObject for the entry in SalesInvoiceSeriesList that matches
        /// the stored series string. The setter stores what SetSelectedObjectStr derives from the
        /// chosen entry. Through SalesInvoiceSeries, that raises a SalesInvoiceSeries change as
        /// well as this one.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedInvoiceSeries
        {
            get => GetSelectedObject(SalesInvoiceSeriesList, SalesInvoiceSeries);
            set
            {
                SalesInvoiceSeries = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedInvoiceSeries");
            }
        }
        /// <summary>
        /// The integer counterpart of the series selectors: it matches SalesManId against
        /// SalesManList and stores the id that SetSelectedObject derives from the chosen entry.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedSalesMan
        {
            get => GetSelectedObject(SalesManList, SalesManId);
            set
            {
                SalesManId = SetSelectedObject(value);
                OnPropertyChanged("SelectedSalesMan");
            }
        }
        /// <summary>
        /// Matches GodownId against GodownList. The godown name is filled in only later, by
        /// SetDeviceDefaults.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedGodown
        {
            get => GetSelectedObject(GodownList, GodownId);
            set
            {
                GodownId = SetSelectedObject(value);
                OnPropertyChanged("SelectedGodown");
            }
        }
        public GetInv_Name_Id_ListType SelectedSalesOrderSeries
        {
            get => GetSelectedObject(SalesOrderSeriesList, SalesOrderSeries);
            set
            {
                SalesOrderSeries = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedSalesOrderSeries");
            }
        }
        public GetInv_Name_Id_ListType SelectedReceiptSeries
        {
            get => GetSelectedObject(ReceiptSeriesList, ReceiptSeries);
            set
            {
                ReceiptSeries = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedReceiptSeries");
            }
        }
        public GetInv_Name_Id_ListType SelectedPaymentSeries
        {
            get => GetSelectedObject(PaymentSeriesList, PaymentSeries);
            set
            {
                PaymentSeries = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedPaymentSeries");
            }
        }
        public GetInv_Name_Id_ListType SelectedStockJournalSeries
        {
            get => GetSelectedObject(StockJournalSeriesList, StockJournalSeries);
            set
            {
                StockJournalSeries = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedStockJournalSeries");
            }
        }
        /// <summary>
        /// Matches BillingMode against the two entries that LoadLists builds locally.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedBillingMode
        {
            get => GetSelectedObject(BillingModeList, BillingMode);
            set
            {
                BillingMode = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedBillingMode");
            }
        }
        /// <summary>
        /// Matches PrintingMode against the two entries that LoadLists builds locally.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedPrintingMode
        {
            get => GetSelectedObject(PrintingModeList, PrintingMode);
            set
            {
                PrintingMode = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedPrintingMode");
            }
        }

        /// <summary>
        /// Bindable start of the dashboard date range, initialised to one day before construction.
        /// </summary>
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
        /// <summary>
        /// This id is sent to the dashboard summary query, and SetDeviceDefaults uses it to look up
        /// the salesman name.
        /// </summary>
        public int SalesManId 
        { 
            get => _SalesManId; 
            set 
            { 
                _SalesManId = value;
                OnPropertyChanged("SalesManId");
            } 
        }
        /// <summary>
        /// In this class it is assigned only by SetDeviceDefaults, from the SalesManList entry
        /// whose Id equals SalesManId.
        /// </summary>
        public string SalesmanName { 
            get => _SalesmanName; 
            set 
            { 
                _SalesmanName = value;
                OnPropertyChanged("SalesmanName");
            } 
        }
        public int GodownId 
        { 
            get => _GodownId; 
            set 
            { 
                _GodownId = value;
                OnPropertyChanged("GodownId");
            } 
        }
        /// <summary>
        /// In this class it is assigned only by SetDeviceDefaults, from the GodownList entry whose
        /// Id equals GodownId.
        /// </summary>
        public string GodownName { 
            get => _GodownName; 
            set 
            { 
                _GodownName = value;
                OnPropertyChanged("GodownName");
            } 
        }
        public string SalesBillSeries { 
            get => _SalesBillSeries; 
            set 
            { 
                _SalesBillSeries = value;
                OnPropertyChanged("SalesBillSeries");
            } 
        }
        /// <summary>
        /// Backs SelectedInvoiceSeries, and SetDeviceDefaults saves it as the BillSeries default.
        /// </summary>
        public string SalesInvoiceSeries 
        { 
            get => _SalesInvoiceSeries; 
            set 
            { 
                _SalesInvoiceSeries = value;
                OnPropertyChanged("SalesInvoiceSeries");
            } 
        }
        public string SalesOrderSeries { 
            get => _SalesOrderSeries; 
            set 
            { 
                _SalesOrderSeries = value;
                OnPropertyChanged("SalesOrderSeries");
            } 
        }
        public string ReceiptSeries 
        { 
            get => _ReceiptSeries; 
            set 
            { 
                _ReceiptSeries = value;
                OnPropertyChanged("ReceiptSeries");
            } 
        }
        public string PaymentSeries 
        { 
            get => _PaymentSeries; 
            set 
            { 
                _PaymentSeries = value;
                OnPropertyChanged("PaymentSeries");
            } 
        }
        public string StockJournalSeries { 
            get => _StockJournalSeries; 
            set 
            { 
                _StockJournalSeries = value;
                OnPropertyChanged("StockJournalSeries");
            } 
        }
        public string BillingMode { 
            get => _BillingMode; 
            set 
            { 
                _BillingMode = value;
                OnPropertyChanged("BillingMode");
            } 
        }
        public string PrintingMode { 
            get => _PrintingMode; 
            set 
            { 
                _PrintingMode = value;
                OnPropertyChanged("PrintingMode");
            } 
        }

        /// <summary>
        /// Recomputed on each read for the current company's DBname. It raises no change
        /// notification, so bindings see a new value only when they read it again.
        /// </summary>
        public bool DeviceAppConfigStatus { get => (DevM.CheckDeviceDefaultsConfigured(HorizonMainClass.CompanyInfo.DBname)); }
        /// <summary>
        /// Replaced as a whole by LoadDashBoardData after the summary fetch succeeds.
        /// </summary>
        public ObservableCollection<MobOnlineDashBoardSummaryInfoType> TransactionSummary
        {
            get => _TransactionSummary;
            set
            {
                _TransactionSummary = value;
                OnPropertyChanged("TransactionSummary");
            }
        }

        /// <summary>
        /// Each read builds a new Command. Errors are handled inside LoadDashBoardData, so the
        /// command body itself does not throw for a failed fetch.
        /// </summary>
        public Command LoadReportCommand
        {
            get => new Command(async () => await LoadDashBoardData().ConfigureAwait(false));
        }
        /// <summary>
        /// Any exception from LoadLists, including a failure of any one of its fetches, ends in the
        /// same connectivity message.
        /// </summary>
        public Command LoadListsCommand
        {
            get => new Command(async () =>
            {
                try
                {
                    await LoadLists();
                }
                catch (Exception)
                {
                    await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            });
        }

        #endregion" Declaration "
        /// <summary>
        /// Sets only the title. The pick lists stay as placeholders until LoadListsCommand runs,
        /// and the summary stays empty until LoadReportCommand runs.
        /// </summary>
        public HomeScreenViewModel()
        {
            Title = "Home";
        }

        #region" Methods "
        /// <summary>
        /// Fetches the dashboard summary for the current SalesManId and turns the result into an
        /// ObservableCollection through LoadCollection. Any exception shows the connectivity
        /// message, and the finally block clears IsBusy in every case, which ends the busy state
        /// that OnAppearing started.
        /// </summary>
        private async System.Threading.Tasks.Task LoadDashBoardData()
        {
            FromDate.ToString("MM/dd/yyyy");
            ToDate.ToString("MM/dd/yyyy");
            try
            {
                // The fetch is started first and read back by index after WhenAll, so reading its
                // Result afterwards does not block.
                var tasks = new List<Task>();
                tasks.Add(GetData.MobOnlineDashBoardSummaryInfo<MobOnlineDashBoardSummaryInfoType>(SalesManId));

                await Task.WhenAll(tasks.ToArray());

                // The cast requires the fetch to produce exactly
                // Task<IAsyncEnumerable<MobOnlineDashBoardSummaryInfoType>>. Otherwise `as` yields
                // null, and reading Result throws into the catch below.
                var MOBDBSMI = await this.LoadCollection<MobOnlineDashBoardSummaryInfoType>((tasks[0] as Task<IAsyncEnumerable<MobOnlineDashBoardSummaryInfoType>>).Result);
                // TransactionSummary is assigned only after loading succeeds, so a failure leaves
                // the previous summary in place.
                TransactionSummary = MOBDBSMI;

            }
            catch (Exception ex)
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
        /// Starts seven name/id list fetches at once, with zeros for the four numeric arguments.
        /// Each result is read back by its position in tasks, so the Add order must match the index
        /// used in the assignments below. Inserting or removing a fetch shifts every later index.
        /// </summary>
        public async Task LoadLists()
        {
            var tasks = new List<Task>();
            tasks.Add(ExecuteLoadNameIdListToCollection(Enum_ListName.SeriesSales.ToString(), 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection(Enum_ListName.Salesman.ToString(), 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection(Enum_ListName.SourceGodown.ToString(), 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection(Enum_ListName.SeriesSalesOrder.ToString(), 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection(Enum_ListName.SeriesReciept.ToString(), 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection(Enum_ListName.SeriesPayment.ToString(), 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection(Enum_ListName.SeriesStockJournal.ToString(), 0, 0, 0, 0));

            // If any fetch fails, WhenAll rethrows and none of the assignments below run, so no
            // list is replaced and the billing and printing lists are not rebuilt.
            await Task.WhenAll(tasks.ToArray());

            // Every task has completed by this point, so each Result read returns at once. A task
            // of another result type would make the `as` cast null and throw here.
            SalesInvoiceSeriesList = (tasks[0] as Task<ObservableCollection<GetInv_Name_Id_ListType>>).Result;
            SalesManList = (tasks[1] as Task<ObservableCollection<GetInv_Name_Id_ListType>>).Result;
            GodownList = (tasks[2] as Task<ObservableCollection<GetInv_Name_Id_ListType>>).Result;
            SalesOrderSeriesList = (tasks[3] as Task<ObservableCollection<GetInv_Name_Id_ListType>>).Result;
            ReceiptSeriesList = (tasks[4] as Task<ObservableCollection<GetInv_Name_Id_ListType>>).Result;
            PaymentSeriesList = (tasks[5] as Task<ObservableCollection<GetInv_Name_Id_ListType>>).Result;
            StockJournalSeriesList = (tasks[6] as Task<ObservableCollection<GetInv_Name_Id_ListType>>).Result;

            // The billing mode list is built locally with two fixed entries, Id 1 "POS" and Id 2
            // "RouteList". The empty collection goes through the setter first so the UI rebinds,
            // and the later Adds reach it through ObservableCollection notifications.
            BillingModeList = new ObservableCollection<GetInv_Name_Id_ListType>();
            var bill = new GetInv_Name_Id_ListType();
            bill.Code = "1"; bill.Discription = "POS"; bill.Id = 1; bill.Listname = "POS"; bill.Name = "POS";
            BillingModeList.Add(bill);
            bill = new GetInv_Name_Id_ListType();
            bill.Code = "2"; bill.Discription = "Route List"; bill.Id = 2; bill.Listname = "ROUTELIST"; bill.Name = "RouteList";
            BillingModeList.Add(bill);

            // The printing mode list is built the same way, with Id 1 "PDF" and Id 2 "BT PRINTER".
            PrintingModeList = new ObservableCollection<GetInv_Name_Id_ListType>();
            var print = new GetInv_Name_Id_ListType();
            print.Code = "1"; print.Discription = "PDF"; print.Id = 1; print.Listname = "PDF"; print.Name = "PDF";
            PrintingModeList.Add(print);
            print = new GetInv_Name_Id_ListType();
            print.Code = "2"; print.Discription = "BT PRINTER"; print.Id = 2; print.Listname = "BTPRINTER"; print.Name = "BT PRINTER";
            PrintingModeList.Add(print);
        }
        /// <summary>
        /// Builds a new MobileDeviceDefaults from the current property values, saves it for the
        /// current company, and makes it the shared default object. The result is the save call's
        /// return value. The shared defaults are replaced whether or not the save reports success.
        /// </summary>
        public bool SetDeviceDefaults()
        {
            MobileDeviceDefaults Def = new MobileDeviceDefaults();
            // The invoice series is stored as BillSeries, the value that both the bill and invoice
            // series fields start from.
            Def.BillSeries = SalesInvoiceSeries;
            Def.SalesManId = SalesManId;
            Def.GodownId = GodownId;
            Def.SalesOrderSeries = SalesOrderSeries;
            Def.ReceiptSeries = ReceiptSeries;
            Def.PaymentSeries = PaymentSeries;
            Def.StockJournalSeries = StockJournalSeries;
            Def.DefaultBillingMode = BillingMode;
            Def.DefaultPrintingMode = PrintingMode;
            // If SalesManId or GodownId has no entry in its loaded list when this runs, the
            // matching name is null. The names are also written back to this view model.
            Def.SalesmanName = SalesmanName = SalesManList.Where(x => x.Id == SalesManId).FirstOrDefault()?.Name;
            Def.GodownName = GodownName = GodownList.Where(x=> x.Id == GodownId).FirstOrDefault()?.Name;

            // Saving is keyed by the company's DBname, so each company keeps its own defaults.
            bool res = DevM.SaveAppDefaults(Def, HorizonMainClass.CompanyInfo.DBname);
            // After these two assignments, HorizonMainClass and EnvironmentValues refer to the
            // same Def object.
            HorizonMainClass.DeviceAppDefaults = Def;
            TelmeVel.GeneralClasses.EnvironmentValues.DeviceAppDefaults = HorizonMainClass.DeviceAppDefaults;

            return res;

        }
        /// <summary>
        /// Deletes this company's device defaults file and the shared cloud license file from
        /// LocalApplicationData. It returns true unless an exception occurs. If the first delete
        /// succeeds and the second throws, the method returns false but the first file stays
        /// deleted.
        /// </summary>
        public bool DeviceConfReset()
        {
            bool success = false;
            try
            {
                // The file name is built from the company's DBname. For example, DBname "Main"
                // gives "Main_AppDeviceDefaults.Config".
                var filepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), HorizonMainClass.CompanyInfo.DBname + "_AppDeviceDefaults.Config");

                // The license file name carries no company prefix, so resetting any company also
                // removes it.
                var clfilepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CloudAccessLicense.Config");

                // A missing file is skipped, so resetting a device that was never configured still
                // returns true.
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
                if (File.Exists(clfilepath))
                {
                    File.Delete(clfilepath);
                }
                success = true;
            }
            catch { }
            return success;
        }
        /// <summary>
        /// Only the first appearance marks the view model busy. Later appearances do nothing, and
        /// IsBusy is cleared by LoadDashBoardData's finally block.
        /// </summary>
        public async Task OnAppearing()
        {
            if (firstload)
            {
                IsBusy = true;
                firstload = false;
            }
        }
        #endregion" Methods "

        /// <summary>
        /// Left empty, so property changes on this view model trigger no validation.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
