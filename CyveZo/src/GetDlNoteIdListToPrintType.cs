/*
 * Wraps a single long DeliveryNoteId per row, for lists of delivery notes to print.
 */
namespace CyveZo
{
    public class GetDlNoteIdListToPrintType
    {
        public long DeliveryNoteId { get; set; }
    }


}
