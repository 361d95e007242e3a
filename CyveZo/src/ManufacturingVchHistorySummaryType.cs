/*
 * Holds one manufacturing voucher row. DestinationGodown and DestinationGodown1 are separate
 * strings that nothing here keeps equal, and ManufacturingVchId is a long.
 */
namespace CyveZo {
    /// <summary>
    /// ManufacturingVchHistorySummary procedure retun type.
    /// </summary>
    public class ManufacturingVchHistorySummaryType {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string SourceGodown { get; set; }
        public string DestinationGodown { get; set; }
        public long ManufacturingVchId { get; set; }
        public string SourceListName { get; set; }
        public string DestinationGodown1 { get; set; }
    }
}
