/*
 * Plain row for a goods receipt listing. InvDate and SupInvNo are strings, GrandTotal is a
 * decimal, and GoodsReceiptId is a long identifier.
 */
namespace CyveZo {
    /// <summary>
    /// GoodsReceiptHistorySummary procedure retun type.
    /// </summary>
    public class GoodsReceiptHistorySummaryType {
        public string VchNo { get; set; }
        public string InvDate { get; set; }
        public string SupInvNo { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long GoodsReceiptId { get; set; }
    }
}
