/*
 * One item row for a master summary list. ItemId is long here, while the cart and sales order
 * types hold ItemId as int.
 */
namespace CyveZo;

public class MobOnlineMasterSummaryItemsType
{
    public long ItemId { get; set; }
    public string ItemName { get; set; }
    public decimal Mrp { get; set; }
    public string TaxConfName { get; set; }
    public int ItemCatId { get; set; }
    public int ItemGroupId { get; set; }
    public string ListName { get; set; }
}
