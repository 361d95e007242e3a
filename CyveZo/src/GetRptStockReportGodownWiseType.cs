/*
 * Stores one stock row per item as settable properties. ItemId is a long here, while the plain
 * stock report row uses an int, so copying an id from this type to that one needs an explicit
 * cast.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptStockReportGodownWise procedure retun type.
    /// </summary>
    public class GetRptStockReportGodownWiseType {
        public string ItemName { get; set; }
        public decimal LastMrp { get; set; }
        public decimal AvgLandingCost { get; set; }
        public decimal ClosingStock { get; set; }
        public decimal FreeStock { get; set; }
        public decimal DamagedStock { get; set; }
        public decimal StockValue { get; set; }
        public decimal CaseQty { get; set; }
        public decimal LastPurchaseRate { get; set; }
        public long ItemId { get; set; }
    }
}
