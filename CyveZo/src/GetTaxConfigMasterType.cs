/*
 * Holds one tax configuration header. TaxPercent and GrossTaxPercent are separate decimals, and
 * nothing here derives one from the other or checks their range.
 */
namespace CyveZo {
    /// <summary>
    /// GetTaxConfigMaster procedure retun type.
    /// </summary>
    public class GetTaxConfigMasterType {
        public string TaxConfName { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }
        public decimal TaxPercent { get; set; }
        public bool IsActive { get; set; }
        public bool IsTaxInclRateConfig { get; set; }
        public decimal GrossTaxPercent { get; set; }
    }
}
