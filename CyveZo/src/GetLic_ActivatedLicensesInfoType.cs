/*
 * Summarizes activated licenses per registered email: how many there are, the last active date and
 * the days since last use.
 */
using System;

namespace CyveZo
{
    public class GetLic_ActivatedLicensesInfoType
    {        
        public string RegisteredEmailId { get; set; }
        public int LicCount { get; set; }
        public DateTime LastActiveDate { get; set; }
        public int DaysFromLastUse { get; set; }
    }
}
