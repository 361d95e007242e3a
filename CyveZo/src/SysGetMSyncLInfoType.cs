namespace CyveZo
{
    /// <summary>
    /// Customer (ledger) row of a sync upload, the ledger counterpart of SysGetMSyncIInfoType; no
    /// member of it is read on the client.
    /// </summary>
    public class SysGetMSyncLInfoType
    {
    }
}
