/*
 * Holds one component line of a tax configuration: the formula text and percentages for an
 * assessable value, plus flags and ledger or head identifiers. AssesableValueFormula is only
 * stored as a string; nothing here parses or evaluates it.
 */
namespace CyveZo {
    /// <summary>
    /// GetTaxConfigDetails procedure retun type.
    /// </summary>
    public class GetTaxConfigDetailsType {
        public int TaxConfId { get; set; }
        /// <summary>
        /// TaxComponentSlNo is an int kept apart from TaxComponentId. Nothing here checks its order
        /// or uniqueness across rows.
        /// </summary>
        public int TaxComponentSlNo { get; set; }
        public int TaxComponentId { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public bool IsBaseTax { get; set; }
        public string TransactionType { get; set; }
        public bool IsInterState { get; set; }
        public bool IsLedger { get; set; }
        public bool IsTax { get; set; }
        public int HeadId { get; set; }
        public int LedgerId { get; set; }
        public string LedgerName { get; set; }
        public string AccountHeadName { get; set; }
        public string TaxComponentName { get; set; }
        public bool IsRegisteredDealer { get; set; }
    }
}
