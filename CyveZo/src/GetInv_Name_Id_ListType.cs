/*
 * Bindable name, id, code and description entry that implements IListname; each notifying setter
 * stores the value and calls the inherited OnPropertyChanged with the property name.
 */
namespace CyveZo
{
    public   class GetInv_Name_Id_ListType : BaseViewModel, IListname
    {
        private string _Name = string.Empty;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                OnPropertyChanged("Name");
            }
        }


        /// <summary>
        /// Id starts at 1 rather than 0, so a new instance reports 1 until set.
        /// </summary>
        private int _Id = 1;
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        private string _Listname = string.Empty;
        public string Listname
        {
            get { return _Listname; }
            set
            {
                _Listname = value;
                OnPropertyChanged("Listname");
            }
        }


        /// <summary>
        /// ListName is a separate auto-property from Listname: C# names are case-sensitive, so
        /// setting one leaves the other unchanged, and ListName calls no OnPropertyChanged.
        /// </summary>
        public string ListName { get; set; }

        private string _Code = string.Empty;
        public string Code
        {
            get { return _Code; }
            set
            {
                _Code = value;
                OnPropertyChanged("Code");
            }
        }

        private string _Discription = string.Empty;
        public string Discription
        {
            get { return _Discription; }
            set
            {
                _Discription = value;
                OnPropertyChanged("Discription");
            }
        }


    }
}
