/*
 * Carries one statement row as independent auto-properties. Nothing here computes Balance from
 * InwardQty and OutwardQty, so readers see exactly the value that was assigned.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptItemLedgerStatement procedure retun type.
    /// </summary>
    public class GetRptItemLedgerStatementType {
        public string TranDate { get; set; }
        public string TranName { get; set; }
        public string Series { get; set; }
        /// <summary>
        /// Vno is a long while TrnId and TrnTypeId are int, so those two cannot hold values above
        /// Int32.MaxValue.
        /// </summary>
        public long Vno { get; set; }
        public decimal Mrp { get; set; }
        public decimal InwardQty { get; set; }
        public decimal OutwardQty { get; set; }
        public decimal Balance { get; set; }
        public bool IsFree { get; set; }
        public bool IsRpl { get; set; }
        public int TrnId { get; set; }
        public int TrnTypeId { get; set; }
    }
}
