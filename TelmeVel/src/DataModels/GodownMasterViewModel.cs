/*
 * Holds one godown master record as bindable properties that raise change notifications, loads it
 * either as a new record or for editing, and sends it to a web API to be saved. A caller builds it
 * with a screen name, which also copies the user and machine from UserInfo. It then calls
 * LoadDefaults for a new record or LoadDataForEdit for an existing one, and finally Save. Save
 * checks the user's rights and then hands off to SaveToWeb. Exceptions whose message starts with
 * "##" reach the caller, while other save failures come back as false.
 */
using System;
using System.Collections.Generic;
using TelmeVel.GeneralClasses;
using TelmeVel.ViewModels;
using CyveZo;
using System.Threading.Tasks;
using System.Linq;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// Each public property stores its value in a private backing auto-property and raises
    /// OnPropertyChanged with its own name, so bound views refresh on every assignment.
    /// </summary>
    public class GodownMasterViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Private backing store for Id. Only the public Id setter raises the notification.
        /// </summary>
        private int _Id { get; set; }
        public int Id
        {
            get { return _Id; }
            set { _Id = value; OnPropertyChanged("Id"); }
        }
        public string Code
        {
            get { return _Code; }
            set { _Code = value; OnPropertyChanged("Code"); }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        }
        public string Discription
        {
            get { return _Discription; }
            set { _Discription = value; OnPropertyChanged("Discription"); }
        }
        public string Add1
        {
            get { return _Add1; }
            set { _Add1 = value; OnPropertyChanged("Add1"); }
        }
        public string Add2
        {
            get { return _Add2; }
            set { _Add2 = value; OnPropertyChanged("Add2"); }
        }
        public string Add3
        {
            get { return _Add3; }
            set { _Add3 = value; OnPropertyChanged("Add3"); }
        }
        public string Add4
        {
            get { return _Add4; }
            set { _Add4 = value; OnPropertyChanged("Add4"); }
        }
        public string LandMark
        {
            get { return _LandMark; }
            set { _LandMark = value; OnPropertyChanged("LandMark"); }
        }
        public string PinCode
        {
            get { return _PinCode; }
            set { _PinCode = value; OnPropertyChanged("PinCode"); }
        }
        public string ContactPerson
        {
            get { return _ContactPerson; }
            set { _ContactPerson = value; OnPropertyChanged("ContactPerson"); }
        }
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; OnPropertyChanged("Mobile"); }
        }
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; OnPropertyChanged("Phone"); }
        }
        public string EmailId
        {
            get { return _EmailId; }
            set { _EmailId = value; OnPropertyChanged("EmailId"); }
        }
        public string FoodLicNo
        {
            get { return _FoodLicNo; }
            set { _FoodLicNo = value; OnPropertyChanged("FoodLicNo"); }
        }
        public string DrugLicNo
        {
            get { return _DrugLicNo; }
            set { _DrugLicNo = value; OnPropertyChanged("DrugLicNo"); }
        }
        public string ListName
        {
            get { return _ListName; }
            set { _ListName = value; OnPropertyChanged("ListName"); }
        }
        public bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; OnPropertyChanged("IsActive"); }
        }
        public bool TransationFlg
        {
            get { return _TransationFlg; }
            set { _TransationFlg = value; OnPropertyChanged("TransationFlg"); }
        }


        /// <summary>
        /// Table key passed both to the new-code lookup and to the edit-data fetch.
        /// </summary>
        private string TableName { get; set; } = "Godown";

        private string _Code { get; set; } = string.Empty;
        private string _Name { get; set; } = string.Empty;
        private string _Discription { get; set; } = string.Empty;
        private string _Add1 { get; set; } = string.Empty;
        private string _Add2 { get; set; } = string.Empty;
        private string _Add3 { get; set; } = string.Empty;
        private string _Add4 { get; set; } = string.Empty;
        private string _LandMark { get; set; } = string.Empty;
        private string _PinCode { get; set; } = string.Empty;
        private string _ContactPerson { get; set; } = string.Empty;
        private string _Mobile { get; set; } = string.Empty;
        private string _Phone { get; set; } = string.Empty;
        private string _EmailId { get; set; } = string.Empty;
        private string _FoodLicNo { get; set; } = string.Empty;
        private string _DrugLicNo { get; set; } = string.Empty;
        private string _ListName { get; set; } = string.Empty;

        /// <summary>
        /// Both flags start true, so a record created through LoadDefaults starts out active.
        /// </summary>
        private bool _TransationFlg { get; set; } = true;
        private bool _IsActive { get; set; } = true;

        /// <summary>
        /// The user id and machine name are copied once here and are later sent with every save.
        /// </summary>
        public GodownMasterViewModel(string _ScreenName)
        {
            ScreenName = _ScreenName;
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
        }


        /// <summary>
        /// Id must be assigned before LoadData runs, because LoadData fetches the record by this
        /// Id.
        /// </summary>
        public async Task LoadDataForEdit(int _Id)
        {
            Id = _Id;
            await LoadData().ConfigureAwait(false);
        }
        /// <summary>
        /// Starts the new-code lookup and the rights lookup together and waits for both. The casts
        /// depend on the order of the Add calls: index 0 is the code and index 1 is the access
        /// level, and both tasks are typed Task&lt;string&gt;. If either task fails, WhenAll
        /// rethrows and neither property is set.
        /// </summary>
        public async Task LoadDefaults()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId(TableName));
            tasks.Add(UserRgtd());
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            Code = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
        }
        /// <summary>
        /// Same steps and results as LoadDefaults.
        /// </summary>
        public async Task LoadDefaultsLite()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId(TableName));
            tasks.Add(UserRgtd());
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            Code = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
        }
        private async Task LoadData()
        {
            // Any exception is logged through Util.ErrLogger with the class and method name and is
            // then swallowed. The caller sees a completed task, and the properties may be
            // unchanged or only partly filled.
            try
            {
                // The fetch returns an async sequence. When it is null, nothing is assigned and
                // SaveMode keeps its earlier value.
                var output = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_Godown>(TableName, Id, 1, 24, 1).ConfigureAwait(false);
                if (output != null)
                {
                    // Every returned item overwrites all the fields, so if there are several rows
                    // the last one wins. SaveMode becomes "UPDATE" only when at least one item
                    // arrives.
                    await foreach (var item in output)
                    {
                        Id = item.Id;
                        Code = item.Code;
                        Name = item.Name;
                        Discription = item.Discription;
                        Add1 = item.Add1;
                        Add2 = item.Add2;
                        Add3 = item.Add3;
                        Add4 = item.Add4;
                        LandMark = item.LandMark;
                        PinCode = item.PinCode;
                        ContactPerson = item.ContactPerson;
                        Mobile = item.Mobile;
                        Phone = item.Phone;
                        EmailId = item.EmailId;
                        FoodLicNo = item.FoodLicNo;
                        DrugLicNo = item.DrugLicNo;
                        IsActive = item.IsActive;
                        ListName = item.ListName;
                        ConsoleId = item.ConsoleId;
                        ServerId = item.ServerId;
                        TransationFlg = item.TransationFlg;
                        SaveMode = "UPDATE";

                    }
                }
            }
            catch (Exception e) { Util.ErrLogger(e.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true); }
        }

        public async Task<bool> Save()
        {
            // Rights are checked against DELETE when IsDelete is set, matching what SaveToWeb
            // sends; otherwise against SaveMode.
            string strsavemode = IsDelete ? "DELETE" : SaveMode;
            bool flgres = false;
            try
            {
                // A failed rights check throws an exception marked "##". The catch below rethrows
                // it, so the caller sees the rights error instead of a plain false.
                if (Util.ValidateRights(UserAccessLevel, strsavemode.ToString()) == true)
                {
                    flgres = await SaveToWeb().ConfigureAwait(false);

                    return flgres;
                }
                else throw new Exception("##Insufficient Rights");
            }
            catch (Exception E) { if (E.Message.ToString().StartsWith("##", StringComparison.Ordinal)) { throw; } else return false; }

        }
        /// <summary>
        /// Copies the current property values into a GodownStruct and posts it through
        /// WebApiHandler. The call succeeds only when the service replies with the text TRUE.
        /// </summary>
        private async Task<bool> SaveToWeb()
        {
            var ret = false;
            var dataToSave = new GodownStruct();

            dataToSave.GodownId = Id;
            dataToSave.GodownCode = Code;
            dataToSave.GodownName = Name;
            dataToSave.Discription = Discription;
            dataToSave.Add1 = Add1;
            dataToSave.Add2 = Add2;
            dataToSave.Add3 = Add3;
            dataToSave.Add4 = Add4;
            dataToSave.LandMark = LandMark;
            dataToSave.PinCode = PinCode;
            dataToSave.ContactPerson = ContactPerson;
            dataToSave.Mobile = Mobile;
            dataToSave.Phone = Phone;
            dataToSave.EmailId = EmailId;
            dataToSave.FoodLicNo = FoodLicNo;
            dataToSave.DrugLicNo = DrugLicNo;
            dataToSave.IsActive = IsActive;
            // ListName is worked out again from Name through Util.Listname. The ListName property
            // that LoadData filled is not what gets sent.
            dataToSave.ListName = Util.Listname(Name);
            dataToSave.ConsoleId = ConsoleId;
            dataToSave.ServerId = ServerId;
            // Delete takes priority over SaveMode, the same choice Save makes for its rights
            // check.
            dataToSave.SaveMode = IsDelete ? "DELETE" : SaveMode;
            dataToSave.UserId = UserId;
            dataToSave.MachineName = MachineName;


            try
            {
                //Web API Settings
                WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");

                // The headers are reset with the current company, software and user info before
                // each call, so the request carries the present context.
                var resultApi = await WebApiHandler.SaveDataService(dataToSave, "SaveGodown", "SaveData", false).ConfigureAwait(false);
                // Quote characters become spaces and the result is trimmed. For example, a reply
                // of "TRUE" with its quotes becomes " TRUE " and then TRUE, which matches the
                // check below.
                resultApi = resultApi.Replace('"', ' ').Trim();
                // Any other reply is thrown as the exception's message. If the reply starts with
                // "##" it travels up through Save to the caller, otherwise SaveToWeb returns
                // false.
                if (resultApi != "TRUE") throw new Exception(resultApi);
                else ret = true;

            }
            catch (Exception E) { if (E.Message.ToString().StartsWith("##", StringComparison.Ordinal)) { throw; } else return false; }
            return ret;
        }
        /// <summary>
        /// Overrides the base validation hook with an empty body, so property changes on this view
        /// model run no extra validation.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }

        
    }

}
