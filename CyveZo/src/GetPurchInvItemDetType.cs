/*
 * Carries one purchase invoice item: long id, names, MRP, quantity, a numeric barcode with a print
 * flag, a default rate, a tax configuration id, and descriptive text fields including EAN code,
 * group and category.
 */
namespace CyveZo
{
    public class GetPurchInvItemDetType
    {
        public long ItemId { get; set; } = default!;
        public string ItemName { get; set; } = default!;
        public decimal MRP { get; set; } = default!;
        public decimal Qty { get; set; } = default!;
        public long BarCode { get; set; } = default!;
        public bool PrintBarcode { get; set; } = default!;
        public decimal DefaultRate { get; set; } = default!;
        public int TaxConfId { get; set; } = default!;
        public string PrintName { get; set; } = default!;
        public string Discription { get; set; } = default!;
        public string EANCode { get; set; } = default!;
        public string ThirdPartyName { get; set; } = default!;
        public string ShortName { get; set; } = default!;
        /// <summary>
        /// NetWeight is a string here, while GetItemsDefinitionDataType declares it as decimal, so
        /// copying between the two needs a conversion.
        /// </summary>
        public string NetWeight { get; set; } = default!;
        public string ItemGroupName { get; set; } = default!;
        public string ItemCatName { get; set; } = default!;
    }
}
