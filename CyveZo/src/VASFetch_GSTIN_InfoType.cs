namespace CyveZo
{
    /// <summary>
    /// Registered details returned for a GSTIN lookup; an empty LegalName means no such GSTIN.
    /// </summary>
    public class VASFetch_GSTIN_InfoType
    {
        public string LegalName { get; set; }
        public string TradeName { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string Add4 { get; set; }
        public int AddrPncd { get; set; }
        public string StateName { get; set; }
        public int StateId { get; set; }
    }
}
