namespace CyveZo
{
    /// <summary>
    /// One line of a customer's server-side bill cart (SaveData/SaveBillItemToCart): an order cart
    /// line with the price list it was priced from.
    /// </summary>
    public class SaveBillItemToCart : SaveOrderItemToCart
    {
        public int PriceListId { get; set; }
    }

    /// <summary>
    /// One line of a customer's server-side order cart (SaveData/SaveOrderItemToCart): the cart
    /// keeps one line per ledger and item, and a save replaces it.
    /// </summary>
    public class SaveOrderItemToCart
    {
        public int LedgerId { get; set; }
        public int ItemId { get; set; }
        public double MRP { get; set; }
        public string Unit { get; set; }
        public double Quantity { get; set; }
        public double Rate { get; set; }
        public double DiscountPercent { get; set; }
        public double DiscountAmount { get; set; }
        public double SchemePercent { get; set; }
        public double SchemeAmount { get; set; }
        public double FreeQty { get; set; }
    }

    // Cart lines of the other vouchers; no member of them is set on this client.
    public class SavePurchaseItemToCart { }
    public class SavePurchaseOrderItemToCart { }
    public class SaveCreditNoteItemToCart { }
    public class SaveDebitNoteItemToCart { }
    public class SaveGoodsReceiptNoteItemToCart { }
    public class SaveDeliveryNoteItemToCart { }
}
