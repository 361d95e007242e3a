/*
 * Carries the input for creating a cloud client licence for one cloud user: a validity window as
 * two DateTime values, plus an active flag.
 */
using System;
namespace CyveZo
{
    namespace CloudAdmin
    {
        /// <summary>
        /// To Create CloudClient License (PC-License)
        /// </summary>
        public class Add_CloudClientAccessLicense
        {

            public int CloudUserId { get; set; }
            public DateTime ValidityFrom { get; set; }
            public DateTime ValidityTo { get; set; }
            public bool IsActive { get; set; }


        }
    }
}
