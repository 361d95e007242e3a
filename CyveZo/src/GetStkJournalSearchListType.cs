/*
 * Stores one stock journal search row as settable properties. DestinationGodown and
 * DestinationGodown1 are separate strings that nothing here keeps in step. StkJournalId is a long,
 * and GrandTotal is a decimal.
 */
namespace CyveZo {
    /// <summary>
    /// GetStkJournalSearchList procedure retun type.
    /// </summary>
    public class GetStkJournalSearchListType {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string SourceGodown { get; set; }
        public string DestinationGodown { get; set; }
        public long StkJournalId { get; set; }
        public string SourceListName { get; set; }
        public string DestinationGodown1 { get; set; }
        public string Narration { get; set; }
        public decimal GrandTotal { get; set; }
        public string ItemName { get; set; }
        public string ItemListName { get; set; }
    }
}
