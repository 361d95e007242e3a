/*
 * Holds one item's opening, inward, outward and closing figures, plus StockValue and LastMrp, as
 * settable decimals. Nothing here derives closing from opening plus inward minus outward, so each
 * value is kept exactly as assigned. ItemId is an int, unlike the long ItemId of the batch-wise
 * stock row.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptStockFlow procedure retun type.
    /// </summary>
    public class GetRptStockFlowType {
        public string ItemName { get; set; }
        public string Discription { get; set; }
        public string ShortName { get; set; }
        public decimal StockValue { get; set; }
        public decimal LastMrp { get; set; }
        public decimal OpeningQty { get; set; }
        public decimal OpeningValue { get; set; }
        public decimal InwardsQty { get; set; }
        public decimal InwardsValue { get; set; }
        public decimal OutwardsQty { get; set; }
        public decimal OutwardsValue { get; set; }
        public decimal ClosingQty { get; set; }
        public decimal ClosingValue { get; set; }
        public int ItemId { get; set; }
    }
}
