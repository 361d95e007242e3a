/*
 * Sends JSON requests to a remote service for the current user and data store. One of the
 * initialise or reset methods must run first to fill the shared static fields (data store name,
 * user, timeout, base URL), which every later call reads. FetchService builds a GET URL from the
 * base URL, controller, action and raw query string, and SaveDataService POSTs an object
 * serialized as JSON. Both attach the same identity headers and deserialize the JSON reply, and a
 * non-success status is raised as an exception carrying the status name. Because all state is
 * static, every caller in the process shares one configuration and the last initialisation wins.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Runtime;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using CyveZo;

namespace TelmeVel.GeneralClasses
{
    public static class CAMApiHandler
    {
        static SoftwareInfo SftInfo = new SoftwareInfo();

        /// <summary>
        /// Starts as an empty user so headers can be built before initialisation; only the overload
        /// taking a CurrentUser and ResetHeadersCAMApiHandler replace it.
        /// </summary>
        static CurrentUser UserInfo = new CurrentUser();

        /// <summary>
        /// Base URL for every request, chosen between RemoteResourceURL and VASServicesURL by the
        /// VAS flag; while it is still empty, building the Uri in the request methods throws.
        /// </summary>
        static string FetchDataURI = "";

        static int ConnectiontTimeout = 0;

        static string DbName = string.Empty;

        static string LocalMachineName = string.Empty;

        static string UserId = string.Empty;

        /// <summary>
        /// When true, requests go to the VAS services URL and carry the INTERNAL access token
        /// instead of PUBLIC.
        /// </summary>
        static bool VAS = false;

        /// <summary>
        /// Holds the body of the last failed response read in FetchService's error path, shared by
        /// all calls.
        /// </summary>
        static string data = string.Empty;

        /// <summary>
        /// Runs once before the class is first used; these ServicePointManager settings are global
        /// to the process, not limited to this class.
        /// </summary>
        static CAMApiHandler()
        {
            //To increase max value
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;

            //To turn off 100-continue
            ServicePointManager.Expect100Continue = false;

            // Disables Nagle's algorithm so small request packets are sent at once instead of
            // being buffered.
            ServicePointManager.UseNagleAlgorithm = false;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Accepts a server certificate only when no policy errors are reported, so a name
            // mismatch, an untrusted chain or a missing certificate are all rejected.
            ServicePointManager.ServerCertificateValidationCallback =
                     (OB, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        }
        /// <summary>
        /// Sets the data store and endpoint but keeps UserInfo, so headers use whatever user was
        /// set before, or an empty CurrentUser if none was.
        /// </summary>
        public static void InitialiseCAMApiHandler(string _DbName, SoftwareInfo _SftInfo, bool _VAS = false)
        {
            DbName = _DbName;
            SftInfo = _SftInfo;
            VAS = _VAS;
            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            FetchDataURI = !VAS ? SftInfo.RemoteResourceURL : SftInfo.VASServicesURL;
        }
        /// <summary>
        /// Also records the user, whose UserId and MachineName are read into the headers on every
        /// request.
        /// </summary>
        public static void InitialiseCAMApiHandler(string _DbName, SoftwareInfo _SftInfo, CurrentUser _UserInfo, bool _VAS = false)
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
        public static void ResetHeadersCAMApiHandler(string DbName,SoftwareInfo _SftInfo, CurrentUser _UserInfo, bool VAS = false)
        {
            // The parameters shadow the static fields, so the class name is needed to assign the
            // fields rather than the parameters themselves.
            CAMApiHandler.DbName = DbName;
            CAMApiHandler.VAS = VAS;
            SftInfo = _SftInfo;
            UserInfo = _UserInfo;
            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            FetchDataURI = !VAS ? SftInfo.RemoteResourceURL : SftInfo.VASServicesURL;
        }
        /// <summary>
        /// Returns the JSON reply deserialized as T. Params goes after '?' as given, so it must
        /// already be an encoded query string: with Action 'GetItems' and Params 'id=5&amp;type=A'
        /// the URL becomes base/FetchData/GetItems?id=5&amp;type=A.
        /// </summary>
        public async static Task<T> FetchService<T>(string Action, string Params = "", string ControlerName = "FetchData", bool OverRideConnectionTimeOut = false)
        {
            try
            {
                // A new HttpClient per call, disposed when the call ends.
                using (var ReqClient = new HttpClient() { })
                {
                    {
                        string Request = FetchDataURI + "/" + ControlerName + "/" + Action + "?" + Params;

                        ReqClient.BaseAddress = new Uri(FetchDataURI);
                        ReqClient.DefaultRequestHeaders.Clear();

                        // The server reads these headers to pick the data store and user; their
                        // values come from the last initialisation.
                        ReqClient.DefaultRequestHeaders.Add("DataStore", DbName);
                        ReqClient.DefaultRequestHeaders.Add("UserId", UserInfo.UserId.ToString());
                        ReqClient.DefaultRequestHeaders.Add("LocalMachineName", UserInfo.MachineName);
                        ReqClient.DefaultRequestHeaders.Add("RequestVersion", "2.0");
                        ReqClient.DefaultRequestHeaders.Add("AccessToken", !VAS ? "PUBLIC" : "INTERNAL");

                        Uri requestUri = new Uri(string.Format(Request));
                        // ConfigureAwait(false) resumes on a pool thread, so a caller blocking on
                        // the task from a UI thread does not deadlock.
                        using (var response = await ReqClient.GetAsync(requestUri).ConfigureAwait(continueOnCapturedContext: false))
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                                {
                                    // Deserializes straight from the response stream; an empty or
                                    // non-JSON body makes JsonSerializer throw, and that exception
                                    // is not caught here.
                                    return await JsonSerializer.DeserializeAsync<T>(stream).ConfigureAwait(continueOnCapturedContext: false);
                                }
                            }
                            else
                            {
                                // The message is only the status name, e.g. 'NotFound' for a 404,
                                // and the response body is dropped.
                                throw new Exception(response.StatusCode.ToString());
                            }
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // Timeouts reach callers as 'Low Bandwidth', matched by the exception's message
                // text.
                if (ex.Message.Contains("The operation has timed out.") || ex.Message == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    // For other web errors the server's error body is kept in the shared data
                    // field and a generic message is thrown.
                    using (var responseReader = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        data = await responseReader.ReadToEndAsync().ConfigureAwait(continueOnCapturedContext: false);
                        throw new Exception("Error Occured");
                    }
                }
            }
        }
        /// <summary>
        /// Posts Obj as a UTF-8 JSON body to base/ControlerName/Action and returns the reply
        /// deserialized as a string, so the server must answer with a JSON string literal.
        /// </summary>
        public async static Task<string> SaveDataService(Object Obj, string Action, string ControlerName = "SaveData", bool OverRideConnectionTimeOut = false)
        {
            string Request = SftInfo.RemoteResourceURL;
            string jsonUserInfo = JsonSerializer.Serialize(Obj);

            string content = jsonUserInfo;
            byte[] bytes = Encoding.ASCII.GetBytes(content);
            try
            {
                using (var ReqClient = new HttpClient() { })
                {
                    {
                        string Req = FetchDataURI + "/" + ControlerName + "/" + Action;

                        ReqClient.BaseAddress = new Uri(FetchDataURI);
                        ReqClient.DefaultRequestHeaders.Clear();

                        ReqClient.DefaultRequestHeaders.Add("DataStore", DbName);
                        ReqClient.DefaultRequestHeaders.Add("UserId", UserInfo.UserId.ToString());
                        ReqClient.DefaultRequestHeaders.Add("LocalMachineName", UserInfo.MachineName);
                        ReqClient.DefaultRequestHeaders.Add("RequestVersion", "2.0");
                        ReqClient.DefaultRequestHeaders.Add("AccessToken", !VAS ? "PUBLIC" : "INTERNAL");

                        Uri requestUri = new Uri(string.Format(Req));
                        StringContent stringContent = new StringContent(jsonUserInfo, Encoding.UTF8, "application/json");

                        using (var response = await ReqClient.PostAsync(requestUri, stringContent).ConfigureAwait(continueOnCapturedContext: false))
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                                {
                                    // A quoted reply such as "OK" yields OK; a bare word or an
                                    // object causes a JSON exception.
                                    return await JsonSerializer.DeserializeAsync<string>(stream).ConfigureAwait(continueOnCapturedContext: false);
                                }
                            }
                            else
                            {
                                throw new Exception(response.StatusCode.ToString());
                            }
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // Unlike FetchService, the timeout messages are matched exactly rather than by
                // substring.
                if (ex.Message == "The operation has timed out" || ex.Message == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (var responseReader = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        // Here the server's error body itself becomes the exception message
                        // instead of being stored in the data field.
                        throw new Exception(await responseReader.ReadToEndAsync().ConfigureAwait(continueOnCapturedContext: false));
                    }
                }
            }
        }
    }
}
