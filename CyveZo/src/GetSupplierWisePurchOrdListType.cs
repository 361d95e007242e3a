namespace CyveZo {
    /// <summary>
    /// GetSupplierWisePurchOrdList procedure retun type.
    /// </summary>
    public class GetSupplierWisePurchOrdListType {
        public string ItemName { get; set; }
        public decimal Mrp { get; set; }
        /// <summary>
        /// Sales14Days and DailyAvg are both read as supplied. DailyAvg is not derived from
        /// Sales14Days here.
        /// </summary>
        public decimal Sales14Days { get; set; }
        public decimal DailyAvg { get; set; }
        public decimal StockBalance { get; set; }
        public string LastSupplyDate { get; set; }
        public decimal LastPurchaseRate { get; set; }
        public long ItemId { get; set; }
        /// <summary>
        /// MinOrderQty, MaximumStock and OrderQty are plain decimals. Nothing in this class keeps
        /// OrderQty at or above MinOrderQty or within MaximumStock.
        /// </summary>
        public decimal MinOrderQty { get; set; }

        /// <summary>
        /// Additinal field to set maximum qty of purchase that can be done
        /// including the stock in hand.
        /// </summary>
        public decimal MaximumStock { get; set; }
        
        /// <summary>
        /// Property OrderQty is used to store the quantity entered for each items
        /// in the datagrid for purchase order.
        /// </summary>
        public decimal OrderQty { get; set; }      

        bool _IsQtyNegative;
        /// <summary>
        /// Property to set highlight color for the line when the stock is negative.
        /// Used for the row fomating of the datagrid.
        /// </summary>
        public bool IsQtyNegative { get; set; }
    }

}
