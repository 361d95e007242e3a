/*
 * Binds one collection report row: voucher number, receipt date as text, ledger name, a cash flag,
 * RecAmt as a decimal, and a route id. Each setter stores the value and then calls
 * OnPropertyChanged with the property's name.
 */
namespace CyveZo
{
    public class MobOnlineRptCollectionType : BaseViewModel
    {
        private string _VoucherNo = string.Empty;
        public string VoucherNo
        {
            get { return _VoucherNo; }
            set { _VoucherNo = value; OnPropertyChanged("VoucherNo"); }
        }

        private string _RecDate = string.Empty;
        public string RecDate
        {
            get { return _RecDate; }
            set { _RecDate = value; OnPropertyChanged("RecDate"); }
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

        private decimal _RecAmt;
        public decimal RecAmt
        {
            get { return _RecAmt; }
            set { _RecAmt = value; OnPropertyChanged("RecAmt"); }
        }

        /// <summary>
        /// Defaults to 1, so a row that is never assigned a route counts as route 1 rather than 0.
        /// </summary>
        private int _RouteId = 1;
        public int RouteId
        {
            get { return _RouteId; }
            set { _RouteId = value; OnPropertyChanged("RouteId"); }
        }
    }
}
