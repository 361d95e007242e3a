/*
 * Holds one tax component line for one item on a purchase entry, pairing configuration values
 * (formula, percentages, flags and ledger or head ids) with AssesableAmount and ComputedAmount.
 * Both amounts are plain settable decimals that start at zero. Nothing here computes them from the
 * percentages or evaluates AssesableValueFormula.
 */
namespace CyveZo {
    /// <summary>
    /// PurchaseWindowTaxConf procedure retun type.
    /// </summary>
    public class PurchaseWindowTaxConfType {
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
    }
}
