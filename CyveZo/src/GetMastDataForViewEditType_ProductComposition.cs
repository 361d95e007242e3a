/*
 * Holds one product composition row: the item name, its Int64 id, a quantity, and the composition
 * id.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_ProductComposition
    {

        public String ItemName { get; set; }

        public Decimal Quantity { get; set; }

        public Int64 ProductCompositionId { get; set; }

        public Int64 ItemId { get; set; }
    }

}
