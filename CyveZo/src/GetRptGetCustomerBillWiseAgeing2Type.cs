/*
 * Holds one customer's amounts in four buckets (0 to 30, 30 to 60 and 60 to 90 days, and 90 and
 * above), with name, first address line, route and ledger id. No total is kept.
 */
namespace CyveZo
{
    public class GetRptGetCustomerBillWiseAgeing2Type
    {
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string RouteName { get; set; } = default!;
        public decimal D0_To_30_Days { get; set; } = default!;
        public decimal D30_To_60_Days { get; set; } = default!;
        public decimal D60_To_90_Days { get; set; } = default!;
        public decimal D90_And_Above { get; set; } = default!;
        public long ledgerId { get; set; } = default!;
    }
}
