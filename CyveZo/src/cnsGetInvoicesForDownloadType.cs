/*
 * Same shape as the delivery-note download row, keyed by a long SalesId instead; BillDate is text,
 * and Download reads false until set.
 */
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsGetInvoicesForDownloadType
	{
        public string RegistrationName { get; set; }
        public string BillDate { get; set; }
        public string VchNo { get; set; }
        public decimal GrandTotal { get; set; }
        public long SalesId { get; set; }
        public int ConsoleClientId { get; set; }
        public bool Download { get; set; } 
    }
}
