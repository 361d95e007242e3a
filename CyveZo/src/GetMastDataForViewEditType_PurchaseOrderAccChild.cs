/*
 * Holds one row of ledger amounts as plain settable properties; nothing here derives FinalAmount
 * from Amount, ValueConverter or the surcharge fields.
 */
namespace CyveZo
{
	public class GetMastDataForViewEditType_PurchaseOrderAccChild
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
