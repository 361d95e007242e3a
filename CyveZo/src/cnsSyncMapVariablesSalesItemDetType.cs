/*
 * Holds one sales item line exactly as cnsSyncDownloadSalesItemDetType does, member for member and
 * type for type, then appends ItemName, Discription, ItemBaseUnitName, BatchNumber and two date
 * fields. Copying the shared members across therefore needs no conversion, and the appended
 * members stay null until set.
 */
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsSyncMapVariablesSalesItemDetType 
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
        public decimal SalesMargin { get; set; }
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
        public bool MarginMismatch { get; set; }
        public decimal LandingCost { get; set; }
        public decimal FreeQty { get; set; }
        public decimal RplQty { get; set; }	
        public string DelNoteVno { get; set; }
        public int BatchId { get; set; }
        public bool IsReverseCharge { get; set; }    
        public string AddlDiscription { get; set; }
        /// <summary>
        /// These appended text members have no counterpart in cnsSyncDownloadSalesItemDetType;
        /// cnsSyncDownloadPurchaseOrderItemDetType has the first three under the same names.
        /// </summary>
        public string ItemName { get; set; }
        public string Discription { get; set; }
        public string ItemBaseUnitName { get; set; }
        /// <summary>
        /// BatchNumber is text kept beside the int BatchId, and neither is derived from the other
        /// here.
        /// </summary>
        public string BatchNumber { get; set; }
        /// <summary>
        /// ManufacturingDate and ExpiryDate are strings, so their format is whatever the incoming
        /// data holds, and no date check happens here.
        /// </summary>
        public string ManufacturingDate { get; set; }
        public string ExpiryDate { get; set; }
    }
}
