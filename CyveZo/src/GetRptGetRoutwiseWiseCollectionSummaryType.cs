/*
 * Pairs a route name with its collected amount.
 */
namespace CyveZo
{
    public class GetRptGetRoutwiseWiseCollectionSummaryType
    {
        public string RouteName { get; set; } = default!;
        public decimal CollectedAmount { get; set; } = default!;
    }
}
