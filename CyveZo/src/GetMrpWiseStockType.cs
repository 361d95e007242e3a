/*
 * Holds one Mrp together with its selling rate and a stock quantity.
 */
namespace CyveZo
{
    public class GetMrpWiseStockType
    {
        public decimal Mrp { get; set; } = default!;
        public decimal SellingRate { get; set; } = default!;
        public decimal Quantity { get; set; } = default!;
    }
}
