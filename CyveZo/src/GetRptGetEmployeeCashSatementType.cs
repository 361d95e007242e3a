/*
 * Describes one employee cash statement line: date text, ledger name, cash sales, cash receipt,
 * expenses, balance, CashBoughtIn and difference. All of these are stored rather than computed.
 */
namespace CyveZo
{
    public class GetRptGetEmployeeCashSatementType
    {
        public string TrnDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public decimal CashSalesAmount { get; set; } = default!;
        public decimal CashReciept { get; set; } = default!;
        public decimal Expences { get; set; } = default!;
        public decimal Balance { get; set; } = default!;
        public decimal CashBoughtIn { get; set; } = default!;
        public decimal Difference { get; set; } = default!;
    }
}
