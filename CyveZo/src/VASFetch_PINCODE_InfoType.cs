/*
 * Holds the post office name, district and region returned for a PIN code.
 */
namespace CyveZo
{
    public class VASFetch_PINCODE_InfoType
    {
        public string PostOfficeName { get; set; }
        public string District { get; set; }
        public string Region { get; set; }
    }
}
