/*
 * Describes one bill's profitability: ledger id, series, Vno, a DateTime bill date, ledger name,
 * and the item, discount, scheme and landing cost totals.
 */
using System;
namespace CyveZo
{
    public class GetRptGetBillWiseProfitablityType
    {
        public long ledgerId { get; set; } = default!;
        public string Series { get; set; } = default!;
        public int Vno { get; set; } = default!;
        public DateTime BillDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public decimal ItemTot { get; set; } = default!;
        public decimal DiscTot { get; set; } = default!;
        public decimal SchmTot { get; set; } = default!;
        public decimal LandingCostTot { get; set; } = default!;
        /// <summary>
        /// ProfitPerBill and ProfitPercent are stored values; nothing here derives them from the
        /// totals above.
        /// </summary>
        public decimal ProfitPerBill { get; set; } = default!;
        public decimal ProfitPercent { get; set; } = default!;
    }
}
