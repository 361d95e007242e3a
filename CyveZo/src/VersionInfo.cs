/*
 * A value-type struct of version and licence details, each kept as a string, including all dates
 * and the update URL.
 */
namespace CyveZo
{
    public struct VersionInfo
    {
        public string Version;
        public string ReleaseDate;
        public string UpdateUrl;
        public string LastUpDate;
        public string ApplicationUID;
        public string ActivationDate;
        public string LicLastValidatedDate;
    }
}
