/*
 * Carries one balance sheet line: head and ledger names, debit and credit amounts, and the ledger
 * id.
 */
namespace CyveZo
{
    public class GetRptGetBalanceSheetType
    {
        public string HeadName { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public decimal Debit { get; set; } = default!;
        public decimal Credit { get; set; } = default!;
        public int LedgerId { get; set; } = default!;
    }
}
