/*
 * Describes one item category's stock movement over a period: opening stock, purchases, sales and
 * sales returns, and closing stock. Each movement has a value and a volume, and purchases, sales
 * and returns also carry a value including tax. Nothing here checks that opening plus movements
 * equals closing.
 */
namespace CyveZo
{
    public class MobOnlineCEODashBoardItemStockVsSalesAnalysisType
    {
        #region ----------------------- Public Variables ----------------
            public int ItemCatId { get; set; }
            public string ItemCatName { get; set; }
            public decimal OpeningStockValue { get; set; }
            /// <summary>
            /// Volumes are int while values are decimal, so a fractional quantity cannot be held in
            /// any of the volume fields.
            /// </summary>
            public int OpeningStockVolume { get; set; }
            public decimal PurchaseValueInclTax { get; set; }
            public decimal PurchaseValue { get; set; }
            public int PurchaseVolume { get; set; }
            public decimal SalesValueInclTax { get; set; }
            public decimal SalesValue { get; set; }
            public int SalesVolume { get; set; }
            public decimal SalesReturnValueInclTax { get; set; }
            public decimal SalesReturnValue { get; set; }
            public int SalesReturnVolume { get; set; }
            public decimal ClosingStockValue { get; set; }
            public int ClosingStockVolume { get; set; }
        #endregion
    }
}
