/*
 * Wraps a single long SalesId per row, for lists of bills to print.
 */
namespace CyveZo
{
    public class GetBillIdListToPrintType
    {
        public long SalesId { get; set; }
    }


}
