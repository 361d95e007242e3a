/*
 * Holds one item row for a physical stock adjustment: the Int64 item id and name, Mrp, the current
 * Stock, its unit name and id, and an IsConverted flag.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_GetPhysicalStkAdjItems
    {

        public Int64 ItemId { get; set; }

        public String ItemName { get; set; }

        public Decimal Mrp { get; set; }

        public Decimal Stock { get; set; }

        public Boolean IsConverted { get; set; }

        public String UnitName { get; set; }

        public Int32 UnitId { get; set; }
    }

}
