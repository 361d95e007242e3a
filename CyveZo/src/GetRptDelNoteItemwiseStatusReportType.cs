/*
 * Describes one item line: series and Vno, a DateTime bill date, ledger and item names, quantity,
 * base unit rate, line total and an IsOpen flag. LineTotal is stored, not computed from Qty and
 * rate.
 */
using System;
namespace CyveZo
{
    public class GetRptDelNoteItemwiseStatusReportType
    {
        public string Series { get; set; } = default!;
        public int Vno { get; set; } = default!;
        public DateTime BillDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string ItemName { get; set; } = default!;
        public decimal Qty { get; set; } = default!;
        public decimal BaseUnitRate { get; set; } = default!;
        public decimal LineTotal { get; set; } = default!;
        public bool IsOpen { get; set; } = default!;
    }
}
