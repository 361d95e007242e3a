/*
 * Holds one item line of a delivery note for viewing or editing. It covers the item and its unit,
 * tax configuration and pricing flags, and an Ord reference with ordered MRP, quantity and rate.
 * It also covers Qty, FreeQty and RplQty with the input rate, discounts and scheme, plus cost,
 * stock, batch details, sales-order links and the delivery-note identifiers. Every figure is
 * stored as given; the class computes none of them.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_DelNoteItemChild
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

        /// <summary>
        /// OrdSeries, OrdVno and OrdFinYear form one reference set; when unset they read null, 0
        /// and 0.
        /// </summary>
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

        public Decimal Cost { get; set; }

        public Decimal Stock { get; set; }

        public String Discription { get; set; }

        public Boolean PartialSupply { get; set; }

        public Int32 SaleOrderId { get; set; }

        public Int32 SalesManId { get; set; }

        public String AddlDiscription { get; set; }

        public Int32 BatchId { get; set; }

        public Int32 SalesOrderItemUID { get; set; }

        /// <summary>
        /// DelNoteId is Int64, while SaleOrderId, BatchId and both UID fields are Int32, so each id
        /// keeps its own range.
        /// </summary>
        public Int64 DelNoteId { get; set; }

        public String DelNoteVno { get; set; }

        public Int32 DelNoteItemUID { get; set; }

        public String BatchName { get; set; }

        /// <summary>
        /// The manufacturing and expiry dates are plain strings, so no date format is checked here
        /// and callers must parse them themselves.
        /// </summary>
        public string ManufacturingDate { get; set; }

        public string ExpiryDate { get; set; }

        public Boolean IsService { get; set; }

    }

}
