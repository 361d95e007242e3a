/*
 * Holds three decimal figures: a selling rate, a cost and a last purchase rate.
 */
namespace CyveZo
{
    public class GetMrpWiseSelRateAndPurchaseRateType
    {
        public decimal SelRate { get; set; } = default!;
        public decimal Cost { get; set; } = default!;
        public decimal LastPurchRate { get; set; } = default!;
    }
}
