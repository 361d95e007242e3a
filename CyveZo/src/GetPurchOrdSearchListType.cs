/*
 * Holds one purchase order search row: voucher and supplier invoice numbers, entry and invoice
 * dates as text, ledger, godown and item names, order number, the amount totals, narration, list
 * names, a code and purchaseId.
 */
namespace CyveZo
{
    /// <summary>
    /// It has the same properties as GetPurchSearchListType but does not implement IListname, so it
    /// cannot be used where that interface is required.
    /// </summary>
    public class GetPurchOrdSearchListType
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
        /// GrandTotal is stored as assigned; nothing here sums the account value, tax, discount and
        /// scheme totals into it.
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
