/*
 * Plain row of closing stock figures per item. ClosingStock, FreeStock, DamagedStock and
 * StockValue are separate decimals with no relation enforced between them, and ItemId is an int.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptSupplierWiseClStockReport procedure retun type.
    /// </summary>
    public class GetRptSupplierWiseClStockReportType {
        public string ItemName { get; set; }
        public decimal LastMrp { get; set; }
        public decimal AvgLandingCost { get; set; }
        public decimal ClosingStock { get; set; }
        public decimal FreeStock { get; set; }
        public decimal DamagedStock { get; set; }
        public decimal StockValue { get; set; }
        public int ItemId { get; set; }
    }
}
