/*
 * Carries one bill's profit summary: bill number, ledger, item and discount totals, landing cost,
 * and the profit amount and percentage, plus customer category and sales ids. It inherits
 * BaseViewModel, but these auto-properties never call OnPropertyChanged.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardBillWiseProfitType : BaseViewModel
    {
        #region ----------------------- Public Properties ---------
        public string BillNo { get;set;}
        public string LedgerName { get;set;}
        public decimal ItemTot { get;set;}  = 0;
        public decimal Discounts { get;set;}  = 0;
        public decimal LandingCostTot { get; set; } = 0;
        public decimal ProfitPerBill { get; set; } = 0;
        public decimal ProfitPercent { get; set; } = 0;
        /// <summary>
        /// CustCatID starts at 1, not 0, so a row whose category is never set reports category 1.
        /// </summary>
        public int CustCatID { get; set; } = 1;
        public int SalesId { get; set; } = 0;
        #endregion
    }
}
