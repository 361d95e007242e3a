/*
 * One rate row holding a selling rate with a discount percent and a discount amount.
 */
namespace CyveZo
{
    public class GetItemMRPWiseListRateType
    {
        public decimal SelRate { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
    }


}
