/*
 * Plain data row for one bill in a per-delivery-man listing, with GrandTotal, BalAmt, TrnId and
 * LedgerId plus flags for cash, cancelled, credit note, loaded and GST registration.
 */
namespace CyveZo
{
    public class GetDelManWiseBillDetType
    {
        public string VchNo { get; set; }
        public string LedgerName { get; set; }
        public decimal GrandTotal { get; set; }
        public bool IsCash { get; set; }
        public bool IsCanceled { get; set; }
        public decimal BalAmt { get; set; }
        public long TrnId { get; set; }
        public bool IsCreditNote { get; set; }
        public bool IsLoaded { get; set; }
        public int LedgerId { get; set; }
        public bool IsGSTRegistered { get; set; }
    }


}
