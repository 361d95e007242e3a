namespace CyveZo
{
    /// <summary>
    /// The signed-in ERP user and the device name sent with every request (UserId and
    /// LocalMachineName headers) and stamped on every save.
    /// </summary>
    public class CurrentUser
    {
        public int UserId { get; set; }
        public string MachineName { get; set; } = string.Empty;
    }
}
