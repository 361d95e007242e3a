/*
 * Holds one client access license record as a bindable object. Every setter stores the value and
 * then raises a change notification named after the property, through OnPropertyChanged from
 * BaseViewModel, so bound views refresh. CloudAccessManager fills lists of these from the cloud
 * admin service. When a client is mapped to a license, it reads only the id and the license string
 * from the chosen record.
 */
using CyveZo;
using System;

namespace TelmeVel.GeneralClasses
{
        public class ClientAccessLicenseInfo : BaseViewModel
        {
            /// <summary>
            /// Zero until filled; MapClientToLic sends this id to say which license the current
            /// machine is activated against.
            /// </summary>
            private int _CloudClientLicId;
            private string _LicenseString = string.Empty;
            /// <summary>
            /// The three dates start at the local time of construction rather than
            /// DateTime.MinValue, so a record not filled from the service shows that time.
            /// </summary>
            private DateTime _ValidityFrom = DateTime.Now;
            private DateTime _ValidityTo = DateTime.Now;
            private string _AuthString = string.Empty;
            private string _HardDiskSerial = string.Empty;
            private string _MacAddress = string.Empty;
            private string _LocalMachineName = string.Empty;
            private DateTime _ActivationDate = DateTime.Now;

            public int CloudClientLicId { get => _CloudClientLicId;
                set {
                    _CloudClientLicId = value;
                    // Each setter stores first and then notifies, so handlers that read the
                    // property see the new value. The string passed must match the property name
                    // exactly, or bound views will not react.
                    OnPropertyChanged("CloudClientLicId");
                } }
            public string LicenseString { get => _LicenseString;
                set {
                    _LicenseString = value;
                    OnPropertyChanged("LicenseString");
                } }
            public string AuthString { get => _AuthString;
                set {
                    _AuthString = value;
                    OnPropertyChanged("AuthString");
                } }
            public string HardDiskSerial { get => _HardDiskSerial;
                set {
                    _HardDiskSerial = value;
                    OnPropertyChanged("HardDiskSerial");
                }
            }
            public string MacAddress { get => _MacAddress;
                set {
                    _MacAddress = value;
                    OnPropertyChanged("MacAddress");
                }
            }
            
            public string LocalMachineName { get => _LocalMachineName;
                set {
                    _LocalMachineName = value;
                    OnPropertyChanged("LocalMachineName");
                }
            }
            public DateTime ActivationDate { get => _ActivationDate;
                set {
                    _ActivationDate = value;
                    OnPropertyChanged("ActivationDate");
                }
            }
            public DateTime ValidityFrom { get => _ValidityFrom;
                set {
                    _ValidityFrom = value;
                    OnPropertyChanged("ValidityFrom");
                }
            }
            public DateTime ValidityTo { get => _ValidityTo;
                set {
                    _ValidityTo = value;
                    OnPropertyChanged("ValidityTo");
                }
            }
        }
}
