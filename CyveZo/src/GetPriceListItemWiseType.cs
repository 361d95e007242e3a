/*
 * Describes one price list as it applies to a single item: list id and name, IncDcrPercent with
 * IsIncr, discount percent and amount, Mrp and SelRate. All of these are plain settable values.
 */
namespace CyveZo
{
    public class GetPriceListItemWiseType
    {
        public int PriceListId { get; set; } = default!;
        public string PriceListName { get; set; } = default!;
        public decimal IncDcrPercent { get; set; } = default!;
        public bool IsIncr { get; set; } = default!;
        public decimal DiscountPercent { get; set; } = default!;
        public decimal DiscountAmount { get; set; } = default!;
        public decimal Mrp { get; set; } = default!;
        public decimal SelRate { get; set; } = default!;
    }
}
