/*
 * Manages this machine's cloud license: it checks a stored license config against the current
 * hardware identifier, authenticates users by password and clients by license string, creates
 * users, activates a client license and fetches license and company lists from the cloud admin
 * service. The constructor initialises CAMApiHandler and fills blank hardware fields of the
 * CloudAccessConfig it is given, which this class changes in place. Authentication sets
 * CloudUserId, which the license list fetches need to be non-zero, and LicenseKey, which the
 * password hash and the written config use, so it must run before those calls. Auth strings are
 * Scrypt hashes of hyphen-joined values, checked with ScryptEncoder.Compare.
 */
using Scrypt;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using CyveZo.CloudAdmin;
using CyveZo;

namespace TelmeVel.GeneralClasses
{
    public class CloudAccessManager
    {
        /// <summary>
        /// Zero until an authentication succeeds; while it is zero, GetDataBaseLicInfo and
        /// GetDataClientLicInfo return empty collections without calling the service.
        /// </summary>
        private int CloudUserId = 0;
        private readonly CloudAccessConfig CloudAccessConf = new CloudAccessConfig();
        private readonly SoftwareInfo SftInfo = new SoftwareInfo();
        private readonly CyveZo.CurrentUser UserInfo = new CyveZo.CurrentUser();
        private readonly HUtil Util = new HUtil();

        private string CloudUserName = "";
        /// <summary>
        /// Trimmed copy of CurrentHardDiskSerial, set in UpdateSystemVariables; it is the value
        /// compared with the stored config and hashed into the client auth string.
        /// </summary>
        private string HardDiskSerial = "";
        private readonly string CurrentHardDiskSerial = "";
        /// <summary>
        /// Readonly and never reassigned, so it is always "NA"; ValidateCloudLicFile therefore
        /// passes only when the stored MacAddress is also "NA".
        /// </summary>
        private readonly string MacAddress = "NA";
        private readonly string LocalMachineName = System.Environment.MachineName;
        private readonly string CurrentLocalMachineName = System.Environment.MachineName;
        /// <summary>
        /// These three stay empty, so GenerateCloudAccessConfig writes their keys with no value.
        /// </summary>
        private readonly string ActivationDate = "";
        private readonly string ValidityFrom = "";
        private readonly string ValidityTo = "";
        private string LicenseKey = "";
        private string ClientAccessToken = "";

        /// <summary>
        /// Path under the user's local application data folder; GenerateCloudAccessConfig replaces
        /// this file whole on every call.
        /// </summary>
        readonly string CloudAccessLicenseFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CloudAccessLicense.Config");

        /// <summary>
        /// LocalMachineName keeps Environment.MachineName; the passed _MachineName goes only to
        /// CurrentLocalMachineName, which only MapClientToLic sends.
        /// </summary>
        public CloudAccessManager(SoftwareInfo _SftInfo, CurrentUser _UserInfo, CloudAccessConfig _CloudAccessConf, string _HardwareIdentifier, string _MachineName)
        {
            CurrentHardDiskSerial = _HardwareIdentifier;
            CurrentLocalMachineName = _MachineName;
            CloudAccessConf = _CloudAccessConf;
            SftInfo = _SftInfo;
            UserInfo = _UserInfo;
            CAMApiHandler.InitialiseCAMApiHandler("Horizon", SftInfo, UserInfo);
            // UpdateSystemVariables does all its work synchronously and returns a completed task,
            // so HardDiskSerial is set before the constructor returns.
            UpdateSystemVariables();
        }

        private Task UpdateSystemVariables()
        {
            HardDiskSerial = CurrentHardDiskSerial.Trim();
            // A blank stored serial is filled with this machine's, so a first run records the
            // identity; a non-blank stored value is kept, so after a disk change
            // ValidateCloudLicFile returns false.
            if (CloudAccessConf.HardDiskSerial == "") { CloudAccessConf.HardDiskSerial = HardDiskSerial; }
            if (CloudAccessConf.MacAddress == "") { CloudAccessConf.MacAddress = MacAddress; }
            return Task.CompletedTask;
        }

