/*
 * Describes one item: name, Mrp, total sales, daily average, stock balance, last supply date as
 * text, last purchase rate and item id. DailyAvg is stored, not computed from TotalSales.
 */
namespace CyveZo
{
    public class GetRptGetSupplierWiseStockType
    {
        public string ItemName { get; set; } = default!;
        public decimal Mrp { get; set; } = default!;
        public decimal TotalSales { get; set; } = default!;
        public decimal DailyAvg { get; set; } = default!;
        public decimal StockBalance { get; set; } = default!;
        public string LastSupplyDate { get; set; } = default!;
        public decimal LastPurchaseRate { get; set; } = default!;
        public long ItemId { get; set; } = default!;
    }
}
