/*
 * Holds one purchase search row with the same property set as GetPurchOrdSearchListType: numbers,
 * text dates, ledger, godown and item names, amount totals, list names and purchaseId.
 */
namespace CyveZo
{
    /// <summary>
    /// Because the class implements IListname, a row can be handled through that interface, and the
    /// public properties below must satisfy whatever members it declares.
    /// </summary>
    public class GetPurchSearchListType : IListname
    {
        public string VchNo { get; set; } = default!;
        public string EntryDate { get; set; } = default!;
        public string InvoiceDate { get; set; } = default!;
        public string SupInvNo { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string GodownName { get; set; } = default!;
        public string OrderNo { get; set; } = default!;
        public decimal PurchaseAccountVal { get; set; } = default!;
        public decimal TaxTotal { get; set; } = default!;
        public decimal LineDiscountTotalAmt { get; set; } = default!;
        public decimal LineSchemeTotalAmt { get; set; } = default!;
        /// <summary>
        /// GrandTotal is stored as assigned; nothing here sums PurchaseAccountVal, TaxTotal or the
        /// discount and scheme totals into it.
        /// </summary>
        public decimal GrandTotal { get; set; } = default!;
        public string Narration { get; set; } = default!;
        public string ListName { get; set; } = default!;
        public string GodownListName { get; set; } = default!;
        public string Code { get; set; } = default!;
        public long purchaseId { get; set; } = default!;
        public string ItemName { get; set; } = default!;
        public string ItemListName { get; set; } = default!;
    }
}
