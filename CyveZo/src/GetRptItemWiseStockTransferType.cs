/*
 * Holds one transfer line as settable properties. Direction is free text rather than an enum, so
 * any string is accepted. Quantity, Rate and Taxable are independent decimals with no computed
 * relation here.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptItemWiseStockTransfer procedure retun type.
    /// </summary>
    public class GetRptItemWiseStockTransferType {
        public string VoucherNo { get; set; }
        public string LedgerName { get; set; }
        public string TranDate { get; set; }
        public string ItemName { get; set; }
        public string Direction { get; set; }
        public decimal Quantity { get; set; }
        public decimal Rate { get; set; }
        public decimal Taxable { get; set; }
    }
}
