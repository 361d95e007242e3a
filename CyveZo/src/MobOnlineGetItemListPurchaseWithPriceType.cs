/*
 * Backs one row of an item picker for purchase entry: item identity and name, MRP, stock balance,
 * purchase rate, category, last supplier, whether and how much of it is in the current bill, a
 * stock flag, and unit choices. Most properties follow the same pattern of backing field, getter
 * and notifying setter through the inherited OnPropertyChanged. Two members carry logic.
 * InputUnitList builds its choices from UnitName on every read. InputUnit falls back to
 * LastPInputUnit the first time it is read while empty, so LastPInputUnit and UnitName need to be
 * set before the row is shown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CyveZo
{
    public class MobOnlineGetItemListPurchaseWithPriceType : BaseViewModel
    {
        #region ------------------- Private variables --------------------
        private long          _ItemId = 0;
        private string        _ItemName = "";
        private string        _ListName = "";
        private decimal       _Mrp = 0;
        private decimal       _StockBalance = 0;
        private decimal       _PurchaseRate = 0;
        /// <summary>
        /// ItemCatId starts at 1 rather than 0, so an unset row reports category 1.
        /// </summary>
        private int           _ItemCatId = 1;
        private int           _LastSupplierId = 0;
        /// <summary>
        /// The bill-tracking fields start as not in the bill with quantity 0 and the stock flag
        /// off.
        /// </summary>
        private bool          _InCurrentBill = false;
        private decimal       _BillQty = 0;
        private bool          _InSufficientStockFlg = false;
        List<string>          _InputUnitList = new List<string>();
        /// <summary>
        /// An empty string here marks the unit as not yet chosen; the InputUnit getter tests for
        /// exactly "".
        /// </summary>
        private string        _InputUnit = "";
        private string       _LastPInputUnit = "";
        private string        _UnitName = "";
        #endregion
        #region ------------------- Public Properties ----------------------
        public long ItemId
        {
            get
            {
                return _ItemId;
            }
            set
            {
                _ItemId = value;
                OnPropertyChanged("ItemId");
            }
        }

        public string ItemName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                _ItemName = value;
                OnPropertyChanged("ItemName");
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

        public decimal Mrp
        {
            get
            {
                return _Mrp;
            }
            set
            {
                _Mrp = value;
                OnPropertyChanged("Mrp");
            }
        }

        public decimal StockBalance
        {
            get
            {
                return _StockBalance;
            }
            set
            {
                _StockBalance = value;
                OnPropertyChanged("StockBalance");
            }
        }

        public decimal PurchaseRate
        {
            get
            {
                return _PurchaseRate;
            }
            set
            {
                _PurchaseRate = value;
                OnPropertyChanged("PurchaseRate");
            }
        }

        public int ItemCatId
        {
            get
            {
                return _ItemCatId;
            }
            set
            {
                _ItemCatId = value;
                OnPropertyChanged("ItemCatId");
            }
        }

        public int LastSupplierId
        {
            get
            {
                return _LastSupplierId;
            }
            set
            {
                _LastSupplierId = value;
                OnPropertyChanged("LastSupplierId");
            }
        }

        public bool InCurrentBill
        {
            get
            {
                return _InCurrentBill;
            }
            set
            {
                _InCurrentBill = value;
                OnPropertyChanged("InCurrentBill");
            }
        }

        /// <summary>
        /// Stored as given; nothing here compares it with StockBalance or sets InSufficientStockFlg
        /// from it.
        /// </summary>
        public decimal BillQty
        {
            get
            {
                return _BillQty;
            }
            set
            {
                _BillQty = value;
                OnPropertyChanged("BillQty");
            }
        }
        /// <summary>
        /// Set from outside; this class never computes it.
        /// </summary>
        public bool InSufficientStockFlg
        {
            get
            {
                return _InSufficientStockFlg;
            }
            set
            {
                _InSufficientStockFlg = value;
                OnPropertyChanged("InSufficientStockFlg");
            }
        }

        /// <summary>
        /// Supplies the default for InputUnit, and only while InputUnit is still "".
        /// </summary>
        public string LastPInputUnit
        {
            get
            {
                return _LastPInputUnit;
            }
            set
            {
                _LastPInputUnit = value;
                OnPropertyChanged("LastPInputUnit");
            }
        }

        /// <summary>
        /// Starts as "" and must not be set to null, because the InputUnitList getter calls Trim on
        /// it.
        /// </summary>
        public string UnitName
        {
            get
            {
                return _UnitName;
            }
            set
            {
                _UnitName = value;
                OnPropertyChanged("UnitName");
            }
        }
        /// <summary>
        /// Rebuilt on every read from the trimmed UnitName followed by OUTER and CASES; for
        /// example, UnitName " PCS " gives ["PCS", "OUTER", "CASES"]. An empty UnitName gives a
        /// blank first entry: ["", "OUTER", "CASES"].
        /// </summary>
        public List<string> InputUnitList
        {
            get
            {
                // A new list is created on each read, so changes a caller makes to a returned list
                // are not kept.
                return LoadUnitList(UnitName.Trim()+",OUTER,CASES");
            }
            set
            {
                _InputUnitList = value;
                OnPropertyChanged("InputUnitList");
            }
        }

        /// <summary>
        /// Splits on commas with no trimming or removal of empty entries, so each piece is kept
        /// exactly as it appears between the commas.
        /// </summary>
        private List<string> LoadUnitList(string UnitList)
        {
            return UnitList.Split(',').ToList<string>();
        }

        /// <summary>
        /// Lazily takes LastPInputUnit the first time it is read while still "", and keeps it.
        /// After that, later changes to LastPInputUnit have no effect unless InputUnit is set back
        /// to "". If LastPInputUnit is itself "", the getter returns "" and checks again on the
        /// next read.
        /// </summary>
        public string InputUnit
        {
            get
            {
                if (_InputUnit == "")
                {
                    // The fallback is written to the field without calling OnPropertyChanged, so
                    // listeners see no notification for this default.
                    _InputUnit = LastPInputUnit;
                }
                return _InputUnit;
            }
            set
            {
                _InputUnit = value;
                OnPropertyChanged("InputUnit");
            }
        }

        #endregion
    }
}
