/*
 * Holds one call's details as mutable properties that announce their changes. Each setter stores
 * the new value and then calls OnPropertyChanged with its own name, which raises PropertyChanged
 * for any subscriber. No setter validates input or compares it with the old value, so assigning
 * the same value again still raises the event. Apart from that, the class only keeps fixed
 * defaults, which are set when an instance is created.
 */
using System;

namespace CyveZo.LeadManager
{
    public class CallInfoObject : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Integer IDs default to 1 rather than 0, so a new object already refers to ID 1 until a
        /// caller overwrites it.
        /// </summary>
        private int _CallID = 1;
        private int _LeadID = 1;
        private bool _CallAnswered = false;
        private string _CallDiscription = string.Empty;
        /// <summary>
        /// DateTime.Now is read separately for each date field as the instance is built, so
        /// NextCallDate, DemoDate and CallDate hold local times that may differ by a few ticks.
        /// </summary>
        private DateTime _NextCallDate = DateTime.Now;
        private bool _DemoScheduled = false;
        private DateTime _DemoDate = DateTime.Now;
        private bool _IsCustomerInterested = false;
        private readonly bool _CallClosed = false;
        private int _ChurnReasonID = 1;
        private int _TelecallerID = 1;
        private int _OldCallID = 1;
        private DateTime _CallDate = DateTime.Now;
        /// <summary>
        /// SaveMode starts as the string "SAVE"; this class never reads or checks it, so its
        /// meaning is left to callers.
        /// </summary>
        private string _SaveMode = "SAVE";
        public CallInfoObject()
        {

        }
        public int CallID
        {
            get => _CallID;
            set
            {
                _CallID = value;
                // The event is raised after the field is updated, so a handler that reads CallID
                // sees the new value.
                OnPropertyChanged(nameof(CallID));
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

        public bool CallAnswered
        {
            get => _CallAnswered;
            set
            {
                _CallAnswered = value;
                OnPropertyChanged(nameof(CallAnswered));
            }
        }
        public string CallDiscription
        {
            get => _CallDiscription;
            set
            {
                _CallDiscription = value;
                OnPropertyChanged(nameof(CallDiscription));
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
        public bool DemoScheduled
        {
            get => _DemoScheduled;
            set
            {
                _DemoScheduled = value;
                OnPropertyChanged(nameof(DemoScheduled));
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
        public bool IsCustomerInterested
        {
            get => _IsCustomerInterested;
            set
            {
                _IsCustomerInterested = value;
                OnPropertyChanged(nameof(IsCustomerInterested));
            }
        }
        public int ChurnReasonID
        {
            get => _ChurnReasonID;
            set
            {
                _ChurnReasonID = value;
                OnPropertyChanged(nameof(ChurnReasonID));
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

        public int TelecallerID
        {
            get => _TelecallerID;
            set
            {
                _TelecallerID = value;
                OnPropertyChanged(nameof(TelecallerID));
            }
        }

        public int OldCallID
        {
            get => _OldCallID;
            set
            {
                _OldCallID = value;
                OnPropertyChanged(nameof(OldCallID));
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
        /// Raises PropertyChanged synchronously on the calling thread. With no subscribers the
        /// null-conditional call does nothing, and an exception thrown by a handler escapes through
        /// the setter that called this.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

    }
}
