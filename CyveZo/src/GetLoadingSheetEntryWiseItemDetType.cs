/*
 * Describes one item line of a loading sheet entry: name, Mrp, quantity, case count, unloaded
 * quantity, item and transaction ids, and an IsInvoice flag.
 */
namespace CyveZo
{
    public class GetLoadingSheetEntryWiseItemDetType
    {
        public string ItemName { get; set; } = default!;
        public decimal Mrp { get; set; } = default!;
        public decimal Qty { get; set; } = default!;
        public int Cases { get; set; } = default!;
        public decimal UnLoadQty { get; set; } = default!;
        public long ItemId { get; set; } = default!;
        public long trnId { get; set; } = default!;
        public bool IsInvoice { get; set; } = default!;
    }
}
