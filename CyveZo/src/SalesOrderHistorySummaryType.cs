/*
 * Plain row for a sales order history listing, with InvDate as text, GrandTotal as a decimal and
 * SalesOrderId as a long identifier.
 */
namespace CyveZo {
    /// <summary>
    /// SalesOrderHistorySummary procedure retun type.
    /// </summary>
    public class SalesOrderHistorySummaryType {
        public string VchNo { get; set; }
        public string InvDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long SalesOrderId { get; set; }
    }
}
