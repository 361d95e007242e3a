/*
 * Holds one journal header as plain settable properties.
 */
using System;

namespace CyveZo
{

    public class GetMastDataForViewEditType_JournalMaster

    {
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public int TranId { get; set; }
        /// <summary>
        /// Only LedgerName and Narration are annotated string?, marking them as may-be-null.
        /// </summary>
        public string? LedgerName { get; set; }
        public string Add2 { get; set; }
        public decimal DebitAmt { get; set; }
        public decimal CreditAmt { get; set; }
        public string? Narration { get; set; }
        public int LedgId { get; set; }
        /// <summary>
        /// C# is case-sensitive, so trnDate is a different name from JournalChild.TrnDate.
        /// </summary>
        public DateTime trnDate { get; set; }
        public int TranCode { get; set; }
    }
}
