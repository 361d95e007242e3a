/*
 * Wraps GET and POST calls to a remote JSON service. The base URL, data-store name, user and
 * access mode live in static fields of VASApiHandler. An InitialiseVASApiHandler overload or
 * ResetHeadersCAMApiHandler must run first; until then FetchDataURI is empty and building the Uri
 * fails. VASServices calls the short initialiser in its constructor, and each of its three lookups
 * is a FetchService call against the FetchData controller. Because the state is static, every
 * initialise call replaces the settings for all callers in the process.
 */
using CyveZo;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Text;
using System.Text.Json;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace TelmeVel.GeneralClasses
{
    public class VASServices
    {
        private readonly Company CompanyInfo = new Company();
        private readonly SoftwareInfo SftInfo = new SoftwareInfo();
        private readonly HUtil Util = new HUtil();
        /// <summary>
        /// Constructing this class switches the shared handler to VAS mode with a fixed data-store
        /// name. FetchDataURI becomes SftInfo.VASServicesURL and requests carry AccessToken
        /// INTERNAL. This overload does not set UserInfo, so the headers keep the user stored by an
        /// earlier four-argument call, or a default CurrentUser.
        /// </summary>
        public VASServices(Company _CompanyInfo, SoftwareInfo _SftInfo)
        {
            CompanyInfo = _CompanyInfo;
            SftInfo = _SftInfo;
            VASApiHandler.InitialiseVASApiHandler("HorizonERPMarketPlace", SftInfo, true);
        }
        public async Task<List<VASFetch_GSTIN_InfoType>> Fetch_GSTIN_Info(string GSTIN)
        {
            try
            {
                // The argument is appended to the query as given. A null GSTIN throws
                // NullReferenceException from ToString before any request is made, and the catch
                // only rethrows it.
                return await VASApiHandler.FetchService<List<VASFetch_GSTIN_InfoType>>("VASFetch_GSTIN_Info", "GSTIN=" + GSTIN.ToString(), "FetchData");
            }
            catch (Exception)
            {
                throw;
            }
        }
        public async Task<List<VASFetch_EAN_InfoType>> Fetch_EAN_Info(string EANCode)
        {
            try
            {
                return await VASApiHandler.FetchService<List<VASFetch_EAN_InfoType>>("VASFetch_EAN_Info", "EANCode=" + EANCode.ToString(), "FetchData");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<List<VASFetch_PINCODE_InfoType>> Fetch_PINCODE_Info(string Pincode)
        {
            try
            {
                // Example: Fetch_PINCODE_Info("560001") requests
                // FetchDataURI/FetchData/VASFetch_PINCODE_Info?Pincode=560001 and returns the
                // deserialized list.
                return await VASApiHandler.FetchService<List<VASFetch_PINCODE_InfoType>>("VASFetch_PINCODE_Info", "Pincode=" + Pincode.ToString(), "FetchData");
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
    public static class VASApiHandler
    {
        static SoftwareInfo SftInfo = new SoftwareInfo();
        static CurrentUser UserInfo = new CurrentUser();
        static string FetchDataURI = "";
        static int ConnectiontTimeout = 0;
        static string DbName = string.Empty;
        static string LocalMachineName = string.Empty;
        static string UserId = string.Empty;
        static bool VAS = false;

        /// <summary>
        /// Holds the body of the last failed WebException response read by either service method.
        /// </summary>
        static string data = string.Empty;

        /// <summary>
        /// Runs once before the class is first used and sets process-wide networking options that
        /// apply to every request in the process.
        /// </summary>
        static VASApiHandler()
        {
            System.Net.ServicePointManager.DefaultConnectionLimit = Int32.MaxValue;
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.UseNagleAlgorithm = false;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = (OB, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Leaves UserInfo, UserId and LocalMachineName unchanged. With _VAS false the base URL is
        /// SftInfo.RemoteResourceURL; with true it is SftInfo.VASServicesURL.
        /// </summary>
        public static void InitialiseVASApiHandler(string _DbName, SoftwareInfo _SftInfo, bool _VAS = false) //Common Connection
        {
            DbName = _DbName;
            SftInfo = _SftInfo;
            VAS = _VAS;

            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            FetchDataURI = !VAS ? SftInfo.RemoteResourceURL : SftInfo.VASServicesURL;
        }
        /// <summary>
        /// Also records the caller's user. The request headers are built from UserInfo, not from
        /// the UserId and LocalMachineName string fields set here.
        /// </summary>
        public static void InitialiseVASApiHandler(string _DbName, SoftwareInfo _SftInfo, CurrentUser _UserInfo, bool _VAS = false) //Connection with Header
        {
            DbName = _DbName;
            LocalMachineName = _UserInfo.MachineName;
            SftInfo = _SftInfo;
            VAS = _VAS;
            UserId = _UserInfo.UserId.ToString();
            SftInfo = _SftInfo;
            UserInfo = _UserInfo;

            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            FetchDataURI = !VAS ? SftInfo.RemoteResourceURL : SftInfo.VASServicesURL;
        }

        /// <summary>
        /// The DbName and VAS parameters shadow the static fields, so they are stored through the
        /// class name; the URL and the AccessToken header both follow the VAS argument.
        /// </summary>
        public static void ResetHeadersCAMApiHandler(string DbName, SoftwareInfo _SftInfo, CurrentUser _UserInfo, bool VAS = false)
        {
            VASApiHandler.DbName = DbName;
            VASApiHandler.VAS = VAS;
            SftInfo = _SftInfo;
            UserInfo = _UserInfo;

            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            FetchDataURI = !VAS ? SftInfo.RemoteResourceURL : SftInfo.VASServicesURL;
        }

        /// <summary>
        /// Sends a GET to FetchDataURI/ControlerName/Action?Params with the shared headers. A
        /// successful body is deserialized into T with System.Text.Json default options, which
        /// match property names case-sensitively. Params must be a ready query string; an empty one
        /// still leaves a trailing question mark.
        /// </summary>
        public static async Task<T> FetchService<T>(string Action, string Params = "", string ControlerName = "FetchData", bool OverRideConnectionTimeOut = false)
        {
            try
            {
                using (HttpClient ReqClient = new HttpClient())
                {
                    string FinalUrl = FetchDataURI + "/" + ControlerName + "/" + Action + "?" + Params;

                    ReqClient.BaseAddress = new Uri(FetchDataURI);
                    ReqClient.DefaultRequestHeaders.Clear();
                    ReqClient.DefaultRequestHeaders.Add("DataStore", DbName);
                    ReqClient.DefaultRequestHeaders.Add("UserId", UserInfo.UserId.ToString());
                    ReqClient.DefaultRequestHeaders.Add("LocalMachineName", UserInfo.MachineName);
                    ReqClient.DefaultRequestHeaders.Add("RequestVersion", "2.0");
                    // AccessToken follows the VAS flag: PUBLIC for the remote-resource URL,
                    // INTERNAL for the VAS URL.
                    ReqClient.DefaultRequestHeaders.Add("AccessToken", !VAS ? "PUBLIC" : "INTERNAL");
                    Uri myUri = new Uri(string.Format(FinalUrl));

                    using (HttpResponseMessage response = await ReqClient.GetAsync(myUri))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream ResData = await response.Content.ReadAsStreamAsync())
                            {
                                return await JsonSerializer.DeserializeAsync<T>(ResData);
                            }
                        }
                        else
                        {
                            // A non-success status becomes a plain Exception whose message is the
                            // status name, for example NotFound for 404. It is not a WebException,
                            // so the handler below lets it pass to the caller.
                            throw new Exception(response.StatusCode.ToString());
                        }
                    }
                }
            }
            catch (WebException webEx)
            {
                // Timeouts are reported as "Low Bandwidth". Any other WebException has its
                // response body saved in data and is replaced by a generic message.
                if (webEx.Message.Contains("The operation has timed out.") || webEx.Message == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (StreamReader responseReader =
                        new StreamReader(webEx.Response.GetResponseStream()))
                    {
                        data = await responseReader.ReadToEndAsync();
                        throw new Exception("Error Occured");
                    }
                }
            }
        }
        /// <summary>
        /// Posts Obj as UTF-8 JSON to FetchDataURI/ControlerName/Action with the same headers as
        /// FetchService. The reply must be a JSON string: a body of "Saved" with quotes returns
        /// Saved, and any other JSON shape throws during deserialization.
        /// </summary>
        public static async Task<string> SaveDataService(object Obj, string Action, string ControlerName = "SaveData", bool OverRideConnectionTimeOut = false)
        {
            try
            {

                string ConStr = SftInfo.RemoteResourceURL;

                string JsonData = System.Text.Json.JsonSerializer.Serialize(Obj);
                string JsonAsString = JsonData;
                byte[] JsonDataBytes = Encoding.ASCII.GetBytes(JsonAsString);

                using (HttpClient ReqClient = new HttpClient())
                {
                    string FinalUrl = FetchDataURI + "/" + ControlerName + "/" + Action;

                    ReqClient.BaseAddress = new Uri(FetchDataURI);
                    ReqClient.DefaultRequestHeaders.Clear();
                    ReqClient.DefaultRequestHeaders.Add("DataStore", DbName);
                    ReqClient.DefaultRequestHeaders.Add("UserId", UserInfo.UserId.ToString());
                    ReqClient.DefaultRequestHeaders.Add("LocalMachineName", UserInfo.MachineName);
                    ReqClient.DefaultRequestHeaders.Add("RequestVersion", "2.0");
                    ReqClient.DefaultRequestHeaders.Add("AccessToken", !VAS ? "PUBLIC" : "INTERNAL");
                    Uri myUri = new Uri(string.Format(FinalUrl));


                    var content = new StringContent(JsonData, Encoding.UTF8, "application/json");

                    using (HttpResponseMessage response = await ReqClient.PostAsync(myUri, content))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream ResData = await response.Content.ReadAsStreamAsync())
                            {
                                return await JsonSerializer.DeserializeAsync<string>(ResData);
                            }
                        }
                        else
                        {
                            throw new Exception(response.StatusCode.ToString());
                        }
                    }
                }
            }
            catch (WebException webEx)
            {
                // Unlike FetchService, the first timeout test here is an exact match. A
                // non-timeout error is rethrown with the server's response body as its message.
                if (webEx.Message == "The operation has timed out" || webEx.Message == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (StreamReader responseReader =
                        new StreamReader(webEx.Response.GetResponseStream()))
                    {
                        data = await responseReader.ReadToEndAsync();
                        throw new Exception(data);
                    }
                }
            }
        }
    }
}
