/*
 * Holds the values sent to activate one cloud client licence: the licence id, an auth string, and
 * the hard disk serial, MAC address and machine name of the machine being activated.
 */
namespace CyveZo
{
    // CloudAdmin => PC-Lic_APCL
    //Activation of Cloud Client

    namespace CloudAdmin
    {
        public class Activation_CloudClientAccessActivation
        {
            // cloud.CloudClientLic
            public int CloudClientLicId { get; set; }
            // cloud.CloudClientLic
            public string AuthString { get; set; }
            // cloud.CloudClientLic
            public string HardDiskSerial { get; set; }
            // cloud.CloudClientLic
            public string MacAddress { get; set; }
            // cloud.CloudClientLic
            public string LocalMachineName { get; set; }
        }
    }
}
