/*
 * Holds one collection receipt for a dashboard report: voucher number, receipt date as a string,
 * customer, cash flag, amount received and route id.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardRptCollectionType : BaseViewModel
    {
        #region ----------------------- Public Properties ----------------
            public string VoucherNo { get; set; }    
            public string RecDate { get; set; }      
            public string LedgerName { get; set; }      
            public bool IsCash { get; set; }      
            public decimal RecAmt { get; set; }      
            public int RouteId { get; set; }      
        #endregion
    }
}
