/*
 * Summarises profit for one item: quantity, item and discount totals, landing cost, profit and
 * percentage, keyed by item category and item id. Its plain auto-properties raise no change
 * notification.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardItemWiseProfitType : BaseViewModel
    {
        #region ----------------------- Public Properties ---------
        public string ItemName { get; set; }
        public decimal ItemQty { get; set; }
        public decimal ItemTot { get; set; }
        public decimal Discounts { get; set; }
        public decimal LandingCostTot { get; set; }
        public decimal ProfitPerBill { get; set; }
        public decimal ProfitPercent { get; set; }
        public int ItemCatId { get; set; }
        public long ItemId { get; set; }
        #endregion
    }
}
