/*
 * Carries the fields for one sales message. Amount and BalAmt are decimals, while BillNumber,
 * BillDate and Mobile stay strings that nothing here validates or formats.
 */
namespace CyveZo {
    /// <summary>
    /// GetSMSInfoSales procedure retun type.
    /// </summary>
    public class GetSMSInfoSalesType {
        public string BillType { get; set; }
        public decimal Amount { get; set; }
        public string BillNumber { get; set; }
        public decimal BalAmt { get; set; }
        public string Mobile { get; set; }
        public string LedgerName { get; set; }
        public string BillDate { get; set; }
    }
}
