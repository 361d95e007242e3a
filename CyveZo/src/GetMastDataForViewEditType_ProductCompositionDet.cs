/*
 * One component of a composition: item name, quantity, and an Int32 component item id, whereas the
 * composition row keeps ItemId as Int64.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_ProductCompositionDet
    {
        public String ItemName { get; set; }
        public Decimal Quantity { get; set; }
        public Int32 ComponentItemId { get; set; }
    }

}
