/*
 * Holds an item and its ordered quantity, the quantity as a double.
 */
namespace CyveZo
{
    public class ItemIdAndOrderQtyType
    {
        public ItemIdAndOrderQtyType()
        {
        }

        public int ItemId { get; set; }
        public double OrderQuantity { get; set; }
    }
}
