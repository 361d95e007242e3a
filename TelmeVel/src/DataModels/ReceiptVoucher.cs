/*
 * Makes a customer receipt on top of CashVoucherMaster. The customer's ledger info fixes LedgerId
 * when the voucher is built. Save turns the adjusted rows of RefVoucherList into a bill-reference
 * table and posts it together with the header.
 */
using CyveZo;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// A receipt from a customer, on account or allocated against the customer's outstanding bills
    /// (RefVoucherList, the rows whose AdjAmt is set).
    /// </summary>
    public class ReceiptVoucher : CashVoucherMaster
    {
        private int _RecieptId;
        /// <summary>
        /// Starts as an empty collection, so Save can filter it before any rows are loaded.
        /// </summary>
        private ObservableCollection<VchRefAllocationViewModel> _RefVoucherList = new ObservableCollection<VchRefAllocationViewModel>();

        public int RecieptId { get => _RecieptId; set { _RecieptId = value; OnPropertyChanged(nameof(RecieptId)); } }
        public LedgerInfoSalesVoucher LedgerInfo { get; private set; }
        /// <summary>
        /// Replacing the whole collection raises a change notification; changes made inside it are
        /// left to ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<VchRefAllocationViewModel> RefVoucherList { get => _RefVoucherList; set { _RefVoucherList = value; OnPropertyChanged(nameof(RefVoucherList)); } }

        /// <summary>
        /// LedgerId is copied once from the ledger info, and the series comes from the device's
        /// ReceiptSeries.
        /// </summary>
        public ReceiptVoucher(LedgerInfoSalesVoucher __LedgerInfo, MobileDeviceDefaults DeviceDefaultSettings) : base("frmReciept", 5, DeviceDefaultSettings)
        {
            LedgerInfo = __LedgerInfo;
            LedgerId = __LedgerInfo.LedgerId;
            Series = DeviceDefaultSettings.ReceiptSeries;
        }

        public Task LoadNewReceiptDefaults()
        {
            return LoadNewVoucherDefaults();
        }

        public async Task<bool> Save()
        {
            ValidateForSave();
            // When the receipt is on account, no rows are sent at all. Otherwise only rows that
            // are both adjusted and carry a positive AdjAmt are sent. Rows adjusted at 500 and at
            // 0, plus one unadjusted row at 300, send just the 500 row.
            var Allocated = IsOnAcc ? new VchRefAllocationViewModel[0] : RefVoucherList.Where(x => x.IsAdjusted && x.AdjAmt > 0).ToArray();
            // Converts each row to long, DateTime and decimal columns and renames Finyear to
            // FinYear. ToList runs these conversions before anything is posted, so a value that
            // cannot convert ends the save with nothing sent.
            var BillRef = Util.ToDataTable(Allocated.Select(b => new
            {
                b.Series, b.Vno, FinYear = b.Finyear, b.Trn, ReferenceId = Convert.ToInt64(b.ReferenceId), BillDate = Convert.ToDateTime(b.BillDate),
                balance = Convert.ToDecimal(b.balance), AdjAmt = Convert.ToDecimal(b.AdjAmt), BalAmt = Convert.ToDecimal(b.BalAmt)
            }).ToList());
            // The header and bill-reference table go in one call, and the returned id replaces
            // RecieptId; any exception reaches the caller, so the method returns true or throws.
            RecieptId = await Sd.SaveReciept(new SaveReciept
            {
                RecieptId = RecieptId, Series = Series, Vno = Vno, FinYear = FinYear, RecptDate = RecptDate, LedgerId = LedgerId, RecAmt = RecAmt, IsCash = IsCash,
                Narration = Narration, ChqDate = ChqDate, ChqNo = ChqNo, EmplId = SalesmanId, GodownId = GodownId, IsOnAcc = IsOnAcc, Bank = IsCash ? 0 : Bank,
                SaveMode = SaveMode
            }, BillRef).ConfigureAwait(false);
            SaveFlg = true;
            return true;
        }
    }
}
