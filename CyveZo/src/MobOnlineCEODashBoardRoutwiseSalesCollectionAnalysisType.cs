/*
 * Holds one route's sales and collection totals: total, cash and credit sales; total, cash and
 * bank collection; and current and overdue outstanding. The parts are stored as given, and nothing
 * here checks that they add up to the totals.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardRoutwiseSalesCollectionAnalysisType : BaseViewModel
    {
        #region ----------------------- Public Properties ---------
        public int RouteId { get; set; }
        public string RouteName { get; set; }
        public decimal TotalSales { get; set; }
        public decimal CashSales { get; set; }
        public decimal CreditSales { get; set; }
        public decimal TotalCollection { get; set; }
        public decimal CashCollection { get; set; }
        public decimal BankCollection { get; set; }
        public decimal CurrentOutStanding { get; set; }
        public decimal OverDueOutStanding { get; set; }
        #endregion
    }
}
