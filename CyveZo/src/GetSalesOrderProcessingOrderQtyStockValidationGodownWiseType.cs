/*
 * Describes the stock check for one item of an order in one godown: the ordered and current
 * quantities, a StockFlag result, and text columns for display. StockFlag is stored, not worked
 * out here from OrderQuantity and CurrentStock, and the case quantities are kept as strings.
 */
namespace CyveZo;

public class GetSalesOrderProcessingOrderQtyStockValidationGodownWiseType
{
    public int ItemId { get; set; }
    public decimal OrderQuantity { get; set; }
    public decimal CurrentStock { get; set; }
    public bool StockFlag { get; set; }
    public string ItemName { get; set; }
    public string LedgerName { get; set; }
    public int LastSupplierId { get; set; }
    public string GodownName { get; set; }
    public string StockDiscription { get; set; }
    public string CaseQty { get; set; }
    public string StockCaseQty { get; set; }
    public int GodownId { get; set; }
}
