/*
 * Holds one category's two incentive percentages as decimals. No range is enforced, so values
 * outside 0 to 100 are accepted.
 */
namespace CyveZo {
    /// <summary>
    /// GetSalesDeliveryIncentiveDefnition procedure retun type.
    /// </summary>
    public class GetSalesDeliveryIncentiveDefnitionType {
        public int ItemCatId { get; set; }
        public string ItemCatName { get; set; }
        public decimal SManIncPer { get; set; }
        public decimal DManIncPer { get; set; }
    }
}
