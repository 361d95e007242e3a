/*
 * Holds one company entry as bindable state: six properties, each backed by a private field, whose
 * setters store the new value and then call the inherited OnPropertyChanged with the property's
 * name so bound views can refresh.
 */
namespace CyveZo
{
    public class CompanyList : BaseViewModel
    {

        /// <summary>
        /// String backing fields start as string.Empty, so the getters return a non-null value
        /// until a caller assigns null; Id starts at 0.
        /// </summary>
        private string _company = string.Empty;
        public string company
        {
            get { return _company; }
            set
            {
                _company = value;
                // The setter does not compare old and new values, so assigning the same value
                // still calls OnPropertyChanged; the literal must match the property name,
                // including its lowercase spelling.
                OnPropertyChanged("company");
            }
        }

        private string _FirmName = string.Empty;
        public string FirmName
        {
            get { return _FirmName; }
            set
            {
                _FirmName = value;
                OnPropertyChanged("FirmName");
            }
        }

        private string _BooksFromDate = string.Empty;
        public string BooksFromDate
        {
            get { return _BooksFromDate; }
            set
            {
                _BooksFromDate = value;
                OnPropertyChanged("BooksFromDate");
            }
        }
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        private string _DbName = string.Empty;
        public string DbName
        {
            get { return _DbName; }
            set
            {
                _DbName = value;
                OnPropertyChanged("DbName");
            }
        }

        private string _FinYrCd = string.Empty;
        public string FinYrCd
        {
            get { return _FinYrCd; }
            set
            {
                _FinYrCd = value;
                OnPropertyChanged("FinYrCd");
            }
        }





    }
}
