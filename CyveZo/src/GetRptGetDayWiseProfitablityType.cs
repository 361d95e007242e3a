/*
 * Carries one day's profitability keyed by a DateTime BillDate. It has the same totals, profit and
 * percent fields as the bill-wise type, but no ledger or bill identifiers.
 */
using System;
namespace CyveZo
{
    public class GetRptGetDayWiseProfitablityType
    {
        public DateTime BillDate { get; set; } = default!;
        public decimal ItemTot { get; set; } = default!;
        public decimal DiscTot { get; set; } = default!;
        public decimal SchmTot { get; set; } = default!;
        public decimal LandingCostTot { get; set; } = default!;
        public decimal ProfitPerBill { get; set; } = default!;
        public decimal ProfitPercent { get; set; } = default!;
    }
}
