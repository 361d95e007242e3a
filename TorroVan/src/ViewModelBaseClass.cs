/*
 * Abstract base for view models that carry shared save metadata (server, console, save mode, user,
 * machine) and a save routine. It also has helpers that turn async sequences into lists or
 * observable collections, and helpers that load and pick from name/id lists. Derived classes set
 * ObjectName and UserAccessLevel and implement ValidateData; every property setter here raises
 * OnPropertyChanged. Save reads DataValidated, switches SaveMode to DELETE when IsDelete is set,
 * checks rights through Util, and then either posts this object through WebApiHandler or treats
 * the save as done locally. The name/id loaders set IsBusy while they fetch and show a
 * connectivity message if the fetch fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;
using CyveZo;
using TorroVan.ViewModels;
using TelmeVel.GeneralClasses;
using TelmeVel.DatabaseClasses;
using System.Linq;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace TorroVan
{
    public abstract class ViewModelBaseClass : BaseViewModel
    {
        private bool _IsDelete = false;

        /// <summary>
        /// Both start as "SAVE"; Save passes ObjectName to the web service unchanged, so a derived
        /// class that never sets it sends "SAVE".
        /// </summary>
        string _ObjectName = "SAVE";
        string _SaveMode = "SAVE";
        /// <summary>
        /// Copied from HorizonMainClass.UserInfo when the view model is constructed, so later
        /// changes to UserInfo only reach this instance if UserId or MachineName are set again.
        /// </summary>
        int _UserId = HorizonMainClass.UserInfo.UserId;
        string _MachineName = HorizonMainClass.UserInfo.MachineName;
        bool _EditableFlg = true;
        bool _DataValidated = true;
        int _ConsoleId;
        /// <summary>
        /// Starts at 1 and is replaced by the id a remote save returns.
        /// </summary>
        int _ObjSaveId = 1;
        int _ServerId;

        protected readonly IMessageService _messageServiceVM = DependencyService.Get<IMessageService>();

        protected string UserAccessLevel = String.Empty;

        protected FetchData GetData = HorizonMainClass.GetData;

        protected SaveData Sd = HorizonMainClass._SaveData;

        protected HUtil Util = HorizonMainClass.Util;

        /// <summary>
        /// Each derived view model supplies its own validation keyed by property name; Save itself
        /// only reads the DataValidated flag.
        /// </summary>
        protected abstract void ValidateData(string PropertyName);

        /// <summary>
        /// Called by a page when it closes; a view model that holds something to release overrides
        /// it.
        /// </summary>
        public virtual void Dispose()
        {
        }

        [ObjectPropertyAttributes("@ServerId", SqlDbType.Int)]
        [CsvIgnore]
        public int ServerId
        {
            get => _ServerId;
            set { _ServerId = value; OnPropertyChanged(nameof(ServerId)); }
        }

        [ObjectPropertyAttributes("@ConsoleId", SqlDbType.Int)]
        [CsvIgnore]
        public int ConsoleId
        {
            get => _ConsoleId;
            set { _ConsoleId = value; OnPropertyChanged(nameof(ConsoleId)); }
        }

        [ObjectPropertyAttributes("@SaveMode", SqlDbType.NVarChar)]
        [CsvIgnore]
        public string SaveMode
        {
            get => _SaveMode;
            set { _SaveMode = value; OnPropertyChanged(nameof(SaveMode)); }
        }

        [ObjectPropertyAttributes("@UserId", SqlDbType.Int)]
        [CsvIgnore]
        public int UserId
        {
            get => _UserId;
            set { _UserId = value; OnPropertyChanged(nameof(UserId)); }
        }

        [ObjectPropertyAttributes("@MachineName", SqlDbType.NVarChar)]
        [CsvIgnore]
        public string MachineName
        {
            get => _MachineName;
            set { _MachineName = value; OnPropertyChanged(nameof(MachineName)); }
        }

        [CsvIgnore]
        public bool IsDelete
        {
            get { return _IsDelete; }
            set { _IsDelete = value; OnPropertyChanged(nameof(IsDelete)); }
        }

        [CsvIgnore]
        public bool DataValidated
        {
            get => _DataValidated;
            set
            {

                _DataValidated = value;
                OnPropertyChanged(nameof(DataValidated));
            }
        }


        [CsvIgnore]
        public bool EditableFlg
        {
            get => _EditableFlg;
            set
            {
                _EditableFlg = value;
                OnPropertyChanged(nameof(EditableFlg));
            }

        }

        [CsvIgnore]
        public int ObjSaveId
        {
            get => _ObjSaveId;
            set
            {
                _ObjSaveId = value;
                OnPropertyChanged(nameof(ObjSaveId));
            }

        }

        /// <summary>
        /// Newtonsoft.Json skips this property when serializing; Save hands ObjectName to
        /// SaveDataService as a separate argument.
        /// </summary>
        [CsvIgnore, JsonIgnore]
        public string ObjectName
        {
            get { return _ObjectName; }
            set
            {
                _ObjectName = value;
                OnPropertyChanged(nameof(ObjectName));
            }
        }

        /// <summary>
        /// The new keyword hides the base class event, so which event a handler joins depends on
        /// the static type of the reference it subscribes through.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reading _Data.Result waits synchronously for the outer task; if it yields null, the
        /// result is an empty collection rather than null.
        /// </summary>
        public async Task<ObservableCollection<T>> LoadCollection<T>(Task<IAsyncEnumerable<T>> _Data)
        {
            List<T> Tresults = new List<T>();
            if (_Data.Result != null)
            {
                Tresults = await _Data.Result.ToListAsync().ConfigureAwait(false);
            }
            return new ObservableCollection<T>(Tresults);
        }
        public async Task<ObservableCollection<T>> LoadCollection<T>(IAsyncEnumerable<T> _Data)
        {
            List<T> Tresults = new List<T>();
            if (_Data != null)
            {
                Tresults = await _Data.ToListAsync().ConfigureAwait(false);
            }
            return new ObservableCollection<T>(Tresults);
        }
        /// <summary>
        /// A null source gives an empty list; otherwise the materialized list is copied into a new
        /// one.
        /// </summary>
        public async Task<List<T>> LoadList<T>(IAsyncEnumerable<T> _Data)
        {
            List<T> Tresults = new List<T>();
            if (_Data != null)
            {
                Tresults = await _Data.ToListAsync().ConfigureAwait(false);
            }
            return new List<T>(Tresults);
        }

        /// <summary>
        /// Returns true only after a remote save yields a non-zero id or the local path is taken.
        /// Failed validation, missing rights or a caught error all give false.
        /// </summary>
        public async Task<bool> Save()
        {
            bool IsSaved = false;

            SaveData saveData = new SaveData(HorizonMainClass.CompanyInfo, HorizonMainClass.SftInfo, HorizonMainClass.UserInfo);
            try
            {

                if (DataValidated)
                {
                    if (IsDelete)
                    {
                        // This overrides SaveMode before the rights check, so rights are checked
                        // for DELETE. Because IsDelete is not cleared, the next Save switches back
                        // to DELETE again.
                        SaveMode = "DELETE";
                    }

                    if (Util.ValidateRights(UserAccessLevel, SaveMode))
                    {
                        // Any RemoteLogin value other than exactly "FALSE" takes the web service
                        // path.
                        if (HorizonMainClass.SftInfo.RemoteLogin != "FALSE")
                        {
                            WebApiHandler.InitialiseWebApiHandler(HorizonMainClass.CompanyInfo.DBname, HorizonMainClass.SftInfo, HorizonMainClass.UserInfo, false);
                            var Result = await WebApiHandler.SaveDataService(this, ObjectName, "SaveData", false);
                            // The quotes and surrounding spaces are stripped. For example, "42" in
                            // quotes becomes " 42 ", then "42", and ObjSaveId becomes 42.
                            Result = Result.Replace('"', ' ').Trim();
                            // The service reports failure as "0". The exception thrown here is
                            // caught below and turned into a false return.
                            if (Result == "0")
                            { throw new Exception("Transaction Failed"); }
                            ObjSaveId = Convert.ToInt32(Result);
                            // After a successful save, SaveMode becomes UPDATE, so saving the same
                            // object again is an update.
                            SaveMode = "UPDATE";
                            IsSaved = true;
                        }
                        else
                        {
                            // On the local path nothing is sent and ObjSaveId keeps its current
                            // value.
                            SaveMode = "UPDATE";
                            IsSaved = true;
                            return true;
                        }
                    }
                }
            }
            catch (Exception exsave)
            {
                // Exceptions whose message starts with "##" propagate to the caller. Any other
                // exception, including a FormatException from Convert.ToInt32, makes Save return
                // false.
                if (exsave.Message.ToString().Substring(0, 2) == "##")
                {
                    throw;
                }
                return false;
            }
            return IsSaved;
        }

        /// <summary>
        /// Returns the first entry whose Id matches, or null when none does.
        /// </summary>
        protected GetInv_Name_Id_ListType GetSelectedObject(ObservableCollection<GetInv_Name_Id_ListType> Data, int ObjId)
        {
            var RetObj = new GetInv_Name_Id_ListType();
            return Data.Where(x => x.Id == ObjId).FirstOrDefault();
        }

        /// <summary>
        /// Matches on Name with case-sensitive string equality.
        /// </summary>
        protected GetInv_Name_Id_ListType GetSelectedObject(ObservableCollection<GetInv_Name_Id_ListType> Data, string ObjId)
        {
            var RetObj = new GetInv_Name_Id_ListType();
            return Data.Where(x => x.Name == ObjId).FirstOrDefault();
        }

        protected string SetSelectedObjectStr(GetInv_Name_Id_ListType Obj)
        {
          string RetObj = "";
          if (Obj != null) { RetObj = Obj.Name; }
          return RetObj;
        }
        /// <summary>
        /// A null selection maps to 0, just as SetSelectedObjectStr maps it to an empty string.
        /// </summary>
        protected int SetSelectedObject(GetInv_Name_Id_ListType Obj)
        {
            int RetObj = 0;
            if (Obj != null) { RetObj = Obj.Id; }
            return RetObj;
        }
        /// <summary>
        /// On any exception the user is shown a message and null is returned; LoadCollection and
        /// LoadList turn that null into an empty result.
        /// </summary>
        protected async Task<IAsyncEnumerable<GetInv_Name_Id_ListType>> ExecuteLoadNameIdList(string ListParam, int Flt1 = 0, int Flt2 = 0, int Flt3 = 0, int Flt4 = 0)
        {
            IAsyncEnumerable<GetInv_Name_Id_ListType> Ret = null;

            IsBusy = true;
            try
            {
                Ret = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>(ListParam, Flt1, Flt2, Flt3, Flt4).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                // The finally block resets IsBusy whether the fetch succeeded or failed.
                IsBusy = false;
            }
            return Ret;
        }

        /// <summary>
        /// Unlike ExecuteLoadNameIdList, this one materializes the list inside the try block.
        /// Errors while enumerating therefore also show the message and leave an empty collection.
        /// </summary>
        protected async Task<ObservableCollection<GetInv_Name_Id_ListType>> ExecuteLoadNameIdListToCollection(string ListParam, int Flt1 = 0, int Flt2 = 0, int Flt3 = 0, int Flt4 = 0)
        {
            List<GetInv_Name_Id_ListType> Temp = new List<GetInv_Name_Id_ListType>();

            IsBusy = true;
            try
            {
                Temp = await (await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>(ListParam, Flt1, Flt2, Flt3, Flt4)).ToListAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
           return new ObservableCollection<GetInv_Name_Id_ListType>(Temp);

        }

    }
}
