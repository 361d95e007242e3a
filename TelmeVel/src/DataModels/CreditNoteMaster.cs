/*
 * Keeps one credit note as a bindable model: header fields, item lines with their tax rows,
 * account heads and reference allocations. A constructor sets the starting state, which is a saved
 * id in UPDATE mode, caller-supplied lists with a note to load, or device defaults for a new note.
 * LoadCreditNote, LoadDefaults or LoadNewBillDefaults then fetch the data. Item changes feed
 * AccountTotalsCalc, which derives the header totals, the tax summary, round-off, AccountDet and
 * SaveFlg. Save validates the note and calls SaveCreditNoteVoucherWeb, which rebuilds the item,
 * tax and reference tables from the current state and posts them with AccountDet.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using TelmeVel.ViewModels;
using System.Collections.Concurrent;
using System.Reflection;
using TelmeVel.GeneralClasses;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// OnPropertyChanged, SaveMode, ScreenName, UserId, MachineName, UserAccessLevel and UserRgtd
    /// are used here without being declared, so they come from ViewModelBaseClass. SaveMode is a
    /// plain string that is tested by exact comparison in several methods, so both its spelling and
    /// its case decide which branch runs.
    /// </summary>
    public class CreditNoteMaster : ViewModelBaseClass
    {
        #region Properties

        /// <summary>
        /// These are the backing fields for the bound properties below, and each property setter
        /// raises a change notification under its own name. Code inside the class that writes one
        /// of these fields directly, as LoadNewBillDefaults does with _LedgerId, skips that
        /// notification, so a bound control keeps showing the old value until something raises it.
        /// </summary>
        private int _CreditNoteId;
        private int _Vno;
        private int _FinYear;
        private int _LedgerId;
        private int _SalesmanId;
        private int _UseAdditionalInfoOnBill;
        private int _BillingAddressId;
        private int _GodownId;
        private int _AgnstVno;
        private int _AgnstFinYear;
        private double _ItemTotal;
        private double _TaxAbleAmt;
        private double _CreditNoteAccountVal;
        private double _TaxTotal;
        private double _LineDiscountTotalAmt;
        private double _LineSchemeTotalAmt;
        private double _DiscAftTaxAmt;
        private double _GrandTotal;
        private double _RoundOff;
        private bool _IsVatOnMrp;
        private bool _IsOnAcc;
        private bool _IsDebitNoteReceivedFromSup;
        private bool _IsPreGST;
        private bool _IsTaxRefundable;
        private int _SalesId;
        private bool _SaveFlg;
        private string _Address;
        private string _Tin;
        private bool _PhoneNoFlg;
        private bool _IsAllowDuplicate;
        private bool _IsManual;
        private bool _IsCanceled;
        private bool _IsDeleted;

        /// <summary>
        /// A new note starts with these values until a constructor or a loader replaces them. The
        /// numeric ids are used exactly as written and are sent with the header unless a selection
        /// or a loaded note overwrites them.
        /// </summary>
        private string _Series = "CRN";
        private DateTime _BillDate = DateTime.Now;
        private int _DeliverymanId = 26;
        private string _AgnstSeries = string.Empty;

        private DateTime _SupDebitNoteDate = System.DateTime.Now;
        private string _SupDebitNoteNo = string.Empty;
        private string _Narration = string.Empty;
        /// <summary>
        /// Auto round-off starts on, so AccountTotalsCalc recomputes RoundOff on every pass until
        /// the user, or a loaded note through LoadScreenData, turns it off.
        /// </summary>
        private bool _AutoRoundOff = true;
        private string _SalesInvoiceDescription = string.Empty;
        private int _CreditNoteIssueReasonId = 2;
        private int _PriceListId = 1;
        private int _RouteId = 1;
        private bool _IsEditable = true;
        /// <summary>
        /// This flag is separate from IsEditable. IsEditable follows SaveMode, while this flag
        /// follows the e-invoice state that LoadScreenData reads from the saved header row.
        /// </summary>
        public bool IsBillEditable { get => _IsBillEditable; set { _IsBillEditable = value; OnPropertyChanged("IsBillEditable"); } }

        /// <summary>
        /// IsManualRef has no field of its own and is always the negation of this flag, so it is
        /// raised here as well. SaveCreditNoteVoucherWeb sends this value as IsOnAcc, and
        /// ReferenceManagement reads it to decide whether the picked allocations are used at all.
        /// </summary>
        public bool IsAutoRef { get => _IsAutoRef; set { _IsAutoRef = value; OnPropertyChanged("IsAutoRef"); OnPropertyChanged("IsManualRef"); } }
        public bool IsManualRef { get => !_IsAutoRef; }

        public bool IsDeleted { get => _IsDeleted; set { _IsDeleted = value; OnPropertyChanged("IsDeleted"); } }


        public bool IsCanceled { get => _IsCanceled; set { _IsCanceled = value; OnPropertyChanged("IsCanceled"); } }

        /// <summary>
        /// Whatever value is assigned is ignored. Editability always follows AutoRoundOff, and
        /// round-off is editable only when auto round-off is off.
        /// </summary>
        public bool IsRoundOffEditable
        {
            get => _IsRoundOffEditable;
            set
            {
                _IsRoundOffEditable = value;
                if (AutoRoundOff)
                    _IsRoundOffEditable = false;
                else
                    _IsRoundOffEditable = true;
                OnPropertyChanged("IsRoundOffEditable");
            }
        }

        /// <summary>
        /// AccountTotalsCalc replaces this list as a whole on each pass and never edits it in
        /// place, so a binding refreshes only through this setter.
        /// </summary>
        public List<TaxSummary_Internal_Type> TaxSummaryList { get => _TaxSummaryList; set { _TaxSummaryList = value; OnPropertyChanged("TaxSummaryList"); } }
        public int CreditNoteId { get => _CreditNoteId; set { _CreditNoteId = value; OnPropertyChanged("CreditNoteId"); } }
        /// <summary>
        /// The setter also raises SelectedSeries, because that property looks the series up in
        /// SeriesList by this string. VoucherNumber is not rebuilt here. ResetBill, CreateCopy,
        /// LoadNewBillDefaults and LoadScreenData rebuild it themselves once Vno is known.
        /// </summary>
        public string Series { get => _Series; set { _Series = value; OnPropertyChanged("Series"); OnPropertyChanged("SelectedSeries"); } }
        public int Vno { get => _Vno; set { _Vno = value; OnPropertyChanged("Vno"); } }
        public int FinYear { get => _FinYear; set { _FinYear = value; OnPropertyChanged("FinYear"); } }
        public DateTime BillDate { get => _BillDate; set { _BillDate = value; OnPropertyChanged("BillDate"); } }
        public int LedgerId { get => _LedgerId; set { _LedgerId = value; OnPropertyChanged("LedgerId"); } }
        /// <summary>
        /// The setters of SalesmanId, DeliverymanId, GodownId and CreditNoteIssueReasonId each
        /// raise the matching Selected* property too, since those properties resolve the selected
        /// list entry from the id every time they are read.
        /// </summary>
        public int SalesmanId { get => _SalesmanId; set { _SalesmanId = value; OnPropertyChanged("SalesmanId"); OnPropertyChanged("SelectedSalesMan"); } }
        public int DeliverymanId { get => _DeliverymanId; set { _DeliverymanId = value; OnPropertyChanged("DeliverymanId"); OnPropertyChanged("SelectedDeliveryMan"); } }
        public int UseAdditionalInfoOnBill { get => _UseAdditionalInfoOnBill; set { _UseAdditionalInfoOnBill = value; OnPropertyChanged("UseAdditionalInfoOnBill"); } }
        public int BillingAddressId { get => _BillingAddressId; set { _BillingAddressId = value; OnPropertyChanged("BillingAddressId"); } }
        public int GodownId { get => _GodownId; set { _GodownId = value; OnPropertyChanged("GodownId"); OnPropertyChanged("SelectedGodown"); } }
        /// <summary>
        /// AgnstSeries, AgnstVno and AgnstFinYear are sent with the header exactly as they stand.
        /// ResetBill and CreateCopy clear all three together, and LoadScreenData restores them from
        /// the saved row.
        /// </summary>
        public string AgnstSeries { get => _AgnstSeries; set { _AgnstSeries = value; OnPropertyChanged("AgnstSeries"); } }
        public int AgnstVno { get => _AgnstVno; set { _AgnstVno = value; OnPropertyChanged("AgnstVno"); } }
        public int AgnstFinYear { get => _AgnstFinYear; set { _AgnstFinYear = value; OnPropertyChanged("AgnstFinYear"); } }
        /// <summary>
        /// ItemTotal through GrandTotal are outputs of AccountTotalsCalc. A value assigned by hand
        /// is overwritten on the next recalculation. The one exception is RoundOff, which survives
        /// while AutoRoundOff is off.
        /// </summary>
        public double ItemTotal { get => _ItemTotal; set { _ItemTotal = value; OnPropertyChanged("ItemTotal"); } }
        public double TaxAbleAmt { get => _TaxAbleAmt; set { _TaxAbleAmt = value; OnPropertyChanged("TaxAbleAmt"); } }
        public double CreditNoteAccountVal { get => _CreditNoteAccountVal; set { _CreditNoteAccountVal = value; OnPropertyChanged("CreditNoteAccountVal"); } }
        public double TaxTotal { get => _TaxTotal; set { _TaxTotal = value; OnPropertyChanged("TaxTotal"); } }
        public double LineDiscountTotalAmt { get => _LineDiscountTotalAmt; set { _LineDiscountTotalAmt = value; OnPropertyChanged("LineDiscountTotalAmt"); } }
        public double LineSchemeTotalAmt { get => _LineSchemeTotalAmt; set { _LineSchemeTotalAmt = value; OnPropertyChanged("LineSchemeTotalAmt"); } }
        public double DiscAftTaxAmt { get => _DiscAftTaxAmt; set { _DiscAftTaxAmt = value; OnPropertyChanged("DiscAftTaxAmt"); } }
        public double GrandTotal { get => _GrandTotal; set { _GrandTotal = value; OnPropertyChanged("GrandTotal"); } }
        public double RoundOff { get => _RoundOff; set { _RoundOff = value; OnPropertyChanged("RoundOff"); } }
        public bool IsVatOnMrp { get => _IsVatOnMrp; set { _IsVatOnMrp = value; OnPropertyChanged("IsVatOnMrp"); } }
        public bool IsDebitNoteReceivedFromSup { get => _IsDebitNoteReceivedFromSup; set { _IsDebitNoteReceivedFromSup = value; OnPropertyChanged("IsDebitNoteReceivedFromSup"); } }
        /// <summary>
        /// SupDebitNoteDate and SupDebitNoteNo start as the current time and an empty string and
        /// are sent with the header. LoadScreenData does not read them from the saved row, so a
        /// reloaded note keeps these defaults unless a caller sets them.
        /// </summary>
        public DateTime SupDebitNoteDate { get => _SupDebitNoteDate; set { _SupDebitNoteDate = value; OnPropertyChanged("SupDebitNoteDate"); } }
        public string SupDebitNoteNo { get => _SupDebitNoteNo; set { _SupDebitNoteNo = value; OnPropertyChanged("SupDebitNoteNo"); } }
        public string Narration { get => _Narration; set { _Narration = value; OnPropertyChanged("Narration"); } }
        /// <summary>
        /// Switching auto round-off calls SetRoundOff, which goes through the IsRoundOffEditable
        /// setter. It does not recalculate, so RoundOff and GrandTotal change only on the next
        /// AccountTotalsCalc.
        /// </summary>
        public bool AutoRoundOff { get => _AutoRoundOff; set { _AutoRoundOff = value; OnPropertyChanged("AutoRoundOff"); SetRoundOff(); } }

        private void SetRoundOff()
        {
            // This assignment is made to run the IsRoundOffEditable setter and raise its
            // notification. That setter works out the state from AutoRoundOff on its own.
            IsRoundOffEditable = !AutoRoundOff;
        }

        public bool IsPreGST { get => _IsPreGST; set { _IsPreGST = value; OnPropertyChanged("IsPreGST"); } }
        public bool IsTaxRefundable { get => _IsTaxRefundable; set { _IsTaxRefundable = value; OnPropertyChanged("IsTaxRefundable"); } }
        public int SalesId { get => _SalesId; set { _SalesId = value; OnPropertyChanged("SalesId"); } }
        public string SalesInvoiceDescription { get => _SalesInvoiceDescription; set { _SalesInvoiceDescription = value; OnPropertyChanged("SalesInvoiceDescription"); } }
        public int CreditNoteIssueReasonId { get => _CreditNoteIssueReasonId; set { _CreditNoteIssueReasonId = value; OnPropertyChanged("CreditNoteIssueReasonId"); OnPropertyChanged("SelectedReason"); } }
        /// <summary>
        /// Both tables are rebuilt from the current items on every read.
        /// </summary>
        public DataTable IDet { get => GetItemDet(); }
        public DataTable ItemTaxDet { get => GetItemTaxDet(); }
        /// <summary>
        /// AccountTotalsCalc adds the FinalAmount of every row here with a nonzero LedgerId to the
        /// grand total. ComputeSubLedgerValues overwrites Amount on the surcharge rows of this same
        /// list, so row objects handed in by the list-taking constructor are changed in place.
        /// </summary>
        public List<ScreenAccountHeadsType> AccTotals { get => _AccTotals; set { _AccTotals = value; OnPropertyChanged("AccTotals"); } }
        public string Address { get => _Address; set { _Address = value; OnPropertyChanged("Address"); } }
        public string Tin { get => _Tin; set { _Tin = value; OnPropertyChanged("Tin"); } }
        /// <summary>
        /// GetLedgerInfo writes into the _LedgerInfo object field by field, so this setter and its
        /// notification do not run when ledger details are loaded. Only Address and Tin are raised
        /// afterwards.
        /// </summary>
        public LedgerInfoSalesVoucher LedgerInfo { get => _LedgerInfo; set { _LedgerInfo = value; OnPropertyChanged("LedgerInfo"); } }
        public string VoucherNumber { get => _VoucherNumber; set { _VoucherNumber = value; OnPropertyChanged("VoucherNumber"); } }
        public string GodownName { get => _GodownName; set { _GodownName = value; OnPropertyChanged("GodownName"); } }
        /// <summary>
        /// Replacing the collection does not recalculate anything. AddItems and LoadScreenChildData
        /// call AccountTotalsCalc themselves right after replacing it, and any new caller that
        /// replaces the items needs to do the same.
        /// </summary>
        public ObservableCollection<CreditNoteItemsViewModel> CreditNoteItems { get => _CreditNoteItems; set { _CreditNoteItems = value; OnPropertyChanged("CreditNoteItems"); } }

        /// <summary>
        /// Assigning an empty list switches back to automatic referencing, so an empty allocation
        /// is saved on account.
        /// </summary>
        public ObservableCollection<VchRefAllocationViewModel> RefVoucherList
        {
            get => _RefVoucherList;
            set
            {
                _RefVoucherList = value;
                OnPropertyChanged("RefVoucherList");
                // The new value is dereferenced, so a null assignment throws.
                if (RefVoucherList.Count == 0)
                {
                    IsAutoRef = true;
                    OnPropertyChanged("IsOnAcc");
                }
            }
        }

        /// <summary>
        /// AccountTotalsCalc sets this flag from ValidateSave, and Save clears it after a
        /// successful save. It stays false until the next recalculation.
        /// </summary>
        public bool SaveFlg { get => _SaveFlg; set { _SaveFlg = value; OnPropertyChanged("SaveFlg"); } }
        /// <summary>
        /// The flag is set true when LoadScreenData applies a saved row and false by ResetBill and
        /// CreateCopy. It is not part of the object SaveCreditNoteVoucherWeb sends.
        /// </summary>
        public bool IsAllowDuplicate { get => _IsAllowDuplicate; set { _IsAllowDuplicate = value; OnPropertyChanged("IsAllowDuplicate"); } }

        /// <summary>
        /// Each Selected* getter finds the entry matching the current id or string in its list
        /// through GetSelectedObject, so its result depends on which list is loaded. Each setter
        /// writes back through the id or string property, and that property raises the Selected*
        /// notification again.
        /// </summary>
        public NameIdListObj SelectedSeries { get => GetSelectedObject(SeriesList, Series); set { Series = SetSelectedObjectStr(value); OnPropertyChanged("SelectedSeries"); } }
        /// <summary>
        /// Unlike the other selections, the godown setter stores both the name and the id from the
        /// chosen entry, which keeps GodownName in step with GodownId.
        /// </summary>
        public NameIdListObj SelectedGodown { get => GetSelectedObject(GodownNameList, GodownId); set { GodownName = SetSelectedObjectStr(value); GodownId = SetSelectedObject(value); OnPropertyChanged("SelectedGodown"); } }
        public NameIdListObj SelectedSalesMan { get => GetSelectedObject(SalesManNameList, SalesmanId); set { SalesmanId = SetSelectedObject(value); OnPropertyChanged("SelectedSalesMan"); } }
        public NameIdListObj SelectedDeliveryMan { get => GetSelectedObject(DeliveryManNameList, DeliverymanId); set { DeliverymanId = SetSelectedObject(value); OnPropertyChanged("SelectedDeliveryMan"); } }
        public NameIdListObj SelectedReason { get => GetSelectedObject(ReasonList, CreditNoteIssueReasonId); set { CreditNoteIssueReasonId = SetSelectedObject(value); OnPropertyChanged("SelectedReason"); } }

        /// <summary>
        /// The assigned value is ignored. A note in UPDATE mode is never editable, and every other
        /// mode is editable.
        /// </summary>
        public bool IsEditable
        {
            get => _IsEditable;
            set
            {
                _IsEditable = value;
                if (SaveMode == "UPDATE")
                    _IsEditable = false;
                else
                    _IsEditable = true;
                OnPropertyChanged("IsEditable");
            }
        }

        /// <summary>
        /// This flag is taken from the voucher-number lookup together with Vno in
        /// LoadNewBillDefaults and SetVoucherNo. It is not part of the object sent on save.
        /// </summary>
        public bool IsManual { get => _IsManual; set { _IsManual = value; OnPropertyChanged("IsManual"); } }

        /// <summary>
        /// These members start as empty objects, not null. AccountTotalsCalc, GetItemDet, AddItem
        /// and the RefVoucherList count check can therefore run before anything is loaded.
        /// </summary>
        private string _VoucherNumber = "";
        private string _GodownName = "";
        private LedgerInfoSalesVoucher _LedgerInfo = new LedgerInfoSalesVoucher();
        private ObservableCollection<CreditNoteItemsViewModel> _CreditNoteItems = new ObservableCollection<CreditNoteItemsViewModel>();
        private ObservableCollection<VchRefAllocationViewModel> _RefVoucherList = new ObservableCollection<VchRefAllocationViewModel>();

        /// <summary>
        /// The name/id lists have private setters, and auto-properties raise no notification of
        /// their own. LoadDefaults and LoadNewBillDefaults therefore raise each list name, plus the
        /// dependent Selected* names, right after replacing them.
        /// </summary>
        public NameIdListObjList SeriesList { get; private set; } = new NameIdListObjList();
        public NameIdListObjList LedgerNameList { get; private set; } = new NameIdListObjList();
        public NameIdListObjList GodownNameList { get; private set; } = new NameIdListObjList();
        public NameIdListObjList SalesManNameList { get; private set; } = new NameIdListObjList();
        public NameIdListObjList DeliveryManNameList { get; private set; } = new NameIdListObjList();
        public NameIdListObjList ReasonList { get; private set; } = new NameIdListObjList();

        private List<ScreenAccountHeadsType> _AccTotals = new List<ScreenAccountHeadsType>();
        private List<TaxSummary_Internal_Type> _TaxSummaryList = new List<TaxSummary_Internal_Type>();
        /// <summary>
        /// The table starts with no columns and no rows until the first AccountTotalsCalc builds it
        /// from the computed ledger rows and AccTotals.
        /// </summary>
        public DataTable AccountDet { get; private set; } = new DataTable();

        private bool _IsRoundOffEditable = true;

        private bool _IsAutoRef = true;

        private bool _IsBillEditable = true;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Used for a saved note. It starts in UPDATE mode and loads nothing until LoadCreditNote
        /// runs.
        /// </summary>
        public CreditNoteMaster(int _CreditNoteBillId)
        {
            ScreenName = "frmCreditNote";
            // The financial year is parsed from CompanyInfo.FinYrCd, and Convert.ToInt32 throws if
            // that code is not a whole number. The other constructors do the same.
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            SaveMode = "UPDATE";
            CreditNoteId = _CreditNoteBillId;
        }

        /// <summary>
        /// This constructor takes the series, ledger and godown lists and the account heads from
        /// the caller instead of fetching them, and then loads the note whose id is passed as
        /// _CreditNoteOrderId through LoadScreenData.
        /// </summary>
        public CreditNoteMaster(NameIdListObjList seriesList,
                                NameIdListObjList ledgerNameList,
                                NameIdListObjList CreditNoteManNameList,
                                NameIdListObjList deliveryManNameList,
                                NameIdListObjList priceListNameList,
                                NameIdListObjList godownNameList,
                                List<ScreenAccountHeadsType> _accTotals,
                                int _CreditNoteOrderId,
                                DateTime EntryDate,
                                int DelManId, bool isCash)
        {
            ScreenName = "frmCreditNote";
            SeriesList = seriesList;
            LedgerNameList = ledgerNameList;
            GodownNameList = godownNameList;
            AccTotals = _accTotals;
            // This load is not awaited, so the fields it sets can overwrite BillDate and the other
            // values assigned after it.
            LoadScreenData(_CreditNoteOrderId);
            BillDate = EntryDate;
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            // The user's rights are fetched in the background, so UserAccessLevel may be unset
            // right after construction.
            Task.Run(async () => { UserAccessLevel = await UserRgtd().ConfigureAwait(false); });
        }

        /// <summary>
        /// Builds a new note for a customer already chosen on a device. Godown, salesman, series
        /// and godown name come from the device defaults. LedgerId is copied from LedgerInfo later,
        /// by LoadNewBillDefaults, and not here.
        /// </summary>
        public CreditNoteMaster(LedgerInfoSalesVoucher __LedgerInfo, MobileDeviceDefaults DeviceDefaultSettings)
        {
            // The screen name is "frmSales" here, unlike the other constructors.
            ScreenName = "frmSales";
            LedgerInfo = __LedgerInfo;
            GodownId = DeviceDefaultSettings.GodownId;
            SalesmanId = DeviceDefaultSettings.SalesManId;
            Series = DeviceDefaultSettings.CreditNoteSeries;
            GodownName = DeviceDefaultSettings.GodownName;
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The cart is loaded from the stored note first. After that the id, references and date
        /// are cleared, so saving creates a new voucher with a fresh number instead of updating the
        /// source.
        /// </summary>
        public async Task CreateCopy()
        {
            // LoadBillCartFromPreviousBill is given only the id, so CreditNoteId must still hold
            // the source note's id at this point. That is why the id is cleared only after this
            // call returns.
            await GetData.LoadBillCartFromPreviousBill<string>(CreditNoteId).ConfigureAwait(false);
            CreditNoteId = 0;
            SaveMode = "SAVE";
            AgnstSeries = "";
            AgnstVno = 0;
            AgnstFinYear = 0;
            BillDate = DateTime.Now;
            IsAllowDuplicate = false;
            await ResetBillItemOrderInfo().ConfigureAwait(false);

            // The last row returned sets Vno. If no rows come back, Vno keeps its previous value.
            await foreach (var Row in await GetData.GetVoucherNo(Series, 3, FinYear).ConfigureAwait(false))
                Vno = Row.Vno;

            // The voucher number joins the trimmed series and Vno with a hyphen. For example,
            // series "CRN " with Vno 42 gives "CRN-42".
            VoucherNumber = Series.Trim() + "-" + Vno.ToString();
        }

        /// <summary>
        /// Starts a new blank note in SAVE mode with the next voucher number for the current
        /// series. It keeps the header selections.
        /// </summary>
        public async Task ResetBill()
        {
            CreditNoteId = 0;
            SaveMode = "SAVE";
            AgnstSeries = "";
            AgnstVno = 0;
            AgnstFinYear = 0;
            BillDate = DateTime.Now;
            IsAllowDuplicate = false;
            await ResetBillItemOrderInfo().ConfigureAwait(false);
            // Unlike LoadNewBillDefaults and SetVoucherNo, this loop takes only Vno and leaves
            // IsManual as it was.
            await foreach (var p in await GetData.GetVoucherNo(Series, 3, FinYear).ConfigureAwait(false))
                Vno = p.Vno;
            // The items are replaced after the voucher number is fetched. Totals, TaxSummaryList
            // and AccountDet are not recalculated here, so they keep their earlier values until
            // AccountTotalsCalc next runs.
            CreditNoteItems = new ObservableCollection<CreditNoteItemsViewModel>();
            VoucherNumber = Series.Trim() + "-" + Vno.ToString();
        }

        public Task ResetBillItemOrderInfo()
        {
            foreach (var i in CreditNoteItems)
            {
            }
            return Task.CompletedTask;
        }
        /// <summary>
        /// Meant for a note built with the id constructor. It optionally fills the pick lists, then
        /// loads the saved note, then fetches the user's rights, each step awaited in turn, and any
        /// UserAccessLevel set earlier is replaced.
        /// </summary>
        public async Task LoadCreditNote(bool LoadDefaultLists = false)
        {
            // An id of 0 means an unsaved note, so there is nothing to load.
            if (CreditNoteId != 0)
            {
                // The lists are loaded before the note so that, when LoadScreenData assigns the
                // ids, the Selected* notifications resolve against filled lists.
                if (LoadDefaultLists)
                    await LoadDefaults().ConfigureAwait(false);
                await LoadScreenData(CreditNoteId).ConfigureAwait(false);
                UserAccessLevel = await UserRgtd().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Fetches the customer, godown, credit-note series, salesman, deliveryman and issue-reason
        /// lists in parallel, then swaps them all in and notifies every list and selection bound to
        /// them.
        /// </summary>
        public async Task LoadDefaults()
        {
            var tasks = new List<Task>
            {
                GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Customer"),
                GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Godown"),
                GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesCreditNote"),
                GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Salesman"),
                GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Deliveryman"),
                GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("NoteIssueReason")
            };
            // If any query faults, awaiting WhenAll rethrows before the first assignment, so none
            // of the six lists is replaced. Reading Result below does not block, because every
            // task has already completed.
            await Task.WhenAll(tasks).ConfigureAwait(false);
            // The casts rely on the order of the task list above. Reordering the list without
            // reordering these lines assigns the wrong lists.
            LedgerNameList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[0]).Result, true);
            GodownNameList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[1]).Result, true);
            SeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[2]).Result, true);
            SalesManNameList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[3]).Result, true);
            DeliveryManNameList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[4]).Result, true);
            ReasonList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[5]).Result, true);
            OnPropertyChanged("LedgerNameList");
            OnPropertyChanged("GodownNameList");
            OnPropertyChanged("SeriesList");
            OnPropertyChanged("SalesManNameList");
            OnPropertyChanged("DeliveryManNameList");
            OnPropertyChanged("ReasonList");
            // The Selected* properties are raised again because they resolve against the lists
            // that were just replaced.
            OnPropertyChanged("SelectedGodown");
            OnPropertyChanged("SelectedSeries");
            OnPropertyChanged("SelectedSalesMan");
            OnPropertyChanged("SelectedDeliveryMan");
            OnPropertyChanged("SelectedReason");
        }

        /// <summary>
        /// Prepares a new note by reading the account heads, the next voucher number and the user
        /// rights together, and then, if asked, the customer, godown and series lists. LedgerInfo
        /// must already be set, as the device constructor does, because LedgerId is copied from it
        /// first.
        /// </summary>
        public async Task LoadNewBillDefaults(bool LoadDefaultLists = false)
        {
            // The backing field is set directly, so no property change is raised for LedgerId.
            _LedgerId = LedgerInfo.LedgerId;
            List<Task> tasks1 = new()
                {
                     GetData.ScreenAccountHeads<ScreenAccountHeadsType>("CREDITNOTE"),
                     GetData.GetVoucherNo(Series, 3, FinYear),
                     UserRgtd()
                };
            // All three requests run at once. A fault in any one of them rethrows here, before
            // AccTotals, Vno or UserAccessLevel are touched, although _LedgerId has already been
            // set.
            await Task.WhenAll(tasks1).ConfigureAwait(false);
            // The index casts follow the task list order: account heads, voucher number, user
            // rights.
            AccTotals = await (await (Task<IAsyncEnumerable<ScreenAccountHeadsType>>)tasks1[0]).ToListAsync().ConfigureAwait(false);
            // If several rows come back, the last one sets both Vno and IsManual. If none come
            // back, both keep their previous values.
            await foreach (var p in await (Task<IAsyncEnumerable<GetVoucherNoType>>)tasks1[1])
            {
                Vno = p.Vno;
                IsManual = p.IsManual;
            }
            VoucherNumber = Series.Trim() + "-" + Vno.ToString();
            UserAccessLevel = await (Task<string>)tasks1[2];
            if (LoadDefaultLists)
            {
                // The series list here uses the "SeriesCreditNoteOrder" key with four extra zero
                // arguments, not the "SeriesCreditNote" key that LoadDefaults uses, and the
                // salesman, deliveryman and reason lists are not reloaded on this path.
                var tasks = new List<Task>
                {
                     GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Customer"),
                      GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Godown"),
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesCreditNoteOrder", 0, 0, 0, 0)
               };
                await Task.WhenAll(tasks).ConfigureAwait(false);
                LedgerNameList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[0]).Result, true);
                GodownNameList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[1]).Result, true);
                SeriesList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)tasks[2]).Result, true);

                OnPropertyChanged("LedgerNameList");
                OnPropertyChanged("GodownNameList");
                OnPropertyChanged("SeriesList");
            }
            OnPropertyChanged("VoucherNumber");
        }

        /// <summary>
        /// Appends an item that is already built. It does not fetch master data, set Slno or
        /// recalculate totals, so the caller must run ReCalculateSlno and AccountTotalsCalc as
        /// needed.
        /// </summary>
        public void AddItem(CreditNoteItemsViewModel AddDat)
        {
            // Adds the item only if its ItemId is not already in the list. A duplicate is silently
            // ignored.
            if (!CreditNoteItems.Any(x => x.ItemId == AddDat.ItemId))
            {
                CreditNoteItems.Add(AddDat);
            }
        }

        public void AddItems(List<CreditNoteItemsViewModel> ProductList)
        {
            // An empty list leaves the current items unchanged. Otherwise it replaces them and
            // recalculates the totals.
            if (ProductList.Count > 0)
            {
                // The new collection copies the list's element references. Later adds or removes
                // on ProductList do not affect CreditNoteItems, but both hold the same item
                // objects.
                CreditNoteItems = new ObservableCollection<CreditNoteItemsViewModel>(ProductList);
                AccountTotalsCalc();
            }
        }

        /// <summary>
        /// Unlike ResetBill, this method does not rebuild VoucherNumber, so a caller that shows the
        /// number must rebuild it after the call.
        /// </summary>
        public async Task SetVoucherNo()
        {
            // The number of a saved voucher is never changed. Only new vouchers take the next
            // number.
            if (SaveMode == "UPDATE") return;
            var tasks = new List<Task>
            {
                GetData.GetVoucherNo(Series, 3, FinYear)
            };
            await Task.WhenAll(tasks).ConfigureAwait(false);
            var VoucherNoList = ((Task<IAsyncEnumerable<GetVoucherNoType>>)tasks[0]).Result;
            // A null sequence leaves Vno and IsManual unchanged. An empty sequence does the same,
            // because the loop body never runs.
            if (VoucherNoList != null)
            {
                await foreach (var p in VoucherNoList)
                {
                    Vno = p.Vno;
                    IsManual = p.IsManual;
                }
            }
        }

        /// <summary>
        /// Fills AddDat from the item's master data for the current ledger and godown, attaches the
        /// customer tax setup, computes the line values and appends it. The item is appended once
        /// per row returned, and the method returns true whether or not a row came back. No
        /// duplicate check is made here, and totals are not recalculated.
        /// </summary>
        public async Task<bool> AddItem(int ItemId, CreditNoteItemsViewModel AddDat)
        {
            IAsyncEnumerable<GetMastDataForViewEditType_SalesItemAdd> Result = null;
            Result = await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesItemAdd>("CreditNoteItemAdd", ItemId, LedgerId, GodownId, 1).ConfigureAwait(false);
            // Slno is renumbered before the new item is appended, and the new item takes the
            // current count. For example, with 3 items it gets Slno 3, not 4, until the next
            // ReCalculateSlno. The tax configuration below is keyed with that same Slno.
            ReCalculateSlno();

            await foreach (var Row in Result)
            {
                AddDat.Slno = CreditNoteItems.Count;
                AddDat.ItemName = Row.ItemName.Trim();
                AddDat.ItemId = Convert.ToInt32(Row.ItemId);
                AddDat.ItemBaseUnitId = Row.UnitId;
                // The unit list is always the base unit followed by OUTER and CASES, matching the
                // comma list LoadBillItemList builds on reload.
                AddDat.InputUnitList.Add(Row.UnitName);
                AddDat.InputUnitList.Add("OUTER");
                AddDat.InputUnitList.Add("CASES");
                AddDat.ItemBaseUnitName = Row.UnitName;
                // Unit and InputRate are seeded from the row's LastPInputUnit and LastPInputRate,
                // and MRP from Mrp. CalculateValues below works from these starting values.
                AddDat.Unit = Row.LastPInputUnit;
                AddDat.MRP = Convert.ToDouble(Row.Mrp);
                AddDat.InputRate = Convert.ToDouble(Row.LastPInputRate);
                AddDat.ItemTaxConfId = Row.TaxConfId;
                AddDat.SalesMargin = Convert.ToDouble(Row.SalesMargin);
                AddDat.MarginOnMrp = Convert.ToDouble(Row.MarginOnMrp);
                AddDat.OuterPerCase = Row.OuterPerCase;
                AddDat.NosPerOuter = Row.NosPerOuter;
                AddDat.MaintainBatch = Row.MaintainBatch;
                AddDat.MaintainPartNo = Row.MaintainPartNo;
                AddDat.MrpTax = Row.MrpTax;
                AddDat.MrpInclOfTax = Row.MrpIncTax;
                // Every item added this way is marked taxable. Items rebuilt from a saved note
                // take IsTaxable from the stored row instead.
                AddDat.IsTaxable = true;
                AddDat.AllowDecimalQty = Row.AllowDecimal;
                AddDat.TaxableInclusiveOfScheme = Row.TaxableInclusiveOfScheme;

                // The tax setup is fetched per customer ledger and item with transaction type "C".
                // TaxConf must be set before CalculateValues, which works from it.
                AddDat.TaxConf = TaxConfObjectConverter(await GetTaxConf(LedgerId, AddDat.ItemId, AddDat.ItemTaxConfId, "C").ConfigureAwait(false), AddDat.ItemId, AddDat.Slno);

                AddDat.BillSeries = string.Empty;
                AddDat.LandingCost = Convert.ToDouble(Row.Cost);
                // CalculateValues runs only after TaxConf and LandingCost are set and before the
                // item is appended. The line totals that AccountTotalsCalc later sums are
                // therefore ready as soon as the item is in the collection.
                AddDat.CalculateValues();
                CreditNoteItems.Add(AddDat);
            }
            return true;
        }

        /// <summary>
        /// Enumerates the async tax rows synchronously through ToEnumerable, trims the text fields
        /// and converts the numeric fields to double. The constructor receives the given item id
        /// and Slno, but the object initializer then overwrites ItemId and ItemSlno with the values
        /// from each row.
        /// </summary>
        private ObservableCollection<CreditNoteItemTaxConfiguration> TaxConfObjectConverter(IAsyncEnumerable<PurchaseWindowTaxConfType> TaxConf, int _ItemId, int _ItemSlno)
        {
            var result = new ObservableCollection<CreditNoteItemTaxConfiguration>(TaxConf.ToEnumerable().Select(b => new CreditNoteItemTaxConfiguration(_ItemId, _ItemSlno)
            {
                TaxComponentSlNo = b.TaxComponentSlNo,
                ItemId = b.ItemId,
                ItemSlno = b.ItemSlno,
                TaxComponentId = b.TaxComponentId,
                TaxComponentName = b.TaxComponentName.Trim(),
                TaxComponentHashString = b.TaxComponentHashString.Trim(),
                AssesableValueFormula = b.AssesableValueFormula.Trim(),
                AssesablePercentage = Convert.ToDouble(b.AssesablePercentage),
                ComponentPercentage = Convert.ToDouble(b.ComponentPercentage),
                AssesableAmount = Convert.ToDouble(b.AssesableAmount),
                ComputedAmount = Convert.ToDouble(b.ComputedAmount),
                IsBaseTax = b.IsBaseTax,
                IsTax = b.IsTax,
                IsLedger = b.IsLedger,
                IsDisplayed = b.IsDisplayed,
                LedgerId = b.LedgerId,
                AccountHeadId = b.AccountHeadId
            }).ToList());
            return result;
        }

        /// <summary>
        /// Performs the same row-to-configuration mapping as TaxConfObjectConverter, field for
        /// field.
        /// </summary>
        private ObservableCollection<CreditNoteItemTaxConfiguration> TaxConfObjectConverterSalesConfig(IAsyncEnumerable<PurchaseWindowTaxConfType> TaxConf, int _ItemId, int _ItemSlno)
        {
            var result = new ObservableCollection<CreditNoteItemTaxConfiguration>(TaxConf.ToEnumerable().Select(b => new CreditNoteItemTaxConfiguration(_ItemId, _ItemSlno)
            {
                TaxComponentSlNo = b.TaxComponentSlNo,
                ItemId = b.ItemId,
                ItemSlno = b.ItemSlno,
                TaxComponentId = b.TaxComponentId,
                TaxComponentName = b.TaxComponentName.Trim(),
                TaxComponentHashString = b.TaxComponentHashString.Trim(),
                AssesableValueFormula = b.AssesableValueFormula.Trim(),
                AssesablePercentage = Convert.ToDouble(b.AssesablePercentage),
                ComponentPercentage = Convert.ToDouble(b.ComponentPercentage),
                AssesableAmount = Convert.ToDouble(b.AssesableAmount),
                ComputedAmount = Convert.ToDouble(b.ComputedAmount),
                IsBaseTax = b.IsBaseTax,
                IsTax = b.IsTax,
                IsLedger = b.IsLedger,
                IsDisplayed = b.IsDisplayed,
                LedgerId = b.LedgerId,
                AccountHeadId = b.AccountHeadId
            }).ToList());
            return result;
        }

        /// <summary>
        /// Returns true once the server accepts the note, and the returned id becomes CreditNoteId.
        /// Validation failures are thrown as exceptions whose message starts with "##", so a caller
        /// has to handle both the exception and the false result.
        /// </summary>
        public async Task<bool> Save()
        {
            bool status = false;
            try
            {
                // Serial numbers are renumbered from 1 before the item and tax tables are built,
                // so gaps left by removed items are closed.
                ReCalculateSlno();

                // The checks run in this order and the first failure stops the save: empty series,
                // negative grand total, zero total quantity, then a date outside the allowed
                // range.
                if (Series == "") throw new Exception("## Please Select Billing Series");
                if (GrandTotal < 0) throw new Exception("## Grand Total Less Than Zero");
                // The quantity check counts Qty, FQty and RplQty together, so a note with only
                // free or replacement quantity still passes.
                if (getQtyTot() == 0) throw new Exception("## No Items to Save");
                if (!Util.ValidateInputDate(SftInfo, BillDate, CompanyInfo.FinYearBegining)) throw new Exception("## Invalid Date");
                // Delete is checked after cancel, so when both flags are set the mode sent is
                // DELETE.
                if (IsCanceled) SaveMode = "CANCEL";
                if (IsDeleted) SaveMode = "DELETE";

                int Id = await SaveCreditNoteVoucherWeb().ConfigureAwait(false);
                // CreditNoteId changes only after the server has accepted the note. On any failure
                // it keeps its earlier value.
                CreditNoteId = Id;

                status = true;
                // SaveFlg stays false after a successful save until the next AccountTotalsCalc
                // sets it again from ValidateSave.
                SaveFlg = false;
            }
            catch (Exception ex)
            {
                // Only validation errors prefixed with "##" reach the caller. Every other failure,
                // including server failures, comes back as false. A message shorter than two
                // characters would make Substring throw from inside the catch.
                if (ex.Message.ToString().Substring(0, 2) == "##")
                    throw;
                return false;
            }
            return status;
        }

        /// <summary>
        /// Builds the reference table first, then a Save_CreditNoteObject that holds the header
        /// together with item and tax tables rebuilt from CreditNoteItems at this moment, and then
        /// posts it. AccountDet, by contrast, is whatever the last AccountTotalsCalc produced.
        /// </summary>
        private async Task<int> SaveCreditNoteVoucherWeb()
        {
            // References are built before the save object, so an exception while reading the
            // reference table stops the save before anything is posted.
            var Ref = await ReferenceManagement().ConfigureAwait(false);

            Save_CreditNoteObject _Mast = new Save_CreditNoteObject
                (
                new SaveCreditNote
                {
                    CreditNoteId = CreditNoteId,
                    Series = Series,
                    Vno = Vno,
                    FinYear = FinYear,
                    BillDate = BillDate,
                    LedgerId = LedgerId,
                    GodownId = GodownId,
                    ItemTotal = ItemTotal,
                    TaxAbleAmt = TaxAbleAmt,
                    CreditNoteAccountVal = CreditNoteAccountVal,
                    TaxTotal = TaxTotal,
                    LineDiscountTotalAmt = LineDiscountTotalAmt,
                    LineSchemeTotalAmt = LineSchemeTotalAmt,
                    DiscAftTaxAmt = DiscAftTaxAmt,
                    GrandTotal = GrandTotal,
                    RoundOff = RoundOff,
                    IsVatOnMrp = IsVatOnMrp,
                    Narration = Narration,
                    AutoRoundOff = AutoRoundOff,
                    AgnstSeries = AgnstSeries,
                    AgnstVno = AgnstVno,
                    AgnstFinYear = AgnstFinYear,
                    SalesmanId = SalesmanId,
                    DeliverymanId = DeliverymanId,
                    CreditNoteIssueReasonId = CreditNoteIssueReasonId,
                    IsOnAcc = IsAutoRef,
                    IsDebitNoteReceivedFromSup = IsDebitNoteReceivedFromSup,
                    UseAdditionalInfoOnBill = UseAdditionalInfoOnBill,
                    BillingAddressId = BillingAddressId,
                    SupDebitNoteDate = SupDebitNoteDate,
                    SupDebitNoteNo = SupDebitNoteNo,
                    IsPreGST = IsPreGST,
                    IsTaxRefundable = IsTaxRefundable,
                    SalesId = SalesId,
                    SalesInvoiceDescription = SalesInvoiceDescription,
                    SaveMode = SaveMode,
                    MachineName = UserInfo.MachineName,
                    UserId = UserInfo.UserId
                },
                GetItemDet(),
                GetItemTaxDet(),
                AccountDet,
                Ref
                );

            // Headers are reset with the current company database and user before every save
            // request.
            TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false);
            string Result = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(_Mast, "SaveCreditNote", "SaveData", false).ConfigureAwait(false);

            // Each double quote becomes a space before the trim. For example, a reply of "57" with
            // its quotes becomes 57, and a reply of "0" becomes 0, which counts as a failure
            // below.
            Result = Result.Replace('"', ' ').Trim();
            int SavedId;

            // The server returns the saved id as a string, possibly wrapped in quotes, which are
            // stripped first. "0" means the save failed. A non-numeric reply makes Convert.ToInt32
            // throw, and Save turns that into false.
            if (Result != "0")
            {
                SavedId = Convert.ToInt32(Result);
            }
            else
                throw new Exception("Transaction Failed");

            return SavedId;
        }

        /// <summary>
        /// Returns false on the first failing check instead of throwing, and true only when all
        /// three pass. This is what lets AccountTotalsCalc call it on every recalculation.
        /// </summary>
        private bool ValidateSave()
        {
            bool stat = true;
            if (GrandTotal < 0)
                return false;
            if (getQtyTot() == 0)
                return false;
            if (!Util.ValidateInputDate(SftInfo, BillDate, CompanyInfo.FinYearBegining))
                return false;

            return stat;
        }

        /// <summary>
        /// Loads one saved note by id: the header row, its account-head rows and, through
        /// LoadScreenChildData, its items and their tax rows. All fetches finish before any header
        /// property is set. The loop applies each header row returned, so an id with no row leaves
        /// the header as it was.
        /// </summary>
        private async Task LoadScreenData(int Id)
        {
            try
            {
                IAsyncEnumerable<GetMastDataForViewEditType_CreditNoteMaster> TempMast = null;
                List<Task> tasks = new()
                {
                    GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_CreditNoteMaster>("CreditNoteMaster", Id, 1, 24, 1),
                    GetData.GetMastDataForViewEditWebFetch<GetMastDataForViewEditType_CreditNoteAccChild>("CreditNoteAccChild", Id, 1, 24, 1),
                    LoadScreenChildData(Id),
                };
                // The master, account child and item child loads run together. The items are
                // assigned inside LoadScreenChildData, before the master loop calls
                // AccountTotalsCalc.
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                TempMast = await (Task<IAsyncEnumerable<GetMastDataForViewEditType_CreditNoteMaster>>)tasks[0];
                // AccTotals is replaced with the saved account heads before the totals are
                // recalculated.
                AccTotals = ScreenAccountHeadsConverter(await (Task<IAsyncEnumerable<GetMastDataForViewEditType_CreditNoteAccChild>>)tasks[1]);
                await foreach (var row in TempMast)
                {
                    // A loaded note is marked as allowing a duplicate number, because it is being
                    // reopened under its own existing voucher number.
                    IsAllowDuplicate = true;
                    Series = row.Series.Trim();
                    Vno = row.Vno;
                    BillDate = Convert.ToDateTime(row.BillDate);
                    AgnstSeries = row.AgnstSeries.Trim();
                    AgnstVno = row.AgnstVno;
                    AgnstFinYear = row.AgnstFinYear;
                    // The ledger id is set through the property before GetLedgerInfo reads it, so
                    // the lookup uses the saved customer and not the one from an earlier note.
                    LedgerId = row.LedgerId;
                    // This call is not awaited, so Address and Tin may be filled after this loop
                    // moves on.
                    GetLedgerInfo(LedgerId);
                    GodownName = row.GodownName.Trim();
                    GodownId = row.GodownId;
                    Narration = row.Narration.Trim();
                    // Setting AutoRoundOff also updates IsRoundOffEditable. The saved RoundOff is
                    // set before AccountTotalsCalc, which keeps it when AutoRoundOff is off, and
                    // again after it, so the stored value overrides the recomputed one.
                    AutoRoundOff = row.AutoRoundOff;
                    RoundOff = Convert.ToDouble(row.RoundOff);
                    AccountTotalsCalc();
                    VoucherNumber = Series.Trim() + "-" + Vno.ToString();
                    // The IsEditable setter ignores the false passed here and derives the value
                    // from SaveMode. The loaded note becomes read-only only when SaveMode is
                    // already "UPDATE", as the id constructor sets it.
                    IsEditable = false;
                    SalesId = row.SalesId;
                    SalesmanId = row.SalesmanId;
                    DeliverymanId = row.DeliverymanId;
                    CreditNoteIssueReasonId = row.CreditNoteIssueReasonId;
                    IsAutoRef = row.IsOnAcc;
                    RoundOff = Convert.ToDouble(row.RoundOff);
                    // A note that already has an e-invoice is loaded read-only.
                    IsBillEditable = !row.EInvoiceGeneratedState;
                }
            }
            catch (Exception ex)
            {
                // Load errors are logged and swallowed, so the caller sees a partly filled model
                // instead of an exception.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
            }
        }

        /// <summary>
        /// Copies each saved account-head row into a ScreenAccountHeadsType without trimming or
        /// converting. The surcharge flags, parent ledger and percentage are kept, so
        /// ComputeSubLedgerValues can recompute those rows on reload.
        /// </summary>
        List<ScreenAccountHeadsType> ScreenAccountHeadsConverter(IAsyncEnumerable<GetMastDataForViewEditType_CreditNoteAccChild> _Dat)
        {
            return _Dat.ToEnumerable().Select(b => new ScreenAccountHeadsType
            {
                SlNo = b.SlNo,
                LedgerId = b.LedgerId,
                LedgerName = b.LedgerName,
                Amount = b.Amount,
                ValueConverter = b.ValueConverter,
                AcGridDat = b.AcGridDat,
                IsSurcharge = b.IsSurcharge,
                SurchargeParentLedger = b.SurchargeParentLedger,
                SurchargePercent = b.SurchargePercent
            }).ToList();
        }

        /// <summary>
        /// Fetches the note's item rows and all of its tax rows in parallel, then pairs them item
        /// by item in LoadBillItemList. Errors are logged and swallowed, like those in
        /// LoadScreenData.
        /// </summary>
        private async Task LoadScreenChildData(int Id, bool IsCreditNoteOrder = false, bool PartialSupplySO = false, bool IsDeliveryNote = false)
        {
            try
            {
                List<Task> tasks = new List<Task>();

                IAsyncEnumerable<GetMastDataForViewEditType_CreditNoteItemChild> ChildTable = null;
                IAsyncEnumerable<GetCreditNoteItemTaxConfDataType> VchTax = null;

                tasks.Add(GetData.GetMastDataForViewEditWebFetch<GetMastDataForViewEditType_CreditNoteItemChild>("CreditNoteItemChild", Id, 1, 24, 1));
                tasks.Add(GetData.GetCreditNoteItemTaxConfData(Id));

                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);

                ChildTable = await (Task<IAsyncEnumerable<GetMastDataForViewEditType_CreditNoteItemChild>>)tasks[0];
                VchTax = await (Task<IAsyncEnumerable<GetCreditNoteItemTaxConfDataType>>)tasks[1];

                // If the item query returns null, the current items are kept, but the totals below
                // are still recalculated from them.
                if (ChildTable != null)
                {
                    CreditNoteItems = new ObservableCollection<CreditNoteItemsViewModel>(LoadBillItemList(ChildTable, VchTax));
                }
                // This recalculation uses whatever AccTotals holds at this moment. LoadScreenData
                // recalculates again after it has replaced AccTotals with the saved account heads.
                AccountTotalsCalc();
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
            }
        }

        /// <summary>
        /// Rebuilds each item from its saved row without calling CalculateValues. The unit list is
        /// rebuilt from the base unit name, and BillQty takes the saved Qty. LoadTaxConfData walks
        /// the whole tax sequence again for every item.
        /// </summary>
        private List<CreditNoteItemsViewModel> LoadBillItemList(IAsyncEnumerable<GetMastDataForViewEditType_CreditNoteItemChild> BillItemDet, IAsyncEnumerable<GetCreditNoteItemTaxConfDataType> ChildItemTaxDet)
        {

            return BillItemDet.ToEnumerable().Select(b => new CreditNoteItemsViewModel
            {
                Slno = b.Slno,
                ItemId = b.ItemId,
                ItemName = b.ItemName,
                ItemBaseUnitId = b.ItemBaseUnitId,
                InputUnitList = LoadUnitList(b.ItemBaseUnitName.Trim() + ",OUTER,CASES"),
                ItemBaseUnitName = b.ItemBaseUnitName.Trim(),
                Unit = b.Unit.Trim(),
                MRP = Convert.ToDouble(b.MRP),
                ItemTaxConfId = b.ItemTaxConfId,
                SalesMargin = Convert.ToDouble(b.SalesMargin),
                MarginOnMrp = Convert.ToDouble(b.MarginOnMrp),
                OuterPerCase = b.OuterPerCase,
                NosPerOuter = b.NosPerOuter,
                MaintainBatch = Convert.ToBoolean(b.MaintainBatch),
                MaintainPartNo = Convert.ToBoolean(b.MaintainPartNo),
                MrpTax = Convert.ToBoolean(b.MrpTax),
                MrpInclOfTax = Convert.ToBoolean(b.MrpInclOfTax),
                TaxableInclusiveOfScheme = b.TaxableInclusiveOfScheme,
                Qty = Convert.ToDouble(b.Qty),
                FQty = Convert.ToDouble(b.FreeQty),
                RplQty = Convert.ToDouble(b.RplQty),
                InputRate = Convert.ToDouble(b.InputRate),
                LineDiscountPercent = Convert.ToDouble(b.LineDiscountPercent),
                LineDiscountAmount = Convert.ToDouble(b.LineDiscountAmount),
                LineSchemePercent = Convert.ToDouble(b.LineSchemePercent),
                LineSchemeAmount = Convert.ToDouble(b.LineSchemeAmount),
                TaxConf = LoadTaxConfData(ChildItemTaxDet, b.ItemId, b.Slno),
                IsDamaged = b.IsDamaged,
                IsTaxable = b.IsTaxable,
                IsAffectInventory = b.IsAffectInventory,
                BillQty = Convert.ToDouble(b.Qty)
            }).ToList();
        }

        /// <summary>
        /// Splits on commas without trimming. For example, "PCS,OUTER,CASES" gives three entries,
        /// and a base unit name that contains a comma would add an extra entry.
        /// </summary>
        private ObservableCollection<string> LoadUnitList(string UnitList)
        {
            return new ObservableCollection<string>(UnitList.Split(',').ToList());
        }

        /// <summary>
        /// Tax rows are matched to an item by ItemId and Slno, so the saved Slno values must stay
        /// paired with their tax rows.
        /// </summary>
        private ObservableCollection<CreditNoteItemTaxConfiguration> LoadTaxConfData(IAsyncEnumerable<GetCreditNoteItemTaxConfDataType> TaxConfData, int ItemId, int ItemSlno)
        {
            return new ObservableCollection<CreditNoteItemTaxConfiguration>(TaxConfData.ToEnumerable().Where(b => b.ItemId == ItemId && b.ItemSlno == ItemSlno).Select(b => new CreditNoteItemTaxConfiguration(ItemId, ItemSlno)
            {
                TaxComponentSlNo = b.TaxComponentSlNo,
                ItemId = b.ItemId,
                ItemSlno = b.ItemSlno,
                TaxComponentId = b.TaxComponentId,
                TaxComponentName = b.TaxComponentName.Trim(),
                TaxComponentHashString = b.TaxComponentHashString.Trim(),
                AssesableValueFormula = b.AssesableValueFormula.Trim(),
                AssesablePercentage = Convert.ToDouble(b.AssesablePercentage),
                ComponentPercentage = Convert.ToDouble(b.ComponentPercentage),
                AssesableAmount = Convert.ToDouble(b.AssesableAmount),
                ComputedAmount = Convert.ToDouble(b.ComputedAmount),
                IsBaseTax = Convert.ToBoolean(b.IsBaseTax),
                IsTax = Convert.ToBoolean(b.IsTax),
                IsLedger = Convert.ToBoolean(b.IsLedger),
                IsDisplayed = Convert.ToBoolean(b.IsDisplayed),
                LedgerId = b.LedgerId,
                AccountHeadId = b.AccountHeadId
            }).ToList());
        }

        /// <summary>
        /// Each column total is rounded to two places before being added. With no item rows the
        /// total is 0.
        /// </summary>
        private double getQtyTot()
        {

            double qty = 0;
            // GetItemDet rebuilds the table on every call, so this method builds it four times.
            if (GetItemDet().Select("").Count() > 0)
            {
                // DataTable.Select with an empty filter returns every row, so the guard above only
                // asks whether some item has a nonzero ItemId. Example: Qty sums to 3.5, FQty to 1
                // and RplQty to 0, giving 4.5.
                qty = qty + Math.Round(Convert.ToDouble(GetItemDet().Compute("Sum(Qty)", "").ToString()), 2);
                qty = qty + Math.Round(Convert.ToDouble(GetItemDet().Compute("Sum(FQty)", "").ToString()), 2);
                qty = qty + Math.Round(Convert.ToDouble(GetItemDet().Compute("Sum(RplQty)", "").ToString()), 2);
            }
            return qty;

        }

        /// <summary>
        /// Copies the sales-side ledger details into the existing _LedgerInfo object and then
        /// raises Address and Tin from it. If no row comes back, LedgerInfo keeps all its previous
        /// values, its earlier LedgerId included, and Address and Tin are reset from those old
        /// values.
        /// </summary>
        private async Task GetLedgerInfo(long LedgerId)
        {
            await foreach (var p in await GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(LedgerId).ConfigureAwait(false))
            {
                // The long id is narrowed back to int, and Convert.ToInt32 throws if it lies
                // outside the int range.
                _LedgerInfo.LedgerId = Convert.ToInt32(LedgerId);
                _LedgerInfo.LedgerName = p.LedgerName.Trim();
                _LedgerInfo.Address = p.Add1.Trim();
                _LedgerInfo.Tin = p.TinNo.Trim();
                _LedgerInfo.BillWiseCreditLimit = Convert.ToDouble(p.BillWiseCreditLimit);
                _LedgerInfo.BillWiseCreditDays = Convert.ToInt32(p.BillWiseCreditDays);
                _LedgerInfo.OverallCreditLimit = Convert.ToDouble(p.OverallCreditLimit);
                _LedgerInfo.MaxNoOfPendingBills = Convert.ToInt32(p.MaxNoOfPendingBills);
                _LedgerInfo.SeriesWiseBlocking = Convert.ToBoolean(p.SeriesWiseBlocking);
                _LedgerInfo.BalAmt = Convert.ToDouble(p.BalAmt);
                _LedgerInfo.PriceListId = Convert.ToInt32(p.PriceListId);
                _LedgerInfo.PriceListName = p.PriceListName;
                _LedgerInfo.PendingBillCount = Convert.ToInt32(p.PendingBillCount);
                _LedgerInfo.PendingBillDayCount = Convert.ToInt32(p.PendingBillDayCount);
                _LedgerInfo.SalesBillSeries = p.SalesBillSeries;
                _LedgerInfo.IsGSTRegistered = p.IsGSTRegistered;
            };
            Address = LedgerInfo.Address;
            Tin = LedgerInfo.Tin;
        }

        private Task ValidateCreditControl()
        {
            // Credit checks apply only to users without the override right.
            if (!UserSplRights.OverRideCreditCheckInSales)
            {
                //Get Bill Amount
                _LedgerInfo.BillAmt = GrandTotal;
                // The mode is compared with "Update", not "UPDATE", so this branch depends on the
                // exact case of SaveMode.
                if (SaveMode == "Update")
                {
                    //Reset Balamt 
                    _LedgerInfo.BalAmt = LedgerInfo.BalAmt - GrandTotal;
                    _LedgerInfo.PendingBillCount = LedgerInfo.PendingBillCount - 1;
                }
                if (LedgerInfo.BillWiseCreditLimit != 0)
                {
                    double crLimit = GrandTotal;
                    if (crLimit > LedgerInfo.BillWiseCreditLimit)
                    {
                    }
                }
                if (LedgerInfo.BillWiseCreditDays != 0)
                {
                    int Days = LedgerInfo.PendingBillDayCount;
                    if (Days > LedgerInfo.BillWiseCreditDays)
                    {
                    }
                }
                if (LedgerInfo.OverallCreditLimit != 0)
                {
                    double LedgBal = LedgerInfo.BalAmt + GrandTotal;
                    if (LedgBal > LedgerInfo.OverallCreditLimit)
                    {
                    }
                }
                if (LedgerInfo.MaxNoOfPendingBills != 0)
                {
                    int Bills = LedgerInfo.PendingBillCount;
                    if (Bills > LedgerInfo.MaxNoOfPendingBills)
                    {
                    }
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sums Amount over the account-head rows flagged AcGridDat that have ValueConverter -1,
        /// rounded to two places. With no such rows it returns 0 without summing.
        /// </summary>
        private double GetOtherDiscounts()
        {
            double _Val = 0;
            if (AccTotals.AsEnumerable().Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == -1).Count() > 0)
            {
                _Val = Math.Round(Convert.ToDouble(AccTotals.AsEnumerable().Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == -1).Sum(Pi => Pi.Amount)), 2);
            }
            return _Val;
        }

        /// <summary>
        /// Same as GetOtherDiscounts, but for rows with ValueConverter 1.
        /// </summary>
        private double GetOtherCharges()
        {
            double _Val = 0;
            if (AccTotals.AsEnumerable().Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == 1).Count() > 0)
            {
                _Val = Math.Round(Convert.ToDouble(AccTotals.AsEnumerable().Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == 1).Sum(Pi => Pi.Amount)), 2);
            }
            return _Val;
        }

        /// <summary>
        /// Projects each real item into an anonymous row and converts the list to a DataTable. An
        /// anonymous type needs distinct member names, so BillRate is carried twice, once as
        /// BillRate and once as BillRate1. getQtyTot reads the Qty, FQty and RplQty columns by
        /// name, so renaming those members breaks its Compute expressions.
        /// </summary>
        private DataTable GetItemDet()
        {
            DataTable _Product = new DataTable();
            // Items with ItemId 0 are left out, so placeholder rows are never saved or counted.
            var List = from b in CreditNoteItems
                       where (b.ItemId != 0)
                       select new { b.Slno, b.ItemId, b.MRP, b.Unit, b.Qty, b.InputRate, b.LineDiscountPercent, b.LineDiscountAmount, b.LineSchemePercent, b.LineSchemeAmount, b.ItemTotal,
                           b.LineDiscountAmountTot, b.LineSchemeAmountTot, b.Taxable, b.TaxTot, b.LineTotal,b.SellinPriceOnLc, b.SellinPriceOnMrp, b.ItemBaseUnitId,b.ItemTaxConfId,
                           b.SalesMargin, b.MarginOnMrp, b.OuterPerCase, b.NosPerOuter, b.MaintainBatch, b.MaintainPartNo, b.MrpTax, b.MrpInclOfTax, b.BillSeries, b.BillVno, b.BillFinYear,
                           b.BillMrp, b.BillQty, b.BillRate, b.BillDate, b.BillSchTot, BillRate1 = b.BillRate, b.CaseRate, b.BaseUnitRate, b.BaseUnitQty, b.OuterQty, b.CaseQty,
                           b.TaxableInclusiveOfScheme, b.ExcessSupply, b.MarginMismatch, b.LandingCost, b.FQty, b.RplQty, b.IsDamaged, b.IsTaxable,b.IsAffectInventory,
                           b.IsReverseCharge,b.BatchId
                       };
            _Product = Util.ToDataTable(List.ToList());
            return _Product;
        }

        private DataTable GetItemTaxDet()
        {
            // The tax rows of all items are flattened into one table. AccountHeadId is not among
            // the columns sent.
            var TaxConf = CreditNoteItems.Select(parent => parent).SelectMany(p => p.TaxConf, (p, child1) => child1)
                 .Select(q => new CreditNoteItemTaxConfiguration
                 {
                     TaxComponentSlNo = q.TaxComponentSlNo,
                     ItemId = q.ItemId,
                     ItemSlno = q.ItemSlno,
                     TaxComponentId = q.TaxComponentId,
                     TaxComponentName = q.TaxComponentName,
                     TaxComponentHashString = q.TaxComponentHashString,
                     AssesableValueFormula = q.AssesableValueFormula,
                     AssesablePercentage = q.AssesablePercentage,
                     ComponentPercentage = q.ComponentPercentage,
                     AssesableAmount = q.AssesableAmount,
                     ComputedAmount = q.ComputedAmount,
                     IsBaseTax = q.IsBaseTax,
                     IsTax = q.IsTax,
                     IsLedger = q.IsLedger,
                     IsDisplayed = q.IsDisplayed,
                     LedgerId = q.LedgerId,
                     AccountHeadId = q.AccountHeadId
                 }).ToList();
            DataTable _Product = new DataTable();
            var List = from b in TaxConf.AsEnumerable()
                       select new
                       {
                           b.TaxComponentSlNo,
                           b.ItemId,
                           b.ItemSlno,
                           b.TaxComponentId,
                           b.TaxComponentName,
                           b.TaxComponentHashString,
                           b.AssesableValueFormula,
                           b.AssesablePercentage,
                           b.ComponentPercentage,
                           b.AssesableAmount,
                           b.ComputedAmount,
                           b.IsBaseTax,
                           b.IsTax,
                           b.IsLedger,
                           b.IsDisplayed,
                           b.LedgerId
                       };
            _Product = Util.ToDataTable(List.ToList());
            return _Product;
        }

        /// <summary>
        /// Numbers the items 1, 2, 3 and so on in collection order. The items' tax rows keep their
        /// own ItemSlno, because this method does not touch TaxConf.
        /// </summary>
        public void ReCalculateSlno()
        {
            int _Slno = 1;
            foreach (var row in CreditNoteItems)
            {
                row.Slno = _Slno;
                _Slno = _Slno + 1;
            }
        }

        /// <summary>
        /// Account Totals Calculation
        /// </summary>
        public void AccountTotalsCalc()
        {
            // The order of the steps matters: item sums, then the tax summary, then account heads
            // with surcharges, then round-off, and last AccountDet and SaveFlg. Each step reads
            // values set by the steps before it.
            double _GrandTot = 0;
            double _PreGrand = 0;

            // Items whose TaxConf is null are skipped here. GetItemTaxDet has no such guard.
            var List = ((IEnumerable<CreditNoteItemTaxConfiguration>)CreditNoteItems.Where(parent => parent.TaxConf != null).SelectMany(p => p.TaxConf, (p, child1) => child1)
                .Select(q => new CreditNoteItemTaxConfiguration
                {
                    TaxComponentSlNo = q.TaxComponentSlNo,
                    ItemId = q.ItemId,
                    ItemSlno = q.ItemSlno,
                    TaxComponentId = q.TaxComponentId,
                    TaxComponentName = q.TaxComponentName,
                    TaxComponentHashString = q.TaxComponentHashString,
                    AssesableValueFormula = q.AssesableValueFormula,
                    AssesablePercentage = q.AssesablePercentage,
                    ComponentPercentage = q.ComponentPercentage,
                    AssesableAmount = q.AssesableAmount,
                    ComputedAmount = q.ComputedAmount,
                    IsBaseTax = q.IsBaseTax,
                    IsTax = q.IsTax,
                    IsLedger = q.IsLedger,
                    IsDisplayed = q.IsDisplayed,
                    LedgerId = q.LedgerId,
                    AccountHeadId = q.AccountHeadId
                })).ToList();
            // Each header total is a plain sum of the items' precomputed fields, rounded to two
            // places. For example, item totals of 100.25 and 50.333 give an ItemTotal of 150.58.
            ItemTotal = Math.Round(CreditNoteItems.Sum(Pi => Pi.ItemTotal), 2);
            TaxAbleAmt = Math.Round(CreditNoteItems.Sum(Pi => Pi.Taxable), 2);
            TaxTotal = Math.Round(CreditNoteItems.Sum(Pi => Pi.TaxTot), 2);
            LineDiscountTotalAmt = Math.Round(CreditNoteItems.Sum(Pi => Pi.LineDiscountAmountTot), 2);
            LineSchemeTotalAmt = Math.Round(CreditNoteItems.Sum(Pi => Pi.LineSchemeAmountTot), 2);


            // Tax components are grouped by ledger, component name, ledger flag and account head,
            // and each group's ComputedAmount values are summed across all items. Components not
            // flagged IsDisplayed never reach the summary or the totals.
            var listTaxConfigurationsSummary = from b in List
                                               where b.IsDisplayed == true
                                               group b by new { LedgerId = b.LedgerId, LedgerName = b.TaxComponentName, b.IsLedger, b.AccountHeadId } into g
                                               select new { g, list = g.ToList() } into a
                                               select new TaxSummary_Internal_Type
                                               {
                                                   // Only a component named LINESCHEMEAMOUNT gets
                                                   // ValueConverter -1, and every other group gets 1.
                                                   // The totals below read FinalAmount rather than
                                                   // Amount.
                                                   LedgerId = a.g.Key.LedgerId,
                                                   LedgerName = a.g.Key.LedgerName,
                                                   IsLedger = a.g.Key.IsLedger,
                                                   ValueConverter = (a.g.Key.LedgerName != "LINESCHEMEAMOUNT") ? Convert.ToDecimal(1) : Convert.ToDecimal(-1),
                                                   Amount = Convert.ToDecimal(a.list.Sum(x => x.ComputedAmount)),
                                                   AccountHeadId = a.g.Key.AccountHeadId
                                               };
            var Final = new List<TaxSummary_Internal_Type>();
            // Final keeps every displayed group, zero or negative amounts included. Only
            // TaxSummaryList drops such rows, so CreditNoteAccountVal and the grand total read the
            // full set, and AccountDet applies its own IsLedger-or-positive filter.
            Final = listTaxConfigurationsSummary.ToList();
            // The displayed summary drops zero or negative rows unless they are ledger rows, so a
            // ledger with no amount still shows.
            TaxSummaryList = Final.FindAll(x => x.Amount > 0 || x.IsLedger == true).ToList();

            // CreditNoteAccountVal is the total of summary rows whose AccountHeadId is 26, rounded
            // to two places.
            CreditNoteAccountVal = Convert.ToDouble(Math.Round(Final.AsEnumerable().Where(Pi => Pi.AccountHeadId == 26).Sum(Pi => Pi.FinalAmount), 2));
            // Only summary rows marked IsLedger feed the grand total. Rows that are merely
            // displayed still appear in TaxSummaryList when their amount is positive, but they add
            // nothing here.
            _GrandTot = Convert.ToDouble(Math.Round(Final.Where(Pi => Pi.IsLedger == true).Sum(Pi => Pi.FinalAmount), 2));
            if (AccTotals.Count > 0)
            {
                // Surcharge rows are recomputed from their parent ledger's amount before AccTotals
                // is summed, so the grand total uses the current surcharge values.
                ComputeSubLedgerValues();
                // Rows with LedgerId 0 are left out of the extra account heads added to the grand
                // total.
                _PreGrand = _GrandTot + Math.Round(Convert.ToDouble(AccTotals.AsEnumerable().Where(Pi => Pi.LedgerId != 0).Sum(Pi => Pi.FinalAmount)), 2);
            }
            else
            {
                _PreGrand = _GrandTot + 0;
            }
            // Round-off is only recomputed when AutoRoundOff is on; otherwise the manually entered
            // RoundOff is kept and still added below. Example: pre-grand 1234.56 gives Math.Round
            // 1235, so RoundOff = 0.44 and GrandTotal = 1235.00. Math.Round uses banker's
            // rounding, so 1234.50 rounds to 1234 and RoundOff is -0.50.
            if (AutoRoundOff == true)
                RoundOff = Math.Round((Math.Round(_PreGrand) - _PreGrand), 2);

            // When AutoRoundOff is off, RoundOff is whatever was last assigned. For example, a
            // manual 0.25 added to a pre-grand total of 999.75 gives a GrandTotal of 1000.00.
            _GrandTot = _PreGrand + RoundOff;
            GrandTotal = _GrandTot;

            // AccountDet is built from the computed ledger rows followed by the user's AccTotals
            // rows. It is sent as-is on save, so this method must run after any change to items or
            // account heads, or stale totals are saved.
            var AllLedAmts = Final.Where(b => b.IsLedger == true || b.Amount > 0).Select(b => new ScreenAccountHeadsType
            {
                SlNo = 0,
                LedgerId = b.LedgerId,
                LedgerName = b.LedgerName,
                Amount = b.Amount,
                ValueConverter = b.ValueConverter,
                AcGridDat = Convert.ToBoolean(0),
                IsSurcharge = Convert.ToBoolean(0),
                SurchargeParentLedger = 0,
                SurchargePercent = Convert.ToDecimal(0)
            });

            // The computed ledger rows come first, all with SlNo 0, followed by the AccTotals rows
            // with their own SlNo values, in list order.
            var _AccTots = new List<ScreenAccountHeadsType>();
            _AccTots.AddRange(AllLedAmts.ToList());
            _AccTots.AddRange(AccTotals);
            AccountDet = Util.ToDataTable(_AccTots);
            // SaveFlg is taken from the same checks Save enforces, apart from the series check.
            SaveFlg = ValidateSave();
        }

        /// <summary>
        /// Only rows flagged IsSurcharge are overwritten. Because they are computed from AccTotals
        /// itself, a surcharge whose parent is another surcharge depends on list order.
        /// </summary>
        private void ComputeSubLedgerValues()
        {
            if (AccTotals.Count != 0)
            {
                if (AccTotals.AsEnumerable().Where(Pi => Pi.IsSurcharge == true).Count() > 0)
                {
                    foreach (ScreenAccountHeadsType row in AccTotals.AsEnumerable().Where(Pi => Pi.IsSurcharge == true))
                    {
                        // The value is rounded to two places in GetSubLedgerVal and again here,
                        // and is then stored as a decimal in Amount.
                        row.Amount = Convert.ToDecimal(Math.Round(GetSubLedgerVal(AccTotals, row.LedgerId), 2));
                    }
                }
            }
        }

        /// <summary>
        /// A surcharge amount is its parent ledger's amount times SurchargePercent divided by 100,
        /// rounded to two places. Example: parent 500.00 at 2% gives 10.00. A missing row or a
        /// missing parent gives 0.
        /// </summary>
        private double GetSubLedgerVal(List<ScreenAccountHeadsType> Dat, int LedgerId)
        {
            int PLedgId = 0;
            double Att = 0;
            double APer = 0;
            if (Dat.AsEnumerable().Where(Pi => Pi.LedgerId == LedgerId).Count() > 0)
            {
                // If the list repeats a ledger id, only the first matching row gives the parent
                // ledger and the percentage.
                ScreenAccountHeadsType p = (Dat.AsEnumerable().Where(Pi => Pi.LedgerId == LedgerId).FirstOrDefault());
                PLedgId = p.SurchargeParentLedger;
                APer = Convert.ToDouble(p.SurchargePercent);
            }
            // When the surcharge row itself is missing, both PLedgId and APer stay 0, so the
            // result is 0 whatever this lookup finds.
            if (Dat.AsEnumerable().Where(Pi => Pi.LedgerId == PLedgId).Count() > 0)
            {
                Att = Convert.ToDouble(Dat.AsEnumerable().Where(Pi => Pi.LedgerId == PLedgId).FirstOrDefault().Amount);
            }

            return Math.Round((Att * APer) / 100, 2);
        }

        /// <summary>
        /// Returns the allocations to post with the note as a table with the columns Series, Vno,
        /// FinYear, Trn, ReferenceId, BillDate, balance, AdjAmt and BalAmt, built either from an
        /// empty reference record or from the picked vouchers.
        /// </summary>
        private async Task<DataTable> ReferenceManagement()
        {
            var _RefData = new DataTable();
            var List1 = new DataTable();
            // When no references were picked, or automatic referencing is on, an empty reference
            // record is used, so the voucher is saved on account.
            if (RefVoucherList.Count == 0 || IsAutoRef == true)
                List1 = await GetData.GetEmptyRefRecord().ConfigureAwait(false);
            else
                List1 = GetVoucherList(RefVoucherList);

            // Only rows marked IsAdjusted are sent. BillDate is read back as a string, so
            // GetVoucherList must produce it in a form Convert.ToDateTime can parse.
            var RefList = from b in List1.AsEnumerable()
                    where b.Field<bool>("IsAdjusted").Equals(true)
                    select new
                    {
                        // Field<int>("FinYear") also finds the Finyear column that GetVoucherList
                        // produces, because a DataTable falls back to a case-insensitive column
                        // match. Field<T> throws if a column's stored type differs from T.
                        Series = b.Field<string>("Series"),
                        Vno = b.Field<int>("Vno"),
                        FinYear = b.Field<int>("FinYear"),
                        Trn = b.Field<int>("Trn"),
                        ReferenceId = b.Field<Int64>("ReferenceId"),
                        BillDate = Convert.ToDateTime(b.Field<string>("BillDate")),
                        balance = b.Field<decimal>("balance"),
                        AdjAmt = b.Field<decimal>("AdjAmt"),
                        BalAmt = b.Field<decimal>("BalAmt")
                    };
            _RefData = Util.ToDataTable(RefList.ToList());
            return _RefData;
        }

        /// <summary>
        /// Turns each allocation into a row. ReferenceId is converted to long and the three amounts
        /// to decimal so that the Field&lt;Int64&gt; and Field&lt;decimal&gt; reads in
        /// ReferenceManagement match. Series, Vno, Finyear, Trn, BillDate and IsAdjusted keep their
        /// view-model types.
        /// </summary>
        private DataTable GetVoucherList(ObservableCollection<VchRefAllocationViewModel> Data)
        {
            DataTable _Dat = new DataTable();
            var List = from b in Data.AsEnumerable()
                       select new
                       {
                           b.Series,
                           b.Vno,
                           b.Finyear,
                           b.Trn,
                           ReferenceId = Convert.ToInt64(b.ReferenceId),
                           b.BillDate,
                           balance = Convert.ToDecimal(b.balance),
                           AdjAmt = Convert.ToDecimal(b.AdjAmt),
                           BalAmt = Convert.ToDecimal(b.BalAmt),
                           b.IsAdjusted
                       };
            _Dat = Util.ToDataTable(List.ToList());

            return _Dat;
        }

        /// <summary>
        /// The defaults apply only when an argument is left out. AddItem passes all four arguments.
        /// </summary>
        private async Task<IAsyncEnumerable<PurchaseWindowTaxConfType>> GetTaxConf(int LedgerId = 0, int ItemID = 0, int TaxConfId = 1, string TransactionType = "P")
        {
            // The stored procedure call is built by concatenating strings. TransactionType is
            // wrapped in single quotes, and the item path passes "C".
            return await GetData.PurchaseWindowTaxConf<PurchaseWindowTaxConfType>("GetItemTaxConfiguration " + LedgerId.ToString() + ", " + ItemID.ToString() + ", " + TaxConfId.ToString() + ",'" + TransactionType + "'").ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new GSTNApiServices for each call and returns its reply string. The parameter
        /// hides the CreditNoteId property, so the caller chooses which note id is sent.
        /// </summary>
        public async Task<string> EInvoiceGeneration(int CreditNoteId)
        {
            GSTNApiServices GSTNApi = new GSTNApiServices();
            return await GSTNApi.GenerateEInvoiceCreditNote(CreditNoteId);
        }



        /// <summary>
        /// The base validation hook is overridden with no per-property checks. The checks for this
        /// model are in Save and ValidateSave.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {

        }
        #endregion Methods
    }
}
