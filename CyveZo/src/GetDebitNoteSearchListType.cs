/*
 * Plain data row for debit-note search results, combining header fields such as voucher number,
 * ledger, godown and order with decimal totals and identifiers.
 */
namespace CyveZo
{
    public class GetDebitNoteSearchListType
    {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public string GodownName { get; set; }
        public string OrderNo { get; set; }
        public decimal DebitNoteAccountVal { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal LineDiscountTotalAmt { get; set; }
        public decimal LineSchemeTotalAmt { get; set; }
        public decimal GrandTotal { get; set; }
        public string Narration { get; set; }
        public string ListName { get; set; }
        public string GodownListName { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// ItemName and ItemListName sit on the same row as the note-level totals and DebitNoteId,
        /// so per-item and header data share one flat shape.
        /// </summary>
        public long DebitNoteId { get; set; }
        public string ItemName { get; set; }
        public string ItemListName { get; set; }
    }
}
