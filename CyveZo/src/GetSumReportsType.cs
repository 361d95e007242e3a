/*
 * Plain row for one ledger bill, with OverdueDays as an int and Balance as a decimal. BillDate is
 * text, so no day count is computed here.
 */
namespace CyveZo {
    /// <summary>
    /// GetSumReports procedure retun type.
    /// </summary>
    public class GetSumReportsType {
        public string LedgerName { get; set; }
        public string Address { get; set; }
        public string BillNo { get; set; }
        public string BillDate { get; set; }
        public int OverdueDays { get; set; }
        public decimal Balance { get; set; }
    }
}
