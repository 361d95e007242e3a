/*
 * Describes one activated license device for a registered email: when it was created and last
 * active, the last IP, its version and the days since last use.
 */
using System;

namespace CyveZo
{
    public class GetLic_ActivatedLicensesDeviceWiseInfoType
    {              
        public string RegisteredEmailId { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime LastActiveDate { get; set; }
        public string LastActiveIP { get; set; }
        public string CurrentVersion { get; set; }
        public int DaysFromLastUse { get; set; }
    }
}
