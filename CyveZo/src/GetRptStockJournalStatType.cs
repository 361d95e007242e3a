/*
 * Stores one stock journal row as settable properties. SourceGodown and DestinationGodown are
 * plain strings, and nothing checks that they differ. TransactionDate is text rather than a
 * DateTime.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptStockJournalStat procedure retun type.
    /// </summary>
    public class GetRptStockJournalStatType {
        public string Series { get; set; }
        public int Vno { get; set; }
        public string TransactionDate { get; set; }
        public string Narration { get; set; }
        public decimal GrandTotal { get; set; }
        public string SourceGodown { get; set; }
        public string DestinationGodown { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
