/*
 * Describes one pending sales order line: item name, order line id, entry date text, order number,
 * sales id and quantity.
 */
namespace CyveZo
{
    public class GetPendingSalesOrderDayCustItemWiseType
    {
        public string ItemName { get; set; } = default!;
        public int SalesOrderItemUID { get; set; } = default!;
        public string EntryDate { get; set; } = default!;
        public string OrderNo { get; set; } = default!;
        public long SalesId { get; set; } = default!;
        public decimal Qty { get; set; } = default!;
    }
}
