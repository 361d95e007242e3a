/*
 * Process-wide static settings shared across the application: device identity, software and
 * company info, the current user, connection string, financial year and the service
 * configurations. Most start as null and must be assigned during startup before other code reads
 * them; only Util is created eagerly.
 */
using TelmeVel.DatabaseClasses;
using CyveZo;

namespace TelmeVel.GeneralClasses
{
    public static class EnvironmentValues
    {
        public static string CurrentDeviceName = "";
        public static string CurrentDeviceSerial = "";
        public static SoftwareInfo SftInfo = null;
        public static Company CompanyInfo = null;
        public static CompanyConf CompanyConfig = null;
        public static UserSplRights UserSplRights = null;
        public static CurrentUser UserInfo = null;
        public static VersionInfo VerInfo = default;
        public static MobileDeviceDefaults DeviceAppDefaults = null;
        public static string CnString = string.Empty;
        public static int FinYear = 0;
        public static bool RaiseMsgOnError = true;

        //Application Conf And Cloud Access Conf.
        public static ApplicationConfig AppConf = null;
        public static CloudAccessConfig CloudAccessConf = null;
        public static ConsoleAccessConfig ConsoleAccessConf = null;
        public static SMSConfig SMSConf = null;
        public static FetchData GetData = null;
        public static HUtil Util = new HUtil();

    }
}
