/*
 * One history row that derives from BaseViewModel. Each property keeps a private backing field,
 * and on every set it stores the value first and then calls OnPropertyChanged with the property's
 * name, so anything reading the property during that call gets the new value. Strings start empty
 * rather than null, and numbers start at zero.
 */
namespace CyveZo
{
    public class TransactionHistoryType : BaseViewModel
    {
        private string _TranDate = string.Empty;

        public string TranDate
        {
            get { return _TranDate; }
            set
            {
                _TranDate = value;
                // The name passed here is a literal that must match the property name exactly.
                // Renaming a property without changing this string breaks the link between the
                // two.
                OnPropertyChanged("TranDate");
            }
        }

        private string _TranName = string.Empty;
        public string TranName
        {
            get { return _TranName; }
            set
            {
                _TranName = value;
                OnPropertyChanged("TranName");
            }
        }

        private string _Series = string.Empty;
        public string Series
        {
            get { return _Series; }
            set
            {
                _Series = value;
                OnPropertyChanged("Series");
            }
        }

        private long _vno = 0;
        /// <summary>
        /// vno is a long and keeps its lower-case spelling both in the property and in the string
        /// passed to OnPropertyChanged.
        /// </summary>
        public long vno
        {
            get { return _vno; }
            set
            {
                _vno = value;
                OnPropertyChanged("vno");
            }
        }

        private decimal _DebitAmount = 0;
        public decimal DebitAmount
        {
            get { return _DebitAmount; }
            set
            {
                _DebitAmount = value;
                OnPropertyChanged("DebitAmount");
            }
        }

        private decimal _CreditAmount = 0;
        public decimal CreditAmount
        {
            get { return _CreditAmount; }
            set
            {
                _CreditAmount = value;
                OnPropertyChanged("CreditAmount");
            }
        }

        private decimal _Balance = 0;
        public decimal Balance
        {
            get { return _Balance; }
            set
            {
                _Balance = value;
                OnPropertyChanged("Balance");
            }
        }
    }
}
