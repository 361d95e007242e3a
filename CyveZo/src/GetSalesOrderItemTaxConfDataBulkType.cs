/*
 * Has the same tax-component row shape as GetItemTaxConfigurationBillCartListType, but is tied to
 * a sales order through SalesOrderId instead of to a cart line. It also holds ItemId1 and
 * ItemSlno1 beside ItemId and ItemSlno. No code in this type relates the two pairs.
 */
namespace CyveZo;

public class GetSalesOrderItemTaxConfDataBulkType
{
    public long SalesOrderId { get; set; }
    public int TaxComponentSlNo { get; set; }
    public int ItemId { get; set; }
    public int ItemSlno { get; set; }
    public int TaxComponentId { get; set; }
    public string TaxComponentName { get; set; }
    public string TaxComponentHashString { get; set; }
    public string AssesableValueFormula { get; set; }
    public decimal AssesablePercentage { get; set; }
    public decimal ComponentPercentage { get; set; }
    public decimal AssesableAmount { get; set; }
    public decimal ComputedAmount { get; set; }
    public bool IsBaseTax { get; set; }
    public bool IsTax { get; set; }
    public bool IsLedger { get; set; }
    public bool IsDisplayed { get; set; }
    public int LedgerId { get; set; }
    public int AccountHeadId { get; set; }
    public int ItemId1 { get; set; }
    public int ItemSlno1 { get; set; }
}
