/*
 * One raw-material component row carrying ItemId, ProductCompositionId and ComponentItemId with
 * quantity, cost, current stock and a StockFlag.
 */
namespace CyveZo
{
    public class GetRawMaterialType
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
