/*
 * Same shape as the invoice and delivery-note download rows, keyed by a long PurchaseId; BillDate
 * stays text and Download reads false until set.
 */
using System.Text.Json.Serialization;

namespace CyveZo
{
	public class cnsGetPurchaseOrderForDownloadType
	{
        public string RegistrationName { get; set; }
        public string BillDate { get; set; }
        public string VchNo { get; set; }
        public decimal GrandTotal { get; set; }
        public long PurchaseId { get; set; }
        public int ConsoleClientId { get; set; }
        public bool Download { get; set; }
    }
}
