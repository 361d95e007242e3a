/*
 * Holds one price list line for an item, with list and item ids. Rate is stored as given; it is
 * not computed here from Mrp, IncDcrPercent, IsIncr or the discount fields.
 */
namespace CyveZo
{
    public class GetPriceListForEditType
    {
        public string ItemName { get; set; } = default!;
        public decimal IncDcrPercent { get; set; } = default!;
        public bool IsIncr { get; set; } = default!;
        public decimal DiscountPercent { get; set; } = default!;
        public decimal DiscountAmount { get; set; } = default!;
        public decimal Mrp { get; set; } = default!;
        public decimal Rate { get; set; } = default!;
        public int PlistId { get; set; } = default!;
        public long ItemId { get; set; } = default!;
    }
}