        // Cloud License Manm
        public Task<bool> ValidateCloudLicFile()
        {
            // Returns false as soon as the stored serial or MAC differs, leaving LicenseKey and
            // ClientAccessToken unchanged; only on a full match are both loaded from the config.
            bool retVal = true;
            //make sure HDD and MAC address not changed

            if (CloudAccessConf.HardDiskSerial != HardDiskSerial) { return Task.FromResult<bool>(false); }
            if (CloudAccessConf.MacAddress != MacAddress) { return Task.FromResult<bool>(false); }
            LicenseKey = CloudAccessConf.LicenseKey;
            ClientAccessToken = CloudAccessConf.ClientAccessToken;
            return Task.FromResult<bool>(retVal);
        }

        private string GeneratePasswordAuthString(string Password)
        {
            ScryptEncoder encoder = new();
            string? Token = "YOUR_AUTH_TOKEN";
            // Hashes Token, LicenseKey and the password joined by hyphens; for key K1 and password
            // p the input is Token + "-K1-p". AuthenticateUser rebuilds the same string, so
            // LicenseKey must already hold the user's key here.
            return encoder.Encode(Token + "-" + LicenseKey + "-" + Password);
        }

        private string GenerateClientAuthString()
        {
            ScryptEncoder encoder = new();
            string? Token = "YOUR_AUTH_TOKEN";
            // Binds the client hash to the trimmed disk serial; AuthenticateClient rebuilds Token
            // + "-" + HardDiskSerial, so a machine whose serial changed no longer matches.
            return encoder.Encode(Token + "-" + HardDiskSerial);
        }

        private async Task GetNewCloudUserKey()
        {
            DataTable tbl = new();
            try
            {
                tbl = Util.JSONToDataTableWithJSONNet(await CAMApiHandler.FetchService<string>("CloudAdmin_GetUserUniqueKey").ConfigureAwait(false));
                if (tbl.Rows.Count > 0)
                {
                    // Each row overwrites LicenseKey, so the last row wins; with no rows
                    // LicenseKey keeps its previous value.
                    foreach (DataRow dr in tbl.Rows)
                    {
                        string UserKey = dr["UKey"].ToString().Trim();
                        LicenseKey = UserKey;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the message tagged with class and method name, then rethrows the original
                // exception unchanged.
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod()?.Name, true);
                throw;
            }
        }

        public async Task<int> AuthenticateUser(string UserName, string UserPassword)
        {
            int Ret = 0;
            DataTable tbl = new();
            ScryptEncoder encoder = new();
            string Token = "YOUR_AUTH_TOKEN";
            try
            {
                CloudUserName = UserName;
                tbl = Util.JSONToDataTableWithJSONNet(await CAMApiHandler.FetchService<string>("CloudAdmin_GetUserAthenticity", "CloudUserName=" + CloudUserName));
                if (tbl.Rows.Count > 0)
                {
                    foreach (DataRow dr in tbl.Rows)
                    {
                        string UserAuthString = dr["UserAuthString"].ToString().Trim();
                        // LicenseKey is overwritten before the password check, so it changes even
                        // when authentication then fails.
                        LicenseKey = dr["UserKey"].ToString().Trim();
                        int UserId = Convert.ToInt32(dr["CloudUserId"].ToString().Trim());
                        // Compare hashes the rebuilt Token-key-password string and checks it
                        // against the hash stored when GeneratePasswordAuthString created the
                        // user.
                        if (encoder.Compare(Token + "-" + LicenseKey + "-" + UserPassword, UserAuthString))
                        {
                            CloudUserId = UserId;
                            Ret = CloudUserId;
                            CloudAccessConf.CloudUserName = CloudUserName;
                        }
                        else
                        {
                            // A mismatch on any row, or no row at all, throws; the catch logs and
                            // rethrows, so callers see an exception rather than a zero result.
                            throw new Exception("Authentication Failed");
                        }
                    }
                }
                else
                {
                    throw new Exception("Authentication Failed");
                }
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod()?.Name, true);
                throw;
            }
            return Ret;
        }

