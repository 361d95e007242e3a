/*
 * Plain data row of five settable properties. LineCount is an int while the quantity and price
 * fields are decimal, and ItemName starts null on a new instance.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptItemMovementAnalysis procedure retun type.
    /// </summary>
    public class GetRptItemMovementAnalysisType {
        public string ItemName { get; set; }
        public decimal Mrp { get; set; }
        public decimal StockBalance { get; set; }
        public int LineCount { get; set; }
        public decimal SalesQty { get; set; }
    }
}
