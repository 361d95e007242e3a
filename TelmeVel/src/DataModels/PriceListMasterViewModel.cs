/*
 * Holds one price-list record for a screen and sends it to a web service, raising a change
 * notification on each property set. A new record is prepared with LoadDefaults, which fetches the
 * next code and the user's access level at the same time. An existing record is loaded with
 * LoadDataForEdit, which sets Id, reads the stored row and switches SaveMode to "UPDATE". Save
 * checks rights for the outgoing mode, then SaveToWeb copies the properties into a
 * CyveZo.PriceListMaster, posts it and counts only a "TRUE" reply as success.
 */
using TelmeVel.GeneralClasses;
using TelmeVel.ViewModels;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    public class PriceListMasterViewModel : ViewModelBaseClass
    {

        #region Variables&Properties
        private int _Id { get; set; }
        /// <summary>
        /// The new-id lookup and the view/edit read both use this value, so both calls address the
        /// same table.
        /// </summary>
        private string TableName { get; set; } = "PriceList";
        private string _Code { get; set; }
        private string _Name { get; set; }
        private double _IncDcrPercent { get; set; }
        private double _DiscountAmount { get; set; }
        private double _DiscountPercent { get; set; }
        private bool _IsIncr { get; set; }
        private bool _FixedPriceList { get; set; }
        /// <summary>
        /// New records start active; LoadData overwrites this with the stored value.
        /// </summary>
        private bool _IsActive { get; set; } = true;
        private string _ListName { get; set; }
        private bool _TransationFlg { get; set; } = true;
        public int Id { get { return _Id; } set { _Id = value; OnPropertyChanged("Id"); } }
        public string Code { get { return _Code; } set { _Code = value; OnPropertyChanged("Code"); } }
        public string Name { get { return _Name; } set { _Name = value; OnPropertyChanged("Name"); } }
        public double IncDcrPercent { get { return _IncDcrPercent; } set { _IncDcrPercent = value; OnPropertyChanged("IncDcrPercent"); } }
        public double DiscountAmount { get { return _DiscountAmount; } set { _DiscountAmount = value; OnPropertyChanged("DiscountAmount"); } }
        public double DiscountPercent { get { return _DiscountPercent; } set { _DiscountPercent = value; OnPropertyChanged("DiscountPercent"); } }
        public bool IsIncr { get { return _IsIncr; } set { _IsIncr = value; OnPropertyChanged("IsIncr"); } }
        public bool FixedPriceList { get { return _FixedPriceList; } set { _FixedPriceList = value; OnPropertyChanged("FixedPriceList"); } }
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                _IsActive = value;
                OnPropertyChanged("IsActive");
            }
        }
        public string ListName
        {
            get
            {
                return _ListName;
            }
            set
            {
                _ListName = value;
                OnPropertyChanged("ListName");
            }
        }
        public bool TransationFlg
        {
            get
            {
                return _TransationFlg;
            }
            set
            {
                _TransationFlg = value;
                OnPropertyChanged("TransationFlg");
            }
        }
        #endregion
        /// <summary>
        /// Copies the current user and machine from UserInfo once, at construction; SaveToWeb sends
        /// these values with every save.
        /// </summary>
        public PriceListMasterViewModel(string _ScreenName)
        {

            ScreenName = _ScreenName;
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
        }
        public async Task LoadDataForEdit(int _Id)
        {
            // Id has to be set before LoadData runs, because the read uses Id as its key.
            Id = _Id;
            await LoadData().ConfigureAwait(false);
        }
        public async Task LoadDefaults()
        {
            var tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId(TableName));
            tasks.Add(UserRgtd());            
            // WhenAll finishes both tasks, so the .Result reads below do not block. The casts
            // depend on the order of the Adds: index 0 must be the new-id task and index 1 the
            // rights task, each returning a string. Swapping the order would make the values land
            // in the wrong properties or make a cast fail.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            Code = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
        }
        private async Task LoadData()
        {
            try
            {
                var DrRes = await GetData.GetMastDataForViewEdit<CyveZo.GetMastDataForViewEditType_PriceList>(TableName, Id, 1, 24, 1).ConfigureAwait(false);
                if (DrRes != null)
                {
                    // If several rows come back, each one overwrites the properties, so the last
                    // row wins. If none come back, the properties and SaveMode stay as they were.
                    await foreach (var R in DrRes)
                    {
                        Id = R.PriceListId;
                        Code = R.PriceListCode;
                        Name = R.PriceListName;
                        IncDcrPercent = Convert.ToDouble(R.IncDcrPercent);
                        DiscountAmount = Convert.ToDouble(R.DiscountAmount);
                        DiscountPercent = Convert.ToDouble(R.DiscountPercent);
                        IsIncr = R.IsIncr;
                        FixedPriceList = R.FixedPriceList;
                        IsActive = R.IsActive;
                        ListName = R.ListName;
                        ConsoleId = R.ConsoleId;
                        ServerId = R.ServerId;
                        SaveMode = "UPDATE";
                    }

                }
            }
            catch (Exception ex)
            {
                // The error is logged with the class and method name and then swallowed. The
                // caller sees no exception, and any properties set before the failure keep their
                // new values.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }
        public async Task<bool> Save()
        {
            var CurrSaveMode = IsDelete ? "DELETE" : SaveMode;
            bool flg = false;
            try
            {
                // Rights are checked against the mode that will be sent before anything is sent. A
                // missing right throws a "##" message rather than returning false.
                if (Util.ValidateRights(UserAccessLevel, CurrSaveMode.ToString()))
                {                   
                    flg = await SaveToWeb().ConfigureAwait(false);                    
                }
                else
                    throw new Exception("##Insufficient Rights");
            }
            catch (Exception ex)
            {
                // Messages starting with "##" are meant for the user and reach the caller; any
                // other failure turns into false.
                if (ex.Message.ToString().StartsWith("##", StringComparison.Ordinal))
                    throw;
                else
                    return false;
            }
            return flg;
        }
        private async Task<bool> SaveToWeb()
        {
            bool flg = false;
            var MasterDetail = new CyveZo.PriceListMaster();            
            MasterDetail.PriceListId = Id;
            MasterDetail.PriceListCode = Code;
            MasterDetail.PriceListName = Name;
            MasterDetail.IncDcrPercent = IncDcrPercent;
            MasterDetail.DiscountAmount = DiscountAmount;
            MasterDetail.DiscountPercent = DiscountPercent;
            MasterDetail.IsIncr = IsIncr;
            MasterDetail.FixedPriceList = FixedPriceList;
            MasterDetail.IsActive = IsActive;
            // The list name sent is derived from Name through Util.Listname, not taken from the
            // ListName property that LoadData fills.
            MasterDetail.ListName = Util.Listname(Name);
            MasterDetail.ConsoleId = ConsoleId;
            MasterDetail.ServerId = ServerId;            
            MasterDetail.SaveMode = IsDelete ? "DELETE" : SaveMode;
            MasterDetail.UserId = UserId;
            MasterDetail.MachineName = MachineName;
            try
            {
                // Headers are reset before every call with the company database name and the
                // current software and user info.
                WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false);
                var Rslt = await WebApiHandler.SaveDataService(MasterDetail, "SavePriceListMaster", "SaveData").ConfigureAwait(false);
                // Quotes are turned into spaces and trimmed, so a reply of "TRUE" wrapped in
                // quotes becomes TRUE. The comparison is case-sensitive, so "true" counts as a
                // failure. Any other reply is thrown as the message. If that message starts with
                // "##", it reaches Save's caller; otherwise the result is false.
                Rslt = Rslt.Replace('"', ' ').Trim();
                if (Rslt != "TRUE")
                    throw new Exception(Rslt);
                else
                    flg = true;
            }
            catch (Exception ex)
            {
                if (ex.Message.ToString().StartsWith("##", StringComparison.Ordinal))
                    throw;
                else
                    return false;
            }
            return flg;

        }        
        protected override void ValidateData(string PropertyName)
        {
        }
        
    }
}
