/*
 * Holds a count of successful portal transactions for one registered email on one date.
 */
using System;

namespace CyveZo
{
    public class GetEwb_PortalSuccessfullTransactionCountType
    {                
        public DateTime TransactionDate { get; set; }
        public string RegisteredEmailId { get; set; }
        public int TransactionCount { get; set; }

    }
}
