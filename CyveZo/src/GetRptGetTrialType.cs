/*
 * Carries one line with the ledger id, ledger name, account head name, and debit and credit
 * amounts.
 */
namespace CyveZo
{
    public class GetRptGetTrialType
    {
        public int LedgerId { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string AccountHeadName { get; set; } = default!;
        public decimal Debit { get; set; } = default!;
        public decimal Credit { get; set; } = default!;
    }
}
