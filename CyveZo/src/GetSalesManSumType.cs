/*
 * Plain row of four settable properties, where GrandTotal is the only numeric field and TransNo is
 * text.
 */
namespace CyveZo {
    /// <summary>
    /// GetSalesManSum procedure retun type.
    /// </summary>
    public class GetSalesManSumType {
        public string TransNo { get; set; }
        public string LedgerName { get; set; }
        public decimal GrandTotal { get; set; }
        public string TransactionName { get; set; }
    }
}
