/*
 * Represents one cash book line: voucher number, date text, ledger name, particulars, debit and
 * credit amounts, an int transaction code and a long transaction id.
 */
namespace CyveZo
{
    public class GetRptCashBookType
    {
        public string VoucherNo { get; set; } = default!;
        public string TranDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Particular { get; set; } = default!;
        public decimal DebitAmount { get; set; } = default!;
        public decimal CreditAmount { get; set; } = default!;
        public int TranCode { get; set; } = default!;
        public long TranId { get; set; } = default!;
    }
}
