/*
 * Stores one item summary row that pairs descriptive names with the Mrp, LandingCost, SellRate and
 * SalesMargin decimals. None of these prices is derived from another here, and GodownName is plain
 * text with no identifier beside it.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptStockSummary procedure retun type.
    /// </summary>
    public class GetRptStockSummaryType {
        public string ItemName { get; set; }
        public string UnitName { get; set; }
        public string ItemCatName { get; set; }
        public string ItemGroupName { get; set; }
        public string TaxConfName { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal Mrp { get; set; }
        public decimal LandingCost { get; set; }
        public decimal SellRate { get; set; }
        public decimal Quantity { get; set; }
        public long ItemId { get; set; }
        public string GodownName { get; set; }
    }
}
