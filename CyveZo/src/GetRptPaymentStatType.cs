/*
 * Stores one payment row as settable properties with no logic or validation. IsCash and IsOnAcc
 * are independent booleans, so they may be set in any combination. PaymentDate and PaymentDate1
 * are separate strings that nothing here keeps in step.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptPaymentStat procedure retun type.
    /// </summary>
    public class GetRptPaymentStatType {
        public string Series { get; set; }
        public int Vno { get; set; }
        public string PaymentDate { get; set; }
        public string LedgerName { get; set; }
        public decimal PayAmount { get; set; }
        public bool IsCash { get; set; }
        public string Narration { get; set; }
        public string PaymentDate1 { get; set; }
        public string ChqNo { get; set; }
        public bool IsOnAcc { get; set; }
        public string Bank { get; set; }
        public string UserName { get; set; }
        public string ModifiedBy { get; set; }
    }
}
