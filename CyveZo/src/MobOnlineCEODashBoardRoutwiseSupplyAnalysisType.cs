/*
 * Holds one route's supply coverage figures: how many counters there are and how many were billed,
 * billed in cash or on credit, paid or ordered from, plus coverage, fulfilment, sales value and
 * cases.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardRoutwiseSupplyAnalysisType : BaseViewModel
    {
        #region ----------------------- Public Properties ---------   
        public int RouteId { get; set; }
        public string RouteName { get; set; }
        public int NoOfCounters { get; set; }
        public int NoOfBilledCounters { get; set; }
        public int NoOfCashBillCounters { get; set; }
        public int NoOfCreditBillCounters { get; set; }
        public int NoOfCollectionReceivedCounters { get; set; }
        public int NoOfOrderReceivedCounters { get; set; }
        /// <summary>
        /// The coverage and fulfilment percentages are set from outside; nothing here derives them
        /// from the counter counts above.
        /// </summary>
        public decimal EffectiveBillingCoverage { get; set; }
        public decimal EffectiveCollectionCoverage { get; set; }
        public decimal EffectiveOrderCoverage { get; set; }
        public decimal OrderFullfillment { get; set; }
        public decimal SalesValue { get; set; }
        public int SalesCases { get; set; }
        #endregion
    }
}
