/*
 * Stores one journal line for a history listing. DebitAmt and CreditAmt are separate decimals, and
 * LedgId and TranId are int, unlike the long ids in the payment and sales history rows.
 */
namespace CyveZo {
    /// <summary>
    /// JournalHistorySummary procedure retun type.
    /// </summary>
    public class JournalHistorySummaryType {
        public string VchNo { get; set; }
        public string EntryDate { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public string Narration { get; set; }
        public decimal DebitAmt { get; set; }
        public decimal CreditAmt { get; set; }
        public int LedgId { get; set; }
        public int TranId { get; set; }
    }
}
