/*
 * One scheme for an item: a name and long id, a discount percent and amount, and an int free
 * quantity with FreeProdId.
 */
namespace CyveZo
{
    public class GetItemSchemeDetType
    {
        public string SchemeName { get; set; }
        public long SchemeId { get; set; }
        public decimal DiscPer { get; set; }
        public decimal DiscAmt { get; set; }
        public int FreeQty { get; set; }
        public int FreeProdId { get; set; }
    }


}
