/*
 * Drives a receipt-entry screen for one customer. The constructor builds ReceiptDat from the
 * ledger info. LoadBankList then fetches the bank list, the customer's receivable references and
 * the bill references for allocation at the same time, and stores them in bound collections and
 * ReceiptDat.RefVoucherList. The allocation methods compare each bill's AdjAmt against RecAmt;
 * SaveReceipt stores a new receipt, and PrintReceipt fetches a PDF for a saved one. ReceiptDat is
 * the shared state that SelectedBank writes into and that allocation, save and print read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using TelmeVel.DataModels;

namespace TorroVan.ViewModels
{
    public class CollectionEntryViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Starting values only; the constructor replaces CustomerId with the ledger's id, and
        /// BankId changes when a bank is selected.
        /// </summary>
        int _CustomerId = 24;
        int _BankId = 2;
        string _CustomerName = "";
        ObservableCollection<CyveZo.GetLedgerWiseRecivableRefType> _BillRefDetail = new();
        TelmeVel.DataModels.ReceiptVoucher _ReceiptDat;
        CyveZo.GetInv_Name_Id_ListType _SelectedBank;
        TelmeVel.DataModels.VchRefAllocationViewModel _SelectedBillInfo;
        ObservableCollection<VchRefAllocationViewModel> _BillRefMappingList = new();

        /// <summary>
        /// Holds HorizonMainClass.PlaceholderList until LoadBankList assigns the fetched list.
        /// </summary>
        ObservableCollection<CyveZo.GetInv_Name_Id_ListType> _BankList = HorizonMainClass.PlaceholderList;
        public ObservableCollection<CyveZo.GetInv_Name_Id_ListType> BankList { get => _BankList; set { _BankList = value; OnPropertyChanged(nameof(BankList)); } }
        public ObservableCollection<VchRefAllocationViewModel> BillRefMappingList { get => _BillRefMappingList; set { _BillRefMappingList = value; OnPropertyChanged(nameof(BillRefMappingList)); } }
        /// <summary>
        /// The getter finds the bank by BankId rather than storing the object. The setter copies
        /// the id into ReceiptDat.Bank, so ReceiptDat must already be set, which the constructor
        /// does.
        /// </summary>
        public CyveZo.GetInv_Name_Id_ListType SelectedBank { get => GetSelectedObject(BankList, BankId); set { BankId = SetSelectedObject(value); ReceiptDat.Bank = BankId; OnPropertyChanged(nameof(SelectedBank)); } }
        public int BankId { get => _BankId; set { _BankId = value; OnPropertyChanged(nameof(BankId)); } }
        public VchRefAllocationViewModel SelectedBillInfo { get => _SelectedBillInfo; set { _SelectedBillInfo = value; OnPropertyChanged(nameof(SelectedBillInfo)); } }
        public ReceiptVoucher ReceiptDat { get => _ReceiptDat; set { _ReceiptDat = value; OnPropertyChanged(nameof(ReceiptDat)); } }
        public string CustomerName { get => _CustomerName; set { _CustomerName = value; OnPropertyChanged(nameof(CustomerName)); } }
        public ObservableCollection<CyveZo.GetLedgerWiseRecivableRefType> BillRefDetail { get => _BillRefDetail; set { _BillRefDetail = value; OnPropertyChanged(nameof(BillRefDetail)); } }
        public int CustomerId { get => _CustomerId; set { _CustomerId = value; OnPropertyChanged(nameof(CustomerId)); } }
        /// <summary>
        /// A new Command is created each time this property is read.
        /// </summary>
        public Command LoadBankListCommand => new(async () => await LoadBankList().ConfigureAwait(false));
        public CollectionEntryViewModel(CyveZo.LedgerInfoSalesVoucher _LedgerInfo)
        {
            Title = "Add Receipt";
            try
            {
                // ReceiptDat is built before the customer fields are set. The series from
                // DeviceAppDefaults then replaces whatever the voucher constructor put there.
                ReceiptDat = new(_LedgerInfo, HorizonMainClass.DeviceAppDefaults);
                CustomerId = _LedgerInfo.LedgerId;
                CustomerName = _LedgerInfo.LedgerName;
                ReceiptDat.Series = HorizonMainClass.DeviceAppDefaults.ReceiptSeries;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public async Task LoadBankList()
        {
            try
            {
                // The three loads start together. Their positions in this list matter, because the
                // casts below read the results by index (0 = banks, 1 = receivable refs, 2 =
                // mapping refs). Reordering the list breaks those casts.
                List<Task> tasks = new()
                {
                    ExecuteLoadNameIdListToCollection("Bank", 0, 0, 0, 0),
                    LoadCustomerBillRefDetail(),
                    LoadCustomerBillRefForMapping()
                };
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                // WhenAll has already finished, so reading .Result here does not block.
                BankList = ((Task<ObservableCollection<CyveZo.GetInv_Name_Id_ListType>>)tasks[0]).Result;
                BillRefDetail = await this.LoadCollection<CyveZo.GetLedgerWiseRecivableRefType>(((Task<IAsyncEnumerable<CyveZo.GetLedgerWiseRecivableRefType>>)tasks[1]).Result).ConfigureAwait(false);

                // The mapping references become the voucher's allocation list, which
                // AutoAllocateAmount and ValidateBillAllocation sum over.
                ReceiptDat.RefVoucherList = await this.LoadCollection(((Task<IAsyncEnumerable<VchRefAllocationViewModel>>)tasks[2]).Result).ConfigureAwait(false);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// This Methos is used to download Customer Bill ref for bill mapping Window
        /// </summary>
        /// <returns></returns>
        private async Task<IAsyncEnumerable<VchRefAllocationViewModel>> LoadCustomerBillRefForMapping()
        {
            // Stays null if the fetch fails. The error is shown to the user instead of being
            // thrown.
            IAsyncEnumerable<VchRefAllocationViewModel> Ret = null;
            IsBusy = true;
            try
            {
                var D = await GetData.GetCustomerBillWiseRef<CyveZo.GetCustomerBillWiseRefType>(CustomerId).ConfigureAwait(false);
                var Dat = D.ToEnumerable().Select(b => new VchRefAllocationViewModel
                {
                    Series = b.Series,
                    Vno = b.Vno,
                    Finyear = b.Finyear,
                    Trn = b.Trn,
                    ReferenceId = Convert.ToInt32(b.ReferenceId),
                    BillDate = b.BillDate,
                    balance = Convert.ToDouble(b.balance)
                });
                Ret = Dat.ToAsyncEnumerable();
            }
            catch (Exception _Ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        private async Task<IAsyncEnumerable<CyveZo.GetLedgerWiseRecivableRefType>> LoadCustomerBillRefDetail()
        {


            // Returns null on failure, after showing the connectivity message.
            IAsyncEnumerable<CyveZo.GetLedgerWiseRecivableRefType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.GetLedgerWiseRecivableRef<CyveZo.GetLedgerWiseRecivableRefType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception _Ex)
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
            // Only sets the busy flag; the data itself is loaded through LoadBankListCommand.
            IsBusy = true;
        }
        /// <summary>
        /// This Method is used to calculate Allocation amount
        /// </summary>
        /// <param name="__SelectedBillInfo"></param>
        /// <returns></returns>
        public bool AutoAllocateAmount(VchRefAllocationViewModel __SelectedBillInfo)
        {
            bool _Handled = false;
            // Both totals are rounded to two decimals before comparing. Example: RecAmt 1000 with
            // existing AdjAmt of 600 leaves 400 unallocated.
            double TotalAllocated = Math.Round(ReceiptDat.RefVoucherList.Sum(Pi => Pi.AdjAmt), 2);
            double Unallocated = Math.Round(ReceiptDat.RecAmt - TotalAllocated, 2);
            // The bill takes its full balance if that fits in the unallocated amount, otherwise
            // only what is left. With 400 unallocated, a BalAmt of 250 gives AdjAmt 250, and a
            // BalAmt of 500 gives AdjAmt 400.
            if (__SelectedBillInfo.BalAmt <= Unallocated)
            {
                __SelectedBillInfo.AdjAmt = __SelectedBillInfo.BalAmt;
            }
            else
            {
                __SelectedBillInfo.AdjAmt = Unallocated;
            }

            return _Handled;

        }
        /// <summary>
        /// This method is used  to Validate  Total Allocated amount equal to Receipt Amount
        /// </summary>
        /// <returns></returns>
        public bool ValidateBillAllocation()
        {
            bool _Handled = false;

            double TotalAllocated = Math.Round(ReceiptDat.RefVoucherList.Sum(Pi => Pi.AdjAmt), 2);
            // Exact equality between RecAmt and the rounded total. Example: RecAmt 1000 with
            // allocations 600 and 400 passes; 600 and 399 does not.
            if (ReceiptDat.RecAmt == TotalAllocated)
            {
                _Handled = true;

            }
            return _Handled;
        }
        public async Task<bool> SaveReceipt()
        {
            bool _Handled = false;
            // Saves only a receipt that has no id, is not flagged as saved, and has a nonzero
            // amount. In any other case Save is not called and false is returned.
            if (ReceiptDat.RecieptId == 0 && !ReceiptDat.SaveFlg && ReceiptDat.RecAmt != 0)
            {
                try
                {
                    _Handled = await ReceiptDat.Save().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return _Handled;
        }
        public async Task PrintReceipt()
        {
            var service = DependencyService.Get<IOpenPDFFileService>();
            var _Printing = DependencyService.Get<IPrintService>();
            // Each print reuses the same fixed file name in the documents folder.
            string PDFPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "ReceiptPrint.PDF");
            byte[] PDFData = null;
            // Only a saved receipt, one with a nonzero RecieptId, can be printed; otherwise
            // nothing happens.
            if (ReceiptDat.RecieptId != 0)
            {
                CyveZo.GetTransactionPrintPDFType _PrintOP = new CyveZo.GetTransactionPrintPDFType
                {
                    BusinessInfo = HorizonMainClass.CompanyInfo,
                    PrintTitle = "RECEIPT",
                    TransactionCode = 5,
                    TransactionId = ReceiptDat.RecieptId,
                    TransactionSeries = ReceiptDat.Series.Trim()
                };
                PDFData = await GetData.PrintManager_GetTransactionPDF(_PrintOP).ConfigureAwait(false);
                // The old file is removed first, so a failed fetch (null data) leaves no earlier
                // PDF at this path to be printed or opened.
                if (System.IO.File.Exists(PDFPath))
                {
                    System.IO.File.Delete(PDFPath);
                }
                if (PDFData != null)
                {
                    System.IO.File.WriteAllBytes(PDFPath, PDFData);
                    // Exact, case-sensitive match; any other mode opens the PDF instead of
                    // printing it.
                    if (HorizonMainClass.DeviceAppDefaults.DefaultPrintingMode == "BT PRINTER")
                    {
                        _Printing.PrintPdfFromFile(PDFPath);
                    }
                    else
                    {
                        service.OpenSavedPDFFile(PDFPath);
                    }
                }
            }

        }
        /// <summary>
        /// Intentionally left empty; no property validation is done for this view model.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }


    }
}
