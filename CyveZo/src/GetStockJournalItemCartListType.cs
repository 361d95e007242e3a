/*
 * Carries one item movement row as public auto-properties: a source and a destination godown id,
 * the item id, MRP, unit text and quantity. There is no logic here, so a source equal to the
 * destination, or a zero or negative quantity, is stored unchecked.
 */
namespace CyveZo
{
    public class GetStockJournalItemCartListType
    {

        public int SourceGodownId
        {
            get;
            set;
        }
        public int DestinationGodownId
        {
            get;
            set;
        }
        public int ItemId
        {
            get;
            set;
        }
        public decimal MRP
        {
            get;
            set;
        }
        public string Unit
        {
            get;
            set;
        }
        public decimal Quantity
        {
            get;
            set;
        }
    }
}
