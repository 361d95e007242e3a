/*
 * One line of a daily cash settlement statement: a ledger name, decimal inward and outward
 * amounts, and narration.
 */
namespace CyveZo
{
    public class GetDailyCashSettlementStatementType
    {
        public string LedgerName { get; set; }
        public decimal InwardsAmount { get; set; }
        public decimal OutwardsAmount { get; set; }
        public string Narration { get; set; }
    }


}
