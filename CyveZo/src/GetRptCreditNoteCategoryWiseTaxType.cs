/*
 * Carries a commodity group name, a tax percent, a tax-applicable flag and a string Column1.
 */
namespace CyveZo
{
    public class GetRptCreditNoteCategoryWiseTaxType
    {
        public string CommodityGroupName { get; set; } = default!;
        public decimal TaxPer { get; set; } = default!;
        public bool TaxApplicable { get; set; } = default!;
        public string Column1 { get; set; } = default!;
    }
}
