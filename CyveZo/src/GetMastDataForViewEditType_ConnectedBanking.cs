/*
 * Holds one banking registration record for viewing or editing. It keeps the bank, aggregator and
 * user identifiers as strings, plus a unique registration number, an alias, and RegStatus as a
 * plain true/false flag.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_ConnectedBanking
    {

        public Int32 BankingRegId { get; set; }

        public String BankName { get; set; }

        public String AggregatorId { get; set; }

        public String BankId { get; set; }

        public String BankUserId { get; set; }

        public String AggregatorName { get; set; }

        public String UniqueRegNo { get; set; }

        public Boolean RegStatus { get; set; }

        public String AliasId { get; set; }
    }

}
