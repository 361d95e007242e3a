/*
 * Summary row held as auto-properties; EntryDate is a string with no enforced format.
 */
namespace CyveZo
{
    public class StkJournalHistorySummaryType
    {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string SourceGodown { get; set; }
        public string DestinationGodown { get; set; }
        public long StkJournalId { get; set; }

        public string SourceListName { get; set; }

        /// <summary>
        /// DestinationGodown1 is separate from DestinationGodown and can hold a different value.
        /// </summary>
        public string DestinationGodown1 { get; set; }
    }
}
