/*
 * Holds one ledger's list name, overall credit limit and balance for outstanding sync.
 */
using System.ComponentModel.DataAnnotations;

namespace CyveZo
{
    public class SysGetMSyncOutstandingInfoType
    {
        public long LedgerId { get; set; }
        public string Listname { get; set; }
        public decimal OverallCreditLimit { get; set; }
        public decimal Balance { get; set; }

    }
}
