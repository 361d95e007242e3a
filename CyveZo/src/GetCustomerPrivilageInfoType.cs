/*
 * Plain data object giving a ledger's privilage points balance and a decimal PointValue.
 */
namespace CyveZo
{
    public class GetCustomerPrivilageInfoType
    {
        public long ledgerId { get; set; }
        public string LedgerName { get; set; }
        public decimal PrivilagePointsBalance { get; set; }
        public decimal PointValue { get; set; }
    }


}
