/*
 * Holds one item's stock figures as independent settable properties. StockValue is stored as given
 * and is not computed here from ClosingStock and AvgLandingCost. ItemId is an int, so values above
 * Int32.MaxValue cannot be held.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptStockReport procedure retun type.
    /// </summary>
    public class GetRptStockReportType {
        public string ItemName { get; set; }
        public string Discription { get; set; }
        public string ShortName { get; set; }
        public decimal LastMrp { get; set; }
        public decimal AvgLandingCost { get; set; }
        public decimal ClosingStock { get; set; }
        public decimal FreeStock { get; set; }
        public decimal DamagedStock { get; set; }
        public decimal StockValue { get; set; }
        public decimal CaseQty { get; set; }
        public decimal LastPurchaseRate { get; set; }
        public int ItemId { get; set; }
    }
}
