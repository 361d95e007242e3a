/*
 * Holds one pending purchase order row. IsSelectedRow is a settable flag carried beside the data
 * and starts false. PurchaseId is a long.
 */
namespace CyveZo {
    /// <summary>
    /// PendingPurchaseOrder procedure retun type.
    /// </summary>
    public class PendingPurchaseOrderType {
        public string VchNo { get; set; }
        public string InvDate { get; set; }
        public string SupInvNo { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long PurchaseId { get; set; }
        public bool IsSelectedRow { get; set; }
    }
}
