/*
 * Holds one item-wise row as plain settable properties with no logic. BillDate is a DateTime, so
 * an instance whose BillDate is never assigned reads DateTime.MinValue rather than null.
 */
using System;
namespace CyveZo {
    /// <summary>
    /// GetRptGRNItemwiseStatusReport procedure retun type.
    /// </summary>
    public class GetRptGRNItemwiseStatusReportType {
        public string Series { get; set; }
        public int Vno { get; set; }
        public DateTime BillDate { get; set; }
        public string LedgerName { get; set; }
        public string ItemName { get; set; }
        public decimal Qty { get; set; }
        public decimal BaseUnitRate { get; set; }
        public decimal LineTotal { get; set; }
        public bool IsOpen { get; set; }
    }
}
