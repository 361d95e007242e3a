/*
 * Holds one consolidated ledger statement line: date text, particulars, debit and credit amounts,
 * ledger name, transaction code and id, and a ParentName string.
 */
namespace CyveZo
{
    public class GetRptConsolidatedLedgerStatementType
    {
        public string TrnDate { get; set; } = default!;
        public string Particular { get; set; } = default!;
        public decimal DebitAmount { get; set; } = default!;
        public decimal CreditAmount { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public int TranCode { get; set; } = default!;
        public long TranId { get; set; } = default!;
        public string ParentName { get; set; } = default!;
    }
}
