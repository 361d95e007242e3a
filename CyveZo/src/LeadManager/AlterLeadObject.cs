/*
 * Holds the editable fields of one lead and implements INotifyPropertyChanged, so that each
 * setter, after storing its value, tells subscribers by name which property changed. Callers fill
 * the properties in any order. There is no validation and no shared state, so the object carries
 * exactly what was last assigned.
 */
namespace CyveZo.LeadManager
{
    public class AlterLeadObject : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The name passed in must match the public property's name exactly, since listeners
            // compare it as a string; every setter here passes a literal.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The id fields default to 1, not 0, so an object that is never assigned still carries 1
        /// for lead, state, industry and telecaller.
        /// </summary>
        private int _LeadID = 1;
        private string _Email = string.Empty;
        private string _Phone = string.Empty;
        private string _LeadName = string.Empty;
        /// <summary>
        /// A new lead counts as interested until this flag is set to false.
        /// </summary>
        private bool _IsCustomerInterested = true;
        private string _WhatsappNum = string.Empty;
        private string _OtherInfo = string.Empty;
        private int _StateID = 1;
        private int _IndustryID = 1;
        private int _TelecallerID = 1;
        /// <summary>
        /// SaveMode starts as "SAVE", and its setter accepts any string, including null, without
        /// checking it.
        /// </summary>
        private string _SaveMode = "SAVE";


        public AlterLeadObject() { }


        public int LeadID
        {
            get { return _LeadID; }
            set { _LeadID = value; OnPropertyChanged("LeadID"); }
        }


        public string Email
        {
            get { return _Email; }
            set { _Email = value; OnPropertyChanged("Email"); }
        }


        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; OnPropertyChanged("Phone"); }
        }


        public string LeadName
        {
            get { return _LeadName; }
            set { _LeadName = value; OnPropertyChanged("LeadName"); }
        }


        public bool IsCustomerInterested
        {
            get { return _IsCustomerInterested; }
            set { _IsCustomerInterested = value; OnPropertyChanged("IsCustomerInterested"); }
        }


        public string WhatsappNum
        {
            get { return _WhatsappNum; }
            set { _WhatsappNum = value; OnPropertyChanged("WhatsappNum"); }
        }


        public string OtherInfo
        {
            get { return _OtherInfo; }
            set { _OtherInfo = value; OnPropertyChanged("OtherInfo"); }
        }


        public int StateID
        {
            get { return _StateID; }
            set { _StateID = value; OnPropertyChanged("StateID"); }
        }


        public int IndustryID
        {
            get { return _IndustryID; }
            set { _IndustryID = value; OnPropertyChanged("IndustryID"); }
        }


        public int TelecallerID
        {
            get { return _TelecallerID; }
            set { _TelecallerID = value; OnPropertyChanged("TelecallerID"); }
        }


        public string SaveMode
        {
            get { return _SaveMode; }
            set { _SaveMode = value; OnPropertyChanged("SaveMode"); }
        }
    }
}
