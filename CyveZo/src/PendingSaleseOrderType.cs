/*
 * Holds one pending sales order row and needs System for its DateTime member. InvDate is text, but
 * PurchaseOrderDate is a DateTime and reads DateTime.MinValue when never assigned.
 */
using System;
namespace CyveZo {
    /// <summary>
    /// PendingSaleseOrder procedure retun type.
    /// </summary>
    public class PendingSaleseOrderType {
        public string VchNo { get; set; }
        public string InvDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long SalesOrderId { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public DateTime PurchaseOrderDate { get; set; }
    }
}
