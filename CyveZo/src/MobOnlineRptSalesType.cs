/*
 * Binds one sales report row: voucher number, bill date as text, ledger name, cash flag, grand
 * total and route id. Each setter stores the value and then calls OnPropertyChanged with the
 * property's name, with no equality check.
 */
namespace CyveZo
{
    public class MobOnlineRptSalesType : BaseViewModel
    {
        private string _VoucherNo = string.Empty;
        public string VoucherNo
        {
            get { return _VoucherNo; }
            set { _VoucherNo = value; OnPropertyChanged("VoucherNo"); }
        }
        
        /// <summary>
        /// A string, unlike the DateTime BillDate of the pending order row, so it holds whatever
        /// text was assigned.
        /// </summary>
        private string _BillDate = string.Empty;
        public string BillDate
        {
            get { return _BillDate; }
            set { _BillDate = value; OnPropertyChanged("BillDate"); }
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
        /// Defaults to 1 rather than 0, so an unassigned row is under route 1.
        /// </summary>
        private int _RouteId = 1;
        public int RouteId
        {
            get { return _RouteId; }
            set { _RouteId = value; OnPropertyChanged("RouteId"); }
        }
    }
}
