/*
 * Pairs an item's ordered quantity with its current stock, a stock flag and supplier fields as a
 * plain property bag; an unset StockFlag reads false.
 */
namespace CyveZo
{
	public class GetSalesOrderProcessingOrderQtyStockValidationType
	{
        public int ItemId { get; set; }
        public decimal OrderQuantity { get; set; }
        public decimal CurrentStock { get; set; }
        public bool StockFlag { get; set; }
        public string ItemName { get; set; }
        public string LedgerName { get; set; }
        public int LastSupplierId { get; set; }
    }
}
