/*
 * Carries a refreshed auth token for the credential CredId, together with the Sek, AppKey and EK
 * values.
 */
namespace CyveZo
{
    public class Update_Ewb_PortalAuthTokenType
    {
        public int CredId { get; set; }
        public string AuthToken { get; set; }
        public string Sek { get; set; }
        public string AppKey { get; set; }
        public string EK { get; set; }
    }
}
