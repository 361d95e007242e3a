/*
 * Holds one item line of a goods receipt for viewing or editing. It mirrors the delivery-note item
 * line for the item, unit, pricing flags, Ord reference, quantities, rate, discounts and scheme.
 * It adds selling prices, additional costs, a purchase-order link, a batch number and dates, and a
 * UtilisedFlag. It drops the price list, scheme id, cost, stock and sales-side links.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_GoodsReceiptItemChild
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

        /// <summary>
        /// SellinPriceOnLc and SellinPriceOnMrp are stored values; nothing here derives them from
        /// InputRate, MRP or AddtionalCosts.
        /// </summary>
        public Decimal SellinPriceOnLc { get; set; }

        public Decimal SellinPriceOnMrp { get; set; }

        public Decimal AddtionalCosts { get; set; }

        public String Discription { get; set; }

        public Boolean PartialSupply { get; set; }

        /// <summary>
        /// PurchaseOrderId and PurchaseOrderItemUID are Int32 and read 0 when unset.
        /// </summary>
        public Int32 PurchaseOrderId { get; set; }

        public String AddlDiscription { get; set; }

        public Int32 BatchId { get; set; }

        public Int32 PurchaseOrderItemUID { get; set; }

        /// <summary>
        /// The batch field is named BatchNumber here but BatchName on the delivery-note line, and
        /// both dates below are unparsed strings.
        /// </summary>
        public String BatchNumber { get; set; }

        public string ManufacturingDate { get; set; }

        public string ExpiryDate { get; set; }

        public Boolean UtilisedFlag { get; set; }
    }
}
