namespace CyveZo
{
    /// <summary>
    /// BillDate is text and sorts as a string; no change notices are raised.
    /// </summary>
    public class MobOnlineCEODashBoardRptSalesType : BaseViewModel
    {
        #region ----------------------- Public Properties ----------------
            public string VoucherNo { get; set; }    
            public string BillDate { get; set; }   
            public string LedgerName { get; set; } 
            public bool IsCash { get; set; }   
            public decimal GrandTotal { get; set; } 
            public int RouteId { get; set; }    
        #endregion
    }
}