        public async Task<int> AuthenticateClient(string LicenseString)
        {
            int Ret = 0;
            DataTable tbl = new ();
            ScryptEncoder encoder = new();
            string Token = "YOUR_AUTH_TOKEN";
            try
            {
                // Stored before the lookup, so the token stays set even if authentication fails.
                ClientAccessToken = LicenseString;
                tbl = Util.JSONToDataTableWithJSONNet(await CAMApiHandler.FetchService<string>("CloudAdmin_GetCloudUserID", "LicenseString=" + LicenseString).ConfigureAwait(false));
                if (tbl.Rows.Count > 0)
                {
                    foreach (DataRow dr in tbl.Rows)
                    {
                        string AuthString = dr["AuthString"].ToString().Trim();
                        string UserKey = dr["UAccessKey"].ToString().Trim();
                        int UserId = Convert.ToInt32(dr["CloudUserId"].ToString().Trim());
                        // A non-matching row does not throw here: Ret stays 0 and is returned, so
                        // callers must treat 0 as failure, unlike AuthenticateUser.
                        if (encoder.Compare(Token + "-" + HardDiskSerial, AuthString))
                        {
                            CloudUserId = UserId;
                            Ret = CloudUserId;
                        }
                    }
                }
                else
                {
                    throw new Exception("Authentication Failed");
                }
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod()?.Name, true);
                // Every failure, whether a service, parse or empty-result error, reaches the
                // caller as one generic exception; the original message goes only to the log.
                throw new Exception("Authentication Failed");
            }
            return Ret;
        }

        public Task<string> GetLocalMachineName()
        {
            return Task.FromResult<string>(LocalMachineName);
        }

        public Task GenerateCloudAccessConfig()
        {
            string sToWrite = "";
            // Builds key=value lines ending in CRLF in a fixed order, for example
            // "CloudUserName=u1" followed by "HardDiskSerial=" and the trimmed serial.
            sToWrite = sToWrite + "CloudUserName=" + CloudUserName + "\r\n";
            sToWrite = sToWrite + "HardDiskSerial=" + HardDiskSerial + "\r\n";
            sToWrite = sToWrite + "MacAddress=" + MacAddress + "\r\n";
            sToWrite = sToWrite + "LocalMachineName=" + LocalMachineName + "\r\n";
            sToWrite = sToWrite + "ActivationDate=" + ActivationDate + "\r\n";
            sToWrite = sToWrite + "ValidityFrom=" + ValidityFrom + "\r\n";
            sToWrite = sToWrite + "ValidityTo=" + ValidityTo + "\r\n";
            sToWrite = sToWrite + "LicenseKey=" + LicenseKey + "\r\n";
            sToWrite = sToWrite + "ClientAccessToken=" + ClientAccessToken + "\r\n";
            File.WriteAllText(CloudAccessLicenseFileName, sToWrite);
            return Task.CompletedTask;
        }

