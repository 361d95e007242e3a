/*
 * Holds one item line of a sales order for viewing or editing. It covers the item, unit and tax
 * configuration, pricing flags, and an Ord reference. It also covers ordered, supplied, free and
 * Rpl quantities, rate, discounts, scheme, price list, cost, stock and descriptions. It has no
 * logic: every value is stored as set.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_SalesOrderItemChild
    {
        public Int32 Slno { get; set; }

        public Int32 ItemId { get; set; }

        public String ItemName { get; set; }

        public Decimal MRP { get; set; }

        public Int32 ItemBaseUnitId { get; set; }

        public String ItemBaseUnitName { get; set; }

        public String Unit { get; set; }

        public Int32 ItemTaxConfId { get; set; }

        public Decimal SalesMargin { get; set; }

        public Decimal MarginOnMrp { get; set; }

        public Int32 OuterPerCase { get; set; }

        public Int32 NosPerOuter { get; set; }

        public Boolean MaintainBatch { get; set; }

        public Boolean MaintainPartNo { get; set; }

        public Boolean MrpTax { get; set; }

        public Boolean MrpInclOfTax { get; set; }

        public String OrdSeries { get; set; }

        public Int32 OrdVno { get; set; }

        public Int32 OrdFinYear { get; set; }

        public Decimal OrderMrp { get; set; }

        public Decimal OrderQty { get; set; }

        public Decimal OrderRate { get; set; }

        public Boolean TaxableInclusiveOfScheme { get; set; }

        public Decimal FreeQty { get; set; }

        public Decimal RplQty { get; set; }

        public Decimal Qty { get; set; }

        public Decimal InputRate { get; set; }

        public Decimal LineDiscountPercent { get; set; }

        public Decimal LineDiscountAmount { get; set; }

        public Decimal LineSchemePercent { get; set; }

        public Decimal LineSchemeAmount { get; set; }

        public Int32 PriceListId { get; set; }

        public Int32 SchemeId { get; set; }

        /// <summary>
        /// Series, Vno and FinYear sit beside the OrdSeries, OrdVno and OrdFinYear trio, so a line
        /// carries two separate series/number/year sets that are set independently.
        /// </summary>
        public String Series { get; set; }

        public Int32 Vno { get; set; }

        public Int32 FinYear { get; set; }

        public Decimal Cost { get; set; }

        public Decimal Stock { get; set; }

        public String Discription { get; set; }

        public Boolean IsService { get; set; }

        /// <summary>
        /// Int32, the same type as the field of this name on the delivery-note item line.
        /// </summary>
        public Int32 SalesOrderItemUID { get; set; }

        public String AddlDiscription { get; set; }

        /// <summary>
        /// SuppliedQty and PartialSupply are independent fields; nothing here compares SuppliedQty
        /// with Qty or OrderQty, or sets the flag.
        /// </summary>
        public Decimal SuppliedQty { get; set; }

        public Boolean PartialSupply { get; set; }
    }
}
