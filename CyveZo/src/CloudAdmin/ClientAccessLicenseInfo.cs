/*
 * Holds one client access license record as settable properties, each of whose setters stores the
 * value and then raises PropertyChanged with the property's name, so a subscriber sees every
 * assignment in the order it is made. No state is shared with other types and no call order is
 * needed, so the object is usable straight after the parameterless constructor.
 */
using System;

namespace CyveZo.CloudAdmin
{
    public class ClientAccessLicenseInfo
    {
        /// <summary>
        /// The class declares this event without listing INotifyPropertyChanged among its
        /// interfaces, so a listener has to subscribe through this type directly.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call makes raising a no-op when nobody has subscribed.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private string _LicenseString = string.Empty;
        /// <summary>
        /// Each DateTime.Now default is read separately at construction, in local time, so the
        /// three dates can differ by a few ticks until they are set.
        /// </summary>
        private DateTime _ValidityFrom = DateTime.Now;
        private DateTime _ValidityTo = DateTime.Now;
        private int _CloudClientLicId = 0;
        private string _AuthString = string.Empty;
        private string _HardDiskSerial = string.Empty;
        private string _MacAddress = string.Empty;
        private string _LocalMachineName = string.Empty;
        private DateTime _ActivationDate = DateTime.Now;

        public ClientAccessLicenseInfo() { }

        public int CloudClientLicId
        {
            get { return _CloudClientLicId; }
            set { _CloudClientLicId = value; OnPropertyChanged("CloudClientLicId"); }
        }

        public string LicenseString
        {
            get { return _LicenseString; }
            set { _LicenseString = value; OnPropertyChanged("LicenseString"); }
        }

        public string AuthString
        {
            get { return _AuthString; }
            set { _AuthString = value; OnPropertyChanged("AuthString"); }
        }

        public string HardDiskSerial
        {
            get { return _HardDiskSerial; }
            set { _HardDiskSerial = value; OnPropertyChanged("HardDiskSerial"); }
        }

        public string MacAddress
        {
            get { return _MacAddress; }
            set { _MacAddress = value; OnPropertyChanged("MacAddress"); }
        }

        public string LocalMachineName
        {
            get { return _LocalMachineName; }
            set { _LocalMachineName = value; OnPropertyChanged("LocalMachineName"); }
        }


        public DateTime ActivationDate
        {
            get { return _ActivationDate; }
            set { _ActivationDate = value; OnPropertyChanged("ActivationDate"); }
        }

        public DateTime ValidityFrom
        {
            get { return _ValidityFrom; }
            set { _ValidityFrom = value; OnPropertyChanged("ValidityFrom"); }
        }

        public DateTime ValidityTo
        {
            get { return _ValidityTo; }
            // No check ties ValidityTo to ValidityFrom, so a range that ends before it starts is
            // stored as given.
            set { _ValidityTo = value; OnPropertyChanged("ValidityTo"); }
        }
    }
}
