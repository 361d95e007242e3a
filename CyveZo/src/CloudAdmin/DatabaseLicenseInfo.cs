/*
 * Holds one database license record as identifiers, a name, an alias, license text and a validity
 * range. Each of these is exposed through a setter that stores the value and raises
 * PropertyChanged with the property's name. Nothing is validated or shared, so any combination of
 * values, including null strings, can be stored.
 */
using System;

namespace CyveZo.CloudAdmin
{
    public class DatabaseLicenseInfo
    {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Handlers run synchronously inside the setter, after the field already holds the new
            // value.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private string _LicenseString = string.Empty;
        private DateTime _ValidityFrom = DateTime.Now;
        /// <summary>
        /// Both validity dates start at construction time, giving a near-empty range until they are
        /// set.
        /// </summary>
        private DateTime _ValidityTo = DateTime.Now;

        /// <summary>
        /// Zero is the default for both ids until a caller sets them.
        /// </summary>
        private int _CloudDbLicId = 0;
        private int _DatabaseId = 0;
        private string _DatabaseName = string.Empty;
        private string _DatabaseAlias = string.Empty;

        public DatabaseLicenseInfo() { }

        public int CloudDbLicId
        {
            get { return _CloudDbLicId; }
            set { _CloudDbLicId = value; OnPropertyChanged("CloudDbLicId"); }
        }

        public string LicenseString
        {
            get { return _LicenseString; }
            set { _LicenseString = value; OnPropertyChanged("LicenseString"); }
        }

        public string DatabaseName
        {
            get { return _DatabaseName; }
            set { _DatabaseName = value; OnPropertyChanged("DatabaseName"); }
        }

        public string DatabaseAlias
        {
            get { return _DatabaseAlias; }
            set { _DatabaseAlias = value; OnPropertyChanged("DatabaseAlias"); }
        }


        public DateTime ValidityFrom
        {
            get { return _ValidityFrom; }
            set { _ValidityFrom = value; OnPropertyChanged("ValidityFrom"); }
        }

        public DateTime ValidityTo
        {
            get { return _ValidityTo; }
            set { _ValidityTo = value; OnPropertyChanged("ValidityTo"); }
        }

        public int DatabaseId
        {
            get { return _DatabaseId; }
            set { _DatabaseId = value; OnPropertyChanged("DatabaseId"); }
        }
    }
}
