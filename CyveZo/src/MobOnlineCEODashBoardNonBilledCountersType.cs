/*
 * Lists a customer counter with its route that has no bill; RouteId and ledgerId both start at 1,
 * not 0.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardNonBilledCountersType: BaseViewModel
    {
        #region ----------------------- Public Properties ---------
        public string CustomerInfo { get; set; }
        public string RouteName { get; set; }
        public int RouteId { get; set; } = 1;
        public int ledgerId { get; set; } = 1;
        #endregion
    }
}
