/*
 * A value-type struct pairing a long item id with a double Mrp and a MaintainBatch flag.
 */
namespace CyveZo
{
    public struct ItemIdMrp
    {
        public long ItemId;
        public double Mrp;
        public bool MaintainBatch;
    }
}
