/*
 * Carries one bill-level incentive line: employee, voucher number, item category, item total, and
 * the sales and delivery incentive amounts.
 */
namespace CyveZo
{
    public class GetRptCatwizeSalDelIncentiveBillWiseType
    {
        public string Employee { get; set; } = default!;
        public string VchNo { get; set; } = default!;
        public string ItemCat { get; set; } = default!;
        public decimal ItemTotal { get; set; } = default!;
        public decimal SalesIncentive { get; set; } = default!;
        public decimal DeliveryIncentive { get; set; } = default!;
    }
}
