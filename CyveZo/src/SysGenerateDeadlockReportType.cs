/*
 * Holds one deadlock report entry: its UTC and local times, and the deadlock report as an XML
 * string.
 */
using System;

namespace CyveZo
{
    // CloudAdmin => Sytem Reports
    namespace CloudAdmin
    {
        public class SysGenerateDeadlockReportType
        {
            public DateTime UtcTime { get; set; }
            public DateTime LocalTime { get; set; }
            public string XmlDeadlockReport { get; set; }
        }
    }
}
