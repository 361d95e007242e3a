/*
 * Describes one database file row in the system file size report, with database name, company,
 * firm, physical file name and a decimal size in MB.
 */
namespace CyveZo
{
    namespace CloudAdmin
    {
        // CloudAdmin => Sytem Reports
        public class SysDatabaseFileSizeMoniterType
        {
            
            public string DBName { get; set; }
            public string Company { get; set; }
            public string FirmName { get; set; }
            public string I_O_Rank { get; set; }
            public string physicalName { get; set; }
            public decimal FileSizeMB { get; set; }
            /// <summary>
            /// The write, read and I/O totals, rank and percentage are all strings, so unlike
            /// FileSizeMB they are not numeric in this type.
            /// </summary>
            public string total_num_of_writes { get; set; }
            public string total_num_of_bytes_written { get; set; }
            public string total_num_of_reads { get; set; }
            public string total_num_of_reads1 { get; set; }
            public string Total_I_O_MB { get; set; }
            public string I_O_Percent { get; set; }
        }      
    }
}
