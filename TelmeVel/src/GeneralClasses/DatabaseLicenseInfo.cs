/*
 * Holds one database license record (an id, the license text, a database name and id, and a
 * validity window) as settable properties. Each setter stores the value and then raises
 * PropertyChanged with that property's name, so listeners on an instance see every assignment; no
 * value is checked or compared with the old one first.
 */
using System;
using System.ComponentModel;


namespace TelmeVel.GeneralClasses
{
    public class DatabaseLicenseInfo
    {
        private int _CloudDbLicId = 0;
        private string _LicenseString = string.Empty;
        /// <summary>
        /// Both bounds start at the local time of construction, each read by its own DateTime.Now
        /// call, so a fresh instance has a window of roughly zero length until they are set.
        /// </summary>
        private DateTime _ValidityFrom = DateTime.Now;
        private DateTime _ValidityTo = DateTime.Now;
        private string _DatabaseName = string.Empty;
        private int _DatabaseId = 0;

        public DatabaseLicenseInfo()
        {
        }

        public int CloudDbLicId
        {
            get { return _CloudDbLicId; }
            set
            {
                _CloudDbLicId = value;
                OnPropertyChanged("CloudDbLicId");
            }
        }

        public string LicenseString
        {
            get { return _LicenseString; }
            set
            {
                _LicenseString = value;
                OnPropertyChanged("LicenseString");
            }
        }

        public string DatabaseName
        {
            get { return _DatabaseName; }
            set
            {
                _DatabaseName = value;
                OnPropertyChanged("DatabaseName");
            }
        }

        public DateTime ValidityFrom
        {
            get { return _ValidityFrom; }
            set
            {
                _ValidityFrom = value;
                OnPropertyChanged("ValidityFrom");
            }
        }

        public DateTime ValidityTo
        {
            get { return _ValidityTo; }
            set
            {
                _ValidityTo = value;
                OnPropertyChanged("ValidityTo");
            }
        }

        public int DatabaseId
        {
            get { return _DatabaseId; }
            set
            {
                _DatabaseId = value;
                OnPropertyChanged("DatabaseId");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call does nothing when no handler is subscribed; the name
            // passed must match the property name exactly for listeners that react by name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
