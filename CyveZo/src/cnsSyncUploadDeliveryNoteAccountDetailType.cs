/*
 * Holds one delivery-note account line for upload, identical member for member to the two download
 * account-line types; IsSurcharge is typed int, not bool.
 */
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsSyncUploadDeliveryNoteAccountDetailType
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
