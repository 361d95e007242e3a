/*
 * Row models for the item search of a mobile credit note and debit note, plus a selectable name/id
 * list entry. The credit and debit classes have the same members, field defaults and logic. Almost
 * every property setter stores the value and then calls OnPropertyChanged with the property name,
 * so a bound view can follow edits. Two getters are derived instead of plain: InputUnitList builds
 * a fresh unit list from UnitName on every read, and InputUnit falls back to LastSInputUnit while
 * its own value is empty. No constructor sets anything, so each starting value comes from a field
 * initialiser or the type's default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo;

namespace CyveZo
{
    /// <summary>
    /// One item row of a credit note search. It holds item master data (codes, units, tax flags,
    /// MRP, stock) next to figures from past bills (last purchase and sale units and rates) and the
    /// values entered for this bill (Qty, Cost, InputRate, SchemeAmt). Each setter calls
    /// OnPropertyChanged with a plain string literal. Because the compiler does not check that
    /// string, a renamed property needs its literal renamed to match. No setter compares the new
    /// value with the old, so assigning the same value still raises the notification.
    /// </summary>
    public class MobOnlineGetCreditNoteItemSearchType : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty string, not null, so a read before any assignment still returns a
        /// string.
        /// </summary>
        private string _ItemName = "";
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; OnPropertyChanged("ItemName"); }
        }


        /// <summary>
        /// The backing field is declared further down in the Fields region and starts as an empty
        /// string.
        /// </summary>
        public string TransType
        {
            get { return _TransType; }
            set
            {
                _TransType = value;
                OnPropertyChanged("TransType");
            }
        }
        /// <summary>
        /// Stored exactly as assigned. MrpTax and MrpIncTax are separate flags, and nothing in this
        /// class applies them to this amount.
        /// </summary>
        public decimal Mrp
        {
            get { return _Mrp; }
            set
            {
                _Mrp = value;
                OnPropertyChanged("Mrp");
            }
        }

        /// <summary>
        /// Stored as given. InSufficientStockFlg is set on its own and is not derived from this
        /// balance or from Qty here.
        /// </summary>
        public decimal StockBalance
        {
            get { return _StockBalance; }
            set
            {
                _StockBalance = value;
                OnPropertyChanged("StockBalance");
            }
        }

        /// <summary>
        /// ItemId is a long, while every other id on this row is an int.
        /// </summary>
        private long _ItemId;
        public long ItemId
        {
            get { return _ItemId; }
            set
            {
                _ItemId = value;
                OnPropertyChanged("ItemId");
            }
        }

        private string _ListName = "";
        public string ListName
        {
            get { return _ListName; }
            set
            {
                _ListName = value;
                OnPropertyChanged("ListName");
            }
        }

        private string _Itemcode = "";
        public string Itemcode
        {
            get { return _Itemcode; }
            set
            {
                _Itemcode = value;
                OnPropertyChanged("Itemcode");
            }
        }
        /// <summary>
        /// Only an id reference to a tax setup is kept here; no tax is computed in this class.
        /// </summary>
        public int TaxConfId
        {
            get { return _TaxConfId; }
            set
            {
                _TaxConfId = value;
                OnPropertyChanged("TaxConfId");
            }
        }

        public int UnitId
        {
            get { return _UnitId; }
            set
            {
                _UnitId = value;
                OnPropertyChanged("UnitId");
            }
        }

        /// <summary>
        /// The backing field sits in the Calculation-Fields region, but nothing in this class
        /// calculates it. It holds whatever the caller assigns.
        /// </summary>
        public decimal SalesMargin
        {
            get { return _SalesMargin; }
            set
            {
                _SalesMargin = value;
                OnPropertyChanged("SalesMargin");
            }
        }

        public decimal MarginOnMrp
        {
            get { return _MarginOnMrp; }
            set
            {
                _MarginOnMrp = value;
                OnPropertyChanged("MarginOnMrp");
            }
        }





        /// <summary>
        /// OuterPerCase and NosPerOuter are kept as plain integers, and nothing in this class
        /// converts quantities between units with them.
        /// </summary>
        public int OuterPerCase
        {
            get { return _OuterPerCase; }
            set
            {
                _OuterPerCase = value;
                OnPropertyChanged("OuterPerCase");
            }
        }

        public int NosPerOuter
        {
            get { return _NosPerOuter; }
            set
            {
                _NosPerOuter = value;
                OnPropertyChanged("NosPerOuter");
            }
        }

        public bool MaintainBatch
        {
            get { return _MaintainBatch; }
            set
            {
                _MaintainBatch = value;
                OnPropertyChanged("MaintainBatch");
            }
        }

        public bool IsDamaged
        {
            get { return _IsDamaged; }
            set
            {
                _IsDamaged = value;
                OnPropertyChanged("IsDamaged");
            }
        }

        /// <summary>
        /// Defaults to true, so a new row counts as taxable until a caller clears the flag.
        /// </summary>
        private bool _IsTaxable = true;
        public bool IsTaxable
        {
            get { return _IsTaxable; }
            set
            {
                _IsTaxable = value;
                OnPropertyChanged("IsTaxable");
            }
        }

        /// <summary>
        /// Also defaults to true, unlike the other flags, which start false.
        /// </summary>
        private bool _IsAffectInventory = true;
        public bool IsAffectInventory
        {
            get { return _IsAffectInventory; }
            set
            {
                _IsAffectInventory = value;
                OnPropertyChanged("IsAffectInventory");
            }
        }




        public bool MaintainPartNo
        {
            get { return _MaintainPartNo; }
            set
            {
                _MaintainPartNo = value;
                OnPropertyChanged("MaintainPartNo");
            }
        }

        public bool MrpTax
        {
            get { return _MrpTax; }
            set
            {
                _MrpTax = value;
                OnPropertyChanged("MrpTax");
            }
        }

        public bool MrpIncTax
        {
            get { return _MrpIncTax; }
            set
            {
                _MrpIncTax = value;
                OnPropertyChanged("MrpIncTax");
            }
        }

        private string _UnitName = "";
        public string UnitName
        {
            get { return _UnitName; }
            set
            {
                _UnitName = value;
                OnPropertyChanged("UnitName");
            }
        }

        private string _Discription = "";
        public string Discription
        {
            get { return _Discription; }
            set
            {
                _Discription = value;
                OnPropertyChanged("Discription");
            }
        }

        private string _ItemCatName = "";
        public string ItemCatName
        {
            get { return _ItemCatName; }
            set
            {
                _ItemCatName = value;
                OnPropertyChanged("ItemCatName");
            }
        }

        public bool TaxableInclusiveOfScheme
        {
            get { return _TaxableInclusiveOfScheme; }
            set
            {
                _TaxableInclusiveOfScheme = value;
                OnPropertyChanged("TaxableInclusiveOfScheme");
            }
        }


        /// <summary>
        /// LastPInputUnit and LastPInputUnit1 have separate backing fields, and setting one never
        /// changes the other.
        /// </summary>
        public string LastPInputUnit
        {
            get { return _LastPInputUnit; }
            set
            {
                _LastPInputUnit = value;
                OnPropertyChanged("LastPInputUnit");
            }
        }

        public decimal LastPInputRate
        {
            get { return _LastPInputRate; }
            set
            {
                _LastPInputRate = value;
                OnPropertyChanged("LastPInputRate");
            }
        }

        public decimal LastSInputRate
        {
            get { return _LastSInputRate; }
            set
            {
                _LastSInputRate = value;
                OnPropertyChanged("LastSInputRate");
            }
        }

        public string LastPInputUnit1
        {
            get { return _LastPInputUnit1; }
            set
            {
                _LastPInputUnit1 = value;
                OnPropertyChanged("LastPInputUnit1");
            }
        }

        /// <summary>
        /// Kept as a string, not a DateTime. Nothing in this class parses or checks it.
        /// </summary>
        public string BillDate
        {
            get { return _BillDate; }
            set
            {
                _BillDate = value;
                OnPropertyChanged("BillDate");
            }
        }

        /// <summary>
        /// Qty and BillQty are decimals whatever this flag says, and no setter here rejects
        /// fractions when it is false.
        /// </summary>
        public bool AllowDecimal
        {
            get { return _AllowDecimal; }
            set
            {
                _AllowDecimal = value;
                OnPropertyChanged("AllowDecimal");
            }
        }

        public string InvNo
        {
            get { return _InvNo; }
            set
            {
                _InvNo = value;
                OnPropertyChanged("InvNo");
            }
        }

        public int NoOfDays
        {
            get
            {
                return _NoOfDays;
            }
            set
            {
                _NoOfDays = value;
                OnPropertyChanged("NoOfDays");
            }
        }

        /// <summary>
        /// Qty and BillQty are separate values. Setting one never changes the other, and neither is
        /// checked against StockBalance.
        /// </summary>
        public decimal Qty
        {
            get { return _Qty; }
            set
            {
                _Qty = value;
                OnPropertyChanged("Qty");
            }
        }

        public decimal Cost
        {
            get { return _Cost; }
            set
            {
                _Cost = value;
                OnPropertyChanged("Cost");
            }
        }

        public decimal InputRate
        {
            get { return _InputRate; }
            set
            {
                _InputRate = value;
                OnPropertyChanged("InputRate");
            }
        }

        public decimal SchemeAmt
        {
            get { return _SchemeAmt; }
            set
            {
                _SchemeAmt = value;
                OnPropertyChanged("SchemeAmt");
            }
        }

        /// <summary>
        /// Feeds the InputUnit getter, which copies this value on a read while InputUnit is still
        /// empty.
        /// </summary>
        public string LastSInputUnit
        {
            get { return _LastSInputUnit; }
            set
            {
                _LastSInputUnit = value;
                OnPropertyChanged("LastSInputUnit");
            }
        }

        /// <summary>
        /// Vno and FinYear are stored independently of InvNo and Series.
        /// </summary>
        public int Vno
        {
            get { return _Vno; }
            set
            {
                _Vno = value;
                OnPropertyChanged("Vno");
            }
        }

        public int FinYear
        {
            get { return _FinYear; }
            set
            {
                _FinYear = value;
                OnPropertyChanged("FinYear");
            }
        }

        public int ItemBaseUnitId
        {
            get { return _ItemBaseUnitId; }
            set
            {
                _ItemBaseUnitId = value;
                OnPropertyChanged("ItemBaseUnitId");
            }
        }

        public int BatchId
        {
            get { return _BatchId; }
            set
            {
                _BatchId = value;
                OnPropertyChanged("BatchId");
            }
        }

        public int TransactionItemDetailUID
        {
            get { return _TransactionItemDetailUID; }
            set
            {
                _TransactionItemDetailUID = value;
                OnPropertyChanged("TransactionItemDetailUID");
            }
        }

        public string Series
        {
            get { return _Series; }
            set
            {
                _Series = value;
                OnPropertyChanged("Series");
            }
        }

        public string ItemBaseUnitName
        {
            get { return _ItemBaseUnitName; }
            set
            {
                _ItemBaseUnitName = value;
                OnPropertyChanged("ItemBaseUnitName");
            }
        }

        /// <summary>
        /// Starts as an empty list. Only the setter of InputUnitList writes it; the getter does not
        /// read it.
        /// </summary>
        private List<string> _InputUnitList = new List<string>();
        /// <summary>
        /// The getter builds a new list on every read, so a caller that edits the returned list
        /// does not change what the next read returns.
        /// </summary>
        public List<string> InputUnitList
        {
            get
            {
                // UnitName is trimmed and then followed by the two fixed names. For example,
                // UnitName " NOS " gives "NOS,OUTER,CASES", which becomes ["NOS", "OUTER",
                // "CASES"]. An empty UnitName gives ",OUTER,CASES", which becomes ["", "OUTER",
                // "CASES"], so the first entry is empty.
                return LoadUnitList(this.UnitName.Trim() + ",OUTER,CASES");
            }
            set
            {
                _InputUnitList = value;
                OnPropertyChanged("InputUnitList");
            }
        }

        public bool InCurrentBill
        {
            get { return _InCurrentBill; }
            set
            {
                _InCurrentBill = value;
                OnPropertyChanged("InCurrentBill");
            }
        }

        public bool InSufficientStockFlg
        {
            get { return _InSufficientStockFlg; }
            set
            {
                _InSufficientStockFlg = value;
                OnPropertyChanged("InSufficientStockFlg");
            }
        }

        /// <summary>
        /// An empty string here means no unit has been chosen yet, which makes the getter fall back
        /// to LastSInputUnit.
        /// </summary>
        private string _InputUnit = "";
        public string InputUnit
        {
            get
            {

                // The fallback is only taken on exactly "". If the setter was given null, the
                // getter returns null rather than falling back.
                if (_InputUnit == "")
                {
                    // The copied value is stored without calling OnPropertyChanged. Once this is
                    // non-empty, later changes to LastSInputUnit no longer reach InputUnit. For
                    // example, with LastSInputUnit "OUTER" the first read returns and keeps
                    // "OUTER". If LastSInputUnit is also empty, the field stays "" and the
                    // fallback runs again on the next read.
                    _InputUnit = this.LastSInputUnit;
                }

                return _InputUnit;
            }
            set
            {
                _InputUnit = value;
                OnPropertyChanged("InputUnit");
            }
        }
        /// <summary>
        /// Turns a comma-separated list of unit names into a list, keeping their order.
        /// </summary>
        private List<string> LoadUnitList(string UnitList)
        {
            // Split without options keeps empty entries, so "A,,B" gives three entries, the middle
            // one empty.
            return UnitList.Split(',').ToList();
        }

        public decimal PurchaseRate
        {
            get { return _PurchaseRate; }
            set
            {
                _PurchaseRate = value;
                OnPropertyChanged("PurchaseRate");
            }
        }

        public int ItemCatId
        {
            get { return _ItemCatId; }
            set
            {
                _ItemCatId = value;
                OnPropertyChanged("ItemCatId");
            }
        }

        public int LastSupplierId
        {
            get { return _LastSupplierId; }
            set
            {
                _LastSupplierId = value;
                OnPropertyChanged("LastSupplierId");
            }
        }
        #region Fields

        /// <summary>
        /// Defaults to 1 rather than 0, so a new row already points at category id 1 until the
        /// caller sets one.
        /// </summary>
        private int _ItemCatId = 1;
        private decimal _Mrp;
        private decimal _StockBalance;


        private decimal _PurchaseRate;
        private int _LastSupplierId;

        private int _TaxConfId;
        private int _UnitId;

        private int _OuterPerCase;
        private int _NosPerOuter;

        private int _NoOfDays;

        /// <summary>
        /// Starts empty, which is also the value that makes InputUnit keep falling back to it.
        /// </summary>
        private string _LastSInputUnit = "";

        private int _Vno;
        private int _FinYear;

        private int _BatchId;

        private int _ItemBaseUnitId;

        private int _TransactionItemDetailUID;
        private string _TransType = "";

        private bool _InCurrentBill;
        /// <summary>
        /// Backs BillQty, declared below. It is kept apart from _Qty in the Input-Fields region.
        /// </summary>
        private decimal _BillQty;

        private bool _MaintainBatch;
        private bool _MaintainPartNo;
        private bool _MrpTax;
        private bool _MrpIncTax;
        private bool _TaxableInclusiveOfScheme;
        private bool _AllowDecimal;
        private bool _IsDamaged;

        #endregion Fields

        #region Calculation-Fields
        private decimal _SalesMargin;
        private decimal _MarginOnMrp;
        private string _LastPInputUnit = "";
        private decimal _LastPInputRate;
        private decimal _LastSInputRate;

        private string _LastPInputUnit1 = "";

        private string _BillDate = "";
        private string _InvNo = "";
        private string _Series = "";
        #endregion  Calculation-Fields

        #region Input-Fields
        private decimal _Qty;
        private decimal _Cost;
        private decimal _InputRate;
        private decimal _SchemeAmt;
        private bool _InSufficientStockFlg;
        #endregion Input-Fields

        private string _ItemBaseUnitName = "";

        /// <summary>
        /// Set and read independently of Qty. No member of this class links the two.
        /// </summary>
        public decimal BillQty
        {
            get { return _BillQty; }
            set
            {
                _BillQty = value;
                OnPropertyChanged("BillQty");
            }
        }
        #region Constructor(s)

        /// <summary>
        /// The constructor does nothing, so the state of a new row is just the field initialisers
        /// above.
        /// </summary>
        public MobOnlineGetCreditNoteItemSearchType()
        {
        }
        #endregion Constructor(s)
    }



    /// <summary>
    /// The debit note counterpart of the credit note row above, member for member, with the same
    /// defaults and the same InputUnit and InputUnitList behaviour. Nothing ties the two classes
    /// together, so a change to one is not reflected in the other.
    /// </summary>
    public class MobOnlineGetDebitNoteItemSearchType : BaseViewModel
    {
        private string _ItemName = "";
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; OnPropertyChanged("ItemName"); }
        }


        public string TransType
        {
            get { return _TransType; }
            set
            {
                _TransType = value;
                OnPropertyChanged("TransType");
            }
        }
        public decimal Mrp
        {
            get { return _Mrp; }
            set
            {
                _Mrp = value;
                OnPropertyChanged("Mrp");
            }
        }

        public decimal StockBalance
        {
            get { return _StockBalance; }
            set
            {
                _StockBalance = value;
                OnPropertyChanged("StockBalance");
            }
        }

        private long _ItemId;
        public long ItemId
        {
            get { return _ItemId; }
            set
            {
                _ItemId = value;
                OnPropertyChanged("ItemId");
            }
        }

        private string _ListName = "";
        public string ListName
        {
            get { return _ListName; }
            set
            {
                _ListName = value;
                OnPropertyChanged("ListName");
            }
        }

        private string _Itemcode = "";
        public string Itemcode
        {
            get { return _Itemcode; }
            set
            {
                _Itemcode = value;
                OnPropertyChanged("Itemcode");
            }
        }
        public int TaxConfId
        {
            get { return _TaxConfId; }
            set
            {
                _TaxConfId = value;
                OnPropertyChanged("TaxConfId");
            }
        }

        public int UnitId
        {
            get { return _UnitId; }
            set
            {
                _UnitId = value;
                OnPropertyChanged("UnitId");
            }
        }

        public decimal SalesMargin
        {
            get { return _SalesMargin; }
            set
            {
                _SalesMargin = value;
                OnPropertyChanged("SalesMargin");
            }
        }

        public decimal MarginOnMrp
        {
            get { return _MarginOnMrp; }
            set
            {
                _MarginOnMrp = value;
                OnPropertyChanged("MarginOnMrp");
            }
        }





        public int OuterPerCase
        {
            get { return _OuterPerCase; }
            set
            {
                _OuterPerCase = value;
                OnPropertyChanged("OuterPerCase");
            }
        }

        public int NosPerOuter
        {
            get { return _NosPerOuter; }
            set
            {
                _NosPerOuter = value;
                OnPropertyChanged("NosPerOuter");
            }
        }

        public bool MaintainBatch
        {
            get { return _MaintainBatch; }
            set
            {
                _MaintainBatch = value;
                OnPropertyChanged("MaintainBatch");
            }
        }

        public bool IsDamaged
        {
            get { return _IsDamaged; }
            set
            {
                _IsDamaged = value;
                OnPropertyChanged("IsDamaged");
            }
        }

        private bool _IsTaxable = true;
        public bool IsTaxable
        {
            get { return _IsTaxable; }
            set
            {
                _IsTaxable = value;
                OnPropertyChanged("IsTaxable");
            }
        }

        private bool _IsAffectInventory = true;
        public bool IsAffectInventory
        {
            get { return _IsAffectInventory; }
            set
            {
                _IsAffectInventory = value;
                OnPropertyChanged("IsAffectInventory");
            }
        }




        public bool MaintainPartNo
        {
            get { return _MaintainPartNo; }
            set
            {
                _MaintainPartNo = value;
                OnPropertyChanged("MaintainPartNo");
            }
        }

        public bool MrpTax
        {
            get { return _MrpTax; }
            set
            {
                _MrpTax = value;
                OnPropertyChanged("MrpTax");
            }
        }

        public bool MrpIncTax
        {
            get { return _MrpIncTax; }
            set
            {
                _MrpIncTax = value;
                OnPropertyChanged("MrpIncTax");
            }
        }

        private string _UnitName = "";
        public string UnitName
        {
            get { return _UnitName; }
            set
            {
                _UnitName = value;
                OnPropertyChanged("UnitName");
            }
        }

        private string _Discription = "";
        public string Discription
        {
            get { return _Discription; }
            set
            {
                _Discription = value;
                OnPropertyChanged("Discription");
            }
        }

        private string _ItemCatName = "";
        public string ItemCatName
        {
            get { return _ItemCatName; }
            set
            {
                _ItemCatName = value;
                OnPropertyChanged("ItemCatName");
            }
        }

        public bool TaxableInclusiveOfScheme
        {
            get { return _TaxableInclusiveOfScheme; }
            set
            {
                _TaxableInclusiveOfScheme = value;
                OnPropertyChanged("TaxableInclusiveOfScheme");
            }
        }


        public string LastPInputUnit
        {
            get { return _LastPInputUnit; }
            set
            {
                _LastPInputUnit = value;
                OnPropertyChanged("LastPInputUnit");
            }
        }

        public decimal LastPInputRate
        {
            get { return _LastPInputRate; }
            set
            {
                _LastPInputRate = value;
                OnPropertyChanged("LastPInputRate");
            }
        }

        public decimal LastSInputRate
        {
            get { return _LastSInputRate; }
            set
            {
                _LastSInputRate = value;
                OnPropertyChanged("LastSInputRate");
            }
        }

        public string LastPInputUnit1
        {
            get { return _LastPInputUnit1; }
            set
            {
                _LastPInputUnit1 = value;
                OnPropertyChanged("LastPInputUnit1");
            }
        }

        public string BillDate
        {
            get { return _BillDate; }
            set
            {
                _BillDate = value;
                OnPropertyChanged("BillDate");
            }
        }

        public bool AllowDecimal
        {
            get { return _AllowDecimal; }
            set
            {
                _AllowDecimal = value;
                OnPropertyChanged("AllowDecimal");
            }
        }

        public string InvNo
        {
            get { return _InvNo; }
            set
            {
                _InvNo = value;
                OnPropertyChanged("InvNo");
            }
        }

        public int NoOfDays
        {
            get
            {
                return _NoOfDays;
            }
            set
            {
                _NoOfDays = value;
                OnPropertyChanged("NoOfDays");
            }
        }

        public decimal Qty
        {
            get { return _Qty; }
            set
            {
                _Qty = value;
                OnPropertyChanged("Qty");
            }
        }

        public decimal Cost
        {
            get { return _Cost; }
            set
            {
                _Cost = value;
                OnPropertyChanged("Cost");
            }
        }

        public decimal InputRate
        {
            get { return _InputRate; }
            set
            {
                _InputRate = value;
                OnPropertyChanged("InputRate");
            }
        }

        public decimal SchemeAmt
        {
            get { return _SchemeAmt; }
            set
            {
                _SchemeAmt = value;
                OnPropertyChanged("SchemeAmt");
            }
        }

        public string LastSInputUnit
        {
            get { return _LastSInputUnit; }
            set
            {
                _LastSInputUnit = value;
                OnPropertyChanged("LastSInputUnit");
            }
        }

        public int Vno
        {
            get { return _Vno; }
            set
            {
                _Vno = value;
                OnPropertyChanged("Vno");
            }
        }

        public int FinYear
        {
            get { return _FinYear; }
            set
            {
                _FinYear = value;
                OnPropertyChanged("FinYear");
            }
        }

        public int ItemBaseUnitId
        {
            get { return _ItemBaseUnitId; }
            set
            {
                _ItemBaseUnitId = value;
                OnPropertyChanged("ItemBaseUnitId");
            }
        }

        public int BatchId
        {
            get { return _BatchId; }
            set
            {
                _BatchId = value;
                OnPropertyChanged("BatchId");
            }
        }

        public int TransactionItemDetailUID
        {
            get { return _TransactionItemDetailUID; }
            set
            {
                _TransactionItemDetailUID = value;
                OnPropertyChanged("TransactionItemDetailUID");
            }
        }

        public string Series
        {
            get { return _Series; }
            set
            {
                _Series = value;
                OnPropertyChanged("Series");
            }
        }

        public string ItemBaseUnitName
        {
            get { return _ItemBaseUnitName; }
            set
            {
                _ItemBaseUnitName = value;
                OnPropertyChanged("ItemBaseUnitName");
            }
        }

        private List<string> _InputUnitList = new List<string>();
        public List<string> InputUnitList
        {
            get
            {
                // Built the same way as in the credit note row: the trimmed UnitName followed by
                // OUTER and CASES, as a new list on every read, with an empty first entry when
                // UnitName is empty.
                return LoadUnitList(this.UnitName.Trim() + ",OUTER,CASES");
            }
            set
            {
                _InputUnitList = value;
                OnPropertyChanged("InputUnitList");
            }
        }

        public bool InCurrentBill
        {
            get { return _InCurrentBill; }
            set
            {
                _InCurrentBill = value;
                OnPropertyChanged("InCurrentBill");
            }
        }

        public bool InSufficientStockFlg
        {
            get { return _InSufficientStockFlg; }
            set
            {
                _InSufficientStockFlg = value;
                OnPropertyChanged("InSufficientStockFlg");
            }
        }

        private string _InputUnit = "";
        public string InputUnit
        {
            get
            {

                // As in the credit note row, only an exact empty string triggers the copy from
                // LastSInputUnit, and the copy raises no notification.
                if (_InputUnit == "")
                {
                    _InputUnit = this.LastSInputUnit;
                }

                return _InputUnit;
            }
            set
            {
                _InputUnit = value;
                OnPropertyChanged("InputUnit");
            }
        }
        private List<string> LoadUnitList(string UnitList)
        {
            return UnitList.Split(',').ToList();
        }

        public decimal PurchaseRate
        {
            get { return _PurchaseRate; }
            set
            {
                _PurchaseRate = value;
                OnPropertyChanged("PurchaseRate");
            }
        }

        public int ItemCatId
        {
            get { return _ItemCatId; }
            set
            {
                _ItemCatId = value;
                OnPropertyChanged("ItemCatId");
            }
        }

        public int LastSupplierId
        {
            get { return _LastSupplierId; }
            set
            {
                _LastSupplierId = value;
                OnPropertyChanged("LastSupplierId");
            }
        }
        #region Fields

        private int _ItemCatId = 1;
        private decimal _Mrp;
        private decimal _StockBalance;


        private decimal _PurchaseRate;
        private int _LastSupplierId;

        private int _TaxConfId;
        private int _UnitId;

        private int _OuterPerCase;
        private int _NosPerOuter;

        private int _NoOfDays;

        private string _LastSInputUnit = "";

        private int _Vno;
        private int _FinYear;

        private int _BatchId;

        private int _ItemBaseUnitId;

        private int _TransactionItemDetailUID;
        private string _TransType = "";

        private bool _InCurrentBill;
        private decimal _BillQty;

        private bool _MaintainBatch;
        private bool _MaintainPartNo;
        private bool _MrpTax;
        private bool _MrpIncTax;
        private bool _TaxableInclusiveOfScheme;
        private bool _AllowDecimal;
        private bool _IsDamaged;

        #endregion Fields

        #region Calculation-Fields
        private decimal _SalesMargin;
        private decimal _MarginOnMrp;
        private string _LastPInputUnit = "";
        private decimal _LastPInputRate;
        private decimal _LastSInputRate;

        private string _LastPInputUnit1 = "";

        private string _BillDate = "";
        private string _InvNo = "";
        private string _Series = "";
        #endregion  Calculation-Fields

        #region Input-Fields
        private decimal _Qty;
        private decimal _Cost;
        private decimal _InputRate;
        private decimal _SchemeAmt;
        private bool _InSufficientStockFlg;
        #endregion Input-Fields

        private string _ItemBaseUnitName = "";

        public decimal BillQty
        {
            get { return _BillQty; }
            set
            {
                _BillQty = value;
                OnPropertyChanged("BillQty");
            }
        }
        #region Constructor(s)

        public MobOnlineGetDebitNoteItemSearchType()
        {
        }
        #endregion Constructor(s)
    }





    /// <summary>
    /// Adds a selection flag to the inherited name/id list entry, so a bound list can mark chosen
    /// entries. It relies on the base type providing OnPropertyChanged.
    /// </summary>
    public class GetInv_Name_Id_ListType_WithSelectionFlag_Extension : GetInv_Name_Id_ListType
    {
        /// <summary>
        /// Defaults to false, so every entry starts unselected. The setter notifies even when the
        /// value is unchanged.
        /// </summary>
        private bool _IsSelected = false;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; this.OnPropertyChanged("IsSelected"); }
        }
    }
}
