/*
 * Holds one item row of a purchase order as plain settable properties with no logic. It shares its
 * first sixteen properties with the debit note and sales item children, and holds its own Series,
 * Vno and FinYear beside OrdSeries, OrdVno and OrdFinYear.
 */
namespace CyveZo
{

	public class GetMastDataForViewEditType_PurchaseOrderItemChild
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
		public string OrdSeries { get; set; }
		public int OrdVno { get; set; }
		public int OrdFinYear { get; set; }
		public decimal OrderMrp { get; set; }
		public decimal OrderQty { get; set; }
		public decimal OrderRate { get; set; }
		public bool TaxableInclusiveOfScheme { get; set; }
		public decimal FreeQty { get; set; }
		public decimal RplQty { get; set; }
		public decimal Qty { get; set; }
		public decimal InputRate { get; set; }
		public decimal LineDiscountPercent { get; set; }
		public decimal LineDiscountAmount { get; set; }
		public decimal LineSchemePercent { get; set; }
		public decimal LineSchemeAmount { get; set; }
		/// <summary>
		/// SellinPriceOnLc and SellinPriceOnMrp are stored decimals, not computed from MRP,
		/// MarginOnMrp or SalesMargin.
		/// </summary>
		public decimal SellinPriceOnLc { get; set; }
		public decimal SellinPriceOnMrp { get; set; }
		public string Series { get; set; }
		public int Vno { get; set; }
		public int FinYear { get; set; }
		public string Discription { get; set; }
		/// <summary>
		/// PurchaseOrderItemUID is an int while PurchaseId is a long, the same type as PurchaseId
		/// in PurchaseOrderMaster.
		/// </summary>
		public int PurchaseOrderItemUID { get; set; }
		public long PurchaseId { get; set; }
		/// <summary>
		/// SuppliedQty, Qty and OrderQty are independent decimals, and PartialSupply is not derived
		/// from them here.
		/// </summary>
		public decimal SuppliedQty { get; set; }
		public bool PartialSupply { get; set; }
		public string AddlDiscription { get; set; }
	}
}
