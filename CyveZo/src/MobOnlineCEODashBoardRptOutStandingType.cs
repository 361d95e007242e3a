/*
 * Holds one customer's outstanding position for a report: name, overall credit limit, balance,
 * route id and ledger id.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardRptOutStandingType: BaseViewModel
    {
        #region ----------------------- Public Properties ----------------
            public string Customer { get; set; }  
            public decimal OverallCreditLimit { get; set; }  
            public decimal Balance { get; set; }            
            public int RouteId { get; set; }            
            public long ledgerId { get; set; }
        #endregion
    }
}
