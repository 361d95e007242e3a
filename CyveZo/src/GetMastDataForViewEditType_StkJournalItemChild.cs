/*
 * Holds one item row of a stock journal as plain settable properties with no logic; it opens with
 * the other item children's first sixteen properties minus ItemTaxConfId.
 */
namespace CyveZo
{

    public class GetMastDataForViewEditType_StkJournalItemChild
	{
		public int Slno { get; set; }
		public int ItemId { get; set; }
		public string ItemName { get; set; }
		public decimal MRP { get; set; }
		public int ItemBaseUnitId { get; set; }
		public string ItemBaseUnitName { get; set; }
		public string Unit { get; set; }
		public decimal SalesMargin { get; set; }
		public decimal MarginOnMrp { get; set; }
		public int OuterPerCase { get; set; }
		public int NosPerOuter { get; set; }
		public bool MaintainBatch { get; set; }
		public bool MaintainPartNo { get; set; }
		public bool MrpTax { get; set; }
		public bool MrpInclOfTax { get; set; }
		public decimal Qty { get; set; }
		public decimal InputRate { get; set; }
		public decimal SelRate { get; set; }
		public bool IsDamaged { get; set; }
		/// <summary>
		/// IsSubtract and IsDamaged are only flags; Qty stays as assigned and is not negated here.
		/// </summary>
		public bool IsSubtract { get; set; }
		/// <summary>
		/// StkJournalId is a long, the same type as StkJournalMaster.StkJournalId.
		/// </summary>
		public long StkJournalId { get; set; }
		public decimal Cost { get; set; }
		public int BatchId { get; set; }
		public string BatchName { get; set; }
		public string ManufacturingDate { get; set; }
		public string ExpiryDate { get; set; }
	}
}
