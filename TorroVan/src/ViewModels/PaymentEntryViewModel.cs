/*
 * Two view models for the payment screens. The first fetches a godown-wise payments summary for
 * the device's godown and publishes it as ReportData. The second keeps a PaymentVoucher built from
 * device defaults in PaymentDat. It loads the bank and expense pickers and keeps the picked ids
 * written into the voucher. It saves the voucher only once, and prints it as a PDF. Calls run in
 * this order: the constructor creates PaymentDat, OnAppearing loads defaults and then the lists,
 * then SavePayment, then PrintPayment, which does nothing until PaymentId is non-zero.
 */
using System;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyveZo;
using TelmeVel.DataModels;
namespace TorroVan.ViewModels
{
    public class PaymentEntryStartPageViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// These are read from the device defaults when the view model is constructed, so a later
        /// change to the defaults is not seen by an existing instance.
        /// </summary>
        int GodownId = HorizonMainClass.DeviceAppDefaults.GodownId;
        int SalesManId = HorizonMainClass.DeviceAppDefaults.SalesManId;

    
        ObservableCollection<MobOnlineGetGodownWisePaymentsSummaryType> SourceData { get; set; }
    
        public ObservableCollection<MobOnlineGetGodownWisePaymentsSummaryType> ReportData
        {
            get => _ReportData;
            set
            {
                _ReportData = value;
                OnPropertyChanged(nameof(ReportData));
            }
        }
    
        /// <summary>
        /// The expression body builds a new Command each time the property is read.
        /// </summary>
        public Command LoadReportCommand => new Command(async () => await LoadReportData().ConfigureAwait(false));
    
        private ObservableCollection<MobOnlineGetGodownWisePaymentsSummaryType> _ReportData = new ObservableCollection<MobOnlineGetGodownWisePaymentsSummaryType>();
        public PaymentEntryStartPageViewModel ()
        {
            Title = "Payments";
        }
    
        async Task LoadReportData()
        {
            // The summary is fetched first, then turned into a collection by LoadCollection. The
            // ReportTotal notification afterwards lets any binding to a total be re-read once the
            // new data is in place.
            ReportData = await LoadCollection(await ExecuteLoadReportData().ConfigureAwait(false)).ConfigureAwait(false);
            OnPropertyChanged("ReportTotal");
        }
    
        /// <summary>
        /// On any exception the user gets a connectivity message and the method returns null
        /// instead of rethrowing. The finally block clears IsBusy whether or not the fetch
        /// succeeded.
        /// </summary>
        async Task<IAsyncEnumerable<MobOnlineGetGodownWisePaymentsSummaryType>> ExecuteLoadReportData()
        {
            IAsyncEnumerable <MobOnlineGetGodownWisePaymentsSummaryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetGodownWisePaymentsSummary<MobOnlineGetGodownWisePaymentsSummaryType>(GodownId).ConfigureAwait(false);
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
    
        public async Task OnAppearing()
        {
            IsBusy = true;
        }
    
        protected override void ValidateData(string PropertyName)
        {
        }
    }
    
    public class PaymentEntryViewModel : ViewModelBaseClass
    {
        PaymentVoucher _PaymentDat;
        public PaymentVoucher PaymentDat
        {
            get => _PaymentDat;
            set
            {
                _PaymentDat = value;
                OnPropertyChanged("PaymentDat");
            }
        }
    
        List<TransactionHistoryType> _TransactionHistory = new List<TransactionHistoryType>();
        public List<TransactionHistoryType> TransactionHistory
        {
            get => _TransactionHistory;
            set
            {
                _TransactionHistory = value;
                OnPropertyChanged(nameof(TransactionHistory));
            }
        }
        /// <summary>
        /// These values are the initial selection. SelectedExpense and SelectedBank look up their
        /// items by LedgerId and BankId, so they decide what the pickers show before the user
        /// chooses.
        /// </summary>
        private int _LedgerId = 24;
        private int _GodownId = HorizonMainClass.DeviceAppDefaults.GodownId;
        
        private string _LedgerName = "";
        /// <summary>
        /// Both pickers start bound to HorizonMainClass.PlaceholderList until LoadBankList or
        /// LoadExpenseList replaces the collection.
        /// </summary>
        ObservableCollection<GetInv_Name_Id_ListType> _BankList = HorizonMainClass.PlaceholderList;
        public ObservableCollection<GetInv_Name_Id_ListType> BankList
        {
            get => _BankList;
            set
            {
                _BankList = value;
                OnPropertyChanged(nameof(BankList));
            }
        }
    
        ObservableCollection<GetInv_Name_Id_ListType> _ExpenseList = HorizonMainClass.PlaceholderList;
        public ObservableCollection<GetInv_Name_Id_ListType> ExpenseList
        {
            get => _ExpenseList;
            set
            {
                _ExpenseList = value;
                OnPropertyChanged(nameof(ExpenseList));
            }
        }
        private int _BankId = 2;
    
