/*
 * Carries a single integer NxtMastId, which is 0 until assigned.
 */
namespace CyveZo
{
    public class GetMast_NewIdType
    {
        public int NxtMastId { get; set; }
    }
}
