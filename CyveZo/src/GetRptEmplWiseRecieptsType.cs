/*
 * Holds one receipt row: series, Vno, receipt date text, ledger name, amount, cash and on-account
 * flags, narration, and cheque date, number and bank strings. The cheque strings stay null when
 * unset, whatever IsCash holds.
 */
namespace CyveZo
{
    public class GetRptEmplWiseRecieptsType
    {
        public string Series { get; set; } = default!;
        public int Vno { get; set; } = default!;
        public string RcptDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public decimal RecAmt { get; set; } = default!;
        public bool IsCash { get; set; } = default!;
        public string Narration { get; set; } = default!;
        public string ChqDate { get; set; } = default!;
        public string ChqNo { get; set; } = default!;
        public bool IsOnAcc { get; set; } = default!;
        public string Bank { get; set; } = default!;
    }
}
