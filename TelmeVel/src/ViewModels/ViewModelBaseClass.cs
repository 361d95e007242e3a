/*
 * Base for view models that save themselves through the web API. It holds the shared environment
 * objects, the save metadata properties (server, console, mode, user, machine) whose attributes
 * give SQL parameter names and types, and helpers that load lists into ObservableCollections and
 * pick items by id or name. Save ties these together: it fetches the user's rights for ScreenName,
 * switches to DELETE when IsDelete is set and checks rights for that mode. It then posts the whole
 * object under ObjectName, stores the returned id and switches to UPDATE. Derived classes must
 * implement ValidateData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using TelmeVel.DatabaseClasses;
using TelmeVel.GeneralClasses;
using CyveZo;

namespace TelmeVel.ViewModels
{
    public abstract class ViewModelBaseClass : BaseViewModel
    {
        protected SaveData SaveData;
        /// <summary>
        /// Save posts the object under this name, so it must be set to the intended service object;
        /// "SAVE" is used otherwise.
        /// </summary>
        private string _ObjectName = "SAVE";
        private string _SaveMode = "SAVE";
        /// <summary>
        /// Starts at 1 and is the id sent with ScreenName when UserRgtd fetches rights.
        /// </summary>
        private int _UserId = 1;
        private string _MachineName = "NA";
        private int _ServerId;
        private int _ConsoleId;
        private bool _IsDelete = false;
        private bool _EditableFlg = true;
        private bool _DataValidated = true;
        private int _ObjSaveId = 1;
        private bool _PrintFlag = false;
        public string ScreenName = "";
        protected string UserAccessLevel = string.Empty;

        /// <summary>
        /// Read from EnvironmentValues when the instance is constructed, so later replacement of
        /// those values does not reach view models already created.
        /// </summary>
        protected Company CompanyInfo = EnvironmentValues.CompanyInfo;
        protected SoftwareInfo SftInfo = EnvironmentValues.SftInfo;
        protected CyveZo.CurrentUser UserInfo = EnvironmentValues.UserInfo;
        protected CyveZo.CompanyConf CompanyConfig = EnvironmentValues.CompanyConfig;
        protected CyveZo.UserSplRights UserSplRights = EnvironmentValues.UserSplRights;

        protected FetchData GetData = EnvironmentValues.GetData;
        protected TelmeVel.GeneralClasses.HUtil Util = EnvironmentValues.Util;

        [ObjectPropertyAttributes("@ServerId", System.Data.SqlDbType.Int), CsvIgnore]
        public int ServerId
        {
            get { return _ServerId; }
            set
            {
                _ServerId = value;
                OnPropertyChanged("ServerId");
            }
        }

        [ObjectPropertyAttributes("@ConsoleId", System.Data.SqlDbType.Int), CsvIgnore]
        public int ConsoleId
        {
            get { return _ConsoleId; }
            set
            {
                _ConsoleId = value;
                OnPropertyChanged("ConsoleId");
            }
        }

        [ObjectPropertyAttributes("@SaveMode", System.Data.SqlDbType.NVarChar), CsvIgnore]
        public string SaveMode
        {
            get => _SaveMode;
            set
            {
                _SaveMode = value;
                OnPropertyChanged("SaveMode");
            }
        }

        [ObjectPropertyAttributes("@UserId", System.Data.SqlDbType.Int), CsvIgnore]
        public int UserId
        {
            get => _UserId;
            set
            {
                _UserId = value;
                OnPropertyChanged("UserId");
            }
        }

        [ObjectPropertyAttributes("@MachineName", System.Data.SqlDbType.NVarChar), CsvIgnore]
        public string MachineName
        {
            get => _MachineName;
            set
            {
                _MachineName = value;
                OnPropertyChanged("MachineName");
            }
        }

        [CsvIgnore]
        public bool IsDelete
        {
            get => _IsDelete;
            set
            {
                _IsDelete = value;
                OnPropertyChanged("IsDelete");
            }
        }

        [CsvIgnore]
        public bool DataValidated
        {
            get => _DataValidated;
            set
            {
                _DataValidated = value;
                OnPropertyChanged("DataValidated");
            }
        }

        [CsvIgnore]
        public bool EditableFlg
        {
            get => _EditableFlg;
            set
            {
                _EditableFlg = value;
                OnPropertyChanged("EditableFlg");
            }
        }

        [CsvIgnore]
        public int ObjSaveId
        {
            get => _ObjSaveId;
            set
            {
                _ObjSaveId = value;
                OnPropertyChanged("ObjSaveId");
            }
        }


        /// <summary>
        /// Newtonsoft's JsonIgnore keeps ObjectName out of the serialised object, since Save uses
        /// it only to choose the service target.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore, CsvIgnore]
        public string ObjectName
        {
            get { return _ObjectName; }
            set
            {
                _ObjectName = value;
                OnPropertyChanged("ObjectName");
            }
        }

        public bool PrintFlag
        {
            get => _PrintFlag;
            set
            {
                _PrintFlag = value;
                OnPropertyChanged("PrintFlag");
            }
        }

        #region CommonProcedure
        protected abstract void ValidateData(string PropertyName);
        protected async Task<string> UserRgtd()
        {
            return await GetData.GetUserRight(this.ScreenName, UserId).ConfigureAwait(false);
        }
        protected async Task<System.Collections.ObjectModel.ObservableCollection<GetInv_Name_Id_ListType>> ExecuteLoadNameIdListToCollection(string ListParam, int Flt1 = 0, int Flt2 = 0, int Flt3 = 0, int Flt4 = 0)
        {
            List<GetInv_Name_Id_ListType> ItemCol = new List<GetInv_Name_Id_ListType>();
            // The finally block clears IsBusy even when the fetch throws, and the exception still
            // reaches the caller.
            IsBusy = true;
            try
            {
                // The inner await obtains the async sequence; the outer await turns it into a
                // list.
                ItemCol = await (await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>(ListParam, Flt1, Flt2, Flt3, Flt4).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                IsBusy = false;
            }

            return new ObservableCollection<GetInv_Name_Id_ListType>(ItemCol);
        }

        /// <summary>
        /// Returns a new collection; the overload below instead refills an existing one in place,
        /// so bindings to that instance stay attached.
        /// </summary>
        public async Task<ObservableCollection<T>> LoadCollection<T>(IAsyncEnumerable<T> _Data)
        {
            List<T> BusLst = new List<T>();
            BusLst = await _Data.ToListAsync<T>();
            return new ObservableCollection<T>(BusLst);
        }

        public async Task LoadCollection<T>(ObservableCollection<T> _Collection, IAsyncEnumerable<T> _Data)
        {
            // Cleared first, so if enumeration fails partway the collection keeps only the items
            // added so far.
            _Collection.Clear();
            await foreach (var _rowData in _Data)
            {
                _Collection.Add(_rowData);
            }
        }

        protected GetInv_Name_Id_ListType GetSelectedObject(ObservableCollection<GetInv_Name_Id_ListType> Data, int ObjId)
        {
            GetInv_Name_Id_ListType? SelectedObj = new GetInv_Name_Id_ListType();
            SelectedObj = Data.Where(x => x.Id == ObjId).FirstOrDefault();
            // When nothing matches, a new default object is returned instead of null, so callers
            // can read its fields without a null check.
            if (SelectedObj == null) { SelectedObj = new GetInv_Name_Id_ListType(); }
            return SelectedObj;
        }

        protected GetInv_Name_Id_ListType GetSelectedObject(ObservableCollection<GetInv_Name_Id_ListType> Data, string ObjName)
        {
            GetInv_Name_Id_ListType? SelectedObj = new GetInv_Name_Id_ListType();
            SelectedObj = Data.Where(x => x.Name == ObjName).FirstOrDefault();
            if (SelectedObj == null) { SelectedObj = new GetInv_Name_Id_ListType(); }
            return SelectedObj;
        }
        protected string SetSelectedObjectStr(GetInv_Name_Id_ListType Obj)
        {
            string retVal = "";
            if (Obj != null)
            {
                retVal = Obj.Name;
            }
            return retVal;
        }
        protected int SetSelectedObject(GetInv_Name_Id_ListType Obj)
        {
            int retVal = 0;
            if (Obj != null)
            {
                retVal = Obj.Id;
            }
            return retVal;
        }

        protected NameIdListObj GetSelectedObject(NameIdListObjList Data, int ObjId)
        {
            NameIdListObj? SelectedObj = new NameIdListObj();
            SelectedObj = Data.Where(x => x.Id == ObjId).FirstOrDefault();
            // Unlike the overloads above, these return null when nothing matches;
            // SetSelectedObject and SetSelectedObjectStr map null to 0 and to an empty result.
            return SelectedObj;
        }

        protected NameIdListObj GetSelectedObject(NameIdListObjList Data, string ObjName)
        {
            NameIdListObj? SelectedObj = new NameIdListObj();
            // Both sides are trimmed, so "A " matches "A"; a null Name or ObjName makes Trim
            // throw.
            SelectedObj = Data.Where(x => x.Name.Trim() == ObjName.Trim()).FirstOrDefault();
            return SelectedObj;
        }

        protected string SetSelectedObjectStr(NameIdListObj Obj)
        {
            string retVal = "";
            if (Obj != null)
            {
                retVal = Obj.Name;
            }
            return retVal;
        }
        protected int SetSelectedObject(NameIdListObj Obj)
        {
            int retVal = 0;
            if (Obj != null)
            {
                retVal = Obj.Id;
            }
            return retVal;
        }
        public async Task<bool> Save()
        {
            bool retVal = false;
            try
            {
                // Rights are fetched on every call, so a change in the user's rights applies to
                // the next save without reloading the view model.
                String UserPointerRights = await UserRgtd().ConfigureAwait(false);
                UserAccessLevel = UserPointerRights;
                // When DataValidated is false or the rights check fails, nothing is sent and false
                // is returned.
                if (DataValidated)
                {
                    if (IsDelete)
                    {
                        // IsDelete overrides the current mode, so the rights check and the request
                        // both use DELETE.
                        SaveMode = "DELETE";
                    }
                    if (Util.ValidateRights(UserAccessLevel, SaveMode))
                    {
                        // Headers are reset before each save so the request carries the current
                        // company's DBname and user.
                        WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname!, SftInfo, UserInfo);
                        string ret = await WebApiHandler.SaveDataService(this, ObjectName).ConfigureAwait(false);
                        // Quotes become spaces and are trimmed: "\"15\"" becomes "15", and "\"0\""
                        // becomes "0", which throws below.
                        ret = ret.Replace('"', ' ').Trim();

                        if (ret == "0")
                        {
                            throw new Exception("Transaction Failed");
                        }
                        // The reply is taken as the saved record's id; a non-numeric reply makes
                        // Convert throw, and the catch below handles it.
                        ObjSaveId = Convert.ToInt32(ret);
                        // Switching the mode means a second Save of the same object is sent as
                        // UPDATE.
                        SaveMode = "UPDATE";
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only exceptions whose message starts with "##" reach the caller; every other
                // failure, including "Transaction Failed", ends in Save returning false.
                if (ex.Message.ToString().Substring(0, 2) == "##")
                {
                    throw ex;
                }
            }
            return retVal;
        }
        #endregion
    }
}
