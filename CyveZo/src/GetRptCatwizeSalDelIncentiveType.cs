/*
 * Has the figures of GetRptCatwizeSalDelIncentiveBillWiseType without VchNo, keyed only by
 * employee and item category.
 */
namespace CyveZo
{
    public class GetRptCatwizeSalDelIncentiveType
    {
        public string Employee { get; set; } = default!;
        public string ItemCat { get; set; } = default!;
        public decimal ItemTotal { get; set; } = default!;
        public decimal SalesIncentive { get; set; } = default!;
        public decimal DeliveryIncentive { get; set; } = default!;
    }
}
