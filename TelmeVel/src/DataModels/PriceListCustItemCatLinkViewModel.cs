/*
 * Edits one link that ties a customer and an item category to a price list. LoadDefaults fetches a
 * new code, the user's access level and the customer, item category and price lists together, or
 * takes the three lists from the caller. LoadDataForEdit reads an existing record by id and
 * switches SaveMode to UPDATE. Save checks rights for the current mode, then SaveToWeb posts the
 * three ids with the mode through WebApiHandler. The selected-item properties have no storage of
 * their own, so every change to a list or an id is followed by a manual notification for them.
 */
using TelmeVel.GeneralClasses;
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    public class PriceListCustItemCatLinkViewModel : ViewModels.ViewModelBaseClass
    {
        #region PROPERTIES
        /// <summary>
        /// The table name starts as "PriceCatLink", while the new code below is requested under
        /// "CustItemPriceLink".
        /// </summary>
        private string _TableName { get; set; } = "PriceCatLink";
        private int _Id { get; set; }
        private string _Code { get; set; }
        /// <summary>
        /// All three ids default to 1, so a new record's selections point at id 1 until they are
        /// loaded or picked.
        /// </summary>
        private int _CustomerId { get; set; } = 1;
        private int _PriceListId { get; set; } = 1;
        private int _ItemCatId { get; set; } = 1;
        private ObservableCollection<GetInv_Name_Id_ListType> _PriceLists = new ObservableCollection<GetInv_Name_Id_ListType>();
        private ObservableCollection<GetInv_Name_Id_ListType> _CustomerList = new ObservableCollection<GetInv_Name_Id_ListType>();
        private ObservableCollection<GetInv_Name_Id_ListType> _ItemCatList = new ObservableCollection<GetInv_Name_Id_ListType>();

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

        public int CustomerId { get => _CustomerId; set { _CustomerId = value; OnPropertyChanged("CustomerId"); } }
        public int PriceListId { get => _PriceListId; set { _PriceListId = value; OnPropertyChanged("PriceListId"); } }
        public int ItemCatId { get => _ItemCatId; set { _ItemCatId = value; OnPropertyChanged("ItemCatId"); } }

        public ObservableCollection<GetInv_Name_Id_ListType> PriceLists { get => _PriceLists; set { _PriceLists = value; OnPropertyChanged("PriceLists"); } }
        public ObservableCollection<GetInv_Name_Id_ListType> CustomerList { get => _CustomerList; set { _CustomerList = value; OnPropertyChanged("CustomerList"); } }
        public ObservableCollection<GetInv_Name_Id_ListType> ItemCatList { get => _ItemCatList; set { _ItemCatList = value; OnPropertyChanged("ItemCatList"); } }

        public GetInv_Name_Id_ListType SelectedPriceList
        {
            get => GetSelectedObject(PriceLists, PriceListId);
            set
            {
                PriceListId = SetSelectedObject(value);
                OnPropertyChanged("SelectedPriceList");
            }
        }
        /// <summary>
        /// The getter looks up the entry of CustomerList that matches CustomerId through
        /// GetSelectedObject; the setter stores only the id returned by SetSelectedObject and then
        /// re-announces the selection.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedCustomer
        {
            get => GetSelectedObject(CustomerList, CustomerId);
            set
            {
                CustomerId = SetSelectedObject(value);
                OnPropertyChanged("SelectedCustomer");
            }
        }
        public GetInv_Name_Id_ListType SelectedItemCat
        {
            get => GetSelectedObject(ItemCatList, ItemCatId);
            set
            {
                ItemCatId = SetSelectedObject(value);
                OnPropertyChanged("SelectedItemCat");
            }
        }
        #endregion PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// UserId and MachineName are taken from the base class's UserInfo once here; the TableName
        /// self-assignment keeps its value and raises its notification.
        /// </summary>
        public PriceListCustItemCatLinkViewModel()
        {
            ScreenName = "frmCustItemCatPriceListLink";
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            TableName = _TableName;
        }

        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// Id must be set before LoadData runs, because LoadData queries by it and may replace it
        /// with the id from the returned row.
        /// </summary>
        public async Task LoadDataForEdit(int _Id)
        {
            Id = _Id;
            await LoadData().ConfigureAwait(false);
            return;
        }

        /// <summary>
        /// Five loads run at once; results are read back by index with casts, so tasks[0] to
        /// tasks[4] must stay in the order added: code, access level, price lists, customers, item
        /// categories.
        /// </summary>
        public async Task LoadDefaults()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId("CustItemPriceLink"));
            tasks.Add(UserRgtd());
            tasks.Add(ExecuteLoadNameIdListToCollection("PriceList", 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection("Customer", 0, 0, 0, 0));
            tasks.Add(ExecuteLoadNameIdListToCollection("ICat", 0, 0, 0, 0));
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false); ;

            Code = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
            PriceLists = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[2]).Result;
            CustomerList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[3]).Result;
            ItemCatList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[4]).Result;
            // Raised after all three lists are replaced, because each selection getter reads its
            // list.
            OnPropertyChanged("SelectedCustomer");
            OnPropertyChanged("SelectedItemCat");
            OnPropertyChanged("SelectedPriceList");


            return;
        }

        /// <summary>
        /// Takes the three pick lists from the caller as the same collection instances and fetches
        /// only the new code and the access level.
        /// </summary>
        public async Task LoadDefaults(ObservableCollection<GetInv_Name_Id_ListType> _PriceLists, ObservableCollection<GetInv_Name_Id_ListType> _CustomerList, ObservableCollection<GetInv_Name_Id_ListType> _ItemCatList)
        {
            PriceLists = _PriceLists;
            CustomerList = _CustomerList;
            ItemCatList = _ItemCatList;

            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId("CustItemPriceLink"));
            tasks.Add(UserRgtd());
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false); ;

            Code = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
            OnPropertyChanged("SelectedCustomer");
            OnPropertyChanged("SelectedItemCat");
            OnPropertyChanged("SelectedPriceList");

            return;
        }
        /// <summary>
        /// Each returned row overwrites Id, CustomerId, PriceListId and ItemCatId, so the last row
        /// wins; with no rows the ids keep their defaults and SaveMode is unchanged. Exceptions are
        /// logged and not rethrown, so a failed load is not reported to the caller.
        /// </summary>
        private async Task LoadData()
        {
            try
            {
                IAsyncEnumerable<GetMastDataForViewEditType_CustItemPriceLink> items =
                       await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_CustItemPriceLink>("CustItemPriceLink", Id, 1, 24, 1).ConfigureAwait(false);

                if (items != null)
                {
                    await foreach (GetMastDataForViewEditType_CustItemPriceLink item in items)
                    {
                        // The row's ledger id fills CustomerId.
                        Id = item.CustProdCatWisePlistLinkId;
                        CustomerId = item.LedgerId;
                        PriceListId = item.PriceListId;
                        ItemCatId = item.ItemCatId;

                        // From here on Save checks update rights and SaveToWeb sends "UPDATE".
                        SaveMode = "UPDATE";
                        OnPropertyChanged("SelectedPriceList");
                        OnPropertyChanged("SelectedCustomer");
                        OnPropertyChanged("SelectedItemCat");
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
        /// The rights check uses DELETE when IsDelete is set, otherwise the current SaveMode. Only
        /// "##" messages reach the caller; other failures return false.
        /// </summary>
        public async Task<bool> Save()
        {
            // This local hides the SaveMode property and only decides which right is checked; the
            // property is left unchanged here.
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
                // "##" messages, such as the "##Insufficient Rights" thrown above, reach the
                // caller for display; any other exception makes Save return false.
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
            // Unlike Save, this writes DELETE into the SaveMode property, so it stays DELETE for
            // any later save on this instance.
            SaveMode = IsDelete ? "DELETE" : SaveMode;
            try
            {
                // The service object takes the customer id before the item category id and the
                // price list id, which is not the order of the properties above.
                Save_CustItemCatPListLinkObject SaveData
                    = new Save_CustItemCatPListLinkObject(Id, CustomerId, ItemCatId, PriceListId, SaveMode);
                // Headers are reset from this instance's company database name, SftInfo and
                // UserInfo before each call.
                GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(this.CompanyInfo.DBname, SftInfo, this.UserInfo);
                string RetVal = await GeneralClasses.WebApiHandler.SaveDataService(SaveData, "SaveCustItemCatPListLink", "SaveData", false).ConfigureAwait(false);
                // The reply has its double quotes turned into spaces and is trimmed, so a quoted
                // "0" becomes 0. Only "0" means failure; it is thrown without a "##" prefix and so
                // ends as false. Every other reply is taken as success.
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
