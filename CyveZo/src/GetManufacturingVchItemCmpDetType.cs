/*
 * One component row of a product composition; its members are the same as GetRawMaterialType, with
 * quantity, raw-material cost, current stock and a StockFlag.
 */
namespace CyveZo
{
    public class GetManufacturingVchItemCmpDetType
    {
        public int ItemId { get; set; }
        public int ProductCompositionId { get; set; }
        public int ComponentItemId { get; set; }
        public string ItemName { get; set; }
        public decimal Qty { get; set; }
        public decimal RawMaterialCost { get; set; }
        public decimal CurrentStock { get; set; }
        public bool StockFlag { get; set; }
    }
}
