/*
 * Drives the login screen through three flows that share the static HorizonMainClass state and
 * mirror it into EnvironmentValues. The cloud flow checks the licence file and signs in with cloud
 * credentials or a stored client token, then fills DatabaseList with the account's companies.
 * LoadCompanyInformation copies one chosen company into HorizonMainClass.CompanyInfo and rebuilds
 * the GetData fetcher from it. LoadLists and UserAuthenticate then use that fetcher for the user
 * list and password check, so a company should be loaded first. A successful login loads company
 * configuration and user rights, then swaps in the app shell, while a separate pair of methods
 * fills and submits an enquiry form.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using TorroVan.Views;
using TelmeVel.DatabaseClasses;
using TelmeVel.GeneralClasses;
using CyveZo;
using CyveZo.LeadManager;
using Newtonsoft.Json;

namespace TorroVan.ViewModels
{
    /// <summary>
    /// Bindable state for the login page; each public setter raises a property-changed notification
    /// so bound controls refresh when a list or selection is replaced.
    /// </summary>
    public class LoginViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Built once in the constructor from the static configuration that exists at that moment,
        /// and shared by every cloud licence and company call below.
        /// </summary>
        private CloudAccessManager CAM;
        /// <summary>
        /// Expression-bodied, so each read of LoginCommand returns a new Command wrapping
        /// OnLoginClicked.
        /// </summary>
        public Command LoginCommand => new Command(OnLoginClicked);
        private CurrentUser _UserInfo = new CurrentUser();
        private string _Password = "";
        private string _FirmName = "";
        private string _CloudAccessUserName = "";
        private string _CloudAccessPassword = "";

        private string _EnquiryName = "";
        private string _EnquiryEmailId = "";
        private string _EnquiryPhoneNumber = "";
        private string _EnquiryState = "";
        private string _EnquiryIndustry = "";

        private ObservableCollection<ClientAccessLicenseInfo> _UserClientAccessInfo = new ObservableCollection<ClientAccessLicenseInfo>();
        private ObservableCollection<DatabaseLicenseInfo> _DatabaseLicenseInfo = new ObservableCollection<DatabaseLicenseInfo>();

        private ObservableCollection<CompanyList> _DatabaseList = new ObservableCollection<CompanyList>();
        private List<GetItemSearchListType_Items> SourceData { get; set; }
        /// <summary>
        /// Starts as the shared placeholder list so the picker has something to show before
        /// LoadLists replaces it with real users.
        /// </summary>
        private ObservableCollection<GetInv_Name_Id_ListType> _UserList = HorizonMainClass.PlaceholderList;
        public ObservableCollection<GetInv_Name_Id_ListType> UserList
        {
            get { return _UserList; }
            set
            {
                _UserList = value;
                OnPropertyChanged("UserList");
            }
        }

        private ObservableCollection<SimpleObJect> _StateList = new ObservableCollection<SimpleObJect>();
        public ObservableCollection<SimpleObJect> StateList
        {
            get { return _StateList; }
            set
            {
                _StateList = value;
                OnPropertyChanged("StateList");
            }
        }

        private ObservableCollection<SimpleObJect> _IndustryList = new ObservableCollection<SimpleObJect>();
        public ObservableCollection<SimpleObJect> IndustryList
        {
            get { return _IndustryList; }
            set
            {
                _IndustryList = value;
                OnPropertyChanged("IndustryList");
            }
        }

        int _UserId = 0;
        public int UserId
        {
            get {return _UserId;}
            set
            {
                _UserId = value;
                OnPropertyChanged("UserId");
            }
        }

        int _StateId = 0;
        public int StateId
        {
            get {return _StateId;}
            set
            {
                _StateId = value;
                OnPropertyChanged("StateId");
            }
        }

        int _IndustryId = 0;
        public int IndustryId
        {
            get {return _IndustryId;}
            set
            {
                _IndustryId = value;
                OnPropertyChanged("IndustryId");
            }
        }

        public string Password
        {
            get {return _Password;}
            set
            {   
                _Password = value;
                OnPropertyChanged("Password");
            }
        }

        public string CloudAccessUserName
        {
            get{ return _CloudAccessUserName; }
            set
            {
                _CloudAccessUserName = value;
                OnPropertyChanged("CloudAccessUserName");
            }
        }

        public string CloudAccessPassword
        {
            get{ return _CloudAccessPassword; }
            set
            {
                _CloudAccessPassword = value;
                OnPropertyChanged("CloudAccessPassword");
            }
        }

        public string EnquiryName
        {
            get{ return _EnquiryName; }
            set
            {
                _EnquiryName = value;
                OnPropertyChanged("EnquiryName");
            }
        }

        public string EnquiryEmailId
        {
            get{ return _EnquiryEmailId; }
            set
            {
                _EnquiryEmailId = value;
                OnPropertyChanged("EnquiryEmailId");
            }
        }

        public string EnquiryPhoneNumber
        {
            get{ return _EnquiryPhoneNumber; }
            set
            {
                _EnquiryPhoneNumber = value;
                OnPropertyChanged("EnquiryPhoneNumber");
            }
        }

        public string EnquiryState
        {
            get{ return _EnquiryState; }
            set
            {
                _EnquiryState = value;
                OnPropertyChanged("EnquiryState");
            }
        }

        public string EnquiryIndustry
        {
            get{ return _EnquiryIndustry; }
            set
            {
                _EnquiryIndustry = value;
                OnPropertyChanged("EnquiryIndustry");
            }
        }

        GetInv_Name_Id_ListType _SelectedUser = null;
        public GetInv_Name_Id_ListType SelectedUser
        {
            get { return _SelectedUser; }
            set
            {
                _SelectedUser = value;
                OnPropertyChanged("SelectedUser");
            }
        }

        SimpleObJect _SelectedState = null;
        public SimpleObJect SelectedState
        {
            get { return _SelectedState; }
            set
            {
                _SelectedState = value;
                OnPropertyChanged("SelectedState");
            }
        }

        SimpleObJect _SelectedIndustry = null;
        public SimpleObJect SelectedIndustry
        {
            get { return _SelectedIndustry; }
            set
            {
                _SelectedIndustry = value;
                OnPropertyChanged("SelectedIndustry");
            }
        }

        public ObservableCollection<ClientAccessLicenseInfo> UserClientAccessInfo
        {
            get { return _UserClientAccessInfo; }
            set
            {
                _UserClientAccessInfo = value;
                OnPropertyChanged("UserClientAccessInfo");
            }
        }

        public ObservableCollection<DatabaseLicenseInfo> DatabaseLicenseInfo
        {
            get { return _DatabaseLicenseInfo; }
            set
            {
                _DatabaseLicenseInfo = value;
                OnPropertyChanged("DatabaseLicenseInfo");
            }
        }

        public ObservableCollection<CompanyList> DatabaseList
        {
            get { return _DatabaseList; }
            set
            {
                _DatabaseList = value;
                OnPropertyChanged("DatabaseList");
            }
        }

        bool _toggleTemp = false;
        public bool ToggleTemp 
        {
            get {return _toggleTemp;}
            set 
            { 
                SetProperty(ref _toggleTemp, value); 
            }
        }

        public string FirmName
        { 
            get { return _FirmName; } 
            set
            {
                SetProperty(ref _FirmName, value); 
            }
        }

        public Command LoadUserListCommand { get; }

        public LoginViewModel()
        {
            // The device serial, device name and cloud access config are captured here, so CAM
            // works with whatever HorizonMainClass held when the page's view model was created.
            CAM = new CloudAccessManager(HorizonMainClass.SftInfo,HorizonMainClass.UserInfo, HorizonMainClass.CloudAccessConf, HorizonMainClass.CurrentDeviceSerial, HorizonMainClass.CurrentDeviceName);
            Title = "Login";
            UserList = HorizonMainClass.PlaceholderList;
        }
        public async Task LoadLists()
        {
            // Temp is null when the fetch failed, because ExecuteLoadNameIdList shows its
            // connectivity message and returns null instead of throwing.
            var Temp = await ExecuteLoadNameIdList("User").ConfigureAwait(false);
            // Assigning through the UserList setter, not the field, is what notifies the picker of
            // the new collection.
            UserList = await LoadCollection<GetInv_Name_Id_ListType>(Temp).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches a name/id list by type name, passing zeros for the remaining four arguments, and
        /// sets IsBusy for the call's duration.
        /// </summary>
        private async Task<IAsyncEnumerable<GetInv_Name_Id_ListType>> ExecuteLoadNameIdList(string ListParam) 
        {
            IAsyncEnumerable<GetInv_Name_Id_ListType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>(ListParam,0,0,0,0).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Any failure is reduced to a connectivity message and swallowed; the finally
                // block still clears IsBusy.
                await _messageServiceVM.ShowAsync("Please Check Connectivity","Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }

            return Ret;
        }

        /// <summary>
        /// Returns true only when a user is selected and the server accepts the id and password;
        /// with no selection it returns false without any call.
        /// </summary>
        public async Task<bool> UserAuthenticate()
        {
            IsBusy = true;
            bool Ret = false;
            try
            {
                if(SelectedUser != null)
                {
                    Ret = await GetData.GetUserAuthenticity(SelectedUser.Id,Password).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // An exception also yields false, so OnLoginClicked follows this connectivity
                // message with its own login-failed message.
                await _messageServiceVM.ShowAsync("Please Check Connectivity","Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }

            return Ret;
        }

        /// <summary>
        /// Handles the login command: authenticates, loads company configuration and the user's
        /// special rights concurrently, records the user in the shared state, then replaces the
        /// main page.
        /// </summary>
        private async void OnLoginClicked (object obj)
        {
            if(await UserAuthenticate().ConfigureAwait(false))
            {
                try
                {
                    // Both loads run together; if either throws, WhenAll rethrows, the message is
                    // shown and the user stays on the login page with no user id recorded.
                    await Task.WhenAll(new List<Task>()
                    {
                        LoadComapnyConf(),
                        LoadUserSpecialRights(SelectedUser.Id)
                    }).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    await _messageServiceVM.ShowAsync("Please Check Connectivity","Horizon ERP");
                    return;
                }
                // SaveData is constructed from CompanyInfo, SftInfo and UserInfo, so it must come
                // after the user id is set and after a company has been loaded into CompanyInfo.
                HorizonMainClass.UserInfo.UserId = SelectedUser.Id;
                EnvironmentValues.UserInfo = HorizonMainClass.UserInfo;
                HorizonMainClass._SaveData = new SaveData(HorizonMainClass.CompanyInfo,HorizonMainClass.SftInfo,HorizonMainClass.UserInfo);

                // The awaits above use ConfigureAwait(false) and may resume on a worker thread, so
                // the page swap is marshalled back to the UI thread.
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // code to run on the main thread
                    Application.Current.MainPage = new AppShell();
                    // The leading double slash makes this an absolute Shell route, resetting
                    // navigation to the home page instead of pushing onto the new shell's stack.
                    await Shell.Current.GoToAsync($"//HomeScreenPage");
               });

            }
            else{
                await _messageServiceVM.ShowAsync("Login Failed, Please Try Again", "Horizon ERP");
            }
        }

        /// <summary>
        /// Fills a CompanyConf by reflection: each public instance property name is looked up as a
        /// Parameter in the fetched rows and the matching boolean value is converted to the
        /// property's type. A property with no matching row gets false. A property without a
        /// setter, or a type that false cannot convert to, makes SetValue or ChangeType throw,
        /// which aborts the login.
        /// </summary>
        private async Task LoadComapnyConf()
        {
            CompanyConf DataStr = new CompanyConf();
            string fldName = string.Empty;
            var Dt = await GetData.GetCompConfig<GetCompConfigType>().ConfigureAwait(false);
            var Fields = DataStr.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            // Dt is enumerated again for every property, since each lookup runs its own
            // FirstOrDefaultAsync over the sequence.
            foreach (var Prop in Fields)
            {
                fldName = Prop.Name;
                Prop.SetValue(DataStr, Convert.ChangeType(await GetConfigPramValue(Dt,fldName).ConfigureAwait(false), Prop.PropertyType),null);
            }
            // The finished object is published only after all properties are set, so readers never
            // see a half-filled configuration.
            HorizonMainClass.CompanyConfig = DataStr;
            EnvironmentValues.CompanyConfig = HorizonMainClass.CompanyConfig;
        }

        /// <summary>
        /// Same reflection pattern as LoadComapnyConf, applied to UserSplRights with rows fetched
        /// for the given user id; missing parameters become false.
        /// </summary>
        private async Task LoadUserSpecialRights(int UserId)
        {
            UserSplRights DataStr = new UserSplRights();
            string fldName = string.Empty;
            var Dt = await GetData.GetUserSplRights<GetUserSplRightsType>(UserId).ConfigureAwait(false);
            var Fields = DataStr.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var Prop in Fields)
            {
                fldName = Prop.Name;
                Prop.SetValue(DataStr, Convert.ChangeType(await GetUserSplRightsVal(Dt,fldName).ConfigureAwait(false), Prop.PropertyType),null);
            }
            HorizonMainClass.UserSplRights = DataStr;
            EnvironmentValues.UserSplRights = HorizonMainClass.UserSplRights;
        }

        private async Task<bool> GetConfigPramValue(IAsyncEnumerable<GetCompConfigType> Dt,string FldName)
        {
            // Matching uses ordinal, case-sensitive string equality, and with duplicate parameters
            // the first row wins.
            var Rs = await Dt.FirstOrDefaultAsync(x => x.Parameter == FldName).ConfigureAwait(false);
            if(Rs != null)
            {
                return Rs.ParVal;
            }
            // Absent parameters default to false, which makes any unlisted setting off.
            return false;
        }
        private async Task<bool> GetUserSplRightsVal(IAsyncEnumerable<GetUserSplRightsType> Dt,string FldName)
        {
            var Rs = await Dt.FirstOrDefaultAsync(x => x.Parameter == FldName).ConfigureAwait(false);
            if(Rs != null)
            {
                // This row type exposes its value as ParaVal rather than ParVal.
                return Rs.ParaVal;
            }
            return false;
        }

        /// <summary>
        /// Returns the field's name with surrounding whitespace trimmed.
        /// </summary>
        private string getFldName(FieldInfo Fld)
        {
            return Fld.Name.ToString().Trim();
        }

        /// <summary>
        /// Returns true only when the licence file validates and AuthenticateUser returns a
        /// non-zero cloud user id; it then regenerates the cloud config and loads client and
        /// database licence lists. Any exception, including from the licence loads, is rethrown as
        /// a plain Exception with the message Authentication Failed, so callers must catch it.
        /// </summary>
        public async Task<bool> CloudAuthRequest()
        {
            bool ret = false;
            try
            {
                if (await CAM.ValidateCloudLicFile().ConfigureAwait(false))
                {
                    int Flg = 0;
                    Flg = await CAM.AuthenticateUser(CloudAccessUserName, CloudAccessPassword).ConfigureAwait(false);
                    if(Flg != 0)
                    {
                        // The id is stored before GenerateCloudAccessConfig and written again
                        // after it, so CloudAccessConf holds Flg once generation has finished.
                        HorizonMainClass.CloudAccessConf.CloudUserId = Flg;
                        await CAM.GenerateCloudAccessConfig().ConfigureAwait(false);
                        HorizonMainClass.CloudAccessConf.CloudUserId = Flg;
                        EnvironmentValues.CloudAccessConf = HorizonMainClass.CloudAccessConf;
                        var tasks = new List<Task>();
                        // Results are read back by position, so the client licence task must stay
                        // at index 0 and the database licence task at index 1.
                        tasks.Add(CAM.GetDataClientLicInfo());
                        tasks.Add(CAM.GetDataBaseLicInfo());

                        await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                        // Result does not block here because WhenAll has already completed both
                        // tasks.
                        UserClientAccessInfo = ((Task<ObservableCollection<ClientAccessLicenseInfo>>)tasks[0]).Result;
                        DatabaseLicenseInfo = ((Task<ObservableCollection<DatabaseLicenseInfo>>)tasks[1]).Result;
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Authentication Failed");
            }
            return ret;
        }

        /// <summary>
        /// Maps the current cloud user to the chosen client licence, then regenerates the config
        /// and loads that user's company list. It relies on CloudUserId set by an earlier
        /// CloudAuthRequest, and exceptions propagate to the caller.
        /// </summary>
        public async Task<bool> Map_Client_Click(ClientAccessLicenseInfo ClientLicInf)
        {
            bool ret = false;
            if (await CAM.MapClientToLic(ClientLicInf).ConfigureAwait(false))
            {
                await CAM.GenerateCloudAccessConfig().ConfigureAwait(false);
                var Tmp = await CAM.GetCompanyListWeb(HorizonMainClass.CloudAccessConf.CloudUserId).ConfigureAwait(false);
                DatabaseList = Tmp;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Loads the state and industry pickers for the enquiry form from the lead manager service,
        /// re-initialising the shared WebApiHandler first.
        /// </summary>
        public async Task LoadLMLists()
        {
            WebApiHandler.InitialiseWebApiHandler("LeadManager",HorizonMainClass.SftInfo,HorizonMainClass.UserInfo,false);
            var tasks = new List<Task>();

            // As with the licence lists, index 0 must stay the State fetch and index 1 the
            // Industry fetch for the casts below.
            tasks.Add(WebApiHandler.FetchService<List<SimpleObJect>>("LeadManagement_GetInv_Name_Id_List", "ViewName=State","LeadManagement"));
            tasks.Add(WebApiHandler.FetchService<List<SimpleObJect>>("LeadManagement_GetInv_Name_Id_List", "ViewName=Industry","LeadManagement"));

            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            StateList = new ObservableCollection<SimpleObJect>(((Task<List<SimpleObJect>>)tasks[0]).Result);
            IndustryList = new ObservableCollection<SimpleObJect>(((Task<List<SimpleObJect>>)tasks[1]).Result);
        }

        /// <summary>
        /// Submits an enquiry only when name and email are non-empty and the phone has at least ten
        /// characters; a nine-digit phone returns false without any request.
        /// </summary>
        public async Task<bool> SaveNewEnquiry()
        {
            bool Ret = false;
            LeadManagement_NewEnquiry DataStr = new LeadManagement_NewEnquiry();
            if(EnquiryName.Length > 0 && EnquiryEmailId.Length > 0 && EnquiryPhoneNumber.Length >= 10)
            {
                DataStr.EnquiryName = EnquiryName;
                DataStr.PhoneNumber = EnquiryPhoneNumber;
                DataStr.EmailId = EnquiryEmailId;
                // An unselected state or industry, or one whose name is null, is sent as Not
                // Applicable.
                DataStr.IndustryName = SelectedIndustry?.SoName == null ? "Not Applicable" : SelectedIndustry.SoName;
                DataStr.StateName = SelectedState?.SoName == null ? "Not Applicable" : SelectedState.SoName;
                DataStr.LeadSource = 12;
                WebApiHandler.InitialiseWebApiHandler("LeadManager",HorizonMainClass.SftInfo,HorizonMainClass.UserInfo,false);
                var Temp = await WebApiHandler.SaveDataService(DataStr,"LeadManagement_SaveNewEnquiry","LeadManagement").ConfigureAwait(false);
                // The service reply may come back quoted: a reply of "0" with quotes becomes " 0 "
                // after replacement and 0 after Trim, which throws. Any other reply counts as
                // success.
                if(Temp.Replace('"',' ').Trim() == "0")
                {
                    throw new Exception("Transaction Failed");
                }
                Ret = true;
            }
            return Ret;
        }

        /// <summary>
        /// Signs in silently with the stored client access token and loads the company list. It
        /// returns false without a network call when the token is empty. Every exception is
        /// swallowed and also yields false.
        /// </summary>
        public async Task<bool> GetDatabaseList()
        {
            bool ret = false ;
            try
            {
                
                bool BSucccess = HorizonMainClass.CloudAccessConf.ClientAccessToken == "" ? false : true;
                
                if(BSucccess)
                {
                    BSucccess = await CAM.ValidateCloudLicFile().ConfigureAwait(false);
                }
                if (BSucccess)
                {
                    // The returned id is stored even when it is 0, replacing any earlier cloud
                    // user id.
                    HorizonMainClass.CloudAccessConf.CloudUserId = await CAM.AuthenticateClient(HorizonMainClass.CloudAccessConf.ClientAccessToken).ConfigureAwait(false);
                    if (HorizonMainClass.CloudAccessConf.CloudUserId != 0)
                    {
                        EnvironmentValues.CloudAccessConf = HorizonMainClass.CloudAccessConf;
                        var Tmp = await CAM.GetCompanyListWeb(HorizonMainClass.CloudAccessConf.CloudUserId).ConfigureAwait(false);
                        DatabaseList = Tmp;
                        ret = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Loads the company with the given id into the shared CompanyInfo, then rebuilds the data
        /// services from it. It returns false when the service returns no rows.
        /// </summary>
        public async Task<bool> LoadCompanyInformation(int CmpId)
        {
            bool Ret = false;

            var Tmp = await CAM.GetCompanyDataWeb(CmpId).ConfigureAwait(false);

            if(Tmp.Count > 0)
            {
                // Every row overwrites the same CompanyInfo and rebuilds the services, so with
                // several rows the last one's values remain.
                foreach(var Item in Tmp)
                {
                    FirmName = Item.FirmName;
                    HorizonMainClass.CompanyInfo.CompanyName = Item.Company;
                    HorizonMainClass.CompanyInfo.FirmName = Item.FirmName;
                    HorizonMainClass.CompanyInfo.DoorNo = Item.DoorNo;
                    HorizonMainClass.CompanyInfo.Street = Item.Street;
                    HorizonMainClass.CompanyInfo.City = Item.City;
                    HorizonMainClass.CompanyInfo.District = Item.District;
                    HorizonMainClass.CompanyInfo.State = Item.State;
                    HorizonMainClass.CompanyInfo.Country = Item.Country;
                    HorizonMainClass.CompanyInfo.PinCode = Item.PinCode;
                    HorizonMainClass.CompanyInfo.Phone1 = Item.Phone1;
                    HorizonMainClass.CompanyInfo.Phone2 = Item.Phone2;
                    HorizonMainClass.CompanyInfo.Phone3 = Item.Phone3;
                    HorizonMainClass.CompanyInfo.Fax = Item.Fax;
                    HorizonMainClass.CompanyInfo.Email = Item.Email;
                    HorizonMainClass.CompanyInfo.WebSite = Item.WebSite;
                    HorizonMainClass.CompanyInfo.Tin = Item.TIN;
                    HorizonMainClass.CompanyInfo.Cst = Item.CST;
                    HorizonMainClass.CompanyInfo.FoodLic = Item.FlicNo;
                    HorizonMainClass.CompanyInfo.DrugLic = Item.DlicNo;
                    HorizonMainClass.CompanyInfo.ExciseRegNo = Item.ExciseRegNo;
                    HorizonMainClass.CompanyInfo.GSTIN = Item.GSTIN;
                    HorizonMainClass.CompanyInfo.StateCode = Item.StateCode;
                    HorizonMainClass.CompanyInfo.StateName = Item.StateName;
                    HorizonMainClass.CompanyInfo.StateId = Item.StateId;
                    HorizonMainClass.CompanyInfo.BooksFromDate = Item.BooksFromDate;
                    HorizonMainClass.CompanyInfo.FinYearBegining = Item.FinYearBegining;
                    // The financial year code is stored as text, for example 2 becomes "2".
                    HorizonMainClass.CompanyInfo.FinYrCd = Item.FinYrCd.ToString();
                    HorizonMainClass.CompanyInfo.DBname = Item.DbName;
                    // Fields the web record does not supply are reset to empty strings so nothing
                    // carries over from a previously loaded company.
                    HorizonMainClass.CompanyInfo.TallySyncName = "";
                    HorizonMainClass.CompanyInfo.CurrentDatabaseVersion = "";
                    HorizonMainClass.CompanyInfo.CurrentExecutableVersion = "";
                    HorizonMainClass.CompanyInfo.LastUpdateDate = "";
                    HorizonMainClass.CompanyInfo.FldMaxlicencekey = "";
                    HorizonMainClass.CompanyInfo.FldMaxcustomerIdentification = "";
                    HorizonMainClass.CompanyInfo.FldMaxwebserviceAddress = "";
                    HorizonMainClass.CompanyInfo.FldMaxDistributorName = "";
                    HorizonMainClass.CompanyInfo.ListName = "";
                    HorizonMainClass.CompanyInfo.SaveMode = "";

                    // App defaults are looked up by database name, so this must follow the DbName
                    // assignment above.
                    HorizonMainClass.DeviceAppDefaults = new DeviceAppDefaultsManager().GetAppDefaults(HorizonMainClass.CompanyInfo.DBname);
                    
                    // FetchData and VASServices are built from the finished CompanyInfo, so the
                    // assignments above must come first.
                    HorizonMainClass.GetData = new FetchData(HorizonMainClass.CompanyInfo, HorizonMainClass.SftInfo);
                    HorizonMainClass.VASData = new VASServices(HorizonMainClass.CompanyInfo, HorizonMainClass.SftInfo);

                    TelmeVel.GeneralClasses.EnvironmentValues.CompanyInfo = HorizonMainClass.CompanyInfo;
                    TelmeVel.GeneralClasses.EnvironmentValues.GetData = HorizonMainClass.GetData;
                    TelmeVel.GeneralClasses.EnvironmentValues.DeviceAppDefaults = HorizonMainClass.DeviceAppDefaults;

                    // Points this view model's own GetData at the new fetcher, which LoadLists,
                    // UserAuthenticate and the login loads then use.
                    GetData = HorizonMainClass.GetData;
                }
                Ret = true;
            }
            return Ret;
        }

        /// <summary>
        /// Loads a company automatically only when exactly one is listed, ignoring whether that
        /// load succeeded. It always returns true, including when zero or several companies leave
        /// the choice to the user.
        /// </summary>
        public async Task<bool> AutoLoadDatabase()
        {
            if(DatabaseList.Count == 1)
            {
                foreach(var Item in DatabaseList)
                {
                    await LoadCompanyInformation(Item.Id).ConfigureAwait(false);
                }
            }
            return true;
        }

        protected override void ValidateData(string PropertyName)
        {
            
        }
    }
    
}
