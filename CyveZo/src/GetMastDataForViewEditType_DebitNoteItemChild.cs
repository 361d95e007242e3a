/*
 * Holds one item row of a debit note as plain settable properties with no logic, so no amount or
 * quantity here is computed from another. Its first sixteen properties, and the block from
 * TaxableInclusiveOfScheme to LineSchemeAmount, match those in PurchaseOrderItemChild and
 * SalesItemChild.
 */
using System;

namespace CyveZo
{

    public class GetMastDataForViewEditType_DebitNoteItemChild
	{
		public int Slno { get; set; }
		public int ItemId { get; set; }
		public string ItemName { get; set; }
		public decimal MRP { get; set; }
		public int ItemBaseUnitId { get; set; }
		public string ItemBaseUnitName { get; set; }
		public string Unit { get; set; }
		public int ItemTaxConfId { get; set; }
		public decimal SalesMargin { get; set; }
		public decimal MarginOnMrp { get; set; }
		public int OuterPerCase { get; set; }
		public int NosPerOuter { get; set; }
		public bool MaintainBatch { get; set; }
		public bool MaintainPartNo { get; set; }
		public bool MrpTax { get; set; }
		public bool MrpInclOfTax { get; set; }
		/// <summary>
		/// BillSeries, BillVno and BillFinYear sit where the order item classes have OrdSeries,
		/// OrdVno and OrdFinYear, with the same string, int and int types.
		/// </summary>
		public string BillSeries { get; set; }
		public int BillVno { get; set; }
		public int BillFinYear { get; set; }
		public decimal BillMrp { get; set; }
		public decimal BillQty { get; set; }
		public decimal BillRate { get; set; }
		public bool TaxableInclusiveOfScheme { get; set; }
		public decimal FreeQty { get; set; }
		public decimal RplQty { get; set; }
		public decimal Qty { get; set; }
		public decimal InputRate { get; set; }
		public decimal LineDiscountPercent { get; set; }
		public decimal LineDiscountAmount { get; set; }
		public decimal LineSchemePercent { get; set; }
		public decimal LineSchemeAmount { get; set; }
		public int PriceListId { get; set; }
		public int SchemeId { get; set; }
		/// <summary>
		/// BillDate is a non-nullable DateTime, so a row with no date holds default(DateTime)
		/// rather than null.
		/// </summary>
		public DateTime BillDate { get; set; }
		public decimal BillSchTot { get; set; }
		public bool IsTaxable { get; set; }
		public bool IsDamaged { get; set; }
		public string SupInvNo { get; set; }
		public bool IsAffectInventory { get; set; }
		public int BatchId { get; set; }
	}
}
