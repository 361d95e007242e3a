/*
 * Carries one tax-component row for an item in a cart, with no behaviour of its own: component
 * order and identity, the formula text, the percentages, the amounts, four flags, and ledger,
 * account head and cart ids. Nothing here computes AssesableAmount or ComputedAmount; each holds
 * whatever value the filler assigns.
 */
namespace CyveZo;

public class GetItemTaxConfigurationBillCartListType
{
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
    public int SalesItemCartId { get; set; }
}
