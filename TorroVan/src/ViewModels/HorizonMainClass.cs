using System.Collections.ObjectModel;
using CyveZo;
using TelmeVel.DatabaseClasses;
using TelmeVel.GeneralClasses;

namespace TorroVan.ViewModels
{
    /// <summary>
    /// The app's settings and services, shared process-wide: App fills the addresses and device,
    /// login fills the company, user, rights and data services, and copies them into TelmeVel's
    /// EnvironmentValues, which the library reads.
    /// </summary>
    public static class HorizonMainClass
    {
        public static SoftwareInfo SftInfo = new SoftwareInfo();
        public static Company CompanyInfo = new Company();
        public static CompanyConf CompanyConfig = new CompanyConf();
        public static UserSplRights UserSplRights = new UserSplRights();
        public static CurrentUser UserInfo = new CurrentUser();
        public static VersionInfo VerInfo;
        public static CloudAccessConfig CloudAccessConf = new CloudAccessConfig();
        public static string CurrentDeviceName = "";
        public static string CurrentDeviceSerial = "";
        public static MobileDeviceDefaults DeviceAppDefaults = new MobileDeviceDefaults();
        public static FetchData GetData;
        public static SaveData _SaveData;
        public static VASServices VASData;
        public static HUtil Util = new HUtil();
        public static ObservableCollection<GetInv_Name_Id_ListType> PlaceholderList = new ObservableCollection<GetInv_Name_Id_ListType>();
    }
}
