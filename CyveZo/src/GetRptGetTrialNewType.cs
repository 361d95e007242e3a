/*
 * Holds one ledger line with ledger and head names, opening balance, debit and credit amounts,
 * closing balance and ledger id. Each balance pairs a decimal with a separate type string, and
 * nothing here checks those strings or derives the closing figure.
 */
namespace CyveZo
{
    public class GetRptGetTrialNewType
    {
        public string LedgerName { get; set; } = default!;
        public string HeadName { get; set; } = default!;
        public decimal OpeningBalance { get; set; } = default!;
        public string OpeningBalanceType { get; set; } = default!;
        public decimal DrAmount { get; set; } = default!;
        public decimal CrAmount { get; set; } = default!;
        public decimal ClosingBalance { get; set; } = default!;
        public string ClosingBalanceType { get; set; } = default!;
        public int LedgerId { get; set; } = default!;
    }
}
