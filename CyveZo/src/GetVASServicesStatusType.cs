/*
 * Carries the VAS service status for a registration. The email and key default to empty strings
 * and IntIndentifier defaults to 1.
 */
namespace CyveZo
{
    public class GetVASServicesStatusType
    {
        public bool IsCloudBackupStorageEnabled { get; set; }
        public string RegisteredEmailId { get; set; } = "";
        public string RegKey { get; set; } = "";
        public int IntIndentifier { get; set; } = 1;
    }
}
