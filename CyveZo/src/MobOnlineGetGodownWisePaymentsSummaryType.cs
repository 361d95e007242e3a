/*
 * Holds one payment voucher in a godown-wise payments list: voucher number, receipt date text,
 * ledger, amount, cash flag, cheque date, a DateTime date and the payment id. Every property
 * follows the same pattern: a private backing field with a default, a getter that returns it, and
 * a setter that stores the value and then passes the property name to the inherited
 * OnPropertyChanged. Dates are kept in two forms: display strings in RcptDate and ChequeDate, and
 * a DateTime in RecptDate.
 */
using System;

namespace CyveZo
{
    public class MobOnlineGetGodownWisePaymentsSummaryType : BaseViewModel
    {
        #region  ------------------------ Private Variables -------------------
        string _VchNo = string.Empty;
        /// <summary>
        /// Display text for the date; it is never derived from _RecptDate, so the caller must keep
        /// the two consistent.
        /// </summary>
        string _RcptDate = string.Empty;
        string _LedgerName = string.Empty;
        decimal _RecAmt = 0;
        /// <summary>
        /// Defaults to false, so a row whose mode is never set reads as not cash.
        /// </summary>
        bool _IsCash = false;
        string _ChequeDate = string.Empty;
        /// <summary>
        /// DateTime.Now is taken when each instance is constructed, so an unassigned RecptDate
        /// holds the local creation time, not a date from any record.
        /// </summary>
        DateTime _RecptDate = DateTime.Now;
        /// <summary>
        /// Defaults to 0 until the caller assigns the record's id.
        /// </summary>
        long _PaymentId = 0;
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
                // Stored as plain text; nothing here parses it or links it to IsCash.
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
        public long PaymentId
        {
            get
            {
                return _PaymentId;
            }
            set
            {
                _PaymentId = value;
                // The name passed must match the property name exactly for a binding on PaymentId
                // to refresh.
                OnPropertyChanged("PaymentId");
            }
        }
        #endregion
    }
}
