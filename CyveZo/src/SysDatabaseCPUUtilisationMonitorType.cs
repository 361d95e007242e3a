/*
 * Describes one row of a per-database CPU report: row number, database name, CPU time in ms, a
 * decimal CPU percent, rows returned, execution count, company and firm.
 */
namespace CyveZo
{
    namespace CloudAdmin
    {

        //CPU Utilisation Monitor 
        public class SysDatabaseCPUUtilisationMonitorType
        {
            public long row_num { get; set; }
            public string DatabaseName { get; set; }
            public long CPU_Time_Ms { get; set; }
            public decimal CPUPercent { get; set; }
            public long RowsReturned { get; set; }
            public long ExecutionCount { get; set; }
            public string Company { get; set; }
            public string FirmName { get; set; }

        }
    }
}
