/*
 * Holds the values for one receipt message. The amounts are decimals, and the receipt number,
 * mobile and ledger name are strings with no format checks.
 */
namespace CyveZo {
    /// <summary>
    /// GetSMSInfoReceipt procedure retun type.
    /// </summary>
    public class GetSMSInfoReceiptType {
        public string PaymentType { get; set; }
        public decimal Amount { get; set; }
        public string RecptNumber { get; set; }
        public decimal BalAmt { get; set; }
        public string Mobile { get; set; }
        public string LedgerName { get; set; }
    }
}
