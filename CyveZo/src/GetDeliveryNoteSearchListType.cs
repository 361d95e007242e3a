/*
 * Plain data row for delivery-note search results: the same header, total and item fields as
 * GetDebitNoteSearchListType under delivery-note names, plus delivery staff, price list, route and
 * an IsCash flag.
 */
namespace CyveZo
{
    public class GetDeliveryNoteSearchListType
    {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public string GodownName { get; set; }
        public string OrderNo { get; set; }
        public decimal DeliveryNoteAccountVal { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal LineDiscountTotalAmt { get; set; }
        public decimal LineSchemeTotalAmt { get; set; }
        public decimal GrandTotal { get; set; }
        public string Narration { get; set; }
        public string ListName { get; set; }
        public string GodownListName { get; set; }
        public string Code { get; set; }
        public long DeliveryNoteId { get; set; }
        /// <summary>
        /// DeliveryNoteMan and DeliveryMan are two separate string members; no code here relates
        /// one to the other.
        /// </summary>
        public string DeliveryNoteMan { get; set; }
        public string DeliveryMan { get; set; }
        public string PriceListName { get; set; }
        public string RouteName { get; set; }
        public bool IsCash { get; set; }
        public string ItemName { get; set; }
        public string ItemListName { get; set; }

    }


}
