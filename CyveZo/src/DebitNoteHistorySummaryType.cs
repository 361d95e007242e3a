/*
 * Plain data object for one debit-note history summary row; BillDate is a string and GrandTotal a
 * decimal.
 */
namespace CyveZo
{
    public class DebitNoteHistorySummaryType
    {
        public string VchNo { get; set; }
        public string BillDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long DebitNoteId { get; set; }
    }


}