        /// <summary>
        /// The getter finds the item in BankList whose id matches BankId. The setter turns the
        /// picked item back into an id, stores it in BankId and copies it to PaymentDat.Bank, so
        /// the voucher follows the picker. This needs PaymentDat to be set, which both constructors
        /// do.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedBank
        {
    
            get => GetSelectedObject(BankList, BankId) ;
            set
            {
                BankId = SetSelectedObject(value);
                PaymentDat.Bank = BankId;
                OnPropertyChanged(nameof(SelectedBank));
            }
        }
        /// <summary>
        /// Same pattern as SelectedBank, using ExpenseList, with the id copied to
        /// PaymentDat.LedgerId.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedExpense
        {
            get => GetSelectedObject(ExpenseList, LedgerId);
            set
            {
                LedgerId = SetSelectedObject(value);
                PaymentDat.LedgerId = LedgerId;
                OnPropertyChanged(nameof(SelectedExpense));
            }
        }
        public string LedgerName
        {
            get => _LedgerName;
            set
            {
                _LedgerName = value;
                OnPropertyChanged(nameof(LedgerName));
            }
        }
        public int LedgerId
        {
            get => _LedgerId;
            set
            {
                _LedgerId = value;
                OnPropertyChanged(nameof(LedgerId));
            }
        }
    
        public int BankId
        {
            get => _BankId;
            set
            {
                _BankId = value;
                OnPropertyChanged(nameof(BankId));
            }
        }
        public int GodownId
        {
            get => _GodownId;
            set
            {
                _GodownId = value;
                OnPropertyChanged(nameof(GodownId));
            }
        }
        
        public Command LoadBankListCommand => new Command(async () => await LoadBankList().ConfigureAwait(false));
        public Command LoadExpenseListCommand => new Command(async () => await LoadExpenseList().ConfigureAwait(false));

        public async Task LoadBankList()
        {
            try
            {
                // The bank list is requested with all numeric arguments zero. The expense list
                // passes GodownId as the second argument. Exceptions propagate to the caller.
                BankList = await LoadCollection(await ExecuteLoadNameIdList ("Bank", 0, 0, 0, 0).ConfigureAwait(false)).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public async Task LoadExpenseList()
        {
            try
            {
                ExpenseList= await LoadCollection(await ExecuteLoadNameIdList("Expense", GodownId,0,0,0).ConfigureAwait(false)).ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

       
        public PaymentEntryViewModel ()
        {
            Title = "Add Payment";
            try
            {
                // The voucher is created before any binding reads SelectedBank or SelectedExpense,
                // whose setters write into it.
                PaymentDat = new PaymentVoucher(HorizonMainClass.DeviceAppDefaults);
                PaymentDat.Series = HorizonMainClass.DeviceAppDefaults.PaymentSeries;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public PaymentEntryViewModel(int PaymentId)
        {
            Title = "Modify Payment";
            try
            {
                PaymentDat = new PaymentVoucher(HorizonMainClass.DeviceAppDefaults);
                PaymentDat.Series = HorizonMainClass.DeviceAppDefaults.PaymentSeries;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public async Task OnAppearing()
        {
            IsBusy = true;
            // Defaults are awaited before the lists load. The two lists load one after the other,
            // and an exception from either stops the rest.
            await PaymentDat.LoadNewPaymentDefaults().ConfigureAwait(false);
            await LoadBankList().ConfigureAwait(false);
            await LoadExpenseList().ConfigureAwait(false);
        }
        
        public async Task<bool> SavePayment ()
        {
            
            bool Ret = false;
            // A save is attempted only for a voucher that has no PaymentId, has not been saved and
            // has a non-zero amount. For example, RecAmt 0.0, or PaymentId 15, returns false
            // without calling Save. A blocked save and a save that returns false look the same to
            // the caller.
            if (PaymentDat.PaymentId == 0 && PaymentDat.SaveFlg == false && PaymentDat.RecAmt != 0.0)
            {
                try
                {
                    Ret = await PaymentDat.Save().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return Ret;
        }

        public async Task PrintPayment ()
        {
            var service = DependencyService.Get<IOpenPDFFileService>();
            IPrintService _Printing = DependencyService.Get<IPrintService>();
            // The fixed file name in MyDocuments means each print replaces the previous file.
            string PDFPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PaymentPrint.PDF");
            byte[] PDFByteData = null;
            if (PaymentDat.PaymentId != 0)
            {
                GetTransactionPrintPDFType Source = new GetTransactionPrintPDFType();
                Source.BusinessInfo = HorizonMainClass.CompanyInfo;
                Source.PrintTitle = "PAYMENT";
                Source.TransactionCode = 6;
                Source.TransactionId = PaymentDat.PaymentId;
                // The series is trimmed so padding stored in it is not sent with the print
                // request.
                Source.TransactionSeries = PaymentDat.Series.Trim();
                PDFByteData = await GetData.PrintManager_GetTransactionPDF(Source).ConfigureAwait(false);


                // The old file is deleted before the result is checked. When the server returns
                // null, no stale PDF is left to open.
                if (System.IO.File.Exists(PDFPath)) System.IO.File.Delete(PDFPath);

                if (PDFByteData!=null)
                {
                    System.IO.File.WriteAllBytes(PDFPath,PDFByteData);
                    // Only an exact match with "BT PRINTER" sends the file to the print service.
                    // Any other mode opens it in the PDF viewer.
                    if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER") _Printing.PrintPdfFromFile(PDFPath);
                    else service.OpenSavedPDFFile(PDFPath);
                }
            }
        }
    
    
        protected override void ValidateData(string PropertyName)
        {
            
        }
    }
}
