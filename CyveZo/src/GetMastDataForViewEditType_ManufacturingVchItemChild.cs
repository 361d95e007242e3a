/*
 * Holds one item line of a manufacturing voucher: the item, its unit, pricing flags, quantity,
 * input and selling rates, landing cost, batch details and a UtilisedFlag. ManufacturingVchId
 * carries the id of the voucher the line belongs to.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_ManufacturingVchItemChild
    {

        public Int32 Slno { get; set; }

        public Int32 ItemId { get; set; }

        public String ItemName { get; set; }

        public Decimal MRP { get; set; }

        public Int32 ItemBaseUnitId { get; set; }

        public String ItemBaseUnitName { get; set; }

        public String Unit { get; set; }

        public Decimal SalesMargin { get; set; }

        public Decimal MarginOnMrp { get; set; }

        public Int32 OuterPerCase { get; set; }

        public Int32 NosPerOuter { get; set; }

        public Boolean MaintainBatch { get; set; }

        public Boolean MaintainPartNo { get; set; }

        public Boolean MrpTax { get; set; }

        public Boolean MrpInclOfTax { get; set; }

        public Decimal Qty { get; set; }

        public Decimal InputRate { get; set; }

        public Decimal SelRate { get; set; }

        /// <summary>
        /// Int64, the same type as ManufacturingVchId on the voucher header type.
        /// </summary>
        public Int64 ManufacturingVchId { get; set; }

        public Decimal LandingCost { get; set; }

        public String BatchNumber { get; set; }

        /// <summary>
        /// These dates are strings, as on the other item lines, and are stored without parsing.
        /// </summary>
        public String ManufacturingDate { get; set; }

        public String ExpiryDate { get; set; }

        public Int32 BatchId { get; set; }

        public Boolean UtilisedFlag { get; set; }
    }

}
