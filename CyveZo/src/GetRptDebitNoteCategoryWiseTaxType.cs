/*
 * Has the properties of GetRptCreditNoteCategoryWiseTaxType plus Taxable_VAT and Tax_VAT decimals,
 * but does not derive from that type, so the two are not interchangeable.
 */
namespace CyveZo
{
    public class GetRptDebitNoteCategoryWiseTaxType
    {
        public string CommodityGroupName { get; set; } = default!;
        public decimal TaxPer { get; set; } = default!;
        public bool TaxApplicable { get; set; } = default!;
        public decimal Taxable_VAT { get; set; } = default!;
        public decimal Tax_VAT { get; set; } = default!;
        public string Column1 { get; set; } = default!;
    }
}
