/*
 * Plain purchase order row for a history listing. Dates and invoice numbers are strings,
 * GrandTotal is a decimal, and PurchaseId is a long.
 */
namespace CyveZo {
    /// <summary>
    /// PurchaseOrderHistorySummary procedure retun type.
    /// </summary>
    public class PurchaseOrderHistorySummaryType {
        public string VchNo { get; set; }
        public string InvDate { get; set; }
        public string SupInvNo { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long PurchaseId { get; set; }
    }
}
