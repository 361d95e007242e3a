/*
 * Describes one customer and item pair with sales and return quantities and values, plus net
 * sales, which the class stores as assigned rather than deriving.
 */
namespace CyveZo
{
    public class GetRptCustomerNetSalesItemWiseType
    {
        public long ledgerId { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string ItemName { get; set; } = default!;
        public decimal SalesQty { get; set; } = default!;
        public decimal SalesVal { get; set; } = default!;
        public decimal RetQty { get; set; } = default!;
        public decimal RetVal { get; set; } = default!;
        public decimal NetSales { get; set; } = default!;
    }
}
