namespace TelmeVel.DataModels
{
    /// <summary>
    /// A voucher's tax components summed per ledger; FinalAmount carries the sign the ledger posts
    /// with.
    /// </summary>
    public class TaxSummary_Internal_Type
    {
        public int LedgerId { get; set; }
        public string LedgerName { get; set; }
        public bool IsLedger { get; set; }
        public int AccountHeadId { get; set; }
        public decimal Amount { get; set; }
        public decimal ValueConverter { get; set; }
        public decimal FinalAmount => Amount * ValueConverter;
    }
}
