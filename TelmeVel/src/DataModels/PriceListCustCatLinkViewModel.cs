/*
 * Edits one link between a customer category and a price list. LoadDefaults fetches a new code,
 * the user's access level and the two pick lists together, or takes the lists from the caller.
 * LoadDataForEdit reads an existing record by id and switches SaveMode to UPDATE. Save checks
 * rights for the current mode and then posts the ids and mode through WebApiHandler. The
 * selected-item properties are computed from the lists and the stored ids, so they are
 * re-announced whenever either changes.
 */
using TelmeVel.GeneralClasses;
using TelmeVel.ViewModels;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    public class PriceListCustCatLinkViewModel : ViewModelBaseClass
    {
        #region PROPERTIES
        /// <summary>
        /// Private auto-properties act as backing fields for the public properties below, whose
        /// setters raise change notifications; the table name starts as "PriceCatLink".
        /// </summary>
        private string _TableName { get; set; } = "PriceCatLink";
        private int _Id { get; set; }
        private string _Code { get; set; }
        /// <summary>
        /// Both ids start at 1, so a new record's selections point at id 1 until LoadData or a
        /// Selected setter changes them.
        /// </summary>
        private int _CustomerCatId { get; set; } = 1;
        private int _PriceListId { get; set; } = 1;
        private ObservableCollection<GetInv_Name_Id_ListType> _PriceLists = new ObservableCollection<GetInv_Name_Id_ListType>();
        private ObservableCollection<GetInv_Name_Id_ListType> _CustCatList = new ObservableCollection<GetInv_Name_Id_ListType>();

        public string TableName
        {
            get => _TableName;
            set
            {
                _TableName = value;
                OnPropertyChanged("TableName");
            }
        }

        public int Id
        {
            get => _Id;
            set
            {
                _Id = value;
                OnPropertyChanged("Id");
            }
        }
        public string Code
        {
            get => _Code;
            set
            {
                _Code = value;
                OnPropertyChanged("Code");
            }
        }

        public int CustomerCatId { get => _CustomerCatId; set { _CustomerCatId = value; OnPropertyChanged("CustomerCatId"); } }
        public int PriceListId { get => _PriceListId; set { _PriceListId = value; OnPropertyChanged("PriceListId"); } }

        public ObservableCollection<GetInv_Name_Id_ListType> PriceLists { get => _PriceLists; set { _PriceLists = value; OnPropertyChanged("PriceLists"); } }
        public ObservableCollection<GetInv_Name_Id_ListType> CustCatList { get => _CustCatList; set { _CustCatList = value; OnPropertyChanged("CustCatList"); } }

        /// <summary>
        /// Has no backing field: the getter asks GetSelectedObject for the entry of PriceLists that
        /// matches PriceListId, and the setter keeps only the id that SetSelectedObject returns.
        /// Code that replaces PriceLists or PriceListId therefore raises "SelectedPriceList" by
        /// hand so bound controls read it again.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedPriceList
        {
            get => GetSelectedObject(PriceLists, PriceListId);
            set
            {
                PriceListId = SetSelectedObject(value);
                OnPropertyChanged("SelectedPriceList");
            }
        }

        public GetInv_Name_Id_ListType SelectedCustCat
        {
            get => GetSelectedObject(CustCatList, CustomerCatId);
            set
            {
                CustomerCatId = SetSelectedObject(value);
                OnPropertyChanged("SelectedCustCat");
            }
        }
        #endregion PROPERTIES

        #region CONSTRUCTORS

        public PriceListCustCatLinkViewModel()
        {
            // User id and machine name are copied from the base class's UserInfo once, at
            // construction; assigning TableName to itself keeps the value and raises its
            // notification.
            ScreenName = "frmCustCatPriceListLink";
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            TableName = _TableName;
        }

        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// Id is set first because LoadData uses it as the query key, and the returned row may then
        /// overwrite it.
        /// </summary>
        public async Task LoadDataForEdit(int _Id)
        {
            Id = _Id;
            await LoadData().ConfigureAwait(false);
            return;
        }

        /// <summary>
        /// The four loads run together; the casts below read results by position, so tasks[0] to
        /// tasks[3] must stay in the order they are added here.
        /// </summary>
        public async Task LoadDefaults()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId("PriceCatLink"));
            tasks.Add(UserRgtd());
            tasks.Add(ExecuteLoadNameIdListToCollection("PriceList", 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection("CustCat", 0, 0, 0, 0));
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            Code = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
            PriceLists = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[2]).Result;
            CustCatList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[3]).Result;
            OnPropertyChanged("SelectedPriceList");
            OnPropertyChanged("SelectedCustCat");

            return;
        }

        /// <summary>
        /// Reuses pick lists the caller has already loaded, assigning the same collection
        /// instances, and fetches only the new code and the access level.
        /// </summary>
        public async Task LoadDefaults(ObservableCollection<GetInv_Name_Id_ListType> _PriceLists, ObservableCollection<GetInv_Name_Id_ListType> _CustCatList)
        {
            PriceLists = _PriceLists;
            CustCatList = _CustCatList;

            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId("PriceCatLink"));
            tasks.Add(UserRgtd());
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false); ;

            Code = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
            OnPropertyChanged("SelectedPriceList");
            OnPropertyChanged("SelectedCustCat");

            return;
        }
        /// <summary>
        /// Each returned row overwrites Id, CustomerCatId and PriceListId, so with several rows the
        /// last one wins; with no rows nothing changes and SaveMode keeps its old value. Errors are
        /// logged and not rethrown, so a failed load looks like an empty one to the caller.
        /// </summary>
        private async Task LoadData()
        {
            try
            {
                IAsyncEnumerable<GetMastDataForViewEditType_CustCatPListLink> items =
                      await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_CustCatPListLink>("CustCatPListLink", Id, 1, 24, 1).ConfigureAwait(false);

                if (items != null)
                {
                    await foreach (GetMastDataForViewEditType_CustCatPListLink item in items)
                    {
                        Id = item.PriceLevelId;
                        CustomerCatId = item.CustCatCode;
                        PriceListId = item.PriceListId;

                        SaveMode = "UPDATE";
                        OnPropertyChanged("SelectedPriceList");
                        OnPropertyChanged("SelectedCustCat");
                    }
                }
            }

            catch (Exception Ex)
            {
                Util.ErrLogger(Ex.Message.ToString(), $"{GetType().FullName.ToString() }:{System.Reflection.MethodBase.GetCurrentMethod().Name}", true);
            }

            return;
        }

        /// <summary>
        /// Checks the user's rights for the mode that will be sent, DELETE when IsDelete is set,
        /// before calling the service. Messages starting with "##" are rethrown for the screen to
        /// show; any other error yields false.
        /// </summary>
        public async Task<bool> Save()
        {
            // Local that hides the SaveMode property and only feeds the rights check; SaveToWeb
            // works out the mode again on its own.
            string SaveMode = IsDelete ? "DELETE" : this.SaveMode;
            bool IsSavedSuccessfully = false;
            try
            {
                if (Util.ValidateRights(UserAccessLevel, SaveMode.ToString()))
                {
                    IsSavedSuccessfully = await SaveToWeb().ConfigureAwait(false);
                }
                else
                {
                    throw new Exception("##Insufficient Rights");
                }
            }
            catch (Exception Ex)
            {
                // For example, "##Insufficient Rights" from the branch above is rethrown for the
                // screen, while a failure from the service returns false.
                if (Ex.Message.ToString().Substring(0, 2) == "##")
                {
                    throw;
                }
                else
                { return false; }
            }

            return IsSavedSuccessfully;
        }

        private async Task<bool> SaveToWeb()
        {
            bool IsSavedSuccessfully = false;
            // Writes DELETE into the SaveMode property itself, so the mode stays DELETE for any
            // later save on this instance.
            SaveMode = IsDelete ? "DELETE" : SaveMode;
            try
            {
                Save_CustCatPListLinkObject SaveData
                    = new Save_CustCatPListLinkObject(Id, CustomerCatId, PriceListId, SaveMode);
                GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(this.CompanyInfo.DBname, SftInfo, this.UserInfo);
                string RetVal = await WebApiHandler.SaveDataService(SaveData, "SaveCustCatPListLink", "SaveData", false).ConfigureAwait(false);
                // Double quotes become spaces and the text is trimmed, so a quoted "0" reply
                // becomes 0. Only "0" is a failure: it is thrown and, lacking the "##" prefix,
                // ends as false. Any other reply counts as success.
                RetVal = RetVal.Replace('"', ' ').Trim();
                if (RetVal == "0")
                {
                    throw new Exception(RetVal);
                }
                else
                {
                    IsSavedSuccessfully = true;
                }
            }
            catch (Exception Ex)
            {
                if (Ex.Message.ToString().Substring(0, 2) == "##")
                {
                    throw;
                }
                else
                { return false; }
            }

            return IsSavedSuccessfully;
        }

        /// <summary>
        /// No per-property validation is done for this record.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        { }
        #endregion METHODS
    }
}
