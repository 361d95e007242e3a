/*
 * Holds one ledger statement row and derives a display voucher number from two of its stored
 * values. Every other member is a plain settable property.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptLedgerStatement procedure retun type.
    /// </summary>
    public class GetRptLedgerStatementType {
        public string TranDate { get; set; }
        public string TranName { get; set; }
        public string Series { get; set; }
        public long vno { get; set; }
        public decimal DebitAmount { get; set; }
        public decimal CreditAmount { get; set; }
        public decimal Balance { get; set; }
        public int TrnID { get; set; }
        public int TrnType { get; set; }
        /// <summary>
        /// Built on each read from Series and vno, for example Series " SA " with vno 15 gives
        /// "SA-15". Series must be non-null, or Trim throws NullReferenceException.
        /// </summary>
        public string VoucherNo {
            get {
                return Series.Trim() + "-" + vno.ToString().Trim();
            }
        }
    }
}
