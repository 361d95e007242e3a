/*
 * Plain data object with item details for barcode printing: identity, price, quantity, tax
 * configuration and a PrintBarcode flag, plus descriptive strings.
 */
namespace CyveZo
{
    public class GetItemDetForBarcodeType
    {
        public long ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        /// <summary>
        /// BarCode is a long number while EANCode is a string, so the two hold their values in
        /// different types.
        /// </summary>
        public long BarCode { get; set; }
        public bool PrintBarcode { get; set; }
        public decimal DefaultRate { get; set; }
        public int TaxConfId { get; set; }
        public string PrintName { get; set; }
        public string Discription { get; set; }
        public string EANCode { get; set; }
        public string ThirdPartyName { get; set; }
        public string ShortName { get; set; }
        public string NetWeight { get; set; }
        public string ItemGroupName { get; set; }
        public string ItemCatName { get; set; }
    }


}
