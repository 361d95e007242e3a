/*
 * Holds one customer's performance figures (average payment days, total sales, current
 * outstanding) with ledger and route ids; it has no initializers, so LedgerName starts null and
 * the numbers start at 0.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardCustomerPerformanceType
    {
        #region ----------------------- Public Properties ----------------
            public string LedgerName { get; set; }  
            public int AvgPaymentDays { get; set; }  
            public decimal TotalSales { get; set; }  
            public decimal CurrentOS { get; set; }  
            public long LedgerId { get; set; }  
            public int RouteId { get; set; }  
        #endregion
    }
}
