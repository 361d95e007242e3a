/*
 * Holds one item's opening, inward, outward and closing quantity and value figures as independent
 * decimals. No member derives ClosingQty from the others. A row with opening 10, inward 5 and
 * outward 3 reports whatever closing figure was assigned, which is not necessarily 12.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptStockFlowGodownWise procedure retun type.
    /// </summary>
    public class GetRptStockFlowGodownWiseType {
        public string ItemName { get; set; }
        public string Discription { get; set; }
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
