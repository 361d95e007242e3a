/*
 * Binds one outstanding report row: customer name, overall credit limit, balance and route id.
 * Each setter calls OnPropertyChanged with its property's name.
 */
namespace CyveZo
{
    public class MobOnlineRptOutStandingType : BaseViewModel
    {
        private string _Customer = string.Empty;
        public string Customer
        {
            get { return _Customer; }
            set { _Customer = value; OnPropertyChanged("Customer"); }
        }

        private decimal _OverallCreditLimit;
        public decimal OverallCreditLimit
        {
            get { return _OverallCreditLimit; }
            set { _OverallCreditLimit = value; OnPropertyChanged("OverallCreditLimit"); }
        }

        private decimal _Balance;
        public decimal Balance
        {
            get { return _Balance; }
            set { _Balance = value; OnPropertyChanged("Balance"); }
        }

        /// <summary>
        /// Defaults to 1, so a row left unassigned belongs to route 1.
        /// </summary>
        private int _RouteId = 1;
        public int RouteId
        {
            get { return _RouteId; }
            set { _RouteId = value; OnPropertyChanged("RouteId"); }
        }

    }
}
