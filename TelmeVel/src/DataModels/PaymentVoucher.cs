/*
 * Makes a payment voucher on top of CashVoucherMaster. The constructor takes the payment series
 * from the device defaults and starts the voucher on account. Save validates the voucher, posts it
 * and keeps the id the server returns.
 */
using CyveZo;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// A payment of an expense from the device's godown, always on account.
    /// </summary>
    public class PaymentVoucher : CashVoucherMaster
    {
        private int _PaymentId;

        /// <summary>
        /// Raises change notification on every set, including the reassignment that follows a save.
        /// </summary>
        public int PaymentId { get => _PaymentId; set { _PaymentId = value; OnPropertyChanged(nameof(PaymentId)); } }

        /// <summary>
        /// The series comes from the device's PaymentSeries, and IsOnAcc starts true.
        /// </summary>
        public PaymentVoucher(MobileDeviceDefaults DeviceDefaultSettings) : base("frmPayment", 6, DeviceDefaultSettings)
        {
            Series = DeviceDefaultSettings.PaymentSeries;
            IsOnAcc = true;
        }

        public Task LoadNewPaymentDefaults()
        {
            return LoadNewVoucherDefaults();
        }

        /// <summary>
        /// Any exception from ValidateForSave or SavePayment propagates, so the method returns true
        /// or throws and never returns false.
        /// </summary>
        public async Task<bool> Save()
        {
            ValidateForSave();
            // Bank is sent as zero for a cash payment whatever was chosen; the returned id
            // replaces PaymentId, so a later save sends that id.
            PaymentId = await Sd.SavePayment(new SavePayment
            {
                PaymentId = PaymentId, Series = Series, Vno = Vno, FinYear = FinYear, RecptDate = RecptDate, LedgerId = LedgerId, RecAmt = RecAmt, IsCash = IsCash,
                Narration = Narration, ChqDate = ChqDate, ChqNo = ChqNo, EmplId = SalesmanId, GodownId = GodownId, IsOnAcc = IsOnAcc, Bank = IsCash ? 0 : Bank,
                SaveMode = SaveMode
            }).ConfigureAwait(false);
            SaveFlg = true;
            return true;
        }
    }
}
