/*
 * Holds one customer's sales value, return value, net sales and outstanding amount. NetSales is
 * stored, not computed from the other two.
 */
namespace CyveZo
{
    public class GetRptCustomerNetSalesAndOutStandingType
    {
        public long ledgerId { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public decimal SalesValue { get; set; } = default!;
        public decimal ReturnValue { get; set; } = default!;
        public decimal NetSales { get; set; } = default!;
        public decimal OutStanding { get; set; } = default!;
    }
}
