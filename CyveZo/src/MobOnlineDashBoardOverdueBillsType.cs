/*
 * Holds one overdue bill for a bindable dashboard list: customer, route, bill number, bill date,
 * days overdue and balance. Every property is a backing field plus a setter that stores the value
 * and then passes the property's own name to the inherited OnPropertyChanged.
 */
namespace CyveZo
{
    public class MobOnlineDashBoardOverdueBillsType : BaseViewModel
    {
        #region  --------------- Private Variables ---------------
        /// <summary>
        /// The string fields start as string.Empty and the numeric ones at 0, so a freshly built
        /// row shows blanks and zeros rather than nulls.
        /// </summary>
        string _LedgerName = string.Empty;
        string _Route = string.Empty;
        string _BillNo = string.Empty;
        /// <summary>
        /// The bill date is held as display text, so nothing here parses or validates it.
        /// </summary>
        string _BillDate = string.Empty;
        int _OverdueDays = 0;
        decimal _Balance = 0;
        #endregion
        #region  --------------- Public Variables ---------------
        public string LedgerName
        {
            get
            {
                return _LedgerName;
            }
            set
            {
                _LedgerName = value;
                // The name given here must match the property name exactly, or a listener keyed on
                // that name would not see the change.
                OnPropertyChanged("LedgerName");
            }
        }
        public string Route
        {
            get
            {
                return _Route;
            }
            set
            {
                _Route = value;
                OnPropertyChanged("Route");
            }
        }
        public string BillNo
        {
            get
            {
                return _BillNo;
            }
            set
            {
                _BillNo = value;
                OnPropertyChanged("BillNo");
            }
        }
        public string BillDate
        {
            get
            {
                return _BillDate;
            }
            set
            {
                _BillDate = value;
                OnPropertyChanged("BillDate");
            }
        }
        /// <summary>
        /// OverdueDays is an int, so whole days only; the value is stored as given, with no check
        /// on its sign.
        /// </summary>
        public int OverdueDays
        {
            get
            {
                return _OverdueDays;
            }
            set
            {
                _OverdueDays = value;
                OnPropertyChanged("OverdueDays");
            }
        }
        public decimal Balance
        {
            get
            {
                return _Balance;
            }
            set
            {
                _Balance = value;
                // Notification is raised after the field is updated, so a listener that reads
                // Balance sees the new value.
                OnPropertyChanged("Balance");
            }
        }
        #endregion
    }
}
