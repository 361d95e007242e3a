/*
 * Plain data object for one delivery-note history summary row; InvDate is a string and
 * DeliveryNoteId a long.
 */
namespace CyveZo
{
    public class DeliveryNoteHistorySummaryType
    {
        public string VchNo { get; set; }
        public string InvDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long DeliveryNoteId { get; set; }
    }


}
