/*
 * Holds one overdue bill for the CEO dashboard: customer, route name, bill number and date, days
 * overdue and balance. BillDate is kept as a string, and RouteID defaults to 1.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardOverdueBillsType : BaseViewModel
    {
        #region ----------------------- Public Properties ---------
        public string LedgerName { get; set; }
        public string Route { get; set; }
        public string BillNo { get; set; }
        public string BillDate { get; set; }
        public int OverdueDays { get; set; }
        public decimal Balance { get; set; }
        public long ledgerId { get; set; }
        public int RouteID { get; set; } = 1;
        #endregion   
    }
}
