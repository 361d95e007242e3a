/*
 * Represents one day book line: voucher number, date text, ledger name, particulars, debit and
 * credit amounts, and a transaction code and id.
 */
namespace CyveZo
{
    public class GetRptDayBookType
    {
        public string Vchno { get; set; } = default!;
        public string TrnDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Particular { get; set; } = default!;
        public decimal DebitAmount { get; set; } = default!;
        public decimal CreditAmount { get; set; } = default!;
        public int TranCode { get; set; } = default!;
        public long TranId { get; set; } = default!;
    }
}
