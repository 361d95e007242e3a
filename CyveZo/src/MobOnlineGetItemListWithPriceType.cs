/*
 * Binds one item row with price and stock, plus flags and quantities for a current order, bill or
 * stock transfer. Every setter stores the value and calls OnPropertyChanged with the property's
 * name as a literal string. Renaming a property leaves the old name in that call unless the
 * literal is edited too. The unit fields are read back trimmed. InputUnitList is derived from
 * UnitName on each read, not from stored state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyveZo
{
    public class MobOnlineGetItemListWithPriceType : BaseViewModel
    {     
        private long _ItemId;
        public long ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; OnPropertyChanged("ItemId"); }
        }

        private string _ItemName = "";
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; OnPropertyChanged("ItemName"); }
        }

        private string _ListName = "";
        public string ListName
        {
            get { return _ListName; }
            set { _ListName = value; OnPropertyChanged("ListName"); }
        }

        private decimal _Mrp;
        public decimal Mrp
        {
            get { return _Mrp; }
            set { _Mrp = value; OnPropertyChanged("Mrp"); }
        }

        private decimal _StockBalance;
        public decimal StockBalance
        {
            get { return _StockBalance; }
            set { _StockBalance = value; OnPropertyChanged("StockBalance"); }
        }

        private decimal _SelRate;
        public decimal SelRate
        {
            get { return _SelRate; }
            set { _SelRate = value; OnPropertyChanged("SelRate"); }
        }

        /// <summary>
        /// Starts at 1 rather than 0, so an item whose category was never set reads as category 1.
        /// </summary>
        private int _ItemCatId = 1;
        public int ItemCatId
        {
            get { return _ItemCatId; }
            set { _ItemCatId = value; OnPropertyChanged("ItemCatId"); }
        }

        private bool _InCurrentOrder;
        public bool InCurrentOrder
        {
            get { return _InCurrentOrder; }
            set { _InCurrentOrder = value; OnPropertyChanged("InCurrentOrder"); }
        }

        private decimal _OrderQty;
        public decimal OrderQty
        {
            get { return _OrderQty; }
            set { _OrderQty = value; OnPropertyChanged("OrderQty"); }
        }

        private bool _InCurrentBill;
        public bool InCurrentBill
        {
            get { return _InCurrentBill; }
            set { _InCurrentBill = value; OnPropertyChanged("InCurrentBill"); }
        }

        private decimal _BillQty;
        public decimal BillQty
        {
            get { return _BillQty; }
            set { _BillQty = value; OnPropertyChanged("BillQty"); }
        }

        private decimal _MaxQty;
        public decimal MaxQty
        {
            get { return _MaxQty; }
            set { _MaxQty = value; OnPropertyChanged("MaxQty"); }
        }

        private bool _InSufficientStockFlg;
        public bool InSufficientStockFlg
        {
            get { return _InSufficientStockFlg; }
            set { _InSufficientStockFlg = value; OnPropertyChanged("InSufficientStockFlg"); }
        }

        private string _UnitName = "";
        /// <summary>
        /// The getter trims on each read while the setter stores the raw value, so "PCS " is held
        /// as given and read as "PCS". Unlike InputUnit, it trims without a null check, so it
        /// expects a non-null value.
        /// </summary>
        public string UnitName { get { return _UnitName.Trim(); } set { _UnitName = value; OnPropertyChanged("UnitName"); } }

        private List<string> _InputUnitList = new List<string>();
        public List<string> InputUnitList
        {
            // Builds a new list on every read from the trimmed UnitName followed by OUTER and
            // CASES. For example, "PCS" gives PCS, OUTER, CASES, and an empty UnitName gives an
            // empty first entry. Changes made to the returned list are not kept, because the next
            // read builds another list.
            get { return LoadUnitList(UnitName.Trim() + ",OUTER,CASES"); }
            set { _InputUnitList = value; OnPropertyChanged("InputUnitList"); }
        }

        private string _InputUnit = "";
        public string InputUnit
        {
            // Reads a null stored value as an empty string and trims any other value, so callers
            // comparing units need no null check.
            get
            {
                if (_InputUnit != null)
                {
                    return _InputUnit.Trim();
                }
                else
                {
                    return "";
                }

            }
            set { _InputUnit = value; OnPropertyChanged("InputUnit"); }
        }

        private string _LastSInputUnit = "";
        /// <summary>
        /// Read back trimmed like UnitName, also with no null check before the trim.
        /// </summary>
        public string LastSInputUnit { get { return _LastSInputUnit.Trim(); } set { _LastSInputUnit = value; OnPropertyChanged("LastSInputUnit"); } }

        private bool _InCurrentStkTransfer;
        public bool InCurrentStkTransfer
        {
            get { return _InCurrentStkTransfer; }
            set { _InCurrentStkTransfer = value; OnPropertyChanged("InCurrentStkTransfer"); }
        }

        private bool _IsSubtract;
        public bool IsSubtract
        {
            get { return _IsSubtract; }
            set { _IsSubtract = value; OnPropertyChanged("IsSubtract"); }
        }

        private bool _IsDamaged;
        public bool IsDamaged
        {
            get { return _IsDamaged; }
            set { _IsDamaged = value; OnPropertyChanged("IsDamaged"); }
        }


        private decimal _StkTransferQty;
        public decimal StkTransferQty
        {
            get { return _StkTransferQty; }
            set { _StkTransferQty = value; OnPropertyChanged("StkTransferQty"); }
        }      
      
        /// <summary>
        /// Splits on commas only and keeps empty entries, so "PCS,,CASES" yields three entries with
        /// an empty middle one. A UnitName containing a comma adds extra entries.
        /// </summary>
        private List<string> LoadUnitList(string UnitList)
        {
            return UnitList.Split(',').ToList();
        }
    }
}
