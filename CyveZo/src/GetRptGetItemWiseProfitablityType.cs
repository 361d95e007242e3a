/*
 * Holds one item's profitability: name, quantity, item, discount, scheme and landing cost totals,
 * ProfitPerBill and ProfitPercent as assigned values, and the long item id.
 */
namespace CyveZo
{
    public class GetRptGetItemWiseProfitablityType
    {
        public string ItemName { get; set; } = default!;
        public decimal ItemQty { get; set; } = default!;
        public decimal ItemTot { get; set; } = default!;
        public decimal DiscTot { get; set; } = default!;
        public decimal SchmTot { get; set; } = default!;
        public decimal LandingCostTot { get; set; } = default!;
        public decimal ProfitPerBill { get; set; } = default!;
        public decimal ProfitPercent { get; set; } = default!;
        public long ItemId { get; set; } = default!;
    }
}
