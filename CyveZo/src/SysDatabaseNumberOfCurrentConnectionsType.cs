using System;

namespace CyveZo
{
    // CloudAdmin => Sytem Reports
    //Database File Number Of Connections
    namespace CloudAdmin
    {
        /// <summary>
        /// Number of open connections to each database, with the company and firm it belongs to.
        /// </summary>
        public class SysDatabaseNumberOfCurrentConnectionsType
        {
            public string DBName { get; set; }
            public Int32 No_Of_Connections { get; set; }
            public string Company { get; set; }
            public string FirmName { get; set; }
        }
    }
}
