/*
 * Holds one ledger record for a customer, supplier or employee screen as a bindable view model,
 * together with the id-name lists that feed its pickers. Nearly every stored property carries an
 * ObjectPropertyAttributes that pairs it with an @-prefixed parameter name and a SqlDbType. A
 * constructor stamps company and user context. LoadDefaults or LoadDefaultsLite then fetch a new
 * ledger code, the user's access level and the lists for the current ScreenName, while
 * LoadDataForEdit copies one stored master row onto the properties and switches SaveMode to
 * UPDATE. The Selected* properties convert between list items and the stored ids or series
 * strings, so the lists must be loaded before those getters can resolve a choice.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using CyveZo;
namespace TelmeVel.DataModels
{
    /// <summary>
    /// Members assigned here but not declared in this class, such as ScreenName, ObjectName,
    /// SaveMode, UserId, UserAccessLevel, EditableFlg and OnPropertyChanged, come from
    /// ViewModelBaseClass.
    /// </summary>
    public class LedgersViewModel : ViewModels.ViewModelBaseClass
    {
        #region DbProcName
        /// <summary>
        /// The getter returns the same literal that the attribute carries, so changing one string
        /// without the other leaves them disagreeing.
        /// </summary>
        [ObjectPropertyAttributes("SaveLedgerDetail")]
        public string DbProcName
        {
            get
            {
                return "SaveLedgerDetail";
            }
        }
        #endregion

        #region object [with Db ProcParam name mapping]

        /// <summary>
        /// Key of the ledger row. It is 0 on a fresh object, is seeded by the int constructor and
        /// by LoadDataForEdit, and is overwritten again from the row's own id in each LoadData*
        /// method.
        /// </summary>
        private int _ledgerId = 0;
        /// <summary>
        /// The parameter name is a literal inside the attribute and is separate from nameof(...) in
        /// the setter, so renaming a property does not rename its parameter.
        /// </summary>
        [ObjectPropertyAttributes("@ledgerId", System.Data.SqlDbType.Int)]
        public int ledgerId
        {
            get => _ledgerId;
            // Setters store the value and then notify, with no equality check, so assigning the
            // value a property already holds still raises PropertyChanged.
            set { _ledgerId = value; OnPropertyChanged(nameof(ledgerId)); }
        }

        private string _LedgerCode = string.Empty;
        [ObjectPropertyAttributes("@LedgerCode", System.Data.SqlDbType.NVarChar)]
        public string LedgerCode
        {
            get => _LedgerCode;
            set { _LedgerCode = value; OnPropertyChanged(nameof(LedgerCode)); }
        }

        /// <summary>
        /// ListName is computed from this value on every read, but this setter raises only
        /// LedgerName. Bindings on ListName therefore refresh only when ListName itself is
        /// assigned.
        /// </summary>
        private string _LedgerName = string.Empty;
        [ObjectPropertyAttributes("@LedgerName", System.Data.SqlDbType.NVarChar)]
        public string LedgerName
        {
            get => _LedgerName;
            set
            {
                _LedgerName = value;
                OnPropertyChanged(nameof(LedgerName));
            }
        }

        private string _LedgerShortName = string.Empty;
        [ObjectPropertyAttributes("@LedgerShortName", System.Data.SqlDbType.NVarChar)]
        public string LedgerShortName
        {
            get => _LedgerShortName;
            set { _LedgerShortName = value; OnPropertyChanged(nameof(LedgerShortName)); }
        }

        private string _LedgerThirdPartyName = string.Empty;
        [ObjectPropertyAttributes("@LedgerThirdPartyName", System.Data.SqlDbType.NVarChar)]
        public string LedgerThirdPartyName
        {
            get => _LedgerThirdPartyName;
            set
            {
                _LedgerThirdPartyName = value;
                OnPropertyChanged(nameof(LedgerThirdPartyName));
            }
        }

        /// <summary>
        /// Starts at 10 rather than 0, so SelectedAccountHead looks up id 10 in the AccountHead
        /// list until a choice is made.
        /// </summary>
        private int _AccountHeadId = 10;
        [ObjectPropertyAttributes("@AccountHeadId", System.Data.SqlDbType.Int)]
        public int AccountHeadId
        {
            get => _AccountHeadId;
            set
            {
                _AccountHeadId = value;
                OnPropertyChanged(nameof(AccountHeadId));
            }
        }

        private string _Add1 = string.Empty;
        [ObjectPropertyAttributes("@Add1", System.Data.SqlDbType.NVarChar)]
        public string Add1
        {
            get => _Add1;
            set { _Add1 = value; OnPropertyChanged(nameof(Add1)); }
        }

        private string _Add2 = string.Empty;
        [ObjectPropertyAttributes("@Add2", System.Data.SqlDbType.NVarChar)]
        public string Add2
        {
            get => _Add2;
            set { _Add2 = value; OnPropertyChanged(nameof(Add2)); }
        }

        private string _Add3 = string.Empty;
        [ObjectPropertyAttributes("@Add3", System.Data.SqlDbType.NVarChar)]
        public string Add3
        {
            get => _Add3;
            set { _Add3 = value; OnPropertyChanged(nameof(Add3)); }
        }

        private string _Add4 = string.Empty;
        [ObjectPropertyAttributes("@Add4", System.Data.SqlDbType.NVarChar)]
        public string Add4
        {
            get => _Add4;
            set { _Add4 = value; OnPropertyChanged(nameof(Add4)); }
        }

        private string _LandMark = string.Empty;
        [ObjectPropertyAttributes("@LandMark", System.Data.SqlDbType.NVarChar)]
        public string LandMark
        {
            get => _LandMark;
            set { _LandMark = value; OnPropertyChanged(nameof(LandMark)); }
        }

        private string _PinCode = string.Empty;
        [ObjectPropertyAttributes("@PinCode", System.Data.SqlDbType.NVarChar)]
        public string PinCode
        {
            get => _PinCode;
            set { _PinCode = value; OnPropertyChanged(nameof(PinCode)); }
        }

        private string _ContPerson = string.Empty;
        [ObjectPropertyAttributes("@ContPerson", System.Data.SqlDbType.NVarChar)]
        public string ContPerson
        {
            get => _ContPerson;
            set { _ContPerson = value; OnPropertyChanged(nameof(ContPerson)); }
        }

        private string _Mobile = string.Empty;
        [ObjectPropertyAttributes("@Mobile", System.Data.SqlDbType.NVarChar)]
        public string Mobile
        {
            get => _Mobile;
            set { _Mobile = value; OnPropertyChanged(nameof(Mobile)); }
        }

        private string _Phone = string.Empty;
        [ObjectPropertyAttributes("@Phone", System.Data.SqlDbType.NVarChar)]
        public string Phone
        {
            get => _Phone;
            set { _Phone = value; OnPropertyChanged(nameof(Phone)); }
        }

        private string _EmailId = string.Empty;
        [ObjectPropertyAttributes("@EmailId", System.Data.SqlDbType.NVarChar)]
        public string EmailId
        {
            get => _EmailId;
            set { _EmailId = value; OnPropertyChanged(nameof(EmailId)); }
        }

        private string _TinNo = string.Empty;
        [ObjectPropertyAttributes("@TinNo", System.Data.SqlDbType.NVarChar)]
        public string TinNo
        {
            get => _TinNo;
            set { _TinNo = value; OnPropertyChanged(nameof(TinNo)); }
        }

        private string _FoodLicNo = string.Empty;
        [ObjectPropertyAttributes("@FoodLicNo", System.Data.SqlDbType.NVarChar)]
        public string FoodLicNo
        {
            get => _FoodLicNo;
            set { _FoodLicNo = value; OnPropertyChanged(nameof(FoodLicNo)); }
        }

        private string _DrugLicNo = string.Empty;
        [ObjectPropertyAttributes("@DrugLicNo", System.Data.SqlDbType.NVarChar)]
        public string DrugLicNo
        {
            get => _DrugLicNo;
            set { _DrugLicNo = value; OnPropertyChanged(nameof(DrugLicNo)); }
        }

        private string _PanNo = string.Empty;
        [ObjectPropertyAttributes("@PanNo", System.Data.SqlDbType.NVarChar)]
        public string PanNo
        {
            get => _PanNo;
            set { _PanNo = value; OnPropertyChanged(nameof(PanNo)); }
        }

        private string _CstNo = string.Empty;
        [ObjectPropertyAttributes("@CstNo", System.Data.SqlDbType.NVarChar)]
        public string CstNo
        {
            get => _CstNo;
            set { _CstNo = value; OnPropertyChanged(nameof(CstNo)); }
        }

        private string _PrivilageCardCode = string.Empty;
        [ObjectPropertyAttributes("@PrivilageCardCode", System.Data.SqlDbType.NVarChar)]
        public string PrivilageCardCode
        {
            get => _PrivilageCardCode;
            set { _PrivilageCardCode = value; OnPropertyChanged(nameof(PrivilageCardCode)); }
        }

        /// <summary>
        /// CustCatID, CustGroupID, AreaId, RouteID and EmplCatId all start at 1. Their Selected*
        /// getters therefore look up id 1 in freshly loaded lists before the user picks anything.
        /// </summary>
        private int _CustCatID = 1;
        [ObjectPropertyAttributes("@CustCatID", System.Data.SqlDbType.Int)]
        public int CustCatID
        {
            get => _CustCatID;
            set { _CustCatID = value; OnPropertyChanged(nameof(CustCatID)); }
        }

        private int _CustGroupID = 1;
        [ObjectPropertyAttributes("@CustGroupID", System.Data.SqlDbType.Int)]
        public int CustGroupID
        {
            get => _CustGroupID;
            set { _CustGroupID = value; OnPropertyChanged(nameof(CustGroupID)); }
        }

        private int _AreaId = 1;
        [ObjectPropertyAttributes("@AreaId", System.Data.SqlDbType.Int)]
        public int AreaId
        {
            get => _AreaId;
            set { _AreaId = value; OnPropertyChanged(nameof(AreaId)); }
        }

        private int _RouteID = 1;
        [ObjectPropertyAttributes("@RouteID", System.Data.SqlDbType.Int)]
        public int RouteID
        {
            get => _RouteID;
            set { _RouteID = value; OnPropertyChanged(nameof(RouteID)); }
        }

        private int _EmplCatId = 1;
        [ObjectPropertyAttributes("@EmplCatId", System.Data.SqlDbType.Int)]
        public int EmplCatId
        {
            get => _EmplCatId;
            set { _EmplCatId = value; OnPropertyChanged(nameof(EmplCatId)); }
        }

        private double _BillWiseCreditLimit = 0.0;
        [ObjectPropertyAttributes("@BillWiseCreditLimit", System.Data.SqlDbType.Decimal)]
        public double BillWiseCreditLimit
        {
            get => _BillWiseCreditLimit;
            set
            {
                _BillWiseCreditLimit = value;
                OnPropertyChanged(nameof(BillWiseCreditLimit));
            }
        }

        private double _BillWiseCreditDays = 0.0;
        [ObjectPropertyAttributes("@BillWiseCreditDays", System.Data.SqlDbType.Decimal)]
        public double BillWiseCreditDays
        {
            get => _BillWiseCreditDays;
            set
            {
                _BillWiseCreditDays = value;
                OnPropertyChanged(nameof(BillWiseCreditDays));
            }
        }

        private double _OverallCreditLimit = 0.0;
        [ObjectPropertyAttributes("@OverallCreditLimit", System.Data.SqlDbType.Decimal)]
        public double OverallCreditLimit
        {
            get => _OverallCreditLimit;
            set
            {
                _OverallCreditLimit = value;
                OnPropertyChanged(nameof(OverallCreditLimit));
            }
        }

        /// <summary>
        /// Whole-number limit with a default of 0. The load methods assign the row value to it
        /// without conversion.
        /// </summary>
        private int _MaxNoOfPendingBills = 0;
        [ObjectPropertyAttributes("@MaxNoOfPendingBills", System.Data.SqlDbType.Int)]
        public int MaxNoOfPendingBills
        {
            get => _MaxNoOfPendingBills;
            set
            {
                _MaxNoOfPendingBills = value;
                OnPropertyChanged(nameof(MaxNoOfPendingBills));
            }
        }

        private bool _SeriesWiseBlocking = false;
        [ObjectPropertyAttributes("@SeriesWiseBlocking", System.Data.SqlDbType.Bit)]
        public bool SeriesWiseBlocking
        {
            get => _SeriesWiseBlocking;
            set
            {
                _SeriesWiseBlocking = value;
                OnPropertyChanged(nameof(SeriesWiseBlocking));
            }
        }

        /// <summary>
        /// IsActive starts true, as does IsCustomer further down. The other flags start false,
        /// either explicitly or by the bool default.
        /// </summary>
        private bool _IsActive = true;
        [ObjectPropertyAttributes("@IsActive", System.Data.SqlDbType.Bit)]
        public bool IsActive
        {
            get => _IsActive;
            set { _IsActive = value; OnPropertyChanged(nameof(IsActive)); }
        }

        private bool _IsInterState = false;
        [ObjectPropertyAttributes("@IsInterState", System.Data.SqlDbType.Bit)]
        public bool IsInterState
        {
            get => _IsInterState;
            set
            {
                _IsInterState = value;
                OnPropertyChanged(nameof(IsInterState));
            }
        }

        private bool _IsSpecial = false;
        [ObjectPropertyAttributes("@IsSpecial", System.Data.SqlDbType.Bit)]
        public bool IsSpecial
        {
            get => _IsSpecial;
            set
            {
                _IsSpecial = value;
                OnPropertyChanged(nameof(IsSpecial));
            }
        }

        /// <summary>
        /// Has no initializer, so it is false by the bool default. IsForm45 below works the same
        /// way.
        /// </summary>
        private bool _IsVatOnMrp;
        [ObjectPropertyAttributes("@IsVatOnMrp", System.Data.SqlDbType.Bit)]
        public bool IsVatOnMrp
        {
            get => _IsVatOnMrp;
            set { _IsVatOnMrp = value; OnPropertyChanged(nameof(IsVatOnMrp)); }
        }

        private bool _IsForm45;
        [ObjectPropertyAttributes("@IsForm45", System.Data.SqlDbType.Bit)]
        public bool IsForm45
        {
            get => _IsForm45;
            set { _IsForm45 = value; OnPropertyChanged(nameof(IsForm45)); }
        }

        private bool _IsTaxExempted = false;
        [ObjectPropertyAttributes("@IsTaxExempted", System.Data.SqlDbType.Bit)]
        public bool IsTaxExempted
        {
            get => _IsTaxExempted;
            set { _IsTaxExempted = value; OnPropertyChanged(nameof(IsTaxExempted)); }
        }

        /// <summary>
        /// _ListName is written by the setter, but the getter ignores it and derives the value from
        /// LedgerName through Util.Listname on each read.
        /// </summary>
        private string _ListName = string.Empty;
        [ObjectPropertyAttributes("@ListName", System.Data.SqlDbType.NVarChar)]
        public string ListName
        {
            // Because the value is recomputed, it follows LedgerName even after ListName has been
            // assigned from a loaded row.
            get => Util.Listname(LedgerName);
            set
            {
                _ListName = value;
                OnPropertyChanged(nameof(ListName));
            }
        }

        /// <summary>
        /// The LoadDefaultsFor* methods set IsCustomer, IsSupplier and IsEmployee together, so
        /// exactly one of the three is true after defaults load. IsBranch is left untouched by
        /// them.
        /// </summary>
        private bool _IsCustomer = true;
        [ObjectPropertyAttributes("@IsCustomer", System.Data.SqlDbType.Bit)]
        public bool IsCustomer
        {
            get => _IsCustomer;
            set { _IsCustomer = value; OnPropertyChanged(nameof(IsCustomer)); }
        }

        private bool _IsSupplier;
        [ObjectPropertyAttributes("@IsSupplier", System.Data.SqlDbType.Bit)]
        public bool IsSupplier
        {
            get => _IsSupplier;
            set { _IsSupplier = value; OnPropertyChanged(nameof(IsSupplier)); }
        }

        private bool _IsEmployee;
        [ObjectPropertyAttributes("@IsEmployee", System.Data.SqlDbType.Bit)]
        public bool IsEmployee
        {
            get => _IsEmployee;
            set { _IsEmployee = value; OnPropertyChanged(nameof(IsEmployee)); }
        }

        private bool _IsBranch;
        [ObjectPropertyAttributes("@IsBranch", System.Data.SqlDbType.Bit)]
        public bool IsBranch
        {
            get => _IsBranch;
            set { _IsBranch = value; OnPropertyChanged(nameof(IsBranch)); }
        }
        /// <summary>
        /// Backs the StateName property declared further down. That property carries no parameter
        /// attribute.
        /// </summary>
        private string _StateName = string.Empty;

        /// <summary>
        /// CustCatName, CustGroupName, AreaName, RouteName and EmplCatName hold the names read from
        /// a loaded row. Choosing through the Selected* setters changes only the ids and Sel*
        /// strings, not these names.
        /// </summary>
        private string _CustCatName = string.Empty;
        [ObjectPropertyAttributes("@CustCatName", System.Data.SqlDbType.NVarChar)]
        public string CustCatName
        {
            get => _CustCatName;
            set { _CustCatName = value; OnPropertyChanged(nameof(CustCatName)); }
        }

        private string _CustGroupName = string.Empty;
        [ObjectPropertyAttributes("@CustGroupName", System.Data.SqlDbType.NVarChar)]
        public string CustGroupName
        {
            get => _CustGroupName;
            set { _CustGroupName = value; OnPropertyChanged(nameof(CustGroupName)); }
        }

        private string _AreaName = string.Empty;
        [ObjectPropertyAttributes("@AreaName", System.Data.SqlDbType.NVarChar)]
        public string AreaName
        {
            get => _AreaName;
            set { _AreaName = value; OnPropertyChanged(nameof(AreaName)); }
        }

        private string _RouteName = string.Empty;
        [ObjectPropertyAttributes("@RouteName", System.Data.SqlDbType.NVarChar)]
        public string RouteName
        {
            get => _RouteName;
            set { _RouteName = value; OnPropertyChanged(nameof(RouteName)); }
        }

        private string _EmplCatName = string.Empty;
        [ObjectPropertyAttributes("@EmplCatName", System.Data.SqlDbType.NVarChar)]
        public string EmplCatName
        {
            get => _EmplCatName;
            set { _EmplCatName = value; OnPropertyChanged(nameof(EmplCatName)); }
        }

        private string _PartyBankName = string.Empty;
        [ObjectPropertyAttributes("@PartyBankName", System.Data.SqlDbType.NVarChar)]
        public string PartyBankName
        {
            get => _PartyBankName;
            set { _PartyBankName = value; OnPropertyChanged(nameof(PartyBankName)); }
        }

        private string _PartyBankIFSC = string.Empty;
        [ObjectPropertyAttributes("@PartyBankIFSC", System.Data.SqlDbType.NVarChar)]
        public string PartyBankIFSC
        {
            get => _PartyBankIFSC;
            set { _PartyBankIFSC = value; OnPropertyChanged(nameof(PartyBankIFSC)); }
        }

        private string _PartyBankAccNo = string.Empty;
        [ObjectPropertyAttributes("@PartyBankAccNo", System.Data.SqlDbType.NVarChar)]
        public string PartyBankAccNo
        {
            get => _PartyBankAccNo;
            set { _PartyBankAccNo = value; OnPropertyChanged(nameof(PartyBankAccNo)); }
        }

        /// <summary>
        /// Stores series by text rather than by id. SelectedSalesSeries reads and writes this
        /// string, and PurchaseBillSeries pairs with SelectedPurchaseSeries in the same way.
        /// </summary>
        private string _SalesBillSeries = string.Empty;
        [ObjectPropertyAttributes("@SalesBillSeries", System.Data.SqlDbType.NVarChar)]
        public string SalesBillSeries
        {
            get => _SalesBillSeries;
            set { _SalesBillSeries = value; OnPropertyChanged(nameof(SalesBillSeries)); }
        }

        private string _PurchaseBillSeries = string.Empty;
        [ObjectPropertyAttributes("@PurchaseBillSeries", System.Data.SqlDbType.NVarChar)]
        public string PurchaseBillSeries
        {
            get => _PurchaseBillSeries;
            set { _PurchaseBillSeries = value; OnPropertyChanged(nameof(PurchaseBillSeries)); }
        }

        /// <summary>
        /// Every constructor overwrites this with CompanyInfo.FinYrCd converted to int.
        /// </summary>
        private int _FinYear = 0;
        [ObjectPropertyAttributes("@FinYear", System.Data.SqlDbType.Int)]
        public int FinYear
        {
            get => _FinYear;
            set { _FinYear = value; OnPropertyChanged(nameof(FinYear)); }
        }

        /// <summary>
        /// Starts at the current time, but every constructor replaces it with
        /// CompanyInfo.BooksFromDate.
        /// </summary>
        private DateTime _trndate = System.DateTime.Now;
        [ObjectPropertyAttributes("@trndate", System.Data.SqlDbType.DateTime)]
        public DateTime trndate
        {
            get => _trndate;
            set { _trndate = value; OnPropertyChanged(nameof(trndate)); }
        }

        /// <summary>
        /// Filled from the row's DebitOrCredit column in the customer and supplier loaders.
        /// </summary>
        private string _DrOrCr = string.Empty;
        [ObjectPropertyAttributes("@DrOrCr", System.Data.SqlDbType.NVarChar)]
        public string DrOrCr
        {
            get => _DrOrCr;
            set { _DrOrCr = value; OnPropertyChanged(nameof(DrOrCr)); }
        }

        private double _OpeningBalance = 0.0;
        [ObjectPropertyAttributes("@OpeningBalance", System.Data.SqlDbType.Decimal)]
        public double OpeningBalance
        {
            get => _OpeningBalance;
            set
            {
                _OpeningBalance = value;
                OnPropertyChanged(nameof(OpeningBalance));
            }
        }

        private string _GSTIN = string.Empty;
        [ObjectPropertyAttributes("@GSTIN", System.Data.SqlDbType.NVarChar)]
        public string GSTIN
        {
            get => _GSTIN;
            set { _GSTIN = value; OnPropertyChanged(nameof(GSTIN)); }
        }

        private int _StateId = 1;
        [ObjectPropertyAttributes("@StateId", System.Data.SqlDbType.Int)]
        public int StateId
        {
            get => _StateId;
            set { _StateId = value; OnPropertyChanged(nameof(StateId)); }
        }

        /// <summary>
        /// Also raises IsUnRegistered, because that property is computed as the negation of this
        /// one and has no field of its own.
        /// </summary>
        private bool _IsGSTRegistered = false;
        [ObjectPropertyAttributes("@IsGSTRegistered", System.Data.SqlDbType.Bit)]
        public bool IsGSTRegistered
        {
            get => _IsGSTRegistered;
            set
            {
                _IsGSTRegistered = value;
                OnPropertyChanged(nameof(IsGSTRegistered));
                // Without this call, a bound control showing the unregistered state would keep its
                // old value after IsGSTRegistered changes.
                OnPropertyChanged(nameof(IsUnRegistered));
            }
        }

        private bool _UpdateOutStanding = false;
        [ObjectPropertyAttributes("@UpdateOutStanding", System.Data.SqlDbType.Bit)]
        public bool UpdateOutStanding
        {
            get => _UpdateOutStanding;
            set
            {
                _UpdateOutStanding = value;
                OnPropertyChanged(nameof(UpdateOutStanding));
            }
        }

        /// <summary>
        /// Filled from loaded rows alongside the inherited ConsoleId and ServerId.
        /// </summary>
        private int _ConsoleClientId = 0;
        [ObjectPropertyAttributes("@ConsoleClientId", System.Data.SqlDbType.Int)]
        public int ConsoleClientId
        {
            get => _ConsoleClientId;
            set
            {
                _ConsoleClientId = value;
                OnPropertyChanged(nameof(ConsoleClientId));
            }
        }

        /// <summary>
        /// Carries no ObjectPropertyAttributes, unlike the stored fields above, and has no
        /// JsonIgnore, so it stays in serialised output.
        /// </summary>
        private bool _DelayedLoad = false;
        public bool DelayedLoad
        {
            get => _DelayedLoad;
            set { _DelayedLoad = value; OnPropertyChanged(nameof(DelayedLoad)); }
        }


        //==============================Lists ======================================================
        #region Lists

        private string _SelArea { get; set; } = "";
        /// <summary>
        /// The Sel* strings hold the text of the current choice. The Selected* setters write them
        /// through SetSelectedObjectStr, and LoadDataCustomer copies them from the row's name
        /// columns. Their backing members are private auto-properties rather than fields.
        /// </summary>
        public string SelArea
        {
            get => _SelArea;
            set { _SelArea = value; OnPropertyChanged(nameof(SelArea)); }
        }

        private string _SelRoute { get; set; } = "";
        public string SelRoute
        {
            get => _SelRoute;
            set { _SelRoute = value; OnPropertyChanged(nameof(SelRoute)); }
        }

        private string _SelCustomerCat { get; set; } = "";
        public string SelCustomerCat
        {
            get => _SelCustomerCat;
            set { _SelCustomerCat = value; OnPropertyChanged(nameof(SelCustomerCat)); }
        }

        private string _SelCustomerGrp { get; set; } = "";
        public string SelCustomerGrp
        {
            get => _SelCustomerGrp;
            set { _SelCustomerGrp = value; OnPropertyChanged(nameof(SelCustomerGrp)); }
        }

        private string _SelState { get; set; } = "";
        public string SelState
        {
            get => _SelState;
            set { _SelState = value; OnPropertyChanged(nameof(SelState)); }
        }

        /// <summary>
        /// The lists are JsonIgnore'd, so a serialised object carries the ids and Sel* texts but no
        /// picker contents. Each list starts empty, so the Selected* getters search an empty list
        /// until a load replaces it.
        /// </summary>
        private NameIdListObjList _Area = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList Area
        {
            get => _Area;
            set { _Area = value; OnPropertyChanged(nameof(Area)); }
        }

        /// <summary>
        /// Replacing the list raises only Route, not SelectedRoute. Callers that swap a list raise
        /// the matching Selected* property themselves.
        /// </summary>
        private NameIdListObjList _Route = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList Route
        {
            get => _Route;
            set
            {
                _Route = value;
                OnPropertyChanged(nameof(Route));
            }
        }

        private NameIdListObjList _CustomerCat = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList CustomerCat
        {
            get => _CustomerCat;
            set
            {
                _CustomerCat = value;
                OnPropertyChanged(nameof(CustomerCat));
            }
        }

        private NameIdListObjList _CustomerGrp = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList CustomerGrp
        {
            get => _CustomerGrp;
            set
            {
                _CustomerGrp = value;
                OnPropertyChanged(nameof(CustomerGrp));
            }
        }

        private NameIdListObjList _State = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList State
        {
            get => _State;
            set { _State = value; OnPropertyChanged(nameof(State)); }
        }

        private NameIdListObjList _EmplCategory = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList EmplCategory
        {
            get => _EmplCategory;
            set
            {
                _EmplCategory = value;
                OnPropertyChanged(nameof(EmplCategory));
            }
        }

        /// <summary>
        /// Only SelectedAccountHead reads this list. None of the loaders in this class assigns it.
        /// </summary>
        private NameIdListObjList _AccountHead = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList AccountHead
        {
            get => _AccountHead;
            set
            {
                _AccountHead = value;
                OnPropertyChanged(nameof(AccountHead));
            }
        }

        /// <summary>
        /// The two series lists are matched by string against SalesBillSeries and
        /// PurchaseBillSeries rather than by an int id.
        /// </summary>
        private NameIdListObjList _SalesSeriesList = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList SalesSeriesList
        {
            get => _SalesSeriesList;
            set
            {
                _SalesSeriesList = value;
                OnPropertyChanged(nameof(SalesSeriesList));
            }
        }

        private NameIdListObjList _PurchaseSeriesList = new NameIdListObjList();
        [JsonIgnore]
        public NameIdListObjList PurchaseSeriesList
        {
            get => _PurchaseSeriesList;
            set
            {
                _PurchaseSeriesList = value;
                OnPropertyChanged(nameof(PurchaseSeriesList));
            }
        }

        #endregion Lists

        /// <summary>
        /// Recomputed on each read by passing Area and the current AreaId to the base
        /// GetSelectedObject. The setter writes both the id and the text of the chosen item, so
        /// AreaId and SelArea change together and each raises its own notification.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedArea
        {
            get => GetSelectedObject(Area, AreaId);
            set
            {
                AreaId = SetSelectedObject(value);
                SelArea = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedArea));
            }
        }

        /// <summary>
        /// Same pairing as SelectedArea, using Route, RouteID and SelRoute.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedRoute
        {
            get => GetSelectedObject(Route, RouteID);
            set
            {
                RouteID = SetSelectedObject(value);
                SelRoute = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedRoute));
            }
        }

        /// <summary>
        /// Same pairing, using CustomerCat, CustCatID and SelCustomerCat.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedCustomerCat
        {
            get => GetSelectedObject(CustomerCat, CustCatID);
            set
            {
                CustCatID = SetSelectedObject(value);
                SelCustomerCat = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedCustomerCat));
            }
        }

        /// <summary>
        /// Same pairing, using CustomerGrp, CustGroupID and SelCustomerGrp.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedCustomerGrp
        {
            get => GetSelectedObject(CustomerGrp, CustGroupID);
            set
            {
                CustGroupID = SetSelectedObject(value);
                SelCustomerGrp = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedCustomerGrp));
            }
        }

        /// <summary>
        /// Same pairing, using State, StateId and SelState. The constructors seed StateId from the
        /// company, so a new record resolves to the company's state once State is loaded.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedState
        {
            get => GetSelectedObject(State, StateId);
            set
            {
                StateId = SetSelectedObject(value);
                SelState = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedState));
            }
        }

        /// <summary>
        /// Updates only EmplCatId. There is no Sel* string for the employee category, and
        /// EmplCatName keeps whatever a loaded row put there.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedEmplCategory
        {
            get => GetSelectedObject(EmplCategory, EmplCatId);
            set
            {
                EmplCatId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedEmplCategory));
            }
        }

        /// <summary>
        /// Updates only AccountHeadId, with no text counterpart.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedAccountHead
        {
            get => GetSelectedObject(AccountHead, AccountHeadId);
            set
            {
                AccountHeadId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedAccountHead));
            }
        }

        /// <summary>
        /// Selection is keyed by text. The getter matches SalesBillSeries against SalesSeriesList,
        /// and the setter writes the string that SetSelectedObjectStr yields straight into
        /// SalesBillSeries.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedSalesSeries
        {
            get => GetSelectedObject(SalesSeriesList, SalesBillSeries);
            set
            {
                SalesBillSeries = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedSalesSeries));
            }
        }

        /// <summary>
        /// Same text-keyed pairing as SelectedSalesSeries, using PurchaseSeriesList and
        /// PurchaseBillSeries.
        /// </summary>
        [JsonIgnore]
        public NameIdListObj SelectedPurchaseSeries
        {
            get => GetSelectedObject(PurchaseSeriesList, PurchaseBillSeries);
            set
            {
                PurchaseBillSeries = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedPurchaseSeries));
            }
        }

        /// <summary>
        /// Filled only from loaded rows. Choosing a state through SelectedState updates StateId and
        /// SelState but not this property.
        /// </summary>
        public string StateName
        {
            get => _StateName;
            set { _StateName = value; OnPropertyChanged(nameof(StateName)); }
        }

        /// <summary>
        /// Trace of setting true: IsGSTRegistered is set to false, its setter raises both names,
        /// and the two calls below raise them again, so each notification fires twice per
        /// assignment. JsonIgnore keeps this derived value out of serialised output.
        /// </summary>
        [JsonIgnore]
        public bool IsUnRegistered
        {
            get => !IsGSTRegistered;
            set
            {
                IsGSTRegistered = !value;
                OnPropertyChanged(nameof(IsGSTRegistered));
                OnPropertyChanged(nameof(IsUnRegistered));
            }
        }



        /// <summary>
        /// Starts true. Loaded rows set both this property and the inherited EditableFlg from the
        /// same TransationFlg column.
        /// </summary>
        private bool _TransationFlg = true;
        [JsonIgnore]
        public bool TransationFlg
        {
            get => _TransationFlg;
            set { _TransationFlg = value; OnPropertyChanged(nameof(TransationFlg)); }
        }

        #endregion object [with Db ProcParam name mapping]

        /// <summary>
        /// Only LoadDefaultsLite passes this value, to request a new code. The per-role default
        /// loaders pass literal table names instead.
        /// </summary>
        private string TableName { get; set; } = "Ledger";

        #region Constructor

        /// <summary>
        /// Constructor for a new record. It stamps screen and user context, the financial year, the
        /// books-from date and the company's state, and it does not assign SaveMode or ledgerId.
        /// Unlike the other two constructors, it reads CompanyInfo.StateId directly instead of
        /// converting CompanyInfo.State.
        /// </summary>
        public LedgersViewModel(string _ScreenName)
        {
            ScreenName = _ScreenName;
            ObjectName = "SaveLedgerDetailObj";
            // Convert.ToInt32 throws if the year code cannot be converted, so a malformed company
            // setting fails construction.
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            trndate = CompanyInfo.BooksFromDate;
            StateId = CompanyInfo.StateId;
        }
        /// <summary>
        /// Sets SaveMode to UPDATE up front but assigns no ledgerId, so the key stays 0 until
        /// LoadDataForEdit or the caller supplies it.
        /// </summary>
        public LedgersViewModel(string _ScreenName, bool delayedLoad)
        {
            ScreenName = _ScreenName;
            ObjectName = "SaveLedgerDetailObj";
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            trndate = CompanyInfo.BooksFromDate;
            StateId = Convert.ToInt32(CompanyInfo.State);
            SaveMode = "UPDATE";
        }
        /// <summary>
        /// Constructor for editing a record. this.ledgerId names the property rather than the
        /// parameter of the same name, and assigning through the property raises PropertyChanged
        /// during construction.
        /// </summary>
        public LedgersViewModel(string _ScreenName, int ledgerId)
        {
            ScreenName = _ScreenName;
            ObjectName = "SaveLedgerDetailObj";
            this.ledgerId = ledgerId;
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            trndate = CompanyInfo.BooksFromDate;
            StateId = Convert.ToInt32(CompanyInfo.State);
            SaveMode = "UPDATE";
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Stores the id first, because each LoadData* method reads ledgerId as its lookup key,
        /// then dispatches on ScreenName. Any other screen name loads nothing but still sets
        /// SaveMode to UPDATE. If a loader throws, the exception propagates before that assignment,
        /// so SaveMode keeps its previous value on failure.
        /// </summary>
        public async Task LoadDataForEdit(int _Id)
        {
            ledgerId = _Id;

            if (ScreenName == "frmCustomer")
            {
                await LoadDataCustomer().ConfigureAwait(false);
            }
            else if (ScreenName == "frmSupplier")
            {
                await LoadDataSupplier().ConfigureAwait(false);
            }
            else if (ScreenName == "frmEmployee")
            {
                await LoadDataEmployee().ConfigureAwait(false);
            }

            SaveMode = "UPDATE";
        }

        /// <summary>
        /// Reloads one list by name and then raises the matching Selected* property, so the bound
        /// picker reselects the current id in the new list. Names other than the four handled here
        /// do nothing.
        /// </summary>
        public async Task RefreshDropdown(string _DropdownName)
        {
            IAsyncEnumerable<GetInv_Name_Id_ListType> _getInv_Name_Id_ListType;
            if (_DropdownName == "CustomerCategory")
            {
                // Builds the list with the same arguments and true flag that the default loaders
                // use, so a refreshed list matches one loaded at start-up.
                _getInv_Name_Id_ListType = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustCat", 0, 0, 0, 0).ConfigureAwait(false);
                CustomerCat = new NameIdListObjList(_getInv_Name_Id_ListType, true);
                OnPropertyChanged(nameof(SelectedCustomerCat));
            }
            else if (_DropdownName == "CustomerGroup")
            {
                _getInv_Name_Id_ListType = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustGroup", 0, 0, 0, 0).ConfigureAwait(false);
                CustomerGrp = new NameIdListObjList(_getInv_Name_Id_ListType, true);
                OnPropertyChanged(nameof(SelectedCustomerGrp));
            }
            else if (_DropdownName == "Area")
            {
                _getInv_Name_Id_ListType = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Area", 0, 0, 0, 0).ConfigureAwait(false);
                Area = new NameIdListObjList(_getInv_Name_Id_ListType, true);
                OnPropertyChanged(nameof(SelectedArea));
            }
            else if (_DropdownName == "Route")
            {
                _getInv_Name_Id_ListType = await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Route", 0, 0, 0, 0).ConfigureAwait(false);
                Route = new NameIdListObjList(_getInv_Name_Id_ListType, true);
                OnPropertyChanged(nameof(SelectedRoute));
            }
        }

        /// <summary>
        /// Dispatches on ScreenName to the role-specific loader, each of which also sets the role
        /// flags. Any other screen name leaves the object unchanged.
        /// </summary>
        public async Task LoadDefaults()
        {
            if (ScreenName == "frmCustomer")
            {
                await LoadDefaultsForCustomer().ConfigureAwait(false);
            }
            else if (ScreenName == "frmSupplier")
            {
                await LoadDefaultsForSupplier().ConfigureAwait(false);
            }
            else if (ScreenName == "frmEmployee")
            {
                await LoadDefaultsForEmployee().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Lighter start-up path. It fetches the new code and the access level, plus the two series
        /// lists for the customer and supplier screens. The //n markers give the slot each result
        /// is read back from, so the order of the Add calls must match the casts below.
        /// </summary>
        public async Task LoadDefaultsLite()
        {
            var tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId(TableName)); //0
            tasks.Add(UserRgtd()); //1
            if (ScreenName == "frmCustomer" || ScreenName == "frmSupplier")
            {
                tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesSales", 0, 0, 0, 0)); //2
                tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesPurchase", 0, 0, 0, 0)); //3
                // WhenAll waits for every fetch, so the .Result reads below return completed
                // values instead of blocking. If any fetch fails, WhenAll throws and none of the
                // properties below is assigned.
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

                // tasks is a List<Task>, so each result is cast back to its real type by position.
                // Inserting a task earlier in the list shifts the indexes and makes these casts
                // throw InvalidCastException.
                LedgerCode = ((Task<string>)tasks[0]).Result;
                UserAccessLevel = ((Task<string>)tasks[1]).Result;
                SalesSeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[2]).Result, true);
                PurchaseSeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[3]).Result, true);
                // Replacing a list raises only the list's own name, so the derived selections are
                // raised here to make bound pickers re-resolve against the new series.
                OnPropertyChanged(nameof(SelectedSalesSeries));
                OnPropertyChanged(nameof(SelectedPurchaseSeries));
            }
            else if (ScreenName == "frmEmployee")
            {
                // The employee branch starts only slots 0 and 1, so only those two are read back.
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

                LedgerCode = ((Task<string>)tasks[0]).Result;
                UserAccessLevel = ((Task<string>)tasks[1]).Result;
            }
        }

        /// <summary>
        /// Marks the object as employee-only, then fetches the new code, the access level and the
        /// employee category list concurrently and reads them back by slot index.
        /// </summary>
        private async Task LoadDefaultsForEmployee()
        {
            IsCustomer = false;
            IsSupplier = false;
            IsEmployee = true;
            var tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId("Supplier"));//0
            tasks.Add(UserRgtd()); //1
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("EmployeeCat", 0, 0, 0, 0)); // 2
            // Because of ConfigureAwait(false), the assignments after this await may run on a
            // thread-pool thread rather than the caller's context.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            LedgerCode = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
            EmplCategory = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[2]).Result, true);
            // EmplCategory's setter raises only its own name, so SelectedEmplCategory is raised to
            // resolve EmplCatId against the new list.
            OnPropertyChanged(nameof(SelectedEmplCategory));
        }

        /// <summary>
        /// Marks the object as supplier-only, then loads the new code, access level, state list and
        /// both series lists concurrently. Slots 0 to 4 must stay in the order the casts below
        /// expect.
        /// </summary>
        private async Task LoadDefaultsForSupplier()
        {
            IsCustomer = false;
            IsSupplier = true;
            IsEmployee = false;

            var tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId("Supplier"));//0
            tasks.Add(UserRgtd()); //1
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("State", 0, 0, 0, 0)); // 2
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesSales", 0, 0, 0, 0)); // 3
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesPurchase", 0, 0, 0, 0)); // 4
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            LedgerCode = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
            State = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[2]).Result, true);
            SalesSeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[3]).Result, true);
            PurchaseSeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[4]).Result, true);
            // Each of the three selections depends on a list replaced just above, so each is
            // raised to refresh its picker.
            OnPropertyChanged(nameof(SelectedState));
            OnPropertyChanged(nameof(SelectedSalesSeries));
            OnPropertyChanged(nameof(SelectedPurchaseSeries));
        }

        /// <summary>
        /// Marks the object as customer-only, then starts nine fetches at once: the new code, the
        /// access level and seven lists. It awaits them together and reads each result from its
        /// fixed slot 0 to 8.
        /// </summary>
        private async Task LoadDefaultsForCustomer()
        {
            IsCustomer = true;
            IsSupplier = false;
            IsEmployee = false;

            var tasks = new List<Task>();
            tasks.Add(GetData.GetMast_NewId("Customer"));//0
            tasks.Add(UserRgtd()); //1
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Area", 0, 0, 0, 0)); // 2
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Route", 0, 0, 0, 0)); // 3
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustCat", 0, 0, 0, 0)); // 4
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("CustGroup", 0, 0, 0, 0)); // 5
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("State", 0, 0, 0, 0)); // 6
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesSales", 0, 0, 0, 0)); // 7
            tasks.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesPurchase", 0, 0, 0, 0)); // 8
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

            // If the Add order above changes, these index-based casts must change with it, or they
            // throw at run time.
            LedgerCode = ((Task<string>)tasks[0]).Result;
            UserAccessLevel = ((Task<string>)tasks[1]).Result;
            Area = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[2]).Result, true);
            Route = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[3]).Result, true);
            CustomerCat = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[4]).Result, true);
            CustomerGrp = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[5]).Result, true);
            State = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[6]).Result, true);
            SalesSeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[7]).Result, true);
            PurchaseSeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[8]).Result, true);

            // Raises the id properties and every Selected* property that depends on a newly
            // replaced list. The list setters alone would leave the bound pickers showing stale or
            // missing selections.
            OnPropertyChanged(nameof(AreaId));
            OnPropertyChanged(nameof(RouteID));
            OnPropertyChanged(nameof(CustCatID));
            OnPropertyChanged(nameof(CustGroupID));
            OnPropertyChanged(nameof(StateId));
            OnPropertyChanged(nameof(SelectedArea));
            OnPropertyChanged(nameof(SelectedRoute));
            OnPropertyChanged(nameof(SelectedCustomerCat));
            OnPropertyChanged(nameof(SelectedCustomerGrp));
            OnPropertyChanged(nameof(SelectedState));
            OnPropertyChanged(nameof(SelectedSalesSeries));
            OnPropertyChanged(nameof(SelectedPurchaseSeries));
        }

        /// <summary>
        /// Fetches the stored customer row for ledgerId and copies each column onto the matching
        /// property, then sets the Sel* texts and raises the Selected* properties. With several
        /// rows the last one wins, and with none every property keeps its prior value. Failures are
        /// logged with the type and method name and rethrown, so LoadDataForEdit's caller still
        /// sees them.
        /// </summary>
        private async Task LoadDataCustomer()
        {
            try
            {
                var _getMastDataForViewEditType_Customer = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_Customer>("Customer", ledgerId, 1, 24, 1).ConfigureAwait(false);
                // await foreach pulls rows from the async stream one at a time, and every
                // assignment below runs once per row.
                await foreach (var row in _getMastDataForViewEditType_Customer)
                {
                    // Replaces the key with the row's own id, converted to int from whatever type
                    // the column holds.
                    ledgerId = Convert.ToInt32(row.ledgerId);
                    LedgerCode = row.LedgerCode;
                    LedgerName = row.LedgerName;
                    LedgerThirdPartyName = row.LedgerThirdPartyName;
                    // Stores the row's list name in _ListName, but reads of ListName still come
                    // from LedgerName.
                    ListName = row.ListName;
                    AreaName = row.AreaName;
                    AreaId = row.AreaId;
                    RouteName = row.RouteName;
                    RouteID = row.RouteID;
                    CustCatName = row.CustCatName;
                    CustCatID = row.CustCatID;
                    CustGroupName = row.CustGroupName;
                    CustGroupID = row.CustGroupID;
                    TinNo = row.TinNo;
                    FoodLicNo = row.FoodLicNo;
                    DrugLicNo = row.DrugLicNo;
                    CstNo = row.CstNo;
                    PanNo = row.PanNo;
                    LedgerShortName = row.LedgerShortName;
                    Phone = row.Phone;
                    Mobile = row.Mobile;
                    ContPerson = row.ContPerson;
                    LandMark = row.LandMark;
                    Add1 = row.Add1;
                    Add2 = row.Add2;
                    Add3 = row.Add3;
                    Add4 = row.Add4;
                    PinCode = row.PinCode;
                    EmailId = row.EmailId;
                    BillWiseCreditLimit = Convert.ToDouble(row.BillWiseCreditLimit);
                    BillWiseCreditDays = Convert.ToDouble(row.BillWiseCreditDays);
                    OverallCreditLimit = Convert.ToDouble(row.OverallCreditLimit);
                    MaxNoOfPendingBills = row.MaxNoOfPendingBills;
                    PartyBankName = row.PartyBankName;
                    PartyBankIFSC = row.PartyBankIFSC;
                    PartyBankAccNo = row.PartyBankAccNo;
                    IsInterState = row.IsInterState;
                    IsActive = row.IsActive;
                    IsVatOnMrp = row.IsVatOnMrp;
                    SeriesWiseBlocking = row.SeriesWiseBlocking;
                    // This assignment also raises IsUnRegistered through the IsGSTRegistered
                    // setter.
                    IsGSTRegistered = row.IsGSTRegistered;
                    StateName = row.StateName;
                    StateId = row.StateId;
                    OpeningBalance = Convert.ToDouble(row.OpeningBalance);
                    DrOrCr = row.DebitOrCredit;
                    GSTIN = row.GSTIN;
                    PrivilageCardCode = row.PrivilageCardCode;
                    SalesBillSeries = row.SalesBillSeries;
                    PurchaseBillSeries = row.PurchaseBillSeries;
                    IsTaxExempted = row.IsTaxExempted;
                    IsForm45 = row.IsForm45;
                    // EditableFlg and TransationFlg are both set from row.TransationFlg.
                    EditableFlg = row.TransationFlg;
                    IsBranch = row.IsBranch;
                    IsSpecial = row.IsSpecial;
                    ConsoleId = row.ConsoleId;
                    ServerId = row.ServerId;
                    ConsoleClientId = row.ConsoleClientId;
                    TransationFlg = row.TransationFlg;
                    //corresponding Display texts
                    SelArea = row.AreaName;
                    // The Sel* texts are copied from the name columns so that they agree with the
                    // ids set above, as if the user had picked these items.
                    SelRoute = row.RouteName;
                    SelCustomerCat = row.CustCatName;
                    SelCustomerGrp = row.CustGroupName;
                    SelState = row.StateName;
                    //On Property Changed to update the UI as well
                    OnPropertyChanged(nameof(SelectedArea));
                    // The id setters raise only the id names, so each Selected* property is raised
                    // here to make bound pickers show the loaded choices. This happens inside the
                    // loop, once per row.
                    OnPropertyChanged(nameof(SelectedRoute));
                    OnPropertyChanged(nameof(SelectedCustomerCat));
                    OnPropertyChanged(nameof(SelectedCustomerGrp));
                    OnPropertyChanged(nameof(SelectedState));
                    OnPropertyChanged(nameof(SelectedSalesSeries));
                    OnPropertyChanged(nameof(SelectedPurchaseSeries));
                }
            }
            catch (Exception e)
            {
                // Logs the message with the class's full name and the current method's name. The
                // bare throw then rethrows the same exception with its original stack trace.
                Util.ErrLogger(e.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
        }

        /// <summary>
        /// Follows the customer loader's pattern without the area, route, category and group
        /// columns and without setting any Sel* texts. It still raises SelectedCustomerCat and
        /// SelectedCustomerGrp, which resolve against whatever those lists currently hold.
        /// </summary>
        private async Task LoadDataSupplier()
        {
            try
            {
                var _getMastDataForViewEditType_Supplier = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_Supplier>("Supplier", ledgerId, 1, 24, 1).ConfigureAwait(false);
                await foreach (var row in _getMastDataForViewEditType_Supplier)
                {
                    ledgerId = Convert.ToInt32(row.ledgerId);
                    LedgerCode = row.LedgerCode;
                    LedgerName = row.LedgerName;
                    LedgerThirdPartyName = row.LedgerThirdPartyName;
                    ListName = row.ListName;
                    TinNo = row.TinNo;
                    FoodLicNo = row.FoodLicNo;
                    DrugLicNo = row.DrugLicNo;
                    CstNo = row.CstNo;
                    PanNo = row.PanNo;
                    LedgerShortName = row.LedgerShortName;
                    Phone = row.Phone;
                    Mobile = row.Mobile;
                    ContPerson = row.ContPerson;
                    LandMark = row.LandMark;
                    Add1 = row.Add1;
                    Add2 = row.Add2;
                    Add3 = row.Add3;
                    Add4 = row.Add4;
                    PinCode = row.PinCode;
                    EmailId = row.EmailId;
                    BillWiseCreditLimit = Convert.ToDouble(row.BillWiseCreditLimit);
                    BillWiseCreditDays = Convert.ToDouble(row.BillWiseCreditDays);
                    OverallCreditLimit = Convert.ToDouble(row.OverallCreditLimit);
                    MaxNoOfPendingBills = row.MaxNoOfPendingBills;
                    PartyBankName = row.PartyBankName;
                    PartyBankIFSC = row.PartyBankIFSC;
                    PartyBankAccNo = row.PartyBankAccNo;
                    IsInterState = row.IsInterState;
                    IsActive = row.IsActive;
                    IsVatOnMrp = row.IsVatOnMrp;
                    IsGSTRegistered = row.IsGSTRegistered;
                    StateName = row.StateName;
                    StateId = row.StateId;
                    OpeningBalance = Convert.ToDouble(row.OpeningBalance);
                    DrOrCr = row.DebitOrCredit;
                    GSTIN = row.GSTIN;
                    SalesBillSeries = row.SalesBillSeries;
                    PurchaseBillSeries = row.PurchaseBillSeries;
                    IsTaxExempted = row.IsTaxExempted;
                    IsForm45 = row.IsForm45;
                    EditableFlg = row.TransationFlg;
                    IsBranch = row.IsBranch;
                    IsSpecial = row.IsSpecial;
                    ConsoleId = row.ConsoleId;
                    ServerId = row.ServerId;
                    ConsoleClientId = row.ConsoleClientId;
                    TransationFlg = row.TransationFlg;
                    //On Property Changed to update the UI as well
                    OnPropertyChanged(nameof(SelectedState));
                    OnPropertyChanged(nameof(SelectedSalesSeries));
                    OnPropertyChanged(nameof(SelectedPurchaseSeries));
                    OnPropertyChanged(nameof(SelectedCustomerCat));
                    OnPropertyChanged(nameof(SelectedCustomerGrp));
                }
            }
            catch (Exception e)
            {
                Util.ErrLogger(e.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
        }

        /// <summary>
        /// Copies the narrower employee column set, covering contact, address, employee category,
        /// status and console identifiers, and raises only SelectedEmplCategory. Any property not
        /// listed here keeps its previous value.
        /// </summary>
        private async Task LoadDataEmployee()
        {
            try
            {
                var _getMastDataForViewEditType_Employee = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_Employee>("Employee", ledgerId, 1, 24, 1).ConfigureAwait(false);
                await foreach (var row in _getMastDataForViewEditType_Employee)
                {
                    ledgerId = Convert.ToInt32(row.ledgerId);
                    LedgerCode = row.LedgerCode;
                    LedgerName = row.LedgerName;
                    LedgerThirdPartyName = row.LedgerThirdPartyName;
                    ListName = row.ListName;
                    PanNo = row.PanNo;
                    LedgerShortName = row.LedgerShortName;
                    Phone = row.Phone;
                    Mobile = row.Mobile;
                    ContPerson = row.ContPerson;
                    LandMark = row.LandMark;
                    Add1 = row.Add1;
                    Add2 = row.Add2;
                    Add3 = row.Add3;
                    Add4 = row.Add4;
                    PinCode = row.PinCode;
                    EmailId = row.EmailId;
                    EmplCatName = row.EmplCatName;
                    // EmplCatName and EmplCatId come from the row, and the picker then resolves
                    // EmplCatId through SelectedEmplCategory.
                    EmplCatId = row.EmplCatId;
                    IsActive = row.IsActive;
                    ConsoleId = row.ConsoleId;
                    ServerId = row.ServerId;
                    ConsoleClientId = row.ConsoleClientId;
                    TransationFlg = row.TransationFlg;
                    OnPropertyChanged(nameof(SelectedEmplCategory));
                }
            }
            catch (Exception e)
            {
                // Logged and rethrown the same way as in the other two loaders.
                Util.ErrLogger(e.Message.ToString(), this.GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                throw;
            }
        }

        /// <summary>
        /// Overrides the base ValidateData hook with an empty body, so this class adds no
        /// per-property validation.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }

        #endregion Methods
    }
}
