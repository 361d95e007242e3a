/*
 * Plain row for a sales history listing, with InvDate as text, GrandTotal as a decimal and SalesId
 * as a long.
 */
namespace CyveZo {
    /// <summary>
    /// SalesHistorySummary procedure retun type.
    /// </summary>
    public class SalesHistorySummaryType {
        public string VchNo { get; set; }
        public string InvDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long SalesId { get; set; }
    }
}
