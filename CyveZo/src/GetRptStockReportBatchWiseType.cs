/*
 * Holds one batch-level stock row as settable properties without logic. ClosingStock, FreeStock
 * and DamagedStock are separate decimals that nothing here sums or compares with StockValue.
 * ExpiryDate and MFGDate are strings, so any ordering or parsing happens wherever they are read.
 * ItemId is a long.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptStockReportBatchWise procedure retun type.
    /// </summary>
    public class GetRptStockReportBatchWiseType {
        public string ItemName { get; set; }
        public string Discription { get; set; }
        public string ShortName { get; set; }
        public string BatchName { get; set; }
        public decimal LastMrp { get; set; }
        public decimal AvgLandingCost { get; set; }
        public decimal ClosingStock { get; set; }
        public decimal FreeStock { get; set; }
        public decimal DamagedStock { get; set; }
        public decimal StockValue { get; set; }
        public decimal CaseQty { get; set; }
        public decimal LastPurchaseRate { get; set; }
        public long ItemId { get; set; }
        public string ExpiryDate { get; set; }
        public string MFGDate { get; set; }
    }
}
