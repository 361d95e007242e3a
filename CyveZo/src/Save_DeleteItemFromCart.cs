/*
 * Pairs a ledger id and an item id as public auto-properties.
 */
namespace CyveZo
{
    public class Save_DeleteItemFromCart
    {
       
        /// <summary>
        /// The explicit = 0 initialisers match int's default, so removing them would not change any
        /// value read.
        /// </summary>
        public int LedgerId { get; set; } = 0;
        public int ItemId { get; set; } = 0;
    }
}
