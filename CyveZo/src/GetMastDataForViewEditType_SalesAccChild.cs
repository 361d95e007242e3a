/*
 * Holds one row of ledger amounts as plain settable properties, declared the same way as
 * DebitNoteAccChild and PurchaseOrderAccChild, with nothing computed between fields.
 */
namespace CyveZo
{

	public class GetMastDataForViewEditType_SalesAccChild
	{
		public int SlNo { get; set; }
		public int LedgerId { get; set; }
		public string LedgerName { get; set; }
		public decimal Amount { get; set; }
		public decimal ValueConverter { get; set; }
		public decimal FinalAmount { get; set; }
		public bool AcGridDat { get; set; }
		public bool IsSurcharge { get; set; }
		public int SurchargeParentLedger { get; set; }
		public decimal SurchargePercent { get; set; }
	}
}
