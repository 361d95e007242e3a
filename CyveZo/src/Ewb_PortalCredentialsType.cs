/*
 * Holds one set of portal login and client credentials tied to a hard license, plus flags that
 * start a new instance as active with SaveMode "SAVE".
 */
namespace CyveZo
{
    public class Ewb_PortalCredentialsType
    {
        public int CredId { get; set; }
        public int HardLicenseId { get; set; }        
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string UserGSTIN { get; set; }
        public bool IsRestricted { get; set; }
        
        public bool IsActive { get; set; } = true;
        public string SaveMode { get; set; } = "SAVE";
        
    }
}
