/*
 * Describes one salable item in the billing cart as a flat property bag with no methods. Catalogue
 * facts (name, code, MRP, unit, tax configuration, pack sizes, batch and part-number flags, last
 * purchase and sales rates, cost) sit beside the line's entry values (selected unit, quantity,
 * rate, discounts, scheme, free quantity). Nothing keeps paired fields in step: DiscountAmt and
 * DiscountPer are separate from DiscountAmount and DiscountPercent, and Rate, SelRate and
 * DefaultSelRate are three independent values.
 */
namespace CyveZo;

public class GetSalableItemDETBillCartType
{
    public string ItemName { get; set; }
    public decimal Mrp { get; set; }
    public decimal StockBalance { get; set; }
    public int ItemId { get; set; }
    public string ListName { get; set; }
    public string Itemcode { get; set; }
    public int TaxConfId { get; set; }
    public int UnitId { get; set; }
    public decimal SalesMargin { get; set; }
    public decimal MarginOnMrp { get; set; }
    public int OuterPerCase { get; set; }
    public int NosPerOuter { get; set; }
    public bool MaintainBatch { get; set; }
    public bool MaintainPartNo { get; set; }
    public bool MrpTax { get; set; }
    public bool MrpIncTax { get; set; }
    public string UnitName { get; set; }
    public bool TaxableInclusiveOfScheme { get; set; }
    public string LastPInputUnit { get; set; }
    public decimal LastPInputRate { get; set; }
    public decimal LastSInputRate { get; set; }
    public string LastSInputUnit { get; set; }
    public decimal SelRate { get; set; }
    public decimal DefaultSelRate { get; set; }
    public decimal DiscountAmt { get; set; }
    public decimal DiscountPer { get; set; }
    public bool AllowDecimal { get; set; }
    public decimal Cost { get; set; }
    public decimal TaxPer { get; set; }
    public decimal MrpExclOfTax { get; set; }
    public string Discription { get; set; }
    public decimal LastPurchaseRate { get; set; }
    public bool IsService { get; set; }
    public string SelectedUnit { get; set; }
    public decimal Quantity { get; set; }
    public decimal Rate { get; set; }
    public decimal DiscountPercent { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal SchemePercent { get; set; }
    public decimal SchemeAmount { get; set; }
    public decimal FreeQty { get; set; }
    /// <summary>
    /// Same name and int type as SalesItemCartId on GetItemTaxConfigurationBillCartListType.
    /// </summary>
    public int SalesItemCartId { get; set; }
}
