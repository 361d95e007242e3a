/*
 * Holds application-wide settings and session data in public static fields that code within this
 * assembly reads and replaces directly; most start as new default objects created when the class
 * is first used.
 */
using CyveZo;

namespace HorizonMobility2021
{
    class HorizonMainClass
    {
        public static SoftwareInfo SftInfo = new SoftwareInfo();
        public static Company CompanyInfo = new Company();
        public static CompanyConf CompanyConfig = new CompanyConf();
        public static UserSplRights UserSplRights = new UserSplRights();
        public static CurrentUser UserInfo = new CurrentUser();
        /// <summary>
        /// Starts null, unlike its neighbours, until another caller assigns it.
        /// </summary>
        public static VersionInfo VerInfo;
        public static string CnString = string.Empty;
        public static int FinYear = 2013;
        public static bool RaiseMsgOnError = true;
        public static ApplicationConfig AppConf = new ApplicationConfig();
        public static CloudAccessConfig CloudAccessConf = new CloudAccessConfig();
        public static ConsoleAccessConfig ConsoleAccessConf = new ConsoleAccessConfig();
        public static SMSConfig SMSConf = new SMSConfig();
    }
}
