/*
 * Lists one offline database backup for an account: the database's names, the backup date, the
 * backup URL and a flag to download and restore it.
 */
using System;

namespace CyveZo
{
    public class GetOfflineBackUpInfoAccountWiseType
    {
        public string DbName_FirmName { get; set; }
        public string DbName_PublicName { get; set; }
        public string DbName { get; set; }
        public DateTime BackUpDate { get; set; }
        public string BackupURLString { get; set; }
        public bool DownloadAndRestore { get; set; }
    }
}
