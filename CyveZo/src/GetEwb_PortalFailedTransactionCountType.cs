/*
 * Holds a count of failed portal transactions for one registered email on one date.
 */
using System;

namespace CyveZo
{
    public class GetEwb_PortalFailedTransactionCountType
    {
        public DateTime TransactionDate { get; set; }
        public string RegisteredEmailId { get; set; }
        public int TransactionCount { get; set; }

    }
}
