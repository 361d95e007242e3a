/*
 * Holds one device license record as settable properties. Each setter stores the value in its
 * backing field, then raises PropertyChanged with the property's name so a listener can react. The
 * constructor sets defaults: the record is active, the text fields are empty, and both date fields
 * hold today's date as text. No setter checks or changes any other property.
 */
using System;
using System.ComponentModel;

namespace CyveZo
{
    public class GetDeviceLicenseInfoType
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// The null-conditional call means raising with no subscribers does nothing. The name
        /// passed in must match the property name exactly for listeners that filter by name.
        /// </summary>
        protected void OnPropertyChanged(string name) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        /// <summary>
        /// The text fields start as empty strings, not null, even though their types allow null.
        /// The two int IDs keep their default of zero.
        /// </summary>
        public GetDeviceLicenseInfoType()
        {
            
            _IsActive = true;
            _AuthString = string.Empty;
            _DeviceSerial = string.Empty;
            _MACAddress = string.Empty;
            _DeviceIdentifier = string.Empty;
            _DeviceDiscription = string.Empty;
            // DateTime.Now.Date drops the time part. ToShortDateString formats by the current
            // culture, so the stored text varies, for example month/day/year under en-US.
            _ActivationDate = DateTime.Now.Date.ToShortDateString();
            _LicKeyString = string.Empty;
            // This is computed separately from the activation date, so the two can differ if
            // construction crosses midnight.
            _LastActiveDate = DateTime.Now.Date.ToShortDateString();
        }
        //'Property LocalVariable:"DeviceLicId" is of type "System.Int32"
        int _DeviceLicId;
        public int DeviceLicId
        {
            get{ return _DeviceLicId; }
            // The event fires on every assignment, even when the new value equals the old one. The
            // field is set first, so handlers read the new value.
            set{_DeviceLicId=value;OnPropertyChanged("DeviceLicId");}
        }
        //'Property LocalVariable:"HardLicenseId" is of type "System.Int32"
        int _HardLicenseId;
        public int HardLicenseId
        {
            get{ return _HardLicenseId; }
            set{_HardLicenseId=value;OnPropertyChanged("HardLicenseId");}
        }
        //'Property LocalVariable:"IsActive" is of type "System.Boolean"
        bool _IsActive;
        public bool IsActive
        {
            get{ return _IsActive; }
            set{_IsActive=value;OnPropertyChanged("IsActive");}
        }
        //'Property LocalVariable:"AuthString" is of type "System.String"
        string? _AuthString;
        public string? AuthString
        {
            get{ return _AuthString; }
            set{_AuthString=value;OnPropertyChanged("AuthString");}
        }
        //'Property LocalVariable:"DeviceSerial" is of type "System.String"
        string? _DeviceSerial;
        public string? DeviceSerial
        {
            get{ return _DeviceSerial; }
            set{_DeviceSerial=value;OnPropertyChanged("DeviceSerial");}
        }
        //'Property LocalVariable:"MACAddress" is of type "System.String"
        string? _MACAddress;
        public string? MACAddress
        {
            get{ return _MACAddress; }
            set{_MACAddress=value;OnPropertyChanged("MACAddress");}
        }
        //'Property LocalVariable:"DeviceIdentifier" is of type "System.String"
        string? _DeviceIdentifier;
        public string? DeviceIdentifier
        {
            get{ return _DeviceIdentifier; }
            set{_DeviceIdentifier=value;OnPropertyChanged("DeviceIdentifier");}
        }
        //'Property LocalVariable:"DeviceDiscription" is of type "System.String"
        string? _DeviceDiscription;
        public string? DeviceDiscription
        {
            get{ return _DeviceDiscription; }
            set{_DeviceDiscription=value;OnPropertyChanged("DeviceDiscription");}
        }
        //'Property LocalVariable:"ActivationDate" is of type "System.String"
        string? _ActivationDate;
        /// <summary>
        /// Dates are plain text, so assigned values are neither parsed nor validated.
        /// </summary>
        public string? ActivationDate
        {
            get{ return _ActivationDate; }
            set{_ActivationDate=value;OnPropertyChanged("ActivationDate");}
        }
        //'Property LocalVariable:"LicKeyString" is of type "System.String"
        string? _LicKeyString;
        public string? LicKeyString
        {
            get{ return _LicKeyString; }
            set{_LicKeyString=value;OnPropertyChanged("LicKeyString");}
        }
        //'Property LocalVariable:"LastActiveDate" is of type "System.String"
        string? _LastActiveDate;
        public string? LastActiveDate
        {
            get{ return _LastActiveDate; }
            set{_LastActiveDate=value;OnPropertyChanged("LastActiveDate");}
        }
    }
}
