/*
 * Carries the details of a single lead as properties that report their changes: contact data,
 * scheduling dates, lookup IDs and a save mode. Every setter writes its backing field and then
 * passes its own name, taken with nameof, to OnPropertyChanged, which raises PropertyChanged.
 * Nothing is validated or compared, so repeat assignments still notify and strings may be set to
 * any value. Field initializers supply the starting state before the empty constructor runs.
 */
using System;
namespace CyveZo.LeadManager
{
    public class NewLeadObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// _EnquiryId has no initializer, so it starts at 0, unlike the other integer fields here,
        /// which start at 1.
        /// </summary>
        private int _EnquiryId;
        private int _LeadID = 1;
        private string _Email = string.Empty;
        private string _Phone = string.Empty;
        private string _LeadName = string.Empty;
        private bool _IsCustomerInterested = false;
        private bool _DemoScheduled = false;
        /// <summary>
        /// Each of the three dates calls DateTime.Now on its own and captures local time at
        /// construction, so the three values can differ slightly and are not guaranteed to be
        /// equal.
        /// </summary>
        private DateTime _CallDate = DateTime.Now;
        private DateTime _DemoDate = DateTime.Now;
        private DateTime _NextCallDate = DateTime.Now;
        private bool _WhatsappSentLink = false;
        private string _WhatsappNum = string.Empty;
        private string _OtherInfo = string.Empty;
        /// <summary>
        /// StateID, IndustryID, TelecallerID and LeadSourceID all default to 1, so a fresh object
        /// points at ID 1 for each lookup until a caller sets it.
        /// </summary>
        private int _StateID = 1;
        private int _IndustryID = 1;
        private int _TelecallerID = 1;
        private int _LeadSourceID = 1;
        /// <summary>
        /// SaveMode begins as "SAVE"; this class stores it without interpreting it.
        /// </summary>
        private string _SaveMode = "SAVE";
        /// <summary>
        /// The constructor body is empty; all defaults come from the field initializers above,
        /// which run first.
        /// </summary>
        public NewLeadObject()
        {

        }


        public int EnquiryId
        {
            get => _EnquiryId;
            set
            {
                _EnquiryId = value;
                // Notification follows the write, so a handler that reads EnquiryId gets the value
                // just assigned.
                OnPropertyChanged(nameof(EnquiryId));
            }
        }
        public int LeadID
        {
            get => _LeadID;
            set
            {
                _LeadID = value;
                OnPropertyChanged(nameof(LeadID));
            }
        }

        public string Email
        {
            get => _Email;
            set
            {
                _Email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        public string Phone
        {
            get => _Phone;
            set
            {
                _Phone = value;
                OnPropertyChanged(nameof(Phone));
            }
        }

        public string LeadName
        {
            get => _LeadName;
            set
            {
                _LeadName = value;
                OnPropertyChanged(nameof(LeadName));
            }
        }

        public bool IsCustomerInterested
        {
            get => _IsCustomerInterested;
            set
            {
                _IsCustomerInterested = value;
                OnPropertyChanged(nameof(IsCustomerInterested));
            }
        }

        /// <summary>
        /// DemoScheduled and DemoDate are set separately, and nothing ties the flag to the date, so
        /// DemoDate keeps its construction-time value unless a caller assigns it.
        /// </summary>
        public bool DemoScheduled
        {
            get => _DemoScheduled;
            set
            {
                _DemoScheduled = value;
                OnPropertyChanged(nameof(DemoScheduled));
            }
        }

        public DateTime CallDate
        {
            get => _CallDate;
            set
            {
                _CallDate = value;
                OnPropertyChanged(nameof(CallDate));
            }
        }

        public DateTime DemoDate
        {
            get => _DemoDate;
            set
            {
                _DemoDate = value;
                OnPropertyChanged(nameof(DemoDate));
            }
        }

        public DateTime NextCallDate
        {
            get => _NextCallDate;
            set
            {
                _NextCallDate = value;
                OnPropertyChanged(nameof(NextCallDate));
            }
        }

        /// <summary>
        /// WhatsappSentLink and WhatsappNum are independent: setting one neither changes nor checks
        /// the other.
        /// </summary>
        public bool WhatsappSentLink
        {
            get => _WhatsappSentLink;
            set
            {
                _WhatsappSentLink = value;
                OnPropertyChanged(nameof(WhatsappSentLink));
            }
        }

        public string WhatsappNum
        {
            get => _WhatsappNum;
            set
            {
                _WhatsappNum = value;
                OnPropertyChanged(nameof(WhatsappNum));
            }
        }

        public string OtherInfo
        {
            get => _OtherInfo;
            set
            {
                _OtherInfo = value;
                OnPropertyChanged(nameof(OtherInfo));
            }
        }

        public int StateID
        {
            get => _StateID;
            set
            {
                _StateID = value;
                OnPropertyChanged(nameof(StateID));
            }
        }

        public int IndustryID
        {
            get => _IndustryID;
            set
            {
                _IndustryID = value;
                OnPropertyChanged(nameof(IndustryID));
            }
        }

        public int TelecallerID
        {
            get => _TelecallerID;
            set
            {
                _TelecallerID = value;
                OnPropertyChanged(nameof(TelecallerID));
            }
        }

        public int LeadSourceID
        {
            get => _LeadSourceID;
            set
            {
                _LeadSourceID = value;
                OnPropertyChanged(nameof(LeadSourceID));
            }
        }

        public string SaveMode
        {
            get => _SaveMode;
            set
            {
                _SaveMode = value;
                OnPropertyChanged(nameof(SaveMode));
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Invokes PropertyChanged synchronously with the given name. If no handler is attached,
        /// the null-conditional call skips it, and an exception from a handler propagates out of
        /// the setter.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }



    }
}
