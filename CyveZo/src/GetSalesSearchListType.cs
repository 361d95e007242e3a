/*
 * Holds one sales search row as settable properties with no logic. The amount fields, from
 * SalesAccountVal to GrandTotal, are stored independently, so nothing here recomputes the total
 * from its parts.
 */
namespace CyveZo {
    /// <summary>
    /// GetSalesSearchList procedure retun type.
    /// </summary>
    public class GetSalesSearchListType {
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
        /// SalesId is a long and is the only numeric identifier; VchNo, OrderNo and Code are
        /// strings.
        /// </summary>
        public long SalesId { get; set; }
        public string SalesMan { get; set; }
        public string DeliveryMan { get; set; }
        public string PriceListName { get; set; }
        public string RouteName { get; set; }
        /// <summary>
        /// The only boolean in the row, false on a new instance. The otherwise matching sales order
        /// search row has no such field.
        /// </summary>
        public bool IsCash { get; set; }
        public string ItemName { get; set; }
        public string ItemListName { get; set; }
    }
}
