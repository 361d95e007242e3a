/*
 * Plain data row for goods-receipt search results, with the header, total and item fields of
 * GetDebitNoteSearchListType under goods-receipt names.
 */
namespace CyveZo
{
    public class GetGoodsReceiptSearchListType
    {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        /// <summary>
        /// InvoiceDate and SupInvNo are the two members not found in the debit-note search row; all
        /// dates here, including EntryDate, are strings.
        /// </summary>
        public string InvoiceDate { get; set; }
        public string SupInvNo { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public string GodownName { get; set; }
        public string OrderNo { get; set; }
        public decimal GoodsReceiptAccountVal { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal LineDiscountTotalAmt { get; set; }
        public decimal LineSchemeTotalAmt { get; set; }
        public decimal GrandTotal { get; set; }
        public string Narration { get; set; }
        public string ListName { get; set; }
        public string GodownListName { get; set; }
        public string Code { get; set; }
        public long GoodsReceiptId { get; set; }
        public string ItemName { get; set; }
        public string ItemListName { get; set; }
    }


}
