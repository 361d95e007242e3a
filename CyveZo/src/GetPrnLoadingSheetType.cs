/*
 * Holds one printable loading sheet item line: name, Mrp, Quantity with Cases and Pcs, UnLoadQty,
 * StockBalance with SCases and SPcs, and print name and description text. None of the figures is
 * derived here.
 */
namespace CyveZo
{
    public class GetPrnLoadingSheetType
    {
        public string ItemName { get; set; } = default!;
        public decimal Mrp { get; set; } = default!;
        public decimal Quantity { get; set; } = default!;
        public int Cases { get; set; } = default!;
        public decimal Pcs { get; set; } = default!;
        public decimal UnLoadQty { get; set; } = default!;
        public decimal StockBalance { get; set; } = default!;
        public int SCases { get; set; } = default!;
        public decimal SPcs { get; set; } = default!;
        public string PrintName { get; set; } = default!;
        public string Discription { get; set; } = default!;
    }
}
