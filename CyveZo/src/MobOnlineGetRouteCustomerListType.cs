/*
 * Binds one customer on a route: id, name, total balance, list name, last bill and receipt dates
 * kept as text, and two flags. String fields start as string.Empty, so they read as empty rather
 * than null until a caller assigns null. Each setter calls OnPropertyChanged with the property's
 * name after storing the value.
 */
namespace CyveZo
{
    public class MobOnlineGetRouteCustomerListType : BaseViewModel
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; OnPropertyChanged("Id"); }
        }

        private string _Name = string.Empty;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        }

        private decimal _TotalBalance;
        public decimal TotalBalance
        {
            get { return _TotalBalance; }
            set { _TotalBalance = value; OnPropertyChanged("TotalBalance"); }
        }


        private string _ListName = string.Empty;
        public string ListName
        {
            get { return _ListName; }
            set { _ListName = value; OnPropertyChanged("ListName"); }
        }

        /// <summary>
        /// Stored as a string, so any ordering or comparison on this field works by text, not by
        /// date.
        /// </summary>
        private string _LastBillDate = string.Empty;
        public string LastBillDate
        {
            get { return _LastBillDate; }
            set { _LastBillDate = value; OnPropertyChanged("LastBillDate"); }
        }

        private string _LastReceiptDate = string.Empty;
        public string LastReceiptDate
        {
            get { return _LastReceiptDate; }
            set { _LastReceiptDate = value; OnPropertyChanged("LastReceiptDate"); }
        }

        /// <summary>
        /// Like RecptFLG, the setter raises the change call on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        private bool _OrderFLG;
        public bool OrderFLG
        {
            get { return _OrderFLG; }
            set { _OrderFLG = value; OnPropertyChanged("OrderFLG"); }
        }

        private bool _RecptFLG;
        public bool RecptFLG
        {
            get { return _RecptFLG; }
            set { _RecptFLG = value; OnPropertyChanged("RecptFLG"); }
        }
    }
}
