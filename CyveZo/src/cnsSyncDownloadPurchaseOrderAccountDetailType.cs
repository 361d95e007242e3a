/*
 * Holds one account line: serial, ledger, three decimal amounts and surcharge fields, matching the
 * sales and delivery-note account lines member for member; IsSurcharge and SurchargePercent are
 * ints.
 */
using CyveZo;
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsSyncDownloadPurchaseOrderAccountDetailType
	{   
        public int Slno { get; set; }
        public int LedgerId { get; set; }
        public decimal Amount { get; set; }
        public decimal ValueConverter { get; set; }
        public decimal FinalAmount { get; set; }
        public bool AcGridDat { get; set; }
        public int IsSurcharge { get; set; }
        public int SurchargeParentLedger { get; set; }
        public int SurchargePercent { get; set; }
    }
}
