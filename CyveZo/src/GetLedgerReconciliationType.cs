/*
 * Describes one reconciliation line with transaction identifiers, series and Vno, dates,
 * narration, debit and credit amounts, a verification flag and the ledger id.
 */
using System;
namespace CyveZo
{
    public class GetLedgerReconciliationType
    {
        public int TranId { get; set; } = default!;
        public int TranCode { get; set; } = default!;
        public DateTime TrnDate { get; set; } = default!;
        public string Series { get; set; } = default!;
        public int Vno { get; set; } = default!;
        public string TrnName { get; set; } = default!;
        public string Narration { get; set; } = default!;
        /// <summary>
        /// The dates here are DateTime values, so an unassigned ReconcileDate reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ReconcileDate { get; set; } = default!;
        public decimal DebitAmount { get; set; } = default!;
        public decimal CreditAmount { get; set; } = default!;
        public DateTime SortDate { get; set; } = default!;
        public bool IsVerified { get; set; } = default!;
        public int LedgerId { get; set; } = default!;
    }
}
