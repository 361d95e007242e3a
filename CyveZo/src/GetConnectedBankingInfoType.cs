/*
 * Plain data object for one ledger's connected-banking registration: identifiers for ledger,
 * registration, aggregator, bank and bank user, plus account number, IFSC and alias strings.
 */
using System;

namespace CyveZo
{
    public class GetConnectedBankingInfoType
    {
        public Int64 ledgerId { get; set; }
        public Int32 ConnectedBankingRegId { get; set; }
        public string ConnectedBankingAccNo { get; set; }
        public string AggregatorId { get; set; }
        public string BankId { get; set; }
        public string BankUserId { get; set; }
        public string AggregatorName { get; set; }
        public string UniqueRegNo { get; set; }
        public string BankIFSC { get; set; }
        public string AliasId { get; set; }
    }


}
