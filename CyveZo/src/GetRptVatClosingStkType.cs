/*
 * Stores one closing stock row for a tax group. ClosingStock is a string while StockValue is a
 * decimal, so any numeric use of the quantity needs parsing by the reader.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptVatClosingStk procedure retun type.
    /// </summary>
    public class GetRptVatClosingStkType {
        public string ItemName { get; set; }
        public string TaxGroupCode { get; set; }
        public string TaxGroupName { get; set; }
        public decimal TaxPer { get; set; }
        public decimal LandingCost { get; set; }
        public string ClosingStock { get; set; }
        public decimal StockValue { get; set; }
    }
}
