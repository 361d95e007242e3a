/*
 * Describes one offline database backup to be logged: the hard license, the database's names, and
 * the backup file name, day string and backup URL.
 */
namespace CyveZo
{
    public class SaveOfflineDBBackUpLogType
    {
        public int HardLicenseId { get; set; }
        public string DbName { get; set; }
        public string DbName_PublicName { get; set; }
        public string DbName_FirmName { get; set; }
        public string BackUpFileName { get; set; }
        public string BackUpDayString { get; set; }
        public string BackupURLString { get; set; }

    }
}
