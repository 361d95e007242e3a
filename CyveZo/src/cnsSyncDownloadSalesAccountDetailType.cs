/*
 * Holds one account line of downloaded sales data with the same nine members as the purchase-order
 * and delivery-note account lines; SurchargePercent is an int, so fractional percentages cannot be
 * stored.
 */
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsSyncDownloadSalesAccountDetailType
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
