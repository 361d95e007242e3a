/*
 * Stores one receipt for a history listing as settable properties. Amount is a single decimal with
 * IsCash as a separate flag, EntryDate is text, and RecieptId is a long identifier.
 */
namespace CyveZo {
    /// <summary>
    /// RecieptHistorySummary procedure retun type.
    /// </summary>
    public class RecieptHistorySummaryType {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string LedgerName { get; set; }
        public decimal Amount { get; set; }
        public bool IsCash { get; set; }
        public string Narration { get; set; }
        public string EmployeeName { get; set; }
        public string ListName { get; set; }
        public string EmployeeListName { get; set; }
        public long RecieptId { get; set; }
    }
}
