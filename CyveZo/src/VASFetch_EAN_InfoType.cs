/*
 * Holds the item name, tax group, HSN code and EAN code for an EAN lookup.
 */
namespace CyveZo
{
    public class VASFetch_EAN_InfoType
    {
        public string ItemName { get; set; }
        public string TaxGrpName { get; set; }
        public string HSNCode { get; set; }
        public string EANCode { get; set; }
    }
}
