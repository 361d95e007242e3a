/*
 * Stores one receipt row as settable properties without logic. IsCash and IsOnAcc are independent
 * flags, so nothing here stops both being set. RcptDate and ChqDate are strings rather than
 * DateTime values, so any parsing happens where they are read.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptRecieptStat procedure retun type.
    /// </summary>
    public class GetRptRecieptStatType {
        public string Series { get; set; }
        public int Vno { get; set; }
        public string RcptDate { get; set; }
        public string LedgerName { get; set; }
        public decimal RecAmt { get; set; }
        public bool IsCash { get; set; }
        public string Narration { get; set; }
        public string ChqDate { get; set; }
        public string ChqNo { get; set; }
        public bool IsOnAcc { get; set; }
        public string Bank { get; set; }
        public string UserName { get; set; }
        public string ModifiedBy { get; set; }
    }
}
