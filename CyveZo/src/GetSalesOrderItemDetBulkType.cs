/*
 * Flat record for one item line of a sales order, with no logic. Every row repeats SalesOrderId
 * and has its own Slno, so rows from one result set can be grouped by order and sorted within it.
 * Next to the item master facts (MRP, base unit, tax configuration, pack sizes, flags) it keeps
 * two sets of values. The order-side set is OrdSeries, OrdVno, OrdFinYear, OrderMrp, OrderQty and
 * OrderRate. The current-document set is Series, Vno, FinYear, Qty, InputRate, the line discount
 * and scheme fields, and the supply fields.
 */
namespace CyveZo;

public class GetSalesOrderItemDetBulkType
{
    public long SalesOrderId { get; set; }
    public int Slno { get; set; }
    public int ItemId { get; set; }
    public string ItemName { get; set; }
    public decimal MRP { get; set; }
    public int ItemBaseUnitId { get; set; }
    public string ItemBaseUnitName { get; set; }
    public string Unit { get; set; }
    public int ItemTaxConfId { get; set; }
    public decimal SalesMargin { get; set; }
    public decimal MarginOnMrp { get; set; }
    public int OuterPerCase { get; set; }
    public int NosPerOuter { get; set; }
    public bool MaintainBatch { get; set; }
    public bool MaintainPartNo { get; set; }
    public bool MrpTax { get; set; }
    public bool MrpInclOfTax { get; set; }
    public string OrdSeries { get; set; }
    public int OrdVno { get; set; }
    public int OrdFinYear { get; set; }
    public decimal OrderMrp { get; set; }
    public decimal OrderQty { get; set; }
    public decimal OrderRate { get; set; }
    public bool TaxableInclusiveOfScheme { get; set; }
    public decimal FreeQty { get; set; }
    public decimal RplQty { get; set; }
    public decimal Qty { get; set; }
    public decimal InputRate { get; set; }
    public decimal LineDiscountPercent { get; set; }
    public decimal LineDiscountAmount { get; set; }
    public decimal LineSchemePercent { get; set; }
    public decimal LineSchemeAmount { get; set; }
    public int PriceListId { get; set; }
    public int SchemeId { get; set; }
    public string Series { get; set; }
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public decimal Cost { get; set; }
    public decimal Stock { get; set; }
    public string Discription { get; set; }
    public bool IsService { get; set; }
    public int SalesOrderItemUID { get; set; }
    public string AddlDiscription { get; set; }
    public decimal SuppliedQty { get; set; }
    /// <summary>
    /// Separate from the order-level PartialSupply on GetSalesOrderMasterDETPendingOrdersType;
    /// nothing here links the two.
    /// </summary>
    public bool PartialSupply { get; set; }
}
