/*
 * Holds one record of the IUnit master table for editing: its fields, two lookup lists, and the
 * selections bound to those lists, with each setter raising its property change. A new record is
 * prepared by LoadDefaults, or LoadDefaultsLite without the lists, which fetch a new code and the
 * user's access level. An existing record is loaded by LoadDataForEdit, which sets Id and then
 * reads the stored row. Save checks the user's rights for the current SaveMode, or for DELETE when
 * IsDelete is set. SaveToWeb then posts a Unit object to the web API and counts only the reply
 * TRUE as success.
 */
using TelmeVel.ViewModels;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    public class UnitMasterViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// The same table key goes to the new-id request and to the view/edit read, so both address
        /// the same master table.
        /// </summary>
        string TableName { get; set; } = "IUnit";

        #region Private members
        int _Id { get; set; }
        string _Code { get; set; }
        string _Name { get; set; }
        /// <summary>
        /// _UQCId and _EWBUnitId start at 1, not 0, so a new record already has an id for
        /// SelectedUQC and SelectedEWBUnit to look up once the lists are loaded.
        /// </summary>
        int _UQCId { get; set; } = 1;
        int _EWBUnitId { get; set; } = 1;
        bool _AllowDecimal { get; set; } = false;
        string _ListName { get; set; }
        bool _TransationFlg { get; set; } = true;
        #endregion

        #region Public Properties
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("Id");
            }
        }
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
                this.OnPropertyChanged("Code");
            }
        }
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.OnPropertyChanged("Name");
            }
        }

        public int UQCId
        {
            get
            {
                return this._UQCId;
            }
            set
            {
                this._UQCId = value;
                this.OnPropertyChanged("UQCId");
            }
        }

        public int EWBUnitId
        {
            get
            {
                return this._EWBUnitId;
            }
            set
            {
                this._EWBUnitId = value;
                this.OnPropertyChanged("EWBUnitId");
            }
        }

        public bool AllowDecimal
        {
            get
            {
                return this._AllowDecimal;
            }
            set
            {
                this._AllowDecimal = value;
                this.OnPropertyChanged("AllowDecimal");
            }
        }
        public string ListName
        {
            get
            {
                return this._ListName;
            }
            set
            {
                this._ListName = value;
                this.OnPropertyChanged("ListName");
            }
        }

        public bool TransationFlg
        {
            get
            {
                return this._TransationFlg;
            }
            set
            {
                this._TransationFlg = value;
                this.OnPropertyChanged("TransationFlg");
            }
        }

        ObservableCollection<GetInv_Name_Id_ListType> _UQCList = new ObservableCollection<GetInv_Name_Id_ListType>();
        public ObservableCollection<GetInv_Name_Id_ListType> UQCList
        {
            get { return _UQCList; }
            set
            {
                _UQCList = value;
                OnPropertyChanged("UQCList");
            }
        }

        ObservableCollection<GetInv_Name_Id_ListType> _EWBUnitList = new ObservableCollection<GetInv_Name_Id_ListType>();
        public ObservableCollection<GetInv_Name_Id_ListType> EWBUnitList
        {
            get { return _EWBUnitList; }
            set
            {
                _EWBUnitList = value;
                OnPropertyChanged("EWBUnitList");
            }
        }

        string _SelEWBUnit { get; set; } = "";

        /// <summary>
        /// This value is not stored: each read looks up the current UQCId in UQCList. After UQCId
        /// or UQCList changes, SelectedUQC must be raised separately, as LoadData does. Setting it
        /// writes the chosen item's id back into UQCId, which raises UQCId as well.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedUQC
        {
            get => GetSelectedObject(UQCList, UQCId);
            set
            {
                UQCId = SetSelectedObject(value);
                OnPropertyChanged("SelectedUQC");
            }
        }

        string _SelUQC { get; set; } = "";

        /// <summary>
        /// Works like SelectedUQC, but pairs EWBUnitList with EWBUnitId.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedEWBUnit
        {
            get => GetSelectedObject(EWBUnitList, EWBUnitId);
            set
            {
                EWBUnitId = SetSelectedObject(value);
                OnPropertyChanged("SelectedEWBUnit");
            }
        }
        #endregion

        /// <summary>
        /// The user id and machine name are copied from UserInfo once, here. SaveToWeb sends these
        /// stored values.
        /// </summary>
        public UnitMasterViewModel(string _ScreenName)
        {
            ScreenName = _ScreenName;
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
        }

        /// <summary>
        /// Id must be set before LoadData, which reads the row by it. LoadData logs its own errors
        /// and does not rethrow them, so this task completes even when the read fails.
        /// </summary>
        public async Task LoadDataForEdit(int _Id)
        {
            try
            {
                Id = _Id;
                await LoadData().ConfigureAwait(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task LoadDefaults()
        {
            try
            {
                // The four requests run at the same time. The casts below pick each result by its
                // position, so the order of the Add calls must match indexes 0 to 3 and their
                // expected result types.
                List<Task> tasks = new List<Task>();

                tasks.Add(GetData.GetMast_NewId(TableName));
                tasks.Add(UserRgtd());
                tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("UQC", 0, 0, 0, 0));
                tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("EWBUnit", 0, 0, 0, 0));

                // Awaiting WhenAll first means every .Result below is already finished and does
                // not block. If any request faults, WhenAll throws and the catch rethrows it to
                // the caller.
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

                Code = ((Task<string>)tasks[0]).Result;
                UserAccessLevel = ((Task<string>)tasks[1]).Result;
                // Each list is replaced as a whole, which raises the UQCList and EWBUnitList
                // changes through their setters.
                UQCList = await LoadCollection<GetInv_Name_Id_ListType>(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[2]).Result).ConfigureAwait(false);
                EWBUnitList = await LoadCollection<GetInv_Name_Id_ListType>(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[3]).Result).ConfigureAwait(false);

                OnPropertyChanged("UQC");
                OnPropertyChanged("EWBUnit");

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Does the same as LoadDefaults but skips the two lookup lists, so UQCList and EWBUnitList
        /// keep whatever they held before.
        /// </summary>
        public async Task LoadDefaultsLite()
        {
            try
            {
                List<Task> tasks = new List<Task>();

                tasks.Add(GetData.GetMast_NewId(TableName));
                tasks.Add(UserRgtd());


                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

                Code = ((Task<string>)tasks[0]).Result;
                UserAccessLevel = ((Task<string>)tasks[1]).Result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        async Task LoadData()
        {
            try
            {
                // Reads the stored row for TableName and Id. A null result leaves every field as
                // it was and SaveMode unchanged.
                IAsyncEnumerable<GetMastDataForViewEditType_IUnit> _info = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_IUnit>(TableName, Id, 1, 24, 1).ConfigureAwait(false);

                if (_info != null)
                {
                    // Each item overwrites all the fields, so if more than one item comes back,
                    // the last one wins. SaveMode becomes UPDATE, so a following Save is checked
                    // and sent as an update.
                    await foreach (var item in _info)
                    {
                        Id = item.Id;
                        Code = item.Code;
                        Name = item.Name;
                        UQCId = item.UQCId;
                        EWBUnitId = item.EWBUnitId;
                        AllowDecimal = item.AllowDecimal;
                        ListName = item.ListName;
                        ConsoleId = item.ConsoleId;
                        ServerId = item.ServerId;
                        TransationFlg = item.TransationFlg;

                        SaveMode = "UPDATE";
                        // The selections are derived from the ids and the lists, so they are
                        // raised explicitly once the ids have changed.
                        OnPropertyChanged("SelectedUQC");
                        OnPropertyChanged("SelectedEWBUnit");
                    };
                }

            }

            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
            }

        }

        public async Task<bool> Save()
        {
            // IsDelete takes precedence over SaveMode. The resulting mode is what ValidateRights
            // checks.
            string _SaveMode = IsDelete ? "DELETE" : this.SaveMode;
            bool _retStatus = false;

            try
            {
                if (Util.ValidateRights(this.UserAccessLevel, _SaveMode.ToString()))
                    _retStatus = await SaveToWeb().ConfigureAwait(false);

                else
                    throw new Exception("##Insufficient Rights");

            }
            catch (Exception ex)
            {
                // Messages starting with ## reach the caller, including the Insufficient Rights
                // failure thrown above. Any other failure is reported as false.
                if (ex.Message.ToString().StartsWith("##", StringComparison.Ordinal))
                    throw;
                else
                    return false;
            }
            return _retStatus;
        }

        async Task<bool> SaveToWeb()
        {
            bool _Success = false;

            //Prepare object
            Unit _retInfo = new Unit();
            _retInfo.Id = Id;
            _retInfo.Code = Code;
            _retInfo.Name = Name;
            _retInfo.UQCId = UQCId;
            _retInfo.EWBUnitId = EWBUnitId;
            _retInfo.AllowDecimal = AllowDecimal;
            // ListName is rebuilt from Name by Util.Listname rather than taken from the ListName
            // property.
            _retInfo.ListName = Util.Listname(Name);
            _retInfo.ConsoleId = ConsoleId;
            _retInfo.ServerId = ServerId;
            _retInfo.SaveMode = IsDelete ? "DELETE" : SaveMode;
            _retInfo.UserId = UserId;
            _retInfo.MachineName = MachineName;

            try
            {
                // The request headers are reset for the current company database and user before
                // each save call.
                GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");
                string res = await GeneralClasses.WebApiHandler.SaveDataService(_retInfo, "SaveUnit", "SaveData", false).ConfigureAwait(false);

                // Quote characters become spaces and are then trimmed, so a reply of "TRUE" with
                // its quotes becomes TRUE. Any other reply is thrown as the exception message. A
                // reply starting with ## is then passed to the caller, and anything else yields
                // false.
                res = res.Replace('"', ' ').Trim();

                if (res != "TRUE")
                    throw new Exception(res);

                _Success = true;
            }
            catch (Exception ex)
            {
                if (ex.Message.ToString().StartsWith("##", StringComparison.Ordinal))
                    throw;
                else
                    return false;
            }

            return _Success;
        }


        protected override void ValidateData(string PropertyName)
        {

        }

    }
}
