/*
 * Holds one outgoing stock transfer in a list: voucher number, transfer date text, godown name,
 * grand total, stock journal id and a DateTime transaction date. Every property pairs a private
 * field with a setter that stores the value and then passes the property name to the inherited
 * OnPropertyChanged. TransferDate is display text, and TransactionDate is a DateTime set
 * independently of it.
 */
using System;

namespace CyveZo
{
    public class MobOnlineGetStockTransferOutListType: BaseViewModel
    {
        #region  ----------------------------- Private Variables -------------------
        /// <summary>
        /// The string fields start as String.Empty, so an unfilled row shows blanks, not nulls.
        /// </summary>
        private string _VoucherNumber = String.Empty;
        private string _TransferDate = String.Empty;
        private string _GodownName = String.Empty;
        private decimal _GrandTotal = 0;
        /// <summary>
        /// Defaults to 0 until the caller assigns the journal id.
        /// </summary>
        private long _StkJournalId = 0;
        /// <summary>
        /// DateTime.Now is captured when each instance is built, so this holds the creation time
        /// until TransactionDate is set.
        /// </summary>
        private DateTime _TransactionDate = DateTime.Now;
        #endregion
        #region  ----------------------------- Public Variables -------------------
        public string VoucherNumber
        {
            get
            {
                return _VoucherNumber;
            }
            set
            {
                _VoucherNumber = value;
                OnPropertyChanged("VoucherNumber");
            }
        }

        public string TransferDate
        {
            get
            {
                return _TransferDate;
            }
            set
            {
                _TransferDate = value;
                OnPropertyChanged("TransferDate");
            }
        }

        public string GodownName
        {
            get
            {
                return _GodownName;
            }
            set
            {
                _GodownName = value;
                OnPropertyChanged("GodownName");
            }
        }

        public decimal GrandTotal
        {
            get
            {
                return _GrandTotal;
            }
            set
            {
                _GrandTotal = value;
                // Kept as supplied; nothing here computes it from the transfer's items.
                OnPropertyChanged("GrandTotal");
            }
        }

        public long StkJournalId
        {
            get
            {
                return _StkJournalId;
            }
            set
            {
                _StkJournalId = value;
                OnPropertyChanged("StkJournalId");
            }
        }
        public DateTime TransactionDate
        {
            get
            {
                return _TransactionDate;
            }
            set
            {
                _TransactionDate = value;
                // Raised after the field is updated, so a handler that reads TransactionDate sees
                // the new value.
                OnPropertyChanged("TransactionDate");
            }
        }
        #endregion
    }
}
