/*
 * Defines two plain data shapes for cloud users: a full user record with name, key, auth string,
 * machine name and save mode, and a smaller approval payload.
 */
namespace CyveZo
{
    namespace CloudAdmin
    {
        // User Creation & Activation
        public class CloudUser
        {
            // cloud.CloudUser 
            public int CloudUserId { get; set; }
            // cloud.CloudUser
            public string CloudUserName { get; set; }
            // cloud.CloudUser
            public string UserKey { get; set; }
            // cloud.CloudUser
            public string UserAuthString { get; set; }
            // cloud.CloudUser
            public string MachineName { get; set; }
            // cloud.CloudUser
            public string SaveMode { get; set; }
        }

        /// <summary>
        /// Repeats only the id and key members of CloudUser; nothing in this file links the two
        /// types.
        /// </summary>
        public class Approvals_User
        {
            public int CloudUserId { get; set; }
            public string UserKey { get; set; }
        }
    }
}
