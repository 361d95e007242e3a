/*
 * Holds one debit note bill as a bindable model: header fields, a collection of item lines with
 * per-line tax rows, account heads, and the totals derived from them. An existing bill is opened
 * with the id constructor and filled by LoadDebitNote, which fetches the header, account heads and
 * item lines concurrently and then recomputes totals. A new bill is prepared by the ledger
 * constructor and LoadNewBillDefaults, which fetch the account heads and the next voucher number.
 * AccountTotalsCalc is the step every path relies on: it flattens item tax rows into a tax
 * summary, adds the account heads, applies round-off, rebuilds AccountDet and sets SaveFlg. Save
 * validates the bill, picks the save mode and posts the header with item, tax and account tables
 * to a web service, then stores the returned id.
 */
using TelmeVel.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using TelmeVel.GeneralClasses;
using CyveZo;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// Represents a debit note bill with all its properties and associated data.
    /// </summary>
    public class DebitNoteMaster : ViewModelBaseClass
    {

        #region Public Properties

        /// <summary>
        /// Gets or sets the account details as a DataTable.
        /// </summary>
        public DataTable AccountDet { get; private set; } = new DataTable();

        /// <summary>
        /// Gets or sets whether the bill is editable.
        /// </summary>
        public bool IsBillEditable
        {
            // LoadScreenData sets this to the inverse of the loaded bill's e-invoice generated
            // state, so a bill whose e-invoice exists reads false. New bills keep the field's
            // initial true.
            get => _IsBillEditable;
            set
            {
                _IsBillEditable = value;
                OnPropertyChanged(nameof(IsBillEditable));
            }
        }

        /// <summary>
        /// Gets the list of ledger names.
        /// </summary>
        public NameIdListObjList LedgerNameList { get; private set; } = new NameIdListObjList();

        /// <summary>
        /// Gets the list of series.
        /// </summary>
        public NameIdListObjList SeriesList { get; private set; } = new NameIdListObjList();

        /// <summary>
        /// Gets the list of godown names.
        /// </summary>
        public NameIdListObjList GodownNameList { get; private set; } = new NameIdListObjList();

        /// <summary>
        /// Gets the list of reasons.
        /// </summary>
        public NameIdListObjList ReasonList { get; private set; } = new NameIdListObjList();

        /// <summary>
        /// Gets or sets the selected reason.
        /// </summary>
        public NameIdListObj SelectedReason
        {
            // No selected object is stored. Each read looks up ReasonList with
            // CreditNoteIssueReasonId, and each write turns the chosen entry back into that id, so
            // the selection always follows the id. A read resolves against whatever ReasonList
            // holds, which stays empty until LoadDefaults has run.
            get => GetSelectedObject(ReasonList, CreditNoteIssueReasonId);
            set
            {
                // Writing the id already raises notices for both CreditNoteIssueReasonId and
                // SelectedReason, so a reason set from code refreshes a bound picker just as one
                // chosen in the view does.
                CreditNoteIssueReasonId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedReason));
            }
        }

        /// <summary>
        /// Gets or sets whether the bill is deleted.
        /// </summary>
        public bool IsDeleted
        {
            get => _IsDeleted;
            set
            {
                _IsDeleted = value;
                OnPropertyChanged(nameof(IsDeleted));
            }
        }

        /// <summary>
        /// Gets or sets whether the bill is canceled.
        /// </summary>
        public bool IsCanceled
        {
            get => _IsCanceled;
            set
            {
                _IsCanceled = value;
                OnPropertyChanged(nameof(IsCanceled));
            }
        }

        /// <summary>
        /// Gets or sets whether the round-off is editable.
        /// </summary>
        public bool IsRoundOffEditable
        {
            // The assigned value is overwritten straight away: the field ends as the inverse of
            // AutoRoundOff. For example, assigning true while AutoRoundOff is true still stores
            // false, so the round-off can be edited only when it is manual.
            get => _IsRoundOffEditable;
            set
            {
                _IsRoundOffEditable = value;
                if (AutoRoundOff)
                {
                    _IsRoundOffEditable = false;
                }
                else
                {
                    _IsRoundOffEditable = true;
                }
                OnPropertyChanged(nameof(IsRoundOffEditable));
            }
        }

        /// <summary>
        /// Gets or sets whether the bill is manual.
        /// </summary>
        public bool IsManual
        {
            get => _IsManual;
            set
            {
                _IsManual = value;
                OnPropertyChanged(nameof(IsManual));
            }
        }

        /// <summary>
        /// Gets or sets whether the bill can be saved.
        /// </summary>
        public bool SaveFlg
        {
            get => _SaveFlg;
            set
            {
                _SaveFlg = value;
                OnPropertyChanged(nameof(SaveFlg));
            }
        }

        /// <summary>
        /// Gets the item details as a DataTable.
        /// </summary>
        public DataTable IDet
        {
            // Built anew from DebitNoteItems on every read, with no change notice. A binding or a
            // loop that reads it repeatedly repeats the whole projection, and line edits show up
            // only on the next read.
            get
            {
                return GetItemDet();
            }
        }

        /// <summary>
        /// Gets the item tax details as a DataTable.
        /// </summary>
        public DataTable ItemTaxDet
        {
            get
            {
                // Like IDet, this flattens every line's tax rows again on each read; getQtyTot and
                // the save path call the same builder directly.
                return GetItemTaxDet();
            }
        }

        /// <summary>
        /// Gets or sets the account totals.
        /// </summary>
        public List<ScreenAccountHeadsType> AccTotals
        {
            get => _AccTotals;
            set
            {
                _AccTotals = value;
                OnPropertyChanged(nameof(AccTotals));
            }
        }

        /// <summary>
        /// Gets or sets the tax summary list.
        /// </summary>
        public List<TaxSummary_Internal_Type> TaxSummaryList
        {
            get => _TaxSummaryList;
            set
            {
                _TaxSummaryList = value;
                OnPropertyChanged(nameof(TaxSummaryList));
            }
        }

        /// <summary>
        /// Gets or sets the voucher number.
        /// </summary>
        public string VoucherNumber
        {
            get => _VoucherNumber;
            set
            {
                _VoucherNumber = value;
                OnPropertyChanged(nameof(VoucherNumber));
            }
        }

        /// <summary>
        /// Gets or sets whether duplicates are allowed.
        /// </summary>
        public bool IsAllowDuplicate
        {
            get => _IsAllowDuplicate;
            set
            {
                _IsAllowDuplicate = value;
                OnPropertyChanged(nameof(IsAllowDuplicate));
            }
        }

        /// <summary>
        /// Gets or sets the name of the godown.
        /// </summary>
        public string GodownName
        {
            get => _GodownName;
            set
            {
                _GodownName = value;
                OnPropertyChanged(nameof(GodownName));
            }
        }

        /// <summary>
        /// Gets or sets the ID of the debit note.
        /// </summary>
        public int DebitNoteId
        {
            get => _DebitNoteId;
            set
            {
                _DebitNoteId = value;
                OnPropertyChanged(nameof(DebitNoteId));
            }
        }

        /// <summary>
        /// Gets or sets the series.
        /// </summary>
        public string Series
        {
            get => _Series;
            set
            {
                // Raising SelectedSeries as well keeps a bound series picker in step when Series
                // is set from code, for example by the ledger constructor or by LoadScreenData.
                _Series = value;
                OnPropertyChanged(nameof(Series));
                OnPropertyChanged(nameof(SelectedSeries));
            }
        }

        /// <summary>
        /// Gets or sets the voucher number.
        /// </summary>
        public int Vno
        {
            get => _Vno;
            set
            {
                _Vno = value;
                OnPropertyChanged(nameof(Vno));
            }
        }

        /// <summary>
        /// Gets or sets the financial year.
        /// </summary>
        public int FinYear
        {
            get => _FinYear;
            set
            {
                _FinYear = value;
                OnPropertyChanged(nameof(FinYear));
            }
        }

        /// <summary>
        /// Gets or sets the bill date.
        /// </summary>
        public DateTime BillDate
        {
            get => _BillDate;
            set
            {
                _BillDate = value;
                OnPropertyChanged(nameof(BillDate));
            }
        }

        /// <summary>
        /// Gets or sets the ledger ID.
        /// </summary>
        public int LedgerId
        {
            get => _LedgerId;
            set
            {
                _LedgerId = value;
                OnPropertyChanged(nameof(LedgerId));
            }
        }

        /// <summary>
        /// Gets or sets the salesman ID.
        /// </summary>
        public int SalesmanId
        {
            get => _SalesmanId;
            set
            {
                _SalesmanId = value;
                OnPropertyChanged(nameof(SalesmanId));
            }
        }

        /// <summary>
        /// Gets or sets the deliveryman ID.
        /// </summary>
        public int DeliverymanId
        {
            get => _DeliverymanId;
            set
            {
                _DeliverymanId = value;
                OnPropertyChanged(nameof(DeliverymanId));
            }
        }

        /// <summary>
        /// Gets or sets whether additional information is used on the bill.
        /// </summary>
        public int UseAdditionalInfoOnBill
        {
            get => _UseAdditionalInfoOnBill;
            set
            {
                _UseAdditionalInfoOnBill = value;
                OnPropertyChanged(nameof(UseAdditionalInfoOnBill));
            }
        }

        /// <summary>
        /// Gets or sets the billing address ID.
        /// </summary>
        public int BillingAddressId
        {
            get => _BillingAddressId;
            set
            {
                _BillingAddressId = value;
                OnPropertyChanged(nameof(BillingAddressId));
            }
        }

        /// <summary>
        /// Gets or sets the godown ID.
        /// </summary>
        public int GodownId
        {
            get => _GodownId;
            set
            {
                // GodownId drives the SelectedGodown lookup, so its notice is raised here too;
                // GodownName does not take part in that lookup.
                _GodownId = value;
                OnPropertyChanged(nameof(GodownId));
                OnPropertyChanged(nameof(SelectedGodown));
            }
        }

        /// <summary>
        /// Gets or sets the gst reference series.
        /// </summary>
        public string AgnstSeries
        {
            get => _AgnstSeries;
            set
            {
                _AgnstSeries = value;
                OnPropertyChanged(nameof(AgnstSeries));
            }
        }

        /// <summary>
        /// Gets or sets the gst against voucher number.
        /// </summary>
        public int AgnstVno
        {
            get => _AgnstVno;
            set
            {
                _AgnstVno = value;
                OnPropertyChanged(nameof(AgnstVno));
            }
        }

        /// <summary>
        /// Gets or sets the gst against financial year.
        /// </summary>
        public int AgnstFinYear
        {
            get => _AgnstFinYear;
            set
            {
                _AgnstFinYear = value;
                OnPropertyChanged(nameof(AgnstFinYear));
            }
        }

        /// <summary>
        /// Gets or sets the item total.
        /// </summary>
        public double ItemTotal
        {
            get => _ItemTotal;
            set
            {
                _ItemTotal = value;
                OnPropertyChanged(nameof(ItemTotal));
            }
        }

        /// <summary>
        /// Gets or sets the taxable amount.
        /// </summary>
        public double TaxAbleAmt
        {
            get => _TaxAbleAmt;
            set
            {
                _TaxAbleAmt = value;
                OnPropertyChanged(nameof(TaxAbleAmt));
            }
        }

        /// <summary>
        /// Gets or sets the debit note account value.
        /// </summary>
        public double DebitNoteAccountVal
        {
            get => _DebitNoteAccountVal;
            set
            {
                _DebitNoteAccountVal = value;
                OnPropertyChanged(nameof(DebitNoteAccountVal));
            }
        }

        /// <summary>
        /// Gets or sets the tax total amount.
        /// </summary>
        public double TaxTotal
        {
            get => _TaxTotal;
            set
            {
                _TaxTotal = value;
                OnPropertyChanged(nameof(TaxTotal));
            }
        }

        /// <summary>
        /// Gets or sets the line discount total amount.
        /// </summary>
        public double LineDiscountTotalAmt
        {
            get => _LineDiscountTotalAmt;
            set
            {
                _LineDiscountTotalAmt = value;
                OnPropertyChanged(nameof(LineDiscountTotalAmt));
            }
        }

        /// <summary>
        /// Gets or sets the line scheme total amount.
        /// </summary>
        public double LineSchemeTotalAmt
        {
            get => _LineSchemeTotalAmt;
            set
            {
                _LineSchemeTotalAmt = value;
                OnPropertyChanged(nameof(LineSchemeTotalAmt));
            }
        }

        /// <summary>
        /// Gets or sets the discount after tax amount.
        /// </summary>
        public double DiscAftTaxAmt
        {
            get => _DiscAftTaxAmt;
            set
            {
                _DiscAftTaxAmt = value;
                OnPropertyChanged(nameof(DiscAftTaxAmt));
            }
        }

        /// <summary>
        /// Gets or sets the grand total amount.
        /// </summary>
        public double GrandTotal
        {
            get => _GrandTotal;
            set
            {
                _GrandTotal = value;
                OnPropertyChanged(nameof(GrandTotal));
            }
        }

        /// <summary>
        /// Gets or sets the round off amount.
        /// </summary>
        public double RoundOff
        {
            get => _RoundOff;
            set
            {
                _RoundOff = value;
                OnPropertyChanged(nameof(RoundOff));
            }
        }

        /// <summary>
        /// Gets or sets whether it's vat on mrp.
        /// </summary>
        public bool IsVatOnMrp
        {
            get => _IsVatOnMrp;
            set
            {
                _IsVatOnMrp = value;
                OnPropertyChanged(nameof(IsVatOnMrp));
            }
        }

        /// <summary>
        /// Gets or sets the narration.
        /// </summary>
        public string Narration
        {
            get => _Narration;
            set
            {
                _Narration = value;
                OnPropertyChanged(nameof(Narration));
            }
        }

        /// <summary>
        /// Gets or sets whether the round off is automatic.
        /// </summary>
        public bool AutoRoundOff
        {
            get => _AutoRoundOff;
            set
            {
                // The field must be written before SetRoundOff runs, because the
                // IsRoundOffEditable setter reads AutoRoundOff rather than the value it is given.
                // Totals are not recomputed here, so RoundOff moves only on the next
                // AccountTotalsCalc.
                _AutoRoundOff = value;
                OnPropertyChanged(nameof(AutoRoundOff));
                SetRoundOff();
            }
        }

        /// <summary>
        /// Sets the rounding off option.
        /// </summary>
        void SetRoundOff()
        {
            // The inverse passed here matches what the IsRoundOffEditable setter would derive from
            // AutoRoundOff on its own, so the result is the same whatever is assigned.
            IsRoundOffEditable = !AutoRoundOff;
        }

        /// <summary>
        /// Gets or sets whether the credit note is received from the supplier.
        /// </summary>
        public bool IsCreditNoteReceivedFromSup
        {
            get => _IsCreditNoteReceivedFromSup;
            set
            {
                _IsCreditNoteReceivedFromSup = value;
                OnPropertyChanged(nameof(IsCreditNoteReceivedFromSup));
            }
        }

        /// <summary>
        /// Gets or sets the suplier credit note date.
        /// </summary>
        public DateTime SupCreditNoteDate
        {
            get => _SupCreditNoteDate;
            set
            {
                _SupCreditNoteDate = value;
                OnPropertyChanged(nameof(SupCreditNoteDate));
            }
        }

        /// <summary>
        /// Gets or sets the suplier credit note number.
        /// </summary>
        public string SupCreditNoteNo
        {
            get => _SupCreditNoteNo;
            set
            {
                _SupCreditNoteNo = value;
                OnPropertyChanged(nameof(SupCreditNoteNo));
            }
        }

        /// <summary>
        /// Gets or sets if the credit is issued to customer.
        /// </summary>
        public bool IsIssuedToCustomer
        {
            get => _IsIssuedToCustomer;
            set
            {
                _IsIssuedToCustomer = value;
                OnPropertyChanged(nameof(IsIssuedToCustomer));
            }
        }

        /// <summary>
        /// Gets or sets if GST is applied before the transaction.
        /// </summary>
        public bool IsPreGST
        {
            get => _IsPreGST;
            set
            {
                _IsPreGST = value;
                OnPropertyChanged(nameof(IsPreGST));
            }
        }

        /// <summary>
        /// Gets or sets if tax is refundable for the transaction.
        /// </summary>
        public bool IsTaxRefundable
        {
            get => _IsTaxRefundable;
            set
            {
                _IsTaxRefundable = value;
                OnPropertyChanged(nameof(IsTaxRefundable));
            }
        }

        /// <summary>
        /// Gets or sets the purchase ID associated with the debit note.
        /// </summary>
        public int PurchaseId
        {
            get => _PurchaseId;
            set
            {
                _PurchaseId = value;
                OnPropertyChanged(nameof(PurchaseId));
            }
        }

        /// <summary>
        /// Gets or sets the description of the purchase invoice.
        /// </summary>
        public string PurchaseInvoiceDescription
        {
            get => _PurchaseInvoiceDescription;
            set
            {
                _PurchaseInvoiceDescription = value;
                OnPropertyChanged(nameof(PurchaseInvoiceDescription));
            }
        }

        /// <summary>
        /// Gets or sets the credit note issue reason ID.
        /// </summary>
        public int CreditNoteIssueReasonId
        {
            get => _CreditNoteIssueReasonId;
            set
            {
                // Also notifies SelectedReason, because that property is computed from this id on
                // each read.
                _CreditNoteIssueReasonId = value;
                OnPropertyChanged(nameof(CreditNoteIssueReasonId));
                OnPropertyChanged(nameof(SelectedReason));
            }
        }

        /// <summary>
        /// Gets or sets the ledger information.
        /// </summary>
        public LedgerInfoSalesVoucher LedgerInfo
        {
            get => _LedgerInfo;
            set
            {
                _LedgerInfo = value;
                OnPropertyChanged(nameof(LedgerInfo));
            }
        }

        /// <summary>
        /// Gets or sets the debit note items.
        /// </summary>
        public ObservableCollection<DebitNoteItemsViewModel> DebitNoteItems
        {
            get => _DebitNoteItems;
            set
            {
                _DebitNoteItems = value;
                OnPropertyChanged(nameof(DebitNoteItems));
            }
        }

        /// <summary>
        /// Gets or sets the selected series.
        /// </summary>
        public NameIdListObj SelectedSeries
        {
            // Series is the lookup key into SeriesList. A write stores the entry's string form,
            // and the Series setter then notifies both Series and SelectedSeries before the
            // explicit notice below.
            get => GetSelectedObject(SeriesList, Series);
            set
            {
                Series = SetSelectedObjectStr(value);
                OnPropertyChanged(nameof(SelectedSeries));
            }
        }

        /// <summary>
        /// Gets or sets the godown information.
        /// </summary>
        public NameIdListObj SelectedGodown
        {
            // Reads by GodownId only. A write sets GodownName from the entry's string form and
            // GodownId from its numeric form, so the two stay matched when the godown is picked
            // through this property.
            get => GetSelectedObject(GodownNameList, GodownId);
            set
            {
                GodownName = SetSelectedObjectStr(value);
                GodownId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedGodown));
            }
        }

        /// <summary>
        /// Gets or sets whether the invoice is editable.
        /// </summary>
        public bool IsEditable
        {
            get => _IsEditable;
            set
            {
                _IsEditable = value;
                // The assigned value is replaced based on SaveMode: in UPDATE mode the field
                // becomes false, and in any other mode it becomes true. LoadScreenData assigns
                // false, which holds only because the id constructor set UPDATE. After CreateCopy
                // switches to SAVE, the next assignment yields true.
                if (SaveMode == "UPDATE")
                {
                    _IsEditable = false;
                }
                else
                {
                    _IsEditable = true;
                }
                OnPropertyChanged(nameof(IsEditable));
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Backing fields for the notifying properties. Initialisers and direct writes to these
        /// fields bypass the setters, so no change notice fires for them.
        /// </summary>
        private int _DebitNoteId;
        private int _Vno;
        private int _FinYear;
        private int _LedgerId;
        private int _SalesmanId;
        private int _DeliverymanId;
        private int _UseAdditionalInfoOnBill;
        private int _BillingAddressId;
        private int _GodownId;
        private int _AgnstVno;
        private int _AgnstFinYear;
        private double _ItemTotal;
        private double _TaxAbleAmt;
        private double _DebitNoteAccountVal;
        private double _TaxTotal;
        private double _LineDiscountTotalAmt;
        private double _LineSchemeTotalAmt;
        private double _DiscAftTaxAmt;
        private double _GrandTotal;
        private double _RoundOff;
        private bool _IsVatOnMrp;
        private bool _IsCreditNoteReceivedFromSup;
        private bool _IsIssuedToCustomer;
        private bool _IsPreGST;
        private bool _IsTaxRefundable;
        private int _PurchaseId;
        private bool _IsAllowDuplicate;
        private bool _SaveFlg;
        private bool _IsManual;
        private bool _IsCanceled;
        private bool _IsDeleted;
        /// <summary>
        /// A new bill starts on this series until the ledger constructor replaces it from device
        /// defaults.
        /// </summary>
        private string _Series = "DEF";
        /// <summary>
        /// Captured when the object is constructed, not when the bill is saved; CreateCopy resets
        /// it to the current time.
        /// </summary>
        private DateTime _BillDate = DateTime.Now;
        private string _AgnstSeries = string.Empty;
        private string _Narration = string.Empty;
        /// <summary>
        /// Both this and _IsRoundOffEditable start true. Initialisers skip the setters, so the
        /// editable flag becomes the inverse of AutoRoundOff only once AutoRoundOff is assigned,
        /// for example by LoadScreenData.
        /// </summary>
        private bool _AutoRoundOff = true;
        private DateTime _SupCreditNoteDate = DateTime.Now;
        private string _SupCreditNoteNo = string.Empty;
        private string _PurchaseInvoiceDescription = string.Empty;
        /// <summary>
        /// A new bill carries reason id 1 until SelectedReason or a loaded bill changes it.
        /// </summary>
        private int _CreditNoteIssueReasonId = 1;
        private LedgerInfoSalesVoucher _LedgerInfo = new LedgerInfoSalesVoucher();
        private string _GodownName = "";
        private string _VoucherNumber = "";
        /// <summary>
        /// Owned by this object. AddItems and LoadScreenChildData replace the collection as a
        /// whole, while AddItem appends to the current one.
        /// </summary>
        private ObservableCollection<DebitNoteItemsViewModel> _DebitNoteItems = new ObservableCollection<DebitNoteItemsViewModel>();
        private List<TaxSummary_Internal_Type> _TaxSummaryList = new List<TaxSummary_Internal_Type>();
        private List<ScreenAccountHeadsType> _AccTotals = new List<ScreenAccountHeadsType>();
        private bool _IsEditable = true;
        private bool _IsRoundOffEditable = true;
        private bool _IsBillEditable = true;

        #endregion

        #region private Methods
        /// <summary>
        /// No per-property checks are made here. Save validity is judged for the bill as a whole by
        /// ValidateSave, which AccountTotalsCalc calls, and by the checks at the start of Save.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Opens an existing bill by id. SaveMode UPDATE marks it as an edit, and only the id is
        /// stored here, so LoadDebitNote must be awaited afterwards to fill the header, lines and
        /// totals. Convert.ToInt32 throws FormatException if the company's financial-year code is
        /// not numeric.
        /// </summary>
        public DebitNoteMaster(int _DebitNoteBillId) : base()
        {
            ScreenName = "frmDebitNote";
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            SaveMode = "UPDATE";
            DebitNoteId = _DebitNoteBillId;
        }

        /// <summary>
        /// Starts a new bill for the given ledger with the device's default godown, godown name and
        /// debit-note series. DebitNoteId stays 0 and SaveMode is not set here, so LoadDebitNote
        /// would do nothing; LoadNewBillDefaults is the loader meant to follow.
        /// </summary>
        public DebitNoteMaster(LedgerInfoSalesVoucher __LedgerInfo, MobileDeviceDefaults DeviceDefaultSettings) : base()
        {
            ScreenName = "frmDebitNote";
            LedgerInfo = __LedgerInfo;
            GodownId = DeviceDefaultSettings.GodownId;
            Series = DeviceDefaultSettings.DebitNoteSeries;
            GodownName = DeviceDefaultSettings.GodownName;

            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
        }

        /// <summary>
        /// Turns the bill that is currently loaded into a new bill. The cart load must run first,
        /// because it reads DebitNoteId, which is cleared on the next line. The adjustment
        /// reference fields are emptied so the copy carries no link to the source bill's reference.
        /// </summary>
        public async Task CreateCopy()
        {
            await GetData.LoadBillCartFromPreviousBill<string>(DebitNoteId).ConfigureAwait(false);
            DebitNoteId = 0; //To Clear earlier Id
            // With SAVE instead of UPDATE, IsEditable assignments now yield true and SetVoucherNo
            // no longer returns early.
            SaveMode = "SAVE"; //To Change Save mode.
            AgnstSeries = ""; // Clear Adjustment Series
            AgnstVno = 0; // Clear Adjustment Vno
            AgnstFinYear = 0; // Clear Adjustment FinYear
            BillDate = DateTime.Now; // Date is set to current date
            IsAllowDuplicate = false; // allow Duplicate is made false
            //Create new Vno for the copy
            await foreach (var Item in await GetData.GetVoucherNo(Series, 4, FinYear).ConfigureAwait(false))
            {
                // The voucher lookup is filtered by the current Series and FinYear. If several
                // rows arrive, the last one wins; if none arrive, Vno keeps the source bill's
                // number.
                Vno = Item.Vno;
            }
            // Series is trimmed before joining, so series "A " with Vno 57 gives "A-57".
            VoucherNumber = Series.Trim() + "-" + Vno.ToString();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Adds an item to the DebitNoteItems collection.
        /// </summary>
        /// <param name="AddDat">The DebitNoteItemsViewModel to be added.</param>
        public void AddItem(DebitNoteItemsViewModel AddDat)
        {
            // Check if an item with the same ItemId already exists in DebitNoteItems
            if (!DebitNoteItems.Any(x => x.ItemId == AddDat.ItemId))
            {
                //If not, add the item to the collection.
                DebitNoteItems.Add(AddDat);
            }
        }

        /// <summary>
        /// Recalculates the Slno property of each DebitNoteItemsViewModel in DebitNoteItems.
        /// </summary>
        public void ReCalculateSlno()
        {
            // Numbering follows the collection order and starts at 1, so three lines become 1, 2,
            // 3 whatever they held before, for example after a middle line is removed. Save calls
            // this first, so the Slno column of the item table is contiguous.
            int i = 1;
            // Loop through each item in DebitNoteItems
            foreach (var item in DebitNoteItems)
            {
                item.Slno = i;
                i++;
            }
        }

        /// <summary>
        /// Loads the debit note asynchronously.
        /// </summary>
        /// <param name="LoadDefaultLists">A boolean value indicating whether to load default lists.</param>
        public async Task LoadDebitNote(bool LoadDefaultLists = false)
        {
            // Check if DebitNoteId is not equal to 0.
            if (DebitNoteId != 0)
            {
                // A bill with id 0 is new, and nothing is loaded for it. When lists are requested,
                // they load before the screen data, so the series, godown and reason pickers can
                // resolve once the ids arrive.
                if (LoadDefaultLists) { await LoadDefaults().ConfigureAwait(false); }
                await LoadScreenData(DebitNoteId).ConfigureAwait(false);
                // The access level is fetched only after the screen data has finished, one call
                // after the other rather than alongside it.
                UserAccessLevel = await UserRgtd().ConfigureAwait(false);
            }
        }
        private async Task LoadScreenData(int Id)
        {
            try
            {
                // The master, account and child fetches run concurrently. Their results are read
                // by position after WhenAll, so the order of this list must match the casts on
                // tasks[0] and tasks[1]. LoadScreenChildData returns no result and fills
                // DebitNoteItems itself.
                IAsyncEnumerable<GetMastDataForViewEditType_DebitNoteMaster>? DebitNote = null;
                List<Task> tasks = new()
                {
                    GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_DebitNoteMaster>
                            ("DebitNoteMaster", Id, 1, 24, 1),
                            GetData.GetMastDataForViewEditWebFetch<GetMastDataForViewEditType_DebitNoteAccChild>
                            ("DebitNoteAccChild", Id, 1, 24, 1),
                            LoadScreenChildData(Id) // Load child data.
                };
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                // Result is read only after WhenAll has completed, so it does not block. A failed
                // fetch surfaces from WhenAll and reaches the catch below.
                DebitNote = ((Task<IAsyncEnumerable<GetMastDataForViewEditType_DebitNoteMaster>>)tasks[0]).Result;
                // Saved account-head rows become AccTotals here, after the child load has already
                // run its own total pass without them.
                AccTotals = ScreenAccountHeadsConverter(((Task<IAsyncEnumerable<GetMastDataForViewEditType_DebitNoteAccChild>>)tasks[1]).Result);

                // Usually one header row per id. If several arrive, each overwrites the same
                // properties and the last one wins. The lines and AccTotals are in place by now,
                // so AccountTotalsCalc inside this loop sees both.
                await foreach (var Dat in DebitNote)
                {
                    // Assign values from the retrieved data to the corresponding properties.
                    IsAllowDuplicate = true;
                    // String fields from the service are trimmed before use. Trim on a null field
                    // throws, and the catch below then leaves the bill partly filled.
                    Series = Dat.Series.Trim();
                    Vno = Dat.Vno;
                    BillDate = Convert.ToDateTime(Dat.BillDate);
                    AgnstSeries = Dat.AgnstSeries.Trim();
                    AgnstVno = Dat.AgnstVno;
                    AgnstFinYear = Dat.AgnstFinYear;
                    LedgerId = Dat.LedgerId;
                    // Fills LedgerInfo's fields in place from the ledger lookup for this id.
                    GetLedgerInfo(LedgerId);
                    GodownName = Dat.GodownName.Trim();
                    GodownId = Dat.GodownId;
                    Narration = Dat.Narration.Trim();
                    AutoRoundOff = Dat.AutoRoundOff;
                    // Totals are recalculated with the loaded lines and account heads, after the
                    // stored round-off is set.
                    RoundOff = Convert.ToDouble(Dat.RoundOff);
                    AccountTotalsCalc(); // Calculate account totals.
                    VoucherNumber = Series.Trim() + "-" + Vno.ToString();
                    // SaveMode is UPDATE for a bill opened by id, so the IsEditable setter stores
                    // false whatever value is passed.
                    IsEditable = false;
                    PurchaseId = Dat.PurchaseId;
                    CreditNoteIssueReasonId = Dat.CreditNoteIssueReasonId;
                    RoundOff = Convert.ToDouble(Dat.RoundOff);
                    // A bill whose e-invoice has been generated becomes read-only through
                    // IsBillEditable.
                    IsBillEditable = !Dat.EInvoiceGeneratedState;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the class and method name and not rethrown. LoadDebitNote
                // therefore completes normally even when loading failed, and callers can tell only
                // from the properties.
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
            }
        }
        /// <summary>
        /// Writes into the existing _LedgerInfo object field by field instead of assigning
        /// LedgerInfo, so no LedgerInfo notice is raised. With no rows returned, the previous
        /// values stay. Convert.ToInt32 throws OverflowException for an id above int range.
        /// </summary>
        private async Task GetLedgerInfo(long LedgerId)
        {
            await foreach (var Ledg in await GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(LedgerId).ConfigureAwait(false))
            {
                _LedgerInfo.LedgerId = Convert.ToInt32(LedgerId);
                _LedgerInfo.LedgerName = Ledg.LedgerName.Trim();
                _LedgerInfo.Address = Ledg.Add1.Trim();
                _LedgerInfo.Tin = Ledg.TinNo.Trim();
                _LedgerInfo.BillWiseCreditLimit = Convert.ToDouble(Ledg.BillWiseCreditLimit);
                _LedgerInfo.BillWiseCreditDays = Convert.ToInt32(Ledg.BillWiseCreditDays);
                _LedgerInfo.OverallCreditLimit = Convert.ToDouble(Ledg.OverallCreditLimit);
                _LedgerInfo.MaxNoOfPendingBills = Convert.ToInt32(Ledg.MaxNoOfPendingBills);
                _LedgerInfo.SeriesWiseBlocking = Convert.ToBoolean(Ledg.SeriesWiseBlocking);
                _LedgerInfo.BalAmt = Convert.ToDouble(Ledg.BalAmt);
                _LedgerInfo.PriceListId = Convert.ToInt32(Ledg.PriceListId);
                _LedgerInfo.PriceListName = Ledg.PriceListName;
                _LedgerInfo.PendingBillCount = Convert.ToInt32(Ledg.PendingBillCount);
                _LedgerInfo.PendingBillDayCount = Convert.ToInt32(Ledg.PendingBillDayCount);
                _LedgerInfo.SalesBillSeries = Ledg.SalesBillSeries;
                _LedgerInfo.IsGSTRegistered = Ledg.IsGSTRegistered;
            }
        }
        /// <summary>
        /// Fetches the item lines and their tax rows concurrently, rebuilds DebitNoteItems from
        /// them, and recomputes totals. Failures are logged and swallowed, the same way as in
        /// LoadScreenData.
        /// </summary>
        private async Task LoadScreenChildData(int Id, bool IsDebitNoteOrder = false, bool PartialSupplySO = false, bool IsDeliveryNote = false)
        {
            try
            {
                var tasks = new List<Task>();
                IAsyncEnumerable<GetMastDataForViewEditType_DebitNoteItemChild>? DebitNoteItem = null;
                IAsyncEnumerable<GetDebitNoteItemTaxConfDataType>? DebitNoteItemTaxConf = null;

                tasks.Add(GetData.GetMastDataForViewEditWebFetch<GetMastDataForViewEditType_DebitNoteItemChild>("DebitNoteItemChild", Id, 1, 24, 1));
                tasks.Add(GetData.GetDebitNoteItemTaxConfData(Id));
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                // Read by position, so tasks[0] must stay the item fetch and tasks[1] the tax
                // fetch.
                DebitNoteItem = ((Task<IAsyncEnumerable<GetMastDataForViewEditType_DebitNoteItemChild>>)tasks[0]).Result;
                DebitNoteItemTaxConf = ((Task<IAsyncEnumerable<GetDebitNoteItemTaxConfDataType>>)tasks[1]).Result;

                // DebitNoteItems is replaced only when the item fetch returned a sequence;
                // otherwise the previous lines stay.
                if (DebitNoteItem != null)
                {
                    DebitNoteItems = new ObservableCollection<DebitNoteItemsViewModel>(LoadBillItemList(DebitNoteItem, DebitNoteItemTaxConf));
                }
                // When this runs from LoadScreenData, AccTotals has not been assigned yet, so
                // these totals leave out the loaded account heads. LoadScreenData computes the
                // totals again once both are in.
                AccountTotalsCalc();
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), this.GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name, true);
            }
            return;
        }

        private List<DebitNoteItemsViewModel> LoadBillItemList(IAsyncEnumerable<GetMastDataForViewEditType_DebitNoteItemChild> BillItemDet, IAsyncEnumerable<GetDebitNoteItemTaxConfDataType> ChildItemTaxDet)
        {
            // ToEnumerable drains the async sequence synchronously on the calling thread. Each
            // line's tax rows are picked from ChildItemTaxDet by both ItemId and Slno, so two
            // lines of the same item stay separate when their Slno differ. BillQty starts equal to
            // the loaded Qty.
            return BillItemDet.ToEnumerable().Select(b => new DebitNoteItemsViewModel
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
                BillQty = Convert.ToDouble(b.Qty),
            }).ToList();
        }
        private ObservableCollection<string> LoadUnitList(string UnitList)
        {
            // Splits on commas without trimming. For base unit "NOS" the input "NOS,OUTER,CASES"
            // gives the entries NOS, OUTER and CASES, and an empty base unit name yields an empty
            // first entry.
            return new(UnitList.Split(',').ToList());
        }
        private ObservableCollection<DebitNoteItemTaxConfiguration> LoadTaxConfData(IAsyncEnumerable<GetDebitNoteItemTaxConfDataType> TaxConfData, int ItemId, int ItemSlno)
        {
            // Scans the whole tax sequence on each call and keeps only the rows of one item line.
            // A line with no matching rows gets an empty collection, not null, so later SelectMany
            // calls over TaxConf still work for it.
            var p = TaxConfData.ToEnumerable().Where(x => x.ItemId == ItemId && x.ItemSlno == ItemSlno).Select(b => new DebitNoteItemTaxConfiguration(ItemId, ItemSlno)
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
            }).ToList();
            return new(p);
        }
        private List<ScreenAccountHeadsType> ScreenAccountHeadsConverter(IAsyncEnumerable<GetMastDataForViewEditType_DebitNoteAccChild> _Dat)
        {
            // Copies saved account-head rows one to one into the screen type.
            // SurchargeParentLedger and SurchargePercent are kept, so ComputeSubLedgerValues can
            // recompute surcharge amounts from them after loading.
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
        /// Loads the default values asynchronously.
        /// </summary>
        public async Task LoadDefaults()
        {
            // Fetches four lists concurrently and reads them by position: supplier, godown,
            // debit-note series and issue reason. The property setters are private and raise no
            // notice, so each list is replaced as a new object and announced by hand below.
            var tasks = new List<Task>
                {
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Supplier", 0, 0, 0, 0),
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Godown", 0, 0, 0, 0),
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesDebitNote", 0, 0, 0, 0),
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("NoteIssueReason", 0, 0, 0, 0)
                };
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            LedgerNameList = new(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>?>)tasks[0]).Result, true);
            GodownNameList = new(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>?>)tasks[1]).Result, true);
            SeriesList = new(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>?>)tasks[2]).Result, true);
            ReasonList = new(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>?>)tasks[3]).Result, true);
            OnPropertyChanged(nameof(LedgerNameList));
            OnPropertyChanged(nameof(GodownNameList));
            OnPropertyChanged(nameof(SeriesList));
            OnPropertyChanged(nameof(ReasonList));
        }

        /// <summary>
        /// Loads the new bill defaults asynchronously.
        /// </summary>
        /// <param name="LoadDefaultLists">A boolean value indicating whether to load default lists.</param>
        public async Task LoadNewBillDefaults(bool LoadDefaultLists = false)
        {
            // Set the LedgerId property.
            _LedgerId = LedgerInfo.LedgerId;

            // LedgerId was taken from LedgerInfo by writing the field directly, so no LedgerId
            // notice fires. The three requests run together, and the voucher lookup uses Series as
            // the ledger constructor set it; a later series change needs SetVoucherNo to fetch a
            // matching number.
            var tasks1 = new List<Task>
                {
                    GetData.ScreenAccountHeads<ScreenAccountHeadsType>("DEBITNOTE"), // Get the screen account heads.
                    GetData.GetVoucherNo(Series, 4, FinYear), // Get the voucher number.
                    UserRgtd() // Get the user access level.
                };
            await Task.WhenAll(tasks1.ToArray()).ConfigureAwait(false);
            // The account heads for this screen are drained into a list and become AccTotals,
            // replacing any earlier heads.
            var x = await ((Task<IAsyncEnumerable<ScreenAccountHeadsType>>)tasks1[0]).Result.ToListAsync().ConfigureAwait(false);
            AccTotals = x; // Convert the tasks to account totals.
            var V1 = ((Task<IAsyncEnumerable<GetVoucherNoType>>)tasks1[1]).Result; // Get the voucher number result.
            // The access level is read by position from the third task, which yields a string.
            UserAccessLevel = ((Task<string>)tasks1[2]).Result; // Get the user access level result.

            // Iterate over the asynchronous enumerable of voucher numbers.
            await foreach (var dat in V1)
            {
                // If the lookup returns several rows, the last one sets both Vno and IsManual;
                // with none, both keep their earlier values.
                Vno = dat.Vno;
                IsManual = dat.IsManual;
            }

            VoucherNumber = Series.Trim() + "-" + Vno.ToString(); // Set the voucher number.
            // Unlike LoadDefaults, no reason list is fetched here, so ReasonList and
            // SelectedReason stay as they were unless LoadDefaults is called as well.
            if (LoadDefaultLists)
            {
                var tasks = new List<Task>
                {
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Supplier", 0, 0, 0, 0),
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("Godown", 0, 0, 0, 0),
                    GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesDebitNote", 0, 0, 0, 0),
                };
                await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
                LedgerNameList = new(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>?>)tasks[0]).Result, true);
                GodownNameList = new(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>?>)tasks[1]).Result, true);
                SeriesList = new(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>?>)tasks[2]).Result, true);
                OnPropertyChanged(nameof(LedgerNameList));
                OnPropertyChanged(nameof(GodownNameList));
                OnPropertyChanged(nameof(SeriesList));
            }
            // Notify that the VoucherNumber property has changed.
            OnPropertyChanged(nameof(VoucherNumber));
        }

        /// <summary>
        /// Adds a list of items to the debit note.
        /// </summary>
        /// <param name="ProductList">The list of items to be added.</param>
        public void AddItems(List<DebitNoteItemsViewModel> ProductList)
        {
            // Replaces the whole line collection rather than appending to it. An empty list is
            // ignored, leaving the current lines and totals as they were. Totals are recomputed
            // right away, which AddItem does not do.
            if (ProductList.Count > 0)
            {
                DebitNoteItems = new ObservableCollection<DebitNoteItemsViewModel>(ProductList);
                AccountTotalsCalc();
            }
        }

        /// <summary>
        /// Calculates the totals for accounts.
        /// </summary>
        public void AccountTotalsCalc()
        {
            // Steps run in a fixed order: item sums, tax summary from displayed tax rows, ledger
            // amount, account heads, round-off, grand total, then AccountDet and SaveFlg. Lines
            // whose TaxConf is null are skipped, and every tax row is copied into a new object, so
            // the summary work leaves the lines' own rows untouched.
            double LedAmt = 0, GTot = 0, FinAmt = 0;
            List<DebitNoteItemTaxConfiguration>? ItemTaxDataList = DebitNoteItems.Where(parent => parent.TaxConf != null)
                                    .SelectMany(p => p.TaxConf, (p, child1) => child1)
                                  .Select(q => new DebitNoteItemTaxConfiguration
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
            // Each header total is the sum over all lines, rounded to 2 decimals after summing
            // rather than per line.
            ItemTotal = Math.Round(DebitNoteItems.Sum(Pi => Pi.ItemTotal), 2);
            TaxAbleAmt = Math.Round(DebitNoteItems.Sum(Pi => Pi.Taxable), 2);
            TaxTotal = Math.Round(DebitNoteItems.Sum(Pi => Pi.TaxTot), 2);
            LineDiscountTotalAmt = Math.Round(DebitNoteItems.Sum(Pi => Pi.LineDiscountAmountTot), 2);
            LineSchemeTotalAmt = Math.Round(DebitNoteItems.Sum(Pi => Pi.LineSchemeAmountTot), 2);

            // Only tax rows flagged IsDisplayed count. Rows that share ledger, component name,
            // IsLedger and account head merge into one summary row whose amount is the sum of
            // their ComputedAmount; for example, the same component at 9.00 on one line and 4.50
            // on another gives one row of 13.50.
            var groupedCustomerList = from c in ItemTaxDataList.AsEnumerable()
                                      where c.IsDisplayed
                                      group c by new { c.LedgerId, LedgerName = c.TaxComponentName, c.IsLedger, c.AccountHeadId } into g
                                      select new { g, list = g.ToList() };

            var summaryList = (from gcl in groupedCustomerList
                               select new TaxSummary_Internal_Type
                               {
                                   // Every summary row gets a ValueConverter of 1. Its amount is
                                   // the plain sum of ComputedAmount, converted to decimal and not
                                   // rounded at this point.
                                   LedgerId = gcl.g.Key.LedgerId,
                                   LedgerName = gcl.g.Key.LedgerName,
                                   IsLedger = gcl.g.Key.IsLedger,
                                   ValueConverter = Convert.ToDecimal(1),
                                   Amount = Convert.ToDecimal(gcl.list.Sum(x => x.ComputedAmount)),
                                   AccountHeadId = gcl.g.Key.AccountHeadId
                               }).AsEnumerable();

            List<TaxSummary_Internal_Type> NewSummaryList = new List<TaxSummary_Internal_Type>();
            NewSummaryList = [.. summaryList];
            // The displayed tax summary keeps rows with a positive amount and every ledger row,
            // even at zero. NewSummaryList keeps all rows for the sums below.
            TaxSummaryList = NewSummaryList.FindAll(x => x.Amount > 0 || x.IsLedger).ToList();

            // Sums only the summary rows whose AccountHeadId is 25, rounded to 2 decimals.
            DebitNoteAccountVal = Convert.ToDouble(Math.Round(NewSummaryList.Where(Pi => Pi.AccountHeadId == 25).AsEnumerable().Sum(x => x.Amount), 2));
            // Only rows flagged IsLedger feed the final amount, so a displayed tax component
            // without that flag is shown but not added to the total.
            LedAmt = Convert.ToDouble(Math.Round(NewSummaryList.Where(Pi => Pi.IsLedger).AsEnumerable().Sum(x => x.Amount), 2));

            // Surcharge amounts are refreshed before summing, so they reflect the current amounts
            // of their parent ledgers. Only account heads with a nonzero LedgerId add their
            // FinalAmount.
            if (AccTotals.Count > 0)
            {
                ComputeSubLedgerValues();
                FinAmt = LedAmt + Math.Round(Convert.ToDouble(AccTotals
                        .Where(Pi => Pi.LedgerId != 0)
                        .AsEnumerable()
                        .Sum(Pi => Pi.FinalAmount)), 2);
            }
            else
            {
                FinAmt = LedAmt + 0;
            }

            // Math.Round with no mode rounds a midpoint to the even neighbour. FinAmt 1234.56
            // gives 1235 and RoundOff 0.44, while 1234.50 gives 1234 and RoundOff -0.50.
            if (AutoRoundOff)
            {
                RoundOff = Math.Round(Math.Round(FinAmt) - FinAmt, 2);
            }
            // With AutoRoundOff off, RoundOff keeps whatever was last set, typically a manual
            // entry, and is still added here.
            GTot = FinAmt + RoundOff;

            GrandTotal = GTot;

            // AccountDet lists the summary rows that pass the same positive-or-ledger filter, each
            // with SlNo 0 and no surcharge data, followed by all AccTotals rows. Save sends this
            // table as it stood after the last run of this method.
            var result = from b in NewSummaryList.AsEnumerable()
                         where b.IsLedger || b.Amount > 0
                         select new ScreenAccountHeadsType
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
                         };
            List<ScreenAccountHeadsType> DataTableConvTaxDet = new();
            DataTableConvTaxDet.AddRange(result.ToList());
            DataTableConvTaxDet.AddRange(AccTotals);
            AccountDet = Util.ToDataTable(DataTableConvTaxDet);
            // Recomputed on every total pass, so any edit that reruns this method also refreshes
            // whether the bill can be saved.
            SaveFlg = ValidateSave();
        }
        /// <summary>
        /// For each surcharge row, the amount becomes a percentage of its parent ledger's amount.
        /// Rows are processed in list order, so a surcharge whose parent is itself a surcharge uses
        /// the parent's amount as it stands at that moment.
        /// </summary>
        private void ComputeSubLedgerValues()
        {
            if (AccTotals.Count != 0)
            {
                if (AccTotals.AsEnumerable().Where(Pi => Pi.IsSurcharge == true).Count() > 0)
                {
                    foreach (var pi in AccTotals.AsEnumerable().Where(Pi => Pi.IsSurcharge == true))
                    {
                        // The amount is replaced in place on the shared AccTotals objects, so the
                        // new value is what FinalAmount sums and AccountDet show afterwards.
                        pi.Amount = Convert.ToDecimal(Math.Round(GetSubLedgerVal(AccTotals, pi.LedgerId), 2));
                    }
                }
            }
        }

        private double GetOtherDiscounts()
        {
            double x = 0;
            // Sums the grid-entered account heads with ValueConverter -1, rounded to 2 decimals;
            // with none, the result is 0.
            if (AccTotals.Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == Convert.ToDecimal(-1)).AsEnumerable().Count() > 0)
            {
                x = Math.Round(Convert.ToDouble(AccTotals
                        .Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == Convert.ToDecimal(-1))
                        .AsEnumerable().Sum(Pi => Pi.Amount)), 2);
            }
            return x;
        }
        private double GetOtherCharges()
        {
            double x = 0;
            // Same as GetOtherDiscounts but for grid-entered heads with ValueConverter 1.
            if (AccTotals.Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == Convert.ToDecimal(1)).AsEnumerable().Count() > 0)
            {
                x = Math.Round(Convert.ToDouble(AccTotals
                        .Where(Pi => Pi.AcGridDat == true && Pi.ValueConverter == Convert.ToDecimal(1))
                        .AsEnumerable().Sum(Pi => Pi.Amount)), 2);
            }
            return x;
        }
        private double GetSubLedgerVal(List<ScreenAccountHeadsType> Dat, int LedgerId)
        {
            // The row for LedgerId gives the parent ledger and the percent, and the parent's
            // current Amount is the base. For example, a parent amount of 500.00 at 2 percent
            // gives 10.00. A missing row or a missing parent gives 0.
            int PLedgId = 0;
            double PerLedgVal = 0, SubLedgVal = 0, PerText = 0;
            if (Dat.Where(Pi => Pi.LedgerId == LedgerId).Count() > 0)
            {
                var V = Dat.Where(Pi => Pi.LedgerId == LedgerId).FirstOrDefault();
                PLedgId = Convert.ToInt32(V.SurchargeParentLedger);
                PerText = Convert.ToDouble(V.SurchargePercent);
            }
            if (Dat.Where(Pi => Pi.LedgerId == PLedgId).Count() > 0)
            {
                PerLedgVal = Convert.ToDouble(Dat.Where(Pi => Pi.LedgerId == PLedgId).FirstOrDefault().Amount);
            }
            return (Math.Round(((PerLedgVal * PerText) / 100), 2));
        }

        private bool ValidateSave()
        {
            bool B = true;
            // Runs the same checks as the start of Save, except the series check, but returns
            // false instead of throwing: a negative grand total, no quantity at all, or a bill
            // date rejected by Util.ValidateInputDate.
            if (GrandTotal < 0)
            {
                return false;
            }
            if (getQtyTot() == 0)
            {
                return false;
            }
            if (!Util.ValidateInputDate(SftInfo, BillDate, CompanyInfo.FinYearBegining, false))
            {
                return false;
            }
            return B;
        }

        private double getQtyTot()
        {
            double QtyTot = 0;
            // Select with an empty filter returns every row, so the sums run only when at least
            // one line with a nonzero ItemId exists. GetItemDet rebuilds the table on each of the
            // four calls. Qty 2, FQty 1 and RplQty 0 give a total of 3.
            if (GetItemDet().Select("").Count() > 0)
            {
                QtyTot = QtyTot + Math.Round(Convert.ToDouble(GetItemDet().Compute("Sum(Qty)", "").ToString()), 2);
                QtyTot = QtyTot + Math.Round(Convert.ToDouble(GetItemDet().Compute("Sum(FQty)", "").ToString()), 2);
                QtyTot = QtyTot + Math.Round(Convert.ToDouble(GetItemDet().Compute("Sum(RplQty)", "").ToString()), 2);
            }
            return QtyTot;
        }

        /// <summary>
        /// Saves the bill asynchronously.
        /// </summary>
        /// <returns>A boolean value indicating whether the save operation was successful.</returns>
        public async Task<bool> Save()
        {
            // The checks below throw messages that start with "##"; the catch passes those to the
            // caller and turns any other failure into a false result.
            bool MStatus = false;
            try
            {
                // Renumbering happens before anything else, so the tables built for the web call
                // carry line numbers 1 to n.
                ReCalculateSlno();
                if (Series == "")
                    throw new Exception("## Please Select Billing Series");
                if (GrandTotal < 0)
                    throw new Exception("## Grand Total Less Than Zero");
                if (getQtyTot() == 0)
                    throw new Exception("## No Items to Save");
                if (!Util.ValidateInputDate(SftInfo, BillDate, CompanyInfo.FinYearBegining, false))
                    throw new Exception("## Invalid Date");
                // CANCEL and DELETE override the current mode; when both flags are set, DELETE
                // wins because it is checked last.
                if (IsCanceled)
                    SaveMode = "CANCEL";
                if (IsDeleted)
                    SaveMode = "DELETE";
                int GeneratedDebitNoteId = await SaveDebitNoteVoucherWeb().ConfigureAwait(false);
                // The returned id replaces the current one, so a newly saved bill now holds its
                // server id.
                DebitNoteId = GeneratedDebitNoteId;
                MStatus = true;
                // Cleared after a successful save until AccountTotalsCalc sets it again.
                SaveFlg = false;
                MStatus = true;
            }
            catch (Exception ex)
            {
                // Validation messages reach the caller unchanged for display. Any other failure,
                // including the "Transaction Failed" raised for a reply of 0, becomes a false
                // result with no detail.
                if (ex.Message.ToString().Substring(0, 2) == "##")
                {
                    throw;
                }
                return false;
            }
            return MStatus;
        }
        /// <summary>
        /// Saves the debit note asynchronously.
        /// </summary>
        /// <returns>The ID of the saved debit note.</returns>
        private async Task<int> SaveDebitNoteVoucherWeb()
        {
            // The item and tax tables are rebuilt at this point, but AccountDet comes from the
            // last AccountTotalsCalc, so totals must be current before Save is called.
            var dat = new Save_DebitNoteObject(new SaveDebitNote
            {
                DebitNoteId = DebitNoteId,
                Series = this.Series,
                Vno = this.Vno,
                FinYear = this.FinYear,
                BillDate = this.BillDate,
                LedgerId = this.LedgerId,
                GodownId = this.GodownId,
                ItemTotal = this.ItemTotal,
                TaxAbleAmt = this.TaxAbleAmt,
                DebitNoteAccountVal = this.DebitNoteAccountVal,
                TaxTotal = this.TaxTotal,
                LineDiscountTotalAmt = this.LineDiscountTotalAmt,
                LineSchemeTotalAmt = this.LineSchemeTotalAmt,
                DiscAftTaxAmt = this.DiscAftTaxAmt,
                GrandTotal = this.GrandTotal,
                RoundOff = this.RoundOff,
                IsVatOnMrp = this.IsVatOnMrp,
                Narration = this.Narration,
                AutoRoundOff = this.AutoRoundOff,
                AgnstSeries = this.AgnstSeries,
                AgnstVno = this.AgnstVno,
                AgnstFinYear = this.AgnstFinYear,
                CreditNoteIssueReasonId = this.CreditNoteIssueReasonId,
                IsCreditNoteReceivedFromSup = this.IsCreditNoteReceivedFromSup,
                UseAdditionalInfoOnBill = this.UseAdditionalInfoOnBill,
                BillingAddressId = this.BillingAddressId,
                SupCreditNoteDate = this.SupCreditNoteDate,
                SupCreditNoteNo = this.SupCreditNoteNo,
                IsPreGST = this.IsPreGST,
                IsTaxRefundable = this.IsTaxRefundable,
                PurchaseId = this.PurchaseId,
                PurchaseInvoiceDescription = this.PurchaseInvoiceDescription,
                IsIssuedToCustomer = this.IsIssuedToCustomer,
                SaveMode = this.SaveMode
            }, this.GetItemDet(), this.GetItemTaxDet(), this.AccountDet);
            // The service headers are reset with the company database name and the software and
            // user info before each save.
            TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");
            string Reply = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(dat, "SaveDebitNote", "SaveData", false).ConfigureAwait(false);
            // Quote characters become spaces and are trimmed away, so a reply of "\"123\"" yields
            // 123.
            Reply = Reply.Replace('"', ' ').Trim();
            // A reply of 0 throws, and a non-numeric reply makes Convert.ToInt32 throw
            // FormatException; Save catches both and returns false.
            return Reply == "0" ? throw new Exception("Transaction Failed") : Convert.ToInt32(Reply);
        }
        public async Task SetVoucherNo()
        {
            // A bill opened for editing keeps its number. Only Vno and IsManual change below;
            // VoucherNumber keeps its earlier text.
            if (SaveMode == "UPDATE")
            {
                return;
            }
            var tasks = new List<Task>
                {
                    GetData.GetVoucherNo(Series, 4, FinYear),
                };
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            // A null result leaves Vno and IsManual untouched. Otherwise the last row returned
            // wins.
            var VoucherNos = ((Task<IAsyncEnumerable<GetVoucherNoType>>)tasks[0]).Result;
            if (VoucherNos != null)
            {
                await foreach (var dat in VoucherNos)
                {
                    Vno = dat.Vno;
                    IsManual = dat.IsManual;
                }
            }
        }
        /// <summary>
        /// Get all item tax details aggregated into new Datatable
        /// </summary>
        /// <returns></returns>
        private DataTable GetItemTaxDet()
        {
            // Flattens every line's tax rows into copies in line order, with no filter on
            // IsDisplayed or IsLedger, so the saved table holds each component row.
            List<DebitNoteItemTaxConfiguration> ItemTaxDataList = DebitNoteItems.Select(parent => parent)
             .SelectMany(p => p.TaxConf, (p, child1) => child1)
             .Select(q => new DebitNoteItemTaxConfiguration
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
            DataTable NewDataTable = new DataTable();
            // The projected columns cover every tax field except AccountHeadId.
            var result = from b in ItemTaxDataList.AsEnumerable()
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
            NewDataTable = Util.ToDataTable(result.ToList());
            return NewDataTable;
        }

        /// <summary>
        /// Retrieves the item details as a DataTable.
        /// </summary>
        /// <returns>The item details as a DataTable.</returns>
        private DataTable GetItemDet()
        {
            DataTable NewDataTable = new DataTable();
            // Lines with ItemId 0 are left out, so a blank line in the collection never reaches
            // the saved table or the quantity check.
            var result = from b in DebitNoteItems.AsEnumerable()
                         where b.ItemId != 0
                         select new
                         {
                             // Some columns carry fixed values: BillSeries, FinYr and ItemName are
                             // empty strings and ItemBaseUnitName is 0. Rate and BillRate both
                             // come from the line's BillRate.
                             b.Slno,
                             b.ItemId,
                             b.MRP,
                             b.Unit,
                             b.Qty,
                             b.InputRate,
                             b.LineDiscountPercent,
                             b.LineDiscountAmount,
                             b.LineSchemePercent,
                             b.LineSchemeAmount,
                             b.ItemTotal,
                             b.LineDiscountAmountTot,
                             b.LineSchemeAmountTot,
                             b.Taxable,
                             b.TaxTot,
                             b.LineTotal,
                             b.SellinPriceOnLc,
                             b.SellinPriceOnMrp,
                             b.ItemBaseUnitId,
                             b.ItemTaxConfId,
                             b.SalesMargin,
                             b.MarginOnMrp,
                             b.OuterPerCase,
                             b.NosPerOuter,
                             b.MaintainBatch,
                             b.MaintainPartNo,
                             b.MrpTax,
                             b.MrpInclOfTax,
                             BillVno = b.BillVno,
                             BillSeries = string.Empty,
                             FinYr = string.Empty,
                             ItemName = string.Empty,
                             ItemBaseUnitName = 0,
                             BillQty = b.BillQty,
                             Rate = Convert.ToDouble(b.BillRate),
                             BillDate = b.BillDate,
                             BillSchTot = b.BillSchTot,
                             BillRate = Convert.ToDouble(b.BillRate),
                             CaseRate = Convert.ToDouble(b.CaseRate),
                             //Parameters Regarding Multiple Rate
                             b.BaseUnitRate,
                             b.BaseUnitQty,
                             b.OuterQty,
                             b.CaseQty,
                             b.TaxableInclusiveOfScheme,
                             b.ExcessSupply,
                             b.MarginMismatch,
                             b.LandingCost,
                             b.FQty,
                             b.RplQty,
                             b.IsDamaged,
                             b.IsTaxable,
                             b.IsAffectInventory,
                             b.IsReverseCharge,
                             b.BatchId
                         };
            NewDataTable = Util.ToDataTable(result.ToList());
            return NewDataTable;
        }

        public async Task<string> EInvoiceGeneration(int DebitNoteId)
        {
            // The id passed in is used, not this bill's DebitNoteId property; the result string is
            // returned exactly as the GST service call gives it.
            GSTNApiServices GSTNApiServices = new GSTNApiServices();
            return await GSTNApiServices.GenerateEInvoiceDebitNote(DebitNoteId);
        }
        #endregion Public Methods

    }
}
