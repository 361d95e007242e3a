/*
 * Plain data row for bill-wise loading: item, MRP, quantity, whole-number Cases, a decimal
 * UnloadQty, and the trnId and IsInvoice flag of its transaction.
 */
namespace CyveZo
{
    public class GetBillWiseLoadingQtyType
    {
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        public int Cases { get; set; }
        public decimal UnloadQty { get; set; }
        public long ItemId { get; set; }
        public long trnId { get; set; }
        public bool IsInvoice { get; set; }
    }


}
