/*
 * Holds one dashboard summary tile: a narration with a row count and a total value, both starting
 * at 0.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardSummaryInfoType : BaseViewModel
    {
        #region ----------------------- Public Properties ----------------
            public string Narration { get; set; } 
            public int RowsCount { get; set; } = 0;
            public decimal TotalValue { get; set; } = 0;
        #endregion
    }
}
