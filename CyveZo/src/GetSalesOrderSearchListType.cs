/*
 * Holds one sales order search row as settable properties with no logic. SalesAccountVal,
 * TaxTotal, LineDiscountTotalAmt, LineSchemeTotalAmt and GrandTotal are stored independently, so
 * GrandTotal is not recomputed here from the other amounts.
 */
namespace CyveZo {
    /// <summary>
    /// GetSalesOrderSearchList procedure retun type.
    /// </summary>
    public class GetSalesOrderSearchListType {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public string GodownName { get; set; }
        public string OrderNo { get; set; }
        public decimal SalesAccountVal { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal LineDiscountTotalAmt { get; set; }
        public decimal LineSchemeTotalAmt { get; set; }
        public decimal GrandTotal { get; set; }
        public string Narration { get; set; }
        public string ListName { get; set; }
        public string GodownListName { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// SalesOrderId is a long and is the only numeric identifier in the row. Other identifying
        /// values such as VchNo, OrderNo and Code are strings.
        /// </summary>
        public long SalesOrderId { get; set; }
        public string SalesMan { get; set; }
        public string DeliveryMan { get; set; }
        public string PriceListName { get; set; }
        public string RouteName { get; set; }
        public string ItemName { get; set; }
        public string ItemListName { get; set; }
    }
}
