/*
 * Holds one item with its code, barcode and list name as strings, Mrp as a decimal and ItemId as a
 * long.
 */
namespace CyveZo {
    /// <summary>
    /// ItemListWithBarCode procedure retun type.
    /// </summary>
    public class ItemListWithBarCodeType {
        public string ItemName { get; set; }
        public string Itemcode { get; set; }
        public long ItemId { get; set; }
        public decimal Mrp { get; set; }
        public string BarCode { get; set; }
        public string ListName { get; set; }
    }
}
