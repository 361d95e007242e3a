/*
 * Binds one order report row: voucher number, order date as text, ledger name, cash flag, grand
 * total and route id. Setters call OnPropertyChanged with the property's name after storing the
 * value, even when it is unchanged.
 */
namespace CyveZo
{
    public class MobOnlineRptOrdersType : BaseViewModel
    {
        private string _VoucherNo = string.Empty;
        public string VoucherNo
        {
            get { return _VoucherNo; }
            set { _VoucherNo = value; OnPropertyChanged("VoucherNo"); }
        }

        /// <summary>
        /// Held as text, so comparisons on it are by string, not by date.
        /// </summary>
        private string _OrderDate = string.Empty;
        public string OrderDate
        {
            get { return _OrderDate; }
            set { _OrderDate = value; OnPropertyChanged("OrderDate"); }
        }

        private string _LedgerName = string.Empty;
        public string LedgerName
        {
            get { return _LedgerName; }
            set { _LedgerName = value; OnPropertyChanged("LedgerName"); }
        }

        private bool _IsCash;
        public bool IsCash
        {
            get { return _IsCash; }
            set { _IsCash = value; OnPropertyChanged("IsCash"); }
        }

        private decimal _GrandTotal;
        public decimal GrandTotal
        {
            get { return _GrandTotal; }
            set { _GrandTotal = value; OnPropertyChanged("GrandTotal"); }
        }

        /// <summary>
        /// Starts at 1, like the sales, collection and outstanding rows, so unassigned rows fall
        /// under route 1.
        /// </summary>
        private int _RouteId = 1;
        public int RouteId
        {
            get { return _RouteId; }
            set { _RouteId = value; OnPropertyChanged("RouteId"); }
        }
    }
}
