/*
 * Holds one item row of a sale as plain settable properties with no logic, so Cost, Stock and the
 * line discount and scheme amounts are stored, not derived. Its first sixteen properties and the
 * OrdSeries to LineSchemeAmount block match PurchaseOrderItemChild.
 */
namespace CyveZo
{

	public class GetMastDataForViewEditType_SalesItemChild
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
		public int PriceListId { get; set; }
		public int SchemeId { get; set; }
		public decimal Cost { get; set; }
		public decimal Stock { get; set; }
		public string Discription { get; set; }
		/// <summary>
		/// AgainstDelNote, DelNoteId, DelNoteVno and DelNoteItemUID are set independently; nothing
		/// here clears the ids when the flag is false.
		/// </summary>
		public bool AgainstDelNote { get; set; }
		public int DelNoteId { get; set; }
		public string DelNoteVno { get; set; }
		public int BatchId { get; set; }
		public string BatchName { get; set; }
		/// <summary>
		/// ManufacturingDate and ExpiryDate are strings, unlike the DateTime dates on the master
		/// classes, so nothing here parses or compares them.
		/// </summary>
		public string ManufacturingDate { get; set; }
		public string ExpiryDate { get; set; }
		public string AddlDiscription { get; set; }
		public bool IsService { get; set; }
		/// <summary>
		/// SalesOrderItemUID and SaleOrderId are ints, while SalesOrderMaster.SalesOrderId is a
		/// long.
		/// </summary>
		public int SalesOrderItemUID { get; set; }
		public bool PartialSupply { get; set; }
		public int SaleOrderId { get; set; }
		public int SalesManId { get; set; }
		public int DelNoteItemUID { get; set; }
	}
}