        //Define Create Cloud User Service
        public async Task<bool> CreateCloudUser(string _CloudUserName, string UserPassword)
        {
            bool Ret = false;
            CloudUser Dat = new ();
            // The key must be fetched first because the password hash built below includes
            // LicenseKey.
            await GetNewCloudUserKey().ConfigureAwait(false);

            CloudUserName = _CloudUserName;
            Dat.CloudUserName = CloudUserName;
            Dat.UserKey = LicenseKey;
            Dat.UserAuthString = GeneratePasswordAuthString(UserPassword);
            Dat.MachineName = LocalMachineName;
            Dat.SaveMode = "SAVE";
            try
            {
               
                // When LicenseKey is empty nothing is sent and false is returned.
                if (Dat.UserKey != "")
                {
                    String ret = await CAMApiHandler.SaveDataService(Dat, "SaveCloudUser").ConfigureAwait(false);
                    // The reply may come quoted: "\"0\"" becomes " 0 " and then "0" after Trim.
                    // Only "0" counts as failure; any other reply is success.
                    ret = ret.Replace('"', ' ').Trim();
                    if (ret == "0")
                    {
                        throw new Exception("Transaction Failed");
                    }
                    else
                    {
                        Ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                HUtil Util = new ();
                Util.ErrLogger(ex.Message.ToString(), "Method Name: " + MethodBase.GetCurrentMethod()?.Name + " : Error Msg", true);
                throw;
            }
            return Ret;
        }

        public async Task<System.Collections.ObjectModel.ObservableCollection<DatabaseLicenseInfo>> GetDataBaseLicInfo()
        {
            List<DatabaseLicenseInfo> DBLicInfo = new();
            // CloudUserId is set only by a successful AuthenticateUser or AuthenticateClient.
            if (CloudUserId != 0)
            {
                DBLicInfo = await CAMApiHandler.FetchService<List<DatabaseLicenseInfo>>("CloudAdmin_GetCloudDatabaseLicenseInfo", "CloudUserId=" + CloudUserId.ToString()).ConfigureAwait(false);
            }
            return new System.Collections.ObjectModel.ObservableCollection<DatabaseLicenseInfo>(DBLicInfo);
        }

        public async Task<System.Collections.ObjectModel.ObservableCollection<ClientAccessLicenseInfo>> GetDataClientLicInfo()
        {
            List<ClientAccessLicenseInfo> ClientLicInfo = new();
            if (CloudUserId != 0)
            {
                ClientLicInfo = await CAMApiHandler.FetchService<List<ClientAccessLicenseInfo>>("CloudAdmin_GetCloudClientAccessLicenseInfo", "CloudUserId=" + CloudUserId.ToString()).ConfigureAwait(false);
            }
            return new System.Collections.ObjectModel.ObservableCollection<ClientAccessLicenseInfo>(ClientLicInfo);
        }

        /// <summary>
        /// The parameter hides the CloudUserId field, so this fetch uses whatever id is passed and
        /// needs no prior authentication.
        /// </summary>
        public async Task<System.Collections.ObjectModel.ObservableCollection<CompanyList>> GetCompanyListWeb(int CloudUserId)
        {
            List<CompanyList> CompanyList = new();

            try
            {
                CompanyList = await CAMApiHandler.FetchService<List<CompanyList>>("GetAppBookListCurrentFinancialYear", "CloudUserId=" + CloudUserId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod()?.Name + " : Error Msg", true);
                throw;
            }
            return new System.Collections.ObjectModel.ObservableCollection<CompanyList>(CompanyList);
        }

        public async Task<List<CompanyInfo>> GetCompanyDataWeb(int CmpId)
        {
            List<CompanyInfo> CompanyList = new();

            try
            {
                CompanyList = await CAMApiHandler.FetchService<List<CompanyInfo>>("GetAppBookInfo", "CmpId=" + CmpId.ToString(), "FetchData").ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod()?.Name + " : Error Msg", true);
                throw;
            }
            return CompanyList ;
        }

        public async Task<bool> MapClientToLic(ClientAccessLicenseInfo ClientLicInf)
        {
            bool Ret = false;
            // Sends the current identifier with a fresh client hash of it, so AuthenticateClient
            // on this machine can later match the stored AuthString.
            Activation_CloudClientAccessActivation Dat = new()
            {
                CloudClientLicId = ClientLicInf.CloudClientLicId,
                AuthString = GenerateClientAuthString(),
                HardDiskSerial = CurrentHardDiskSerial,
                MacAddress = MacAddress,
                LocalMachineName = CurrentLocalMachineName
            };
            try
            {
                String ret = await CAMApiHandler.SaveDataService(Dat, "Activation_CloudClientAccessActivation").ConfigureAwait(false);
                ret = ret.Replace('"', ' ').Trim();
                if (ret == "0")
                {
                    throw new Exception("Transaction Failed");
                }
                else
                {
                    Ret = true;

                    // The token is stored only after the service reports success, in both the
                    // field and the shared config, so a later GenerateCloudAccessConfig writes it.
                    ClientAccessToken = ClientLicInf.LicenseString;
                    CloudAccessConf.ClientAccessToken = ClientAccessToken;
                }

            }
            catch (Exception ex)
            {
                HUtil Util = new ();
                Util.ErrLogger(ex.Message.ToString(), "Method Name: " + MethodBase.GetCurrentMethod()?.Name + " : Error Msg", true);
                throw;
            }
            return Ret;
        }
    }
}
