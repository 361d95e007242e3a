/*
 * Pairs a display rate with a cost; both are zero until set.
 */
namespace CyveZo
{
    public class GetMrpWiseSelRateType
    {
        public decimal DisplayRate { get; set; } = default!;
        public decimal Cost { get; set; } = default!;
    }
}
