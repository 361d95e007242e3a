/*
 * Carries the input for creating a cloud database licence for one cloud user. It has the same
 * shape as the client licence request: validity dates and an active flag.
 */
using System;
namespace CyveZo
{
    namespace CloudAdmin
    {
        public class Add_CloudDatabaseLicense
        {
            // cloud.CloudUser
            public int CloudUserId { get; set; }
            // cloud.CloudDatabaseLic
            public DateTime ValidityFrom { get; set; }
            // cloud.CloudDatabaseLic
            public DateTime ValidityTo { get; set; }
            // cloud.CloudDatabaseLic
            public bool IsActive { get; set; }
        }
    }
}
