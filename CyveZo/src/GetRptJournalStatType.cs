/*
 * Stores one journal line. DebitAmt and CreditAmt are separate decimals that both start at zero,
 * and EntryDate is kept as a string rather than a DateTime.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptJournalStat procedure retun type.
    /// </summary>
    public class GetRptJournalStatType {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal DebitAmt { get; set; }
        public decimal CreditAmt { get; set; }
        public string Narration { get; set; }
    }
}
