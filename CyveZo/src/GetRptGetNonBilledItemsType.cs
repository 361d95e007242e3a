/*
 * Carries one item's name, Mrp, stock balance, average landing cost and stock value. StockValue is
 * stored rather than derived.
 */
namespace CyveZo
{
    public class GetRptGetNonBilledItemsType
    {
        public string ItemName { get; set; } = default!;
        public decimal Mrp { get; set; } = default!;
        public decimal StockBalance { get; set; } = default!;
        public decimal AvgLandingCost { get; set; } = default!;
        public decimal StockValue { get; set; } = default!;
    }
}
