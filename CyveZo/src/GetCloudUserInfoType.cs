/*
 * Plain data object holding a cloud user's name and key with two boolean settings flags.
 */
namespace CyveZo
{
    public class GetCloudUserInfoType
    {
        public string CloudUserName { get; set; }
        public string UserKey { get; set; }
        public bool IsApproved { get; set; }
        public bool RetainPreviousYearBackups { get; set; }
    }


}
