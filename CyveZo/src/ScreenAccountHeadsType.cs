namespace CyveZo {
    /// <summary>
    /// AccountHeads.cs - A class to hold the grid data of the other account heads 
    /// of the transactions.The transactions which are using these fields are Purchse and Sales
    /// The fileds in this class are to do caluclations. For Packing Charge,Forwarding charge etc.
    /// </summary>
    public class ScreenAccountHeadsType {
        /// <summary>
        /// Each row is one extra charge line, identified by SlNo and by the ledger it posts to.
        /// </summary>
        public int SlNo { get; set; }
        public int LedgerId { get; set; }
        public string LedgerName { get; set; }
        public decimal Amount { get; set; }

        /// <summary>
        /// Value can be 1 or -1(for reducing charge case)
        /// </summary>
        public decimal ValueConverter { get; set; }

        /// <summary>
        /// FinalAmount is Amount signed by ValueConverter. For example, 250 with -1 gives -250. A
        /// converter of 0 gives 0, and any other value scales Amount.
        /// </summary>
        public decimal FinalAmount {
            get {
                return Amount * ValueConverter;
            }
        }

        public bool AcGridDat { get; set; }

        /// <summary>
        /// No db equivalent yet.
        /// </summary>
        public bool IsSurcharge { get; set; }

        /// <summary>
        /// No db equivalent.
        /// </summary>
        public int SurchargeParentLedger { get; set; }

        /// <summary>
        /// No db equivalent.
        /// </summary>
        public decimal SurchargePercent { get; set; }
    }
}
