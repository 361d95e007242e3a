/*
 * Holds one purchase order header as plain settable properties with no logic; PurchaseId is a
 * long, matching PurchaseId in PurchaseOrderItemChild.
 */
using System;

namespace CyveZo
{

	public class GetMastDataForViewEditType_PurchaseOrderMaster
	{
		public long PurchaseId { get; set; }
		public string Series { get; set; }
		public int Vno { get; set; }
		public int FinYear { get; set; }
		public DateTime BillDate { get; set; }
		/// <summary>
		/// BillDate and InvDate are both non-nullable DateTime, so an unset one reads as
		/// default(DateTime), not null.
		/// </summary>
		public DateTime InvDate { get; set; }
		public string SupInvNo { get; set; }
		public int LedgerId { get; set; }
		public string AgnstSeries { get; set; }
		public int AgnstVno { get; set; }
		public int AgnstFinYear { get; set; }
		public bool IsVatOnMrp { get; set; }
		public string Narration { get; set; }
		public string LedgerName { get; set; }
		public string GodownName { get; set; }
		public int GodownId { get; set; }
		public bool AutoRoundOff { get; set; }
		public bool TransationFlg { get; set; }
		public bool PartialSupply { get; set; }
	}
}
