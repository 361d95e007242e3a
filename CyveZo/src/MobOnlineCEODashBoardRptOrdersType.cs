/*
 * Holds one order for a dashboard report: voucher number, order date as a string, customer, cash
 * flag, grand total and route id.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardRptOrdersType : BaseViewModel
    {
        #region ----------------------- Public Properties ----------------
            public string VoucherNo { get; set; }  
            public string OrderDate { get; set; }  
            public string LedgerName { get; set; }  
            public bool IsCash { get; set; }  
            public decimal GrandTotal { get; set; }  
            public int RouteId { get; set; }    
        #endregion
    }
}
