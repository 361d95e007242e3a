/*
 * A view model for a ledger master screen that loads, edits and saves one ledger record. The
 * constructor copies the financial year, transaction date, state, user and machine from the shared
 * CompanyInfo and UserInfo. LoadDefaults or LoadDefaultsLite then fetch a new code and the user's
 * access level, and the full version also fetches five lookup lists. LoadDataForEdit reads one
 * stored record and switches SaveMode to "UPDATE". Save checks rights for the effective mode, then
 * SaveToWeb packs the properties into a Ledger and posts it, counting only a "TRUE" reply as
 * success. The Selected* properties translate between lookup items and the stored id fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using TelmeVel.ViewModels;
using TelmeVel.GeneralClasses;

using CyveZo;

namespace TelmeVel.DataModels
{
    public class AccountingLedgerViewModel : ViewModelBaseClass
    {
        public AccountingLedgerViewModel()
        {
            this.ScreenName = "frmLedger";

            // Convert.ToInt32 turns a null code into 0 and throws FormatException on non-numeric
            // text such as "12A", which would make the constructor itself fail.
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            trndate = CompanyInfo.BooksFromDate;
            // This is the company state, used as the default for new ledgers. LoadData replaces it
            // with the record's own state, and SelectedState looks this id up in StateList.
            StateId = CompanyInfo.StateId;
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
        }

        #region ViewManipulation

        /// <summary>
        /// The id must be stored before LoadData runs, because the query reads this.LedgerId.
        /// LoadData logs and swallows its errors, so this task completes normally even when nothing
        /// was loaded.
        /// </summary>
        public async Task LoadDataForEdit(int _Id)
        {
            this.LedgerId = _Id;
            await LoadData().ConfigureAwait(false);
        }
        public async Task LoadDefaults()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId(this.TableName));       //0
            tasks.Add(UserRgtd());                                  //1

            tasks.Add(this.ExecuteLoadNameIdListToCollection("AccountHead", 0, 0, 0, 0));    //2
            tasks.Add(this.ExecuteLoadNameIdListToCollection("Godown", 0, 0, 0, 0));         //3
            tasks.Add(this.ExecuteLoadNameIdListToCollection("SurchargeLedger", 0, 0, 0, 0)); //4
            tasks.Add(this.ExecuteLoadNameIdListToCollection("ConnectedBanking", 0, 0, 0, 0));    //5
            tasks.Add(this.ExecuteLoadNameIdListToCollection("State", 0, 0, 0, 0));         //6

            // If any task faults, this await rethrows and none of the properties below are
            // assigned. Once WhenAll has finished, .Result returns at once without blocking.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            // This always writes a freshly issued code. If LoadDefaults ran after LoadDataForEdit,
            // it would replace the code of the loaded record.
            this.LedgerCode = ((Task<string>)tasks[0]).Result;
            this.UserAccessLevel = ((Task<string>)tasks[1]).Result;

            this.AccountHeadList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[2]).Result;
            this.LocationList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[3]).Result;
            this.ParentLedgerList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[4]).Result;
            this.BankingProfileList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[5]).Result;
            this.StateList = ((Task<ObservableCollection<GetInv_Name_Id_ListType>>)tasks[6]).Result;

            // The Selected* getters are computed from the lists and the id fields. Now that the
            // lists have been replaced, bound controls must re-read them to show the item matching
            // the current id, for example the default AccountHeadId of 18.
            OnPropertyChanged("SelectedAccountHead");
            OnPropertyChanged("SelectedLocation");
            OnPropertyChanged("SelectedParentLedger");
            OnPropertyChanged("SelectedBankingProfile");
            OnPropertyChanged("SelectedState");
        }
        /// <summary>
        /// Fetches only the new code and the access level. The five lookup lists stay as the empty
        /// collections from their field initialisers, so the Selected* getters search empty lists.
        /// </summary>
        public async Task LoadDefaultsLite()
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId(this.TableName));       //0
            tasks.Add(UserRgtd());                                  //1

            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            this.LedgerCode = ((Task<string>)tasks[0]).Result;
            this.UserAccessLevel = ((Task<string>)tasks[1]).Result;
        }

        //for edit
        private async Task LoadData()
        {
            try
            {
                // Requests the TableName record for the current LedgerId and receives it as an
                // async stream. The three trailing numeric arguments are passed exactly as they
                // stand.
                IAsyncEnumerable<GetMastDataForViewEditType_Ledger> __GeData = await
                    GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_Ledger>(this.TableName, this.LedgerId, 1, 24, 1).ConfigureAwait(false);

                // A null stream leaves every property, including SaveMode, as it was before the
                // call.
                if (__GeData != null)
                {
                    // Each row overwrites every field, so with several rows the last one wins.
                    // With zero rows nothing changes and SaveMode is not set to "UPDATE".
                    await foreach (var __data in __GeData)
                    {
                        this.LedgerId = Convert.ToInt32(__data.ledgerId);
                        this.LedgerCode = __data.LedgerCode;
                        this.LedgerName = __data.LedgerName;
                        this.AccountHeadId = __data.AccountHeadId;
                        this.ListName = __data.ListName;
                        this.DrOrCr = __data.DebitOrCredit;
                        // The stored opening balance goes into Amount, which SaveToWeb sends back
                        // as Amount. DrOrCr, loaded just above, records which side the balance is
                        // on.
                        this.Amount = Convert.ToDouble(__data.OpeningBalance);

                        this.ShowInTransactionVouchers = __data.ShowInTransactionVouchers;
                        this.ShowInPurchaseVch = __data.ShowInPurchaseVch;
                        this.ShowInSalesVch = __data.ShowInSalesVch;
                        this.ShowInCreditNoteVch = __data.ShowInCreditNoteVch;
                        this.ShowInDebitNoteVch = __data.ShowInDebitNoteVch;

                        this.IsSurcharge = __data.IsSurcharge;
                        // The parent ledger id and the percent are loaded whatever IsSurcharge
                        // holds. SaveToWeb zeroes both on save when IsSurcharge is false.
                        this.SurchargeParentLedger = Convert.ToInt32(__data.SurchargeParentLedger);
                        this.SurchargePercent = Convert.ToDouble(__data.SurchargePercent);

                        this.GSTIN = __data.GSTIN;
                        this.StateId = __data.StateId;
                        this.IsGSTRegistered = __data.IsGSTRegistered;
                        this.IsInterState = __data.IsInterState;
                        this.IsActive = __data.IsActive;
                        this.ConnectedBankingRegId = __data.BankingRegId;
                        this.ConnectedBankingAccNo = __data.ConnectedBankingAccNo;
                        this.GodownId = __data.GodownId;

                        this.ConsoleId = __data.ConsoleId;
                        this.ServerId = __data.ServerId;

                        this.TransationFlg = __data.TransationFlg;

                        // These display names come from the names joined to the record. The
                        // Selected* setters write the same fields when the user picks an item from
                        // a list.
                        this.SelAccountHeadName = __data.AccountHeadName;
                        this.SelLocationName = __data.GodownName;
                        this.SelParentLedgerName = __data.SurchargeParentLedgerName;
                        this.SelStateName = __data.StateName;
                        this.SelBankingProfileName = __data.BankName;


                        // Save checks rights against this mode, and SaveToWeb sends it unless
                        // IsDelete is set.
                        this.SaveMode = "UPDATE";
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so a caller of LoadDataForEdit cannot tell a failed
                // load from a successful one.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Rights are checked against the mode that SaveToWeb sends, "DELETE" when IsDelete is set.
        /// Exceptions whose message starts with "##" are meant for the user
        /// and are rethrown, and every other failure returns false. A null SaveMode fails in
        /// sm.ToString() and also ends as false.
        /// </summary>
        public async Task<bool> Save()
        {
            string sm;
            sm = IsDelete ? "DELETE" : this.SaveMode;
            bool _ret = false;
            try
            {
                
                if (Util.ValidateRights(this.UserAccessLevel, sm.ToString()))
                {
                    // SaveToWeb already turns ordinary failures into false. A "##" exception
                    // leaves it and is rethrown again by the catch below.
                    _ret = await this.SaveToWeb().ConfigureAwait(false);
                }
                else
                {
                    throw new Exception("##Insufficient Rights");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToString().StartsWith("##"))
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
            return _ret;
        }
        /// <summary>
        /// Copies the view model into a Ledger, clears the dependent voucher and surcharge values
        /// when their switches are off, and posts it. A reply of "TRUE" returns true; a "##"
        /// message is rethrown; anything else returns false.
        /// </summary>
        private async Task<bool> SaveToWeb()
        {
            bool retValue = false;
            Ledger _Saveitem = new Ledger();

            _Saveitem.ledgerId = this.LedgerId;
            _Saveitem.LedgerCode = this.LedgerCode;
            _Saveitem.LedgerName = this.LedgerName;
            _Saveitem.AccountHeadId = this.AccountHeadId;
            _Saveitem.GodownId = this.GodownId;
            _Saveitem.DrOrCr = this.DrOrCr;
            _Saveitem.trndate = this.trndate;
            _Saveitem.FinYear = this.FinYear;
            _Saveitem.Amount = this.Amount;
            _Saveitem.IsActive = this.IsActive;

            _Saveitem.StateId = this.StateId;
            _Saveitem.ConnectedBankingRegId = this.ConnectedBankingRegId;
            _Saveitem.ConnectedBankingAccNo = this.ConnectedBankingAccNo;
            _Saveitem.IsGSTRegistered = this.IsGSTRegistered;
            _Saveitem.GSTIN = this.GSTIN;
            _Saveitem.IsInterState = this.IsInterState;

            _Saveitem.ShowInTransactionVouchers = this.ShowInTransactionVouchers;
            // The four per-voucher flags are sent only while ShowInTransactionVouchers is on. For
            // example, with ShowInTransactionVouchers false and ShowInSalesVch true, false is
            // sent. The view model's own flags are left untouched.
            _Saveitem.ShowInPurchaseVch = this.ShowInTransactionVouchers ? this.ShowInPurchaseVch : false;
            _Saveitem.ShowInSalesVch = this.ShowInTransactionVouchers ? this.ShowInSalesVch : false;
            _Saveitem.ShowInCreditNoteVch = this.ShowInTransactionVouchers ? this.ShowInCreditNoteVch : false;
            _Saveitem.ShowInDebitNoteVch = this.ShowInTransactionVouchers ? this.ShowInDebitNoteVch : false;
            _Saveitem.IsSurcharge = this.IsSurcharge?this.IsSurcharge:false;
            // When IsSurcharge is false, both surcharge values are sent as 0, even if
            // SurchargePercent holds 5.0 and a parent ledger is selected.
            _Saveitem.SurchargePercent = this.IsSurcharge ? this.SurchargePercent : 0;
            _Saveitem.SurchargeParentLedger = this.IsSurcharge ? this.SurchargeParentLedger : 0;

            _Saveitem.ConsoleId = this.ConsoleId;
            _Saveitem.ServerId = this.ServerId;

            // ListName is rebuilt from the current LedgerName on every save, not taken from the
            // value LoadData read.
            _Saveitem.ListName = Util.Listname(this.LedgerName);
            // This is the same expression Save uses for its rights check, so the mode that was
            // checked is the mode that is sent.
            _Saveitem.SaveMode = this.IsDelete ? "DELETE" : this.SaveMode;
            _Saveitem.UserId = this.UserId;
            _Saveitem.MachineName = this.MachineName;

            try
            {
                // The headers are reset from the current company database name and the software
                // and user info before each save.
                WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");

                string res = await WebApiHandler.SaveDataService(_Saveitem, "SaveLedger", "SaveData", false).ConfigureAwait(false);

                // The reply may arrive JSON-quoted. Quotes become spaces and are then trimmed, so
                // "\"TRUE\"" becomes TRUE. The comparison is case-sensitive, so "true" counts as a
                // failure.
                res = res.Replace('"', ' ').Trim();
                if (res != "TRUE")
                {
                    // Any other reply becomes the exception message. Server text starting with
                    // "##" is rethrown up through Save to the caller, while other text, a null
                    // reply (which fails in Replace) and errors from SaveDataService itself all
                    // end as false.
                    throw new Exception(res);
                }
                else
                {
                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToString().StartsWith("##"))
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }

            return retValue;
        }
        #endregion

        #region PropertyBindingValidation


        /// <summary>
        /// Performs no checks, so any value assigned through a property is accepted as it is.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }

        #endregion

        #region DataProperties
        /// <summary>
        /// Used as the table key by both GetMast_NewId and GetMastDataForViewEdit.
        /// </summary>
        private string _TableName { get; set; } = "Ledger";
        private bool _TransationFlg { get; set; } = true;

        private int _LedgerId { get; set; }
        private string _LedgerCode { get; set; }
        private string _LedgerName { get; set; }

        /// <summary>
        /// This is the account head a new ledger starts with. SelectedAccountHead resolves it only
        /// after AccountHeadList has been loaded.
        /// </summary>
        private int _AccountHeadId { get; set; } = 18;
        private string _ListName { get; set; }
        /// <summary>
        /// Starting side for a new ledger; LoadData replaces it with the record's DebitOrCredit.
        /// </summary>
        private string _DrOrCr { get; set; } = "DEBIT";
        private double _Amount { get; set; }
        private int _FinYear { get; set; }
        private DateTime _trndate { get; set; }

        private bool _ShowInTransactionVouchers { get; set; }
        private bool _ShowInPurchaseVch { get; set; }
        private bool _ShowInSalesVch { get; set; }
        private bool _ShowInCreditNoteVch { get; set; }
        private bool _ShowInDebitNoteVch { get; set; }

        private bool _IsSurcharge { get; set; }
        private int _SurchargeParentLedger { get; set; }
        private double _SurchargePercent { get; set; }

        private string _GSTIN { get; set; } = "";
        private int _StateId { get; set; }
        private bool _IsGSTRegistered { get; set; } = true;

        private bool _IsInterState { get; set; }
        private bool _IsActive { get; set; } = true;
        /// <summary>
        /// Starting ids for a new ledger; SelectedBankingProfile and SelectedLocation match them
        /// against their lists.
        /// </summary>
        private int _ConnectedBankingRegId { get; set; } = 1;
        private string _ConnectedBankingAccNo { get; set; }= "";

        private int _GodownId { get; set; } = 1;

        private string _SelAccountHeadName { get; set; } = "";
        /// <summary>
        /// Starting display name for the location; LoadData replaces it with the record's
        /// GodownName.
        /// </summary>
        private string _SelLocationName { get; set; } = "NOT APPLICABLE";
        private string _SelParentLedgerName { get; set; }= "";
        private string _SelStateName { get; set; }= "";
        private string _SelBankingProfileName { get; set; }= "";

        /// <summary>
        /// Each setter stores the value and raises its own name without an equality check, so every
        /// assignment, including each one in LoadData, sends a notification.
        /// </summary>
        public int LedgerId
        {
            get
            {
                return _LedgerId;
            }
            set
            {
                _LedgerId = value;
                OnPropertyChanged("LedgerId");
            }
        }
        public string LedgerCode
        {
            get
            {
                return _LedgerCode;
            }
            set
            {
                _LedgerCode = value;
                OnPropertyChanged("LedgerCode");
            }
        }
        public string LedgerName
        {
            get
            {
                return _LedgerName;
            }
            set
            {
                _LedgerName = value;
                OnPropertyChanged("LedgerName");
            }
        }
        public int AccountHeadId
        {
            get
            {
                return _AccountHeadId;
            }
            set
            {
                _AccountHeadId = value;
                OnPropertyChanged("AccountHeadId");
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
        public string DrOrCr
        {
            get
            {
                return _DrOrCr;
            }
            set
            {
                _DrOrCr = value;
                OnPropertyChanged("DrOrCr");
            }
        }
        public double Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
                OnPropertyChanged("Amount");
            }
        }
        public int FinYear
        {
            get
            {
                return _FinYear;
            }
            set
            {
                _FinYear = value;
                OnPropertyChanged("FinYear");
            }
        }
        public DateTime trndate
        {
            get
            {
                return _trndate;
            }
            set
            {
                _trndate = value;
                OnPropertyChanged("trndate");
            }
        }
        public bool ShowInTransactionVouchers
        {
            get
            {
                return _ShowInTransactionVouchers;
            }
            set
            {
                _ShowInTransactionVouchers = value;
                OnPropertyChanged("ShowInTransactionVouchers");
            }
        }
        public bool ShowInPurchaseVch
        {
            get { return _ShowInPurchaseVch; }
            set { _ShowInPurchaseVch = value; OnPropertyChanged("ShowInPurchaseVch"); }
        }
        public bool ShowInSalesVch
        {
            get { return _ShowInSalesVch; }
            set { _ShowInSalesVch = value; OnPropertyChanged("ShowInSalesVch"); }
        }
        public bool ShowInCreditNoteVch
        {
            get { return _ShowInCreditNoteVch; }
            set { _ShowInCreditNoteVch = value; OnPropertyChanged("ShowInCreditNoteVch"); }
        }
        public bool ShowInDebitNoteVch
        {
            get { return _ShowInDebitNoteVch; }
            set { _ShowInDebitNoteVch = value; OnPropertyChanged("ShowInDebitNoteVch"); }
        }
        public bool IsSurcharge
        {
            get { return _IsSurcharge; }
            set { _IsSurcharge = value; OnPropertyChanged("IsSurcharge"); }
        }
        public int SurchargeParentLedger
        {
            get { return _SurchargeParentLedger; }
            set { _SurchargeParentLedger = value; OnPropertyChanged("SurchargeParentLedger"); }
        }
        public double SurchargePercent
        {
            get { return _SurchargePercent; }
            set { _SurchargePercent = value; OnPropertyChanged("SurchargePercent"); }
        }

        public string GSTIN
        {
            get { return _GSTIN; }
            set { _GSTIN = value; OnPropertyChanged("GSTIN"); }
        }
        public int StateId
        {
            get { return _StateId; }
            set { _StateId = value; OnPropertyChanged("StateId"); }
        }
        public bool IsGSTRegistered
        {
            get { return _IsGSTRegistered; }
            set { _IsGSTRegistered = value; OnPropertyChanged("IsGSTRegistered"); }
        }
        public bool IsInterState
        {
            get { return _IsInterState; }
            set { _IsInterState = value; OnPropertyChanged("IsInterState"); }
        }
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

        public int ConnectedBankingRegId
        {
            get { return _ConnectedBankingRegId; }
            set { _ConnectedBankingRegId = value; OnPropertyChanged("ConnectedBankingRegId"); }
        }
        public string ConnectedBankingAccNo
        {
            get { return _ConnectedBankingAccNo; }
            set { _ConnectedBankingAccNo = value; OnPropertyChanged("ConnectedBankingAccNo"); }
        }
        public int GodownId
        {
            get { return _GodownId; }
            set { _GodownId = value; OnPropertyChanged("GodownId"); }
        }

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; OnPropertyChanged("TableName"); }
        }
        public bool TransationFlg
        {
            get { return _TransationFlg; }
            set { _TransationFlg = value; OnPropertyChanged("TransationFlg"); }
        }

        public string SelAccountHeadName
        {
            get
            {
                return _SelAccountHeadName;
            }
            set { _SelAccountHeadName = value; OnPropertyChanged("SelAccountHeadName"); }
        }
        public string SelLocationName
        {
            get
            {
                return _SelLocationName;
            }
            set { _SelLocationName = value; OnPropertyChanged("SelLocationName"); }
        }
        public string SelParentLedgerName
        {
            get
            {
                return _SelParentLedgerName;
            }
            set { _SelParentLedgerName = value; OnPropertyChanged("SelParentLedgerName"); }
        }
        public string SelStateName
        {
            get
            {
                return _SelStateName;
            }
            set { _SelStateName = value; OnPropertyChanged("SelStateName"); }
        }
        public string SelBankingProfileName
        {
            get
            {
                return _SelBankingProfileName;
            }
            set { _SelBankingProfileName = value; OnPropertyChanged("SelBankingProfileName"); }
        }
        #endregion

        #region ListBinding
        /// <summary>
        /// The lists start empty and are replaced as whole instances by LoadDefaults, not cleared
        /// and refilled. That is why their setters raise change notifications.
        /// </summary>
        ObservableCollection<GetInv_Name_Id_ListType> _AccountHeadList = new ObservableCollection<GetInv_Name_Id_ListType>();
        ObservableCollection<GetInv_Name_Id_ListType> _LocationList = new ObservableCollection<GetInv_Name_Id_ListType>();
        ObservableCollection<GetInv_Name_Id_ListType> _ParentLedgerList = new ObservableCollection<GetInv_Name_Id_ListType>();
        ObservableCollection<GetInv_Name_Id_ListType> _BankingProfileList = new ObservableCollection<GetInv_Name_Id_ListType>();
        ObservableCollection<GetInv_Name_Id_ListType> _StateList = new ObservableCollection<GetInv_Name_Id_ListType>();

        public ObservableCollection<GetInv_Name_Id_ListType> AccountHeadList
        {
            get
            {
                return _AccountHeadList;
            }
            set
            {
                _AccountHeadList = value;
                OnPropertyChanged("AccountHeadList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> LocationList
        {
            get
            {
                return _LocationList;
            }
            set
            {
                _LocationList = value;
                OnPropertyChanged("LocationList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> ParentLedgerList
        {
            get
            {
                return _ParentLedgerList;
            }
            set
            {
                _ParentLedgerList = value;
                OnPropertyChanged("ParentLedgerList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> BankingProfileList
        {
            get
            {
                return _BankingProfileList;
            }
            set
            {
                _BankingProfileList = value;
                OnPropertyChanged("BankingProfileList");
            }
        }
        public ObservableCollection<GetInv_Name_Id_ListType> StateList
        {
            get
            {
                return _StateList;
            }
            set
            {
                _StateList = value;
                OnPropertyChanged("StateList");
            }
        }

        /// <summary>
        /// No selection is stored. The getter looks up AccountHeadId in AccountHeadList on every
        /// read, and the setter writes both the id and the display name. Setting AccountHeadId
        /// directly raises only "AccountHeadId", which is why LoadDefaults raises the Selected*
        /// names itself.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedAccountHead
        {
            get
            {
                return GetSelectedObject(AccountHeadList, AccountHeadId);
            }
            set
            {

                AccountHeadId = SetSelectedObject(value);
                SelAccountHeadName = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedAccountHead");
            }
        }
        public GetInv_Name_Id_ListType SelectedLocation
        {
            get
            {
                return GetSelectedObject(LocationList, GodownId);
            }
            set
            {

                GodownId = SetSelectedObject(value);
                SelLocationName = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedLocation");
            }
        }
        /// <summary>
        /// Backed by the list loaded under "SurchargeLedger". The id chosen here is sent only while
        /// IsSurcharge is true.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedParentLedger
        {
            get
            {
                return GetSelectedObject(ParentLedgerList, SurchargeParentLedger);
            }
            set
            {

                SurchargeParentLedger = SetSelectedObject(value);
                SelParentLedgerName = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedParentLedger");
            }
        }
        /// <summary>
        /// Backed by the list loaded under "ConnectedBanking", and resolved against
        /// ConnectedBankingRegId, which starts at 1.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedBankingProfile
        {
            get
            {
                return GetSelectedObject(BankingProfileList, ConnectedBankingRegId);
            }
            set
            {

                ConnectedBankingRegId = SetSelectedObject(value);
                SelBankingProfileName = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedBankingProfile");
            }
        }
        /// <summary>
        /// Resolved against StateId, which starts as the company state and becomes the record's
        /// state after LoadData.
        /// </summary>
        public GetInv_Name_Id_ListType SelectedState
        {
            get
            {
                return GetSelectedObject(StateList, StateId);
            }
            set
            {

                StateId = SetSelectedObject(value);
                SelStateName = SetSelectedObjectStr(value);
                OnPropertyChanged("SelectedState");
            }
        }

        #endregion
    }
}
