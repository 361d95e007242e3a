/*
 * Holds one receipt voucher in a godown-wise receipts list: voucher number, receipt date text,
 * ledger, amount, cash flag, cheque date, a DateTime date and the receipt id. Every property
 * stores its value in a private backing field and then passes its own name to the inherited
 * OnPropertyChanged, so a bound list refreshes one cell at a time. The date appears both as text
 * in RcptDate and as a DateTime in RecptDate.
 */
using System;

namespace CyveZo
{
    public class MobOnlineGetGodownWiseReceiptsSummaryType : BaseViewModel
    {
        #region  ------------------------ Private Variables -------------------
        string _VchNo = string.Empty;
        /// <summary>
        /// Display text only; it is not computed from _RecptDate, so whoever fills the row sets
        /// both.
        /// </summary>
        string _RcptDate = string.Empty;
        string _LedgerName = string.Empty;
        decimal _RecAmt = 0;
        /// <summary>
        /// False by default, so a receipt whose mode is never set reads as not cash.
        /// </summary>
        bool _IsCash = false;
        string _ChequeDate = string.Empty;
        /// <summary>
        /// Initialised to DateTime.Now when each instance is constructed, so an unassigned value is
        /// that local creation time.
        /// </summary>
        DateTime _RecptDate = DateTime.Now;
        /// <summary>
        /// Starts at 0 until the caller sets the record's id.
        /// </summary>
        long _RecieptId = 0;
        #endregion

        #region ------------------------- Public Variables ---------------------
        public string VchNo
        {
            get
            {
                return _VchNo;
            }
            set
            {
                _VchNo = value;
                OnPropertyChanged("VchNo");
            }
        }

        public string RcptDate
        {
            get
            {
                return _RcptDate;
            }
            set
            {
                _RcptDate = value;
                OnPropertyChanged("RcptDate");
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

        public decimal RecAmt
        {
            get
            {
                return _RecAmt;
            }
            set
            {
                _RecAmt = value;
                OnPropertyChanged("RecAmt");
            }
        }

        public bool IsCash
        {
            get
            {
                return _IsCash;
            }
            set
            {
                _IsCash = value;
                OnPropertyChanged("IsCash");
            }
        }

        public string ChequeDate
        {
            get
            {
                return _ChequeDate;
            }
            set
            {
                _ChequeDate = value;
                // Kept as text; nothing here parses it or checks it against IsCash.
                OnPropertyChanged("ChequeDate");
            }
        }
        public DateTime RecptDate
        {
            get
            {
                return _RecptDate;
            }
            set
            {
                _RecptDate = value;
                OnPropertyChanged("RecptDate");
            }
        }
        public long RecieptId
        {
            get
            {
                return _RecieptId;
            }
            set
            {
                _RecieptId = value;
                // The notification uses the property's exact spelling, RecieptId, which a binding
                // path must match.
                OnPropertyChanged("RecieptId");
            }
        }
        #endregion
    }
}
