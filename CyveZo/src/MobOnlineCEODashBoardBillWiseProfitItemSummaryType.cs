/*
 * Holds one item line of a bill's profit breakdown: MRP, rate, quantity, item, discount, tax and
 * scheme totals, landing cost, and per-unit profit and percentage. It only stores values and
 * computes none of them.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardBillWiseProfitItemSummaryType
    {
        #region ------------------------ Public Variables -------------------
        public int      ItemSlno       { get; set; } = 0;
        /// <summary>
        /// ItemName has no initializer, so it stays null until assigned, while every numeric
        /// property starts at 0.
        /// </summary>
        public string   ItemName       { get; set; }
        public decimal  Mrp            { get; set; } = 0;
        public decimal  ItemTot        { get; set; } = 0;
        public decimal  DiscTot        { get; set; } = 0;
        public decimal  TaxTot         { get; set; } = 0;
        public decimal  SchmTot        { get; set; } = 0;
        public decimal  Rate           { get; set; } = 0;
        public decimal  Qty            { get; set; } = 0;
        public decimal  LandingCost    { get; set; } = 0;
        public decimal  ProfitPerUnit  { get; set; } = 0;
        public decimal  ProfitPercent  { get; set; } = 0;
        #endregion

    }
}
