/*
 * Has the same shape as GetRptGetCustomerBillWiseAgeing2Type but with 0 to 7, 7 to 14, 14 to 21,
 * and 21 and above day buckets. The two types are not interchangeable.
 */
namespace CyveZo
{
    public class GetRptGetCustomerBillWiseAgeingType
    {
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string RouteName { get; set; } = default!;
        public decimal D0_To_7_Days { get; set; } = default!;
        public decimal D7_To_14_Days { get; set; } = default!;
        public decimal D14_To_21_Days { get; set; } = default!;
        public decimal D21_And_Above { get; set; } = default!;
        public long ledgerId { get; set; } = default!;
    }
}
