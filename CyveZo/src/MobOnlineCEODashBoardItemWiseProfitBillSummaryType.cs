/*
 * Holds one bill line from an item's profit drill-down: voucher series and number, date, customer,
 * price and totals, quantity, landing cost, profit figures and the sales id. VoucherNo is the only
 * computed member and builds a display key from Series and Vno.
 */
using System;

namespace CyveZo
{
    public class MobOnlineCEODashBoardItemWiseProfitBillSummaryType
    {
        #region ----------------------Public Properties -------------
        public string   Series        { get; set; }
        public int      Vno           { get; set; }
        public DateTime BillDate      { get; set; }
        public string   LedgerName    { get; set; }
        public decimal  Mrp           { get; set; }
        public decimal  ItemTot       { get; set; }
        public decimal  DiscTot       { get; set; }
        public decimal  TaxTot        { get; set; }
        public decimal  SchmTot       { get; set; }
        public decimal  Rate          { get; set; }
        public decimal  Qty           { get; set; }
        public decimal  LandingCost   { get; set; }
        public decimal  ProfitPerUnit { get; set; }
        public decimal  ProfitPercent { get; set; }
        public int      SalesId       { get; set; }
        /// <summary>
        /// Computed on every read and never stored, so it always reflects the current Series and
        /// Vno; for example, Series " SB " with Vno 42 gives "SB-42".
        /// </summary>
        public string   VoucherNo
        {
            get
            {
                // Series must be non-null before this is read, because Trim is called on it
                // directly.
                return Series.Trim() + "-" + Vno.ToString().Trim();
            }
        }
        #endregion
    }
}
