/*
 * Holds an item, a godown and an ordered quantity, the quantity being a double rather than a
 * decimal.
 */
namespace CyveZo
{
    public class ItemIdAndOrderQtyGodownWiseType
    {
        public ItemIdAndOrderQtyGodownWiseType()
        {
        }

        public int ItemId { get; set; }
        public int GodownId { get; set; }
        public double OrderQuantity { get; set; }
    }
}
