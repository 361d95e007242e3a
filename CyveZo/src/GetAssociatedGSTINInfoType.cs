/*
 * Carries details for an associated GSTIN: the HorizonUser name, GSTIN, phone, district and state,
 * plus a ledger's name, address fields, PIN code and phone numbers. All are strings and stay null
 * until set.
 */
namespace CyveZo
{
    public class GetAssociatedGSTINInfoType
    {
        public string HorizonUserName { get; set; }
        public string HorizonUserGSTIN { get; set; }
        public string HorizonUserPhone { get; set; }
        public string HorizonUserDistrict { get; set; }
        public string HorizonUserState { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public string PinCode { get; set; }
        public string Add4 { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }

    }
}
