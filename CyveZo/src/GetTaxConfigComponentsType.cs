/*
 * Holds one tax component row as settable properties. TaxType is an int and TaxTypeName a string,
 * stored side by side without any mapping here. IsLedger and LedgerId are also independent, so
 * LedgerId may be zero whether or not IsLedger is set.
 */
namespace CyveZo {
    /// <summary>
    /// GetTaxConfigComponents procedure retun type.
    /// </summary>
    public class GetTaxConfigComponentsType {
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentListName { get; set; }
        public bool IsSystemDefault { get; set; }
        public string TaxComponentHashString { get; set; }
        public bool IsDisplayed { get; set; }
        public bool IsLedger { get; set; }
        public int LedgerId { get; set; }
        public int TaxType { get; set; }
        public string TaxTypeName { get; set; }
    }
}
