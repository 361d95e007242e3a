/*
 * Holds a source godown id, a destination godown id and an item id as public auto-properties.
 */
namespace CyveZo
{
    public class Save_DeleteItemFromStkJournalCart
    {
       
        /// <summary>
        /// Each = 0 initialiser equals int's default, so these three ids read 0 until assigned
        /// whether or not it is present.
        /// </summary>
        public int SourceGodownId { get; set; } = 0;
        public int DestinationGodownId { get; set; } = 0;
        public int ItemId { get; set; } = 0;
    }
}
