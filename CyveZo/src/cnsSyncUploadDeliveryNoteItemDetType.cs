/*
 * Holds one delivery-note item line for upload with the shared pricing, discount, scheme, tax,
 * unit and order members plus BillCashDiscPerAmt. Unlike the sales and purchase-order item types
 * it has no SalesMargin. It adds ExcessSupply, PriceListId, SchemeId, two item UID fields and
 * BatchId.
 */
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsSyncUploadDeliveryNoteItemDetType 
	{   
        public int Slno { get; set; }
        public int ItemId { get; set; }
        public decimal MRP { get; set; }
        public string Unit { get; set; } 
        public decimal Qty { get; set; }
        public decimal InputRate { get; set; }
        public decimal LineDiscountPercent { get; set; }
        public decimal LineDiscountAmount { get; set; }
        public decimal BillCashDiscPerAmt { get; set; }
        public decimal LineSchemePercent { get; set; }
        public decimal LineSchemeAmount { get; set; }
        public decimal ItemTotal { get; set; }
        public decimal LineDiscountAmountTot { get; set; }
        public decimal LineSchemeAmountTot { get; set; }
        public decimal Taxable { get; set; }
        public decimal TaxTot { get; set; }
        public decimal LineTotal { get; set; }
        public decimal SellinPriceOnLc { get; set; }
        public decimal SellinPriceOnMrp { get; set; }
        public int ItemBaseUnitId { get; set; }
        public int ItemTaxConfId { get; set; }
        /// <summary>
        /// MarginOnMrp follows ItemTaxConfId directly because this type has no SalesMargin, so code
        /// copying from a sales or purchase-order item must leave that member out.
        /// </summary>
        public decimal MarginOnMrp { get; set; }
        public int OuterPerCase { get; set;}
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpInclOfTax { get; set; }
        public string OrdSeries { get; set; }
        public int OrdVno { get; set; }
        public int OrdFinYear { get; set; }
        public decimal OrderMrp { get; set; }
        public decimal OrderQty { get; set; }
        public decimal OrderRate { get; set; }
        public decimal OuterRate { get; set; }
        public decimal CaseRate { get; set; }
        public decimal BaseUnitRate { get; set; }
        public decimal BaseUnitQty { get; set; }
        public int OuterQty { get; set; }
        public int CaseQty { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }
        /// <summary>
        /// ExcessSupply appears here and in the upload purchase-order item, not in the download
        /// item types.
        /// </summary>
        public bool ExcessSupply { get; set; }
        public bool MarginMismatch { get; set; }
        public decimal LandingCost { get; set; }
        public decimal FreeQty { get; set; }
        public decimal RplQty { get; set; }	
        /// <summary>
        /// PriceListId and SchemeId read zero when the data omits them.
        /// </summary>
        public int PriceListId { get; set; }
        public int SchemeId { get; set; }
        /// <summary>
        /// SalesOrderItemUID and DelNoteItemUID are ints, unlike the long ids on the download row
        /// types, and read zero until set.
        /// </summary>
        public int SalesOrderItemUID { get; set; }
        public int DelNoteItemUID { get; set; }
        public int BatchId { get; set; }    
        public string AddlDiscription { get; set; }
    }
}
