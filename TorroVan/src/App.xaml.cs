/*
 * Sets up shared application settings when the app is constructed and, on start, loads a
 * cloud-access license record before showing the login page. The constructor fills the static
 * HorizonMainClass settings (service URLs, timeout, version, user and device identity) and hands
 * SftInfo and VerInfo to EnvironmentValues. OnStart then awaits LicRead, which stores the result
 * of ReadCloudAccessConf in HorizonMainClass.CloudAccessConf. That method either asks
 * CloudAccessManager to generate the config when the license file is absent, or parses key=value
 * lines from the file. MainPage is set only after that await, so the login page is created once
 * the license values are in place.
 */
using TorroVan.Views;
using TorroVan.ViewModels;
using TelmeVel;
using TelmeVel.GeneralClasses;
using CyveZo;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace TorroVan
{
    public partial class App : Application
    {

        /// <summary>
        /// Set by the constructor and kept until OnStart, which passes them to the license read.
        /// </summary>
        private string DeviceId = "";
        private string DeviceName = "";

        /// <summary>
        /// Both parameters are optional, so a host that passes nothing leaves every identity field
        /// below set to an empty string.
        /// </summary>
        public App(string _DeviceId="",string _DeviceName="")
        {
            DependencyService.Register<IMessageService, TorroVan.MessageService>();
            InitializeComponent();
          

            HorizonMainClass.SftInfo.RemoteResourceURL = "https://erp-cloud.example/api";
            HorizonMainClass.SftInfo.VASServicesURL = "http://vas-services.example:8719/api";
            HorizonMainClass.SftInfo.ConnectionTimeout = 50000;

            
            HorizonMainClass.VerInfo.Version = "3.0";
            HorizonMainClass.SftInfo.RemoteLogin = "TRUE";
           
           
            HorizonMainClass.SftInfo.LICStatus = true;
            HorizonMainClass.UserInfo.UserId = 1;
            // The device id is reused for machine name, server name, current device name and
            // serial; _DeviceName is only kept in the field for the license read.
            HorizonMainClass.UserInfo.MachineName = _DeviceId;
            HorizonMainClass.SftInfo.ServerName = _DeviceId;

            HorizonMainClass.CurrentDeviceName = _DeviceId;
            HorizonMainClass.CurrentDeviceSerial = _DeviceId;

           
            // Assigned after all settings above, so code that reads settings from
            // EnvironmentValues sees the configured SftInfo and VerInfo.
            EnvironmentValues.SftInfo = HorizonMainClass.SftInfo;
            EnvironmentValues.VerInfo = HorizonMainClass.VerInfo;

            this.DeviceId = _DeviceId;
            this.DeviceName = _DeviceName;

        }

        /// <summary>
        /// Stores the parsed or newly created config in the static
        /// HorizonMainClass.CloudAccessConf; OnStart awaits this before building the login page.
        /// </summary>
        async Task LicRead(string DeviceId, string DeviceName)
        {
             HorizonMainClass.CloudAccessConf = await ReadCloudAccessConf(DeviceId, DeviceName).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns a CloudAccessConfig with each field whose key appears in the file; fields
        /// without a matching line keep whatever the constructor gave them, and any exception
        /// yields the partly filled object instead of propagating.
        /// </summary>
        async Task<CloudAccessConfig> ReadCloudAccessConf(string DeviceId, string DeviceName)
        {
           
            // The license file is looked up under a fixed name in the local application data
            // folder.
            string LConfPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CloudAccessLicense.Config");
            CloudAccessConfig Ret = new CloudAccessConfig();
            try
            {
                // When the file is absent, CloudAccessManager is built from the current
                // HorizonMainClass settings and the existing CloudAccessConf value; nothing from
                // its result is put into Ret, so this run returns Ret without file values.
                if (File.Exists(LConfPath) == false)
                {
                    await new CloudAccessManager(HorizonMainClass.SftInfo, HorizonMainClass.UserInfo, HorizonMainClass.CloudAccessConf, DeviceId, DeviceName).GenerateCloudAccessConfig().ConfigureAwait(false);
                }
                else
                {
                    // Each line is tested against all nine key names, so a line containing several
                    // keys sets each of them, and a later line with the same key overwrites the
                    // earlier value.
                    var lines = File.ReadLines(LConfPath);
                    foreach (var mline in lines)
                    {
                        string theString = mline;
                        // Keys are matched case-insensitively and anywhere in the line, while
                        // values are cut from theString so their original casing is kept.
                        string sline = mline.ToUpper();
                        if (sline.IndexOf("CloudUserName".ToUpper()) != -1)
                        {
                            // The search stops at the first '=', so a value may itself contain
                            // '='. If a matching line has no '=', Substring at i == Length throws,
                            // the catch below ends parsing, and only fields set before that point
                            // are returned.
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    // Takes everything after the '=': for "CloudUserName=abc", '='
                                    // is at index 13 of 17 characters, so Substring(14, 17 - 1 -
                                    // 13) yields "abc".
                                    Ret.CloudUserName = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }
                        if (sline.IndexOf("HardDiskSerial".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    // theString holds the same line as mline, so using its Length
                                    // gives the same cut as the other keys.
                                    Ret.HardDiskSerial = theString.Substring(i + 1, theString.Length - 1 - i);
                                    break;
                                }
                            }
                        }
                        if (sline.IndexOf("MacAddress".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    Ret.MacAddress = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }
                        if (sline.IndexOf("LocalMachineName".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    Ret.LocalMachineName = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }

                        if (sline.IndexOf("ActivationDate".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    Ret.ActivationDate = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }
                        if (sline.IndexOf("ValidityFrom".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    Ret.ValidityFrom = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }
                        if (sline.IndexOf("ValidityTo".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    Ret.ValidityTo = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }
                        if (sline.IndexOf("LicenseKey".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    Ret.LicenseKey = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }
                        if (sline.IndexOf("ClientAccessToken".ToUpper()) != -1)
                        {
                            for (int i = 0; i <= mline.Length; i++)
                            {
                                if (mline.Substring(i, 1) == "=")
                                {
                                    Ret.ClientAccessToken = theString.Substring(i + 1, mline.Length - 1 - i);
                                    break;
                                }
                            }
                        }


                    }
                }




            }
            catch (Exception)
            {
            }
            // Also reached after a swallowed exception, so callers cannot tell a failed read from
            // a file lacking keys.
            return Ret;
        }
        /// <summary>
        /// MainPage is assigned only after LicRead finishes, so the login page is created once
        /// HorizonMainClass.CloudAccessConf holds the read result.
        /// </summary>
        protected override async void OnStart()
        {
            // Handle when your app starts

            await LicRead(DeviceId, DeviceName);
            MainPage = new LoginPage();
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }

}
