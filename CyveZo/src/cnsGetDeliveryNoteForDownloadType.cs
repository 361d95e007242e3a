/*
 * Lists one delivery note available for download with its registration name, bill date, VchNo,
 * grand total and ids; Download reads false until set.
 */
using CyveZo;
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsGetDeliveryNoteForDownloadType
	{
        public string RegistrationName { get; set; }
        public string BillDate { get; set; }
        public string VchNo { get; set; }
        public decimal GrandTotal { get; set; }
        public long DeliveryNoteId { get; set; }
        public int ConsoleClientId { get; set; }
        public bool Download { get; set; }
    }
}
