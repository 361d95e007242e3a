namespace CyveZo
{
    /// <summary>
    /// The app's own settings: where the ERP web API and the VAS services are, how long a call may
    /// take, and whether calls go to the server at all (RemoteLogin other than "FALSE").
    /// </summary>
    public class SoftwareInfo
    {
        public string RemoteResourceURL { get; set; } = string.Empty;
        public string VASServicesURL { get; set; } = string.Empty;
        public int ConnectionTimeout { get; set; }
        public string RemoteLogin { get; set; } = string.Empty;
        public bool LICStatus { get; set; }
        public string ServerName { get; set; } = string.Empty;
        public string AppPath { get; set; } = string.Empty;
    }
}
