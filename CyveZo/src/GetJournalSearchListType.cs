/*
 * Holds one journal search row: voucher number, entry date as text, ledger name and first address
 * line, debit and credit amounts, narration, numeric ledger and transaction ids, and a list name.
 */
namespace CyveZo
{
    public class GetJournalSearchListType
    {
        public string VchNo { get; set; } = default!;
        public string EntryDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public decimal DebitAmt { get; set; } = default!;
        public decimal CreditAmt { get; set; } = default!;
        public string Narration { get; set; } = default!;
        public int LedgId { get; set; } = default!;
        public int TranId { get; set; } = default!;
        public string ListName { get; set; } = default!;
    }
}
