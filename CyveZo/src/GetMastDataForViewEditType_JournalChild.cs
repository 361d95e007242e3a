/*
 * Holds one journal line as plain settable properties; DebitAmount and CreditAmount are separate
 * decimals, and nothing here keeps one of them zero when the other is set.
 */
using System;

namespace CyveZo
{

	public class GetMastDataForViewEditType_JournalChild
	{
		public string Series { get; set; }
		public int Vno { get; set; }
		public int FinYear { get; set; }
		public int TranId { get; set; }
		public DateTime TrnDate { get; set; }
		public int TranCode { get; set; }
		public string LedgerName { get; set; }
		public decimal DebitAmount { get; set; }
		public decimal CreditAmount { get; set; }
		public int LedgerId { get; set; }
		public string Narration { get; set; }
		public bool UpdateRef { get; set; }
		public bool UpdateTaxRpt { get; set; }
		public long ID { get; set; }
	}
}
