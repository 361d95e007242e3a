/*
 * Sends requests to a remote web API through static methods that share one configuration. An
 * initialise or reset method has to run first. It copies the service root (chosen by the VAS
 * flag), the timeout and the user details into static fields, builds "Name:value" header strings,
 * and sets default headers on one shared HttpClient. The GET and most POST methods go through that
 * client and read JSON replies. The file, data-table and generic save methods build an
 * HttpWebRequest per call, attach the stored header strings and apply the stored timeout. Failures
 * are rethrown as plain Exceptions carrying a short label or the server's text.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace TelmeVel.GeneralClasses
{
    /// <summary>
    /// Every member is static, so all callers in the process share one endpoint, one header set and
    /// one client. Calling an initialise or reset method again changes them for every later
    /// request.
    /// </summary>
    public static class WebApiHandler
    {
        /// <summary>
        /// Replaced by each initialise or reset call. FileUpload reads RemoteResourceURL from it
        /// directly, whichever root FetchDataURI holds.
        /// </summary>
        private static SoftwareInfo SftInfo = new ();
        /// <summary>
        /// Replaced only by the overloads that take a CurrentUser. After the first
        /// InitialiseWebApiHandler overload, it and the user header strings keep whatever an
        /// earlier call left.
        /// </summary>
        private static CyveZo.CurrentUser UserInfo = new ();
        /// <summary>
        /// Assigned to HttpWebRequest.Timeout, which the framework reads as milliseconds. It is
        /// copied from SftInfo.ConnectionTimeout on every initialise or reset.
        /// </summary>
        private static int ConnectiontTimeout = 0;
        /// <summary>
        /// Receives the body of an error response read in the WebException handlers of the
        /// FetchService overloads.
        /// </summary>
        private static string data = string.Empty;

        /// <summary>
        /// Root of every request URI. Each method appends "/Controller/Action" to it, so it should
        /// not end with a slash.
        /// </summary>
        private static string FetchDataURI = "";
        /// <summary>
        /// These strings use the single-line "name:value" form that WebHeaderCollection.Add(string)
        /// splits at the colon. Only the HttpWebRequest methods use them; the HttpClient path gets
        /// the same values as separate name and value pairs.
        /// </summary>
        private static string DataStoreHeader = string.Empty;
        private static string UserIdHeader = string.Empty;
        private static string LocalMachineNameHeader = string.Empty;
        private static string RequestVersionHeader = string.Empty;
        private static string AccessTokenHeader = string.Empty;
        /// <summary>
        /// Used only by the object-posting FetchService overload, which passes it error messages.
        /// </summary>
        private static readonly TelmeVel.GeneralClasses.HUtil Util = new ();
        /// <summary>
        /// Holds the last URI built by an HttpWebRequest method, overwritten on every such call.
        /// </summary>
        private static string ResourceURL = string.Empty;

        /// <summary>
        /// A single HttpClient reused for the life of the process. Its BaseAddress and
        /// DefaultRequestHeaders are shared by every HttpClient-based method, so reinitialising
        /// while a request is in flight changes the headers for later sends.
        /// </summary>
        private static readonly HttpClient ReqClient = new();
        /// <summary>
        /// Stays empty until ResetHeadersWebApiHandler runs. Only SaveDataServiceGeneric sends it,
        /// and only when it is non-empty.
        /// </summary>
        private static string AppLicKey = string.Empty;
        /// <summary>
        /// Runs once, before the first member is used. ServicePointManager settings are
        /// process-wide and reach the HttpWebRequest calls below.
        /// </summary>
        static WebApiHandler()
        {
            System.Net.ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            // With this off, POST bodies are sent at once instead of waiting for a 100-Continue
            // reply from the server.
            System.Net.ServicePointManager.Expect100Continue = false;
            System.Net.ServicePointManager.UseNagleAlgorithm = false;
            // SystemDefault leaves the TLS version choice to the operating system.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
            // A server certificate is accepted only when the policy check found no errors at all.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ((OB, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None);
        }

        /// <summary>
        /// This overload sends DataStore, RequestVersion and AccessToken only. The UserId and
        /// LocalMachineName strings are left as any earlier call set them.
        /// </summary>
        public static void InitialiseWebApiHandler(string DbName, SoftwareInfo _SftInfo, bool VAS = false)
        {
            SftInfo = _SftInfo;
            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            // The VAS flag picks VASServicesURL with the INTERNAL token, or RemoteResourceURL with
            // the PUBLIC token.
            FetchDataURI = VAS ? SftInfo.VASServicesURL : SftInfo.RemoteResourceURL;
            // Throws UriFormatException for a relative or malformed URL. By then SftInfo, the
            // timeout and FetchDataURI have already been replaced.
            var baseAddress = new Uri(FetchDataURI);
            AccessTokenHeader = VAS?"AccessToken:INTERNAL":"AccessToken:PUBLIC";
            DataStoreHeader = "DataStore:" + DbName;
            RequestVersionHeader = "RequestVersion:" + "2.0";
            if (ReqClient.BaseAddress!=null)
            {
                // HttpClient allows BaseAddress to change only before its first request. After
                // that the setter throws InvalidOperationException, which the catch below absorbs.
                if (ReqClient.BaseAddress != baseAddress)
                {
                    try
                    {
                        ReqClient.BaseAddress = baseAddress;
                    }
                    catch (InvalidOperationException)
                    {
                        // Requests are built from FetchDataURI as absolute URIs, so the earlier address can stay.
                    }
                }
            }
            else
            {
                ReqClient.BaseAddress = baseAddress;
            }
            // Clearing first keeps repeated initialisation from adding a second value under the
            // same header name, since Add appends rather than replaces.
            ReqClient.DefaultRequestHeaders.Clear();
            ReqClient.DefaultRequestHeaders.Add("DataStore", DbName);
            ReqClient.DefaultRequestHeaders.Add("RequestVersion", "2.0");
            ReqClient.DefaultRequestHeaders.Add("AccessToken", VAS?"INTERNAL":"PUBLIC");
        }

        /// <summary>
        /// Same as the overload above, but it also stores the user and sends UserId and
        /// LocalMachineName. For example, UserId 42 gives the header string "UserId:42".
        /// </summary>
        public static void InitialiseWebApiHandler(string DbName, SoftwareInfo _SftInfo, CurrentUser _UserInfo, bool VAS = false)
        {
            SftInfo = _SftInfo;
            UserInfo = _UserInfo;
            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            FetchDataURI = VAS ? SftInfo.VASServicesURL : SftInfo.RemoteResourceURL;
            var baseAddress = new Uri(FetchDataURI);
            AccessTokenHeader = VAS?"AccessToken:INTERNAL":"AccessToken:PUBLIC";
            DataStoreHeader = "DataStore:" + DbName;
            UserIdHeader = "UserId:" + UserInfo.UserId;
            LocalMachineNameHeader = "LocalMachineName:" + UserInfo.MachineName;
            RequestVersionHeader = "RequestVersion:" + "2.0";
            if (ReqClient.BaseAddress!=null)
            {
                if (ReqClient.BaseAddress != baseAddress)
                {
                    try
                    {
                        ReqClient.BaseAddress = baseAddress;
                    }
                    catch (InvalidOperationException)
                    {
                        // Requests are built from FetchDataURI as absolute URIs, so the earlier address can stay.
                    }
                }
            }
            else
            {
                ReqClient.BaseAddress = baseAddress;
            }
            ReqClient.DefaultRequestHeaders.Clear();
                ReqClient.DefaultRequestHeaders.Add("DataStore", DbName);
                ReqClient.DefaultRequestHeaders.Add("UserId", UserInfo.UserId.ToString());
                ReqClient.DefaultRequestHeaders.Add("LocalMachineName", UserInfo.MachineName);
                ReqClient.DefaultRequestHeaders.Add("RequestVersion", "2.0");
                ReqClient.DefaultRequestHeaders.Add("AccessToken",VAS?"INTERNAL":"PUBLIC");
            
        }


        /// <summary>
        /// Changes only the headers and stored strings; BaseAddress is left alone, so a root that
        /// differs from the earlier one reaches the HttpClient methods only through FetchDataURI.
        /// It also sets AppLicKey, which is never added to the client's default headers.
        /// </summary>
        public static void ResetHeadersWebApiHandler(string DbName, SoftwareInfo _SftInfo, CurrentUser _UserInfo, bool VAS = false, string _AppLicKey = "")
        {
            SftInfo = _SftInfo;
            UserInfo = _UserInfo;
            ConnectiontTimeout = SftInfo.ConnectionTimeout;
            FetchDataURI = VAS ? SftInfo.VASServicesURL : SftInfo.RemoteResourceURL;
            AccessTokenHeader = VAS ? "AccessToken:INTERNAL" : "AccessToken:PUBLIC";
            DataStoreHeader = "DataStore:" + DbName;
            UserIdHeader = "UserId:" + UserInfo.UserId;
            LocalMachineNameHeader = "LocalMachineName:" + UserInfo.MachineName;
            RequestVersionHeader = "RequestVersion:" + "2.0";
            // The prefix is always added, so a reset with an empty key still yields "AppLicKey:".
            // That string is not empty, so SaveDataServiceGeneric sends the header with an empty
            // value.
            AppLicKey = "AppLicKey:" + _AppLicKey; ;
            ReqClient.DefaultRequestHeaders.Clear();
            ReqClient.DefaultRequestHeaders.Add("DataStore", DbName);
            ReqClient.DefaultRequestHeaders.Add("UserId", UserInfo.UserId.ToString());
            ReqClient.DefaultRequestHeaders.Add("LocalMachineName", UserInfo.MachineName);
            ReqClient.DefaultRequestHeaders.Add("RequestVersion", "2.0");
            ReqClient.DefaultRequestHeaders.Add("AccessToken", VAS?"INTERNAL":"PUBLIC");
        }

        /// <summary>
        /// Sends a GET built as root/Controller/Action?Params. With root R, "GetItems" and "id=5"
        /// the URI is R/FetchData/GetItems?id=5. Params goes in verbatim, so callers must escape
        /// it, and an empty Params leaves a trailing "?".
        /// </summary>
        public static async Task<T> FetchService<T>(string Action, string Params = "", string ControlerName = "FetchData", bool OverRideConnectionTimeOut = false)
        {
            try
            {
                Uri uri = new Uri(string.Format($"{FetchDataURI}/{ControlerName}/{Action}?{Params}"));
                using (HttpResponseMessage response = await ReqClient.GetAsync(uri).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The whole body is read as JSON into T with default serializer
                            // options, which match property names case-sensitively.
                            return await JsonSerializer.DeserializeAsync<T>(streamToReadFrom).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A non-success status becomes an Exception whose message is the
                            // response body with every " | MoveNext" removed.
                            throw new Exception(new StreamReader(streamToReadFrom).ReadToEnd().Replace(" | MoveNext", ""));
                        }
                    }
                }
            }
            catch (WebException Ex)
            {
                // Timeouts are recognised only by message text. Any other WebException has its
                // response body stored in data and is rethrown as the generic "Error Occured".
                if (!(Ex.Message.Contains("The operation has timed out.") || Ex.Message.ToString() == "The request was aborted: The operation has timed out."))
                {
                    using (StreamReader responseReader = new StreamReader(Ex.Response.GetResponseStream()))
                    {
                        data = await responseReader.ReadToEndAsync().ConfigureAwait(false);
                        throw new Exception("Error Occured");
                    }
                }
                else
                    throw new Exception("Low Bandwidth");
            }
        }


        /// <summary>
        /// Streams the elements of a top-level JSON array one at a time as they arrive. The
        /// response stays open until enumeration finishes or the consumer disposes the enumerator.
        /// Exceptions are not translated here.
        /// </summary>
        public static async IAsyncEnumerable<T> FetchServiceAsyncEnumerable<T>(string Action, string Params = "", string ControlerName = "FetchData", bool OverRideConnectionTimeOut = false)
        {
            using (HttpResponseMessage response = await ReqClient.GetAsync(new Uri(string.Format($"{FetchDataURI}/{ControlerName}/{Action}?{Params}"))).ConfigureAwait(false)) 
            {
                if (response.IsSuccessStatusCode)
                {
                    using Stream streamToReadFrom = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                    await foreach(T Cur in JsonSerializer.DeserializeAsyncEnumerable<T>(streamToReadFrom))
                    {
                        yield return Cur;
                    }
                }
                else
                    throw new Exception(response.StatusCode.ToString());
            }
        }
        /// <summary>
        /// Posts Obj as UTF-8 JSON and reads the reply as T. Unlike the GET overload, it does not
        /// call ConfigureAwait(false), so its continuations resume on the caller's context.
        /// </summary>
        public static async Task<T> FetchService<T>(object Obj, string Action, string ControlerName = "FetchData", bool OverRideConnectionTimeOut = false, string LicKey = "")
        {
            var content = new StringContent(JsonSerializer.Serialize(Obj), System.Text.Encoding.UTF8, "application/json");
            try
            {
                Uri uri = new Uri(FetchDataURI + "/" + ControlerName + "/" + Action);

                using (HttpResponseMessage response = await ReqClient.PostAsync(uri, content))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync())
                        {
                            return await JsonSerializer.DeserializeAsync<T>(streamToReadFrom);
                        }
                    }
                    else
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync())
                        {
                            throw new Exception(new StreamReader(streamToReadFrom).ReadToEnd().Replace(" | MoveNext", ""));
                        }
                    }
                }
            }
            catch (WebException Ex)
            {
                // Here timeouts are matched by exact message equality against the two texts, and
                // are logged before "Low Bandwidth" is thrown.
                if (Ex.Message.ToString() == "The operation has timed out" || Ex.Message.ToString() == "The request was aborted: The operation has timed out.")
                {
                    Util.ErrLogger(Ex.Message.ToString(), "Api Access : Error Msg", false);
                    throw new Exception("Low Bandwidth");
                }
                // For other WebExceptions the error body is kept in data and the message is logged
                // under "<ControlerName> : Error Msg".
                using (StreamReader responseReader = new StreamReader(Ex.Response.GetResponseStream()))
                {
                    data = await responseReader.ReadToEndAsync();
                    Util.ErrLogger(Ex.Message.ToString(),ControlerName +" : "+ "Error Msg", true);
                }

                // A 401 is detected by exact message text and mapped to "Un Authorised Access";
                // every other failure becomes "Error Occured".
                if (Ex.Message.ToString() == "The remote server returned an error: (401) Unauthorized.")
                {
                    throw new Exception("Un Authorised Access");
                }
                else
                    throw new Exception("Error Occured");
            }

        }

        public static async Task<string> FetchService<T>(T Obj, string Action, string ControlerName = "FetchData", bool OverRideConnectionTimeOut = false)
        {
            // Serialising with typeof(T) means the declared type, not the runtime type, decides
            // which properties are written.
            var content = new StringContent(JsonSerializer.Serialize(Obj, typeof(T)), System.Text.Encoding.UTF8, "application/json");
            try
            {
                Uri uri = new Uri(FetchDataURI + "/" + ControlerName + "/" + Action);

                using (HttpResponseMessage response = await ReqClient.PostAsync(uri, content))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync())
                        {
                            // The reply must be a JSON string literal. A body of "OK" in quotes
                            // returns OK, while a bare object or array makes deserialisation
                            // throw.
                            return await JsonSerializer.DeserializeAsync<string>(streamToReadFrom);
                        }
                    }
                    else
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync())
                        {
                            throw new Exception(new StreamReader(streamToReadFrom).ReadToEnd().Replace(" | MoveNext", ""));
                        }
                    }
                }
            }
            catch (WebException Ex)
            {
                if (Ex.Message.ToString() == "The operation has timed out" || Ex.Message.ToString() == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (StreamReader responseReader = new StreamReader(Ex.Response.GetResponseStream()))
                    {
                        data = await responseReader.ReadToEndAsync();
                        throw new Exception("Error Occured");
                    }
                }
            }

        }

        /// <summary>
        /// Posts Obj through an HttpWebRequest and returns the raw response bytes. It sends only
        /// the AccessToken, DataStore and RequestVersion header strings.
        /// </summary>
        public static async Task<byte[]> FetchService_File(object Obj, string Action, string ControlerName = "FetchData", bool OverRideConnectionTimeOut = false, string LicKey = "")
        {
            byte[] DataArray = null;

            string postData = JsonSerializer.Serialize(Obj);
            byte[] postBytes = Encoding.ASCII.GetBytes(postData);
            try
            {
                // These set process-wide values on every call, replacing the static constructor's
                // unlimited connections and disabled 100-Continue for any connections made
                // afterwards.
                System.Net.ServicePointManager.DefaultConnectionLimit = 10;
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ((OB, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None);
                Uri uri = new Uri(FetchDataURI + "/" + ControlerName + "/" + Action);
                ResourceURL = uri.ToString();
                var webRequest = (HttpWebRequest)WebRequest.Create(uri);
                webRequest.Method = "POST";
                // Passing true gives -1, which HttpWebRequest reads as no timeout. Otherwise the
                // stored ConnectiontTimeout applies.
                webRequest.Timeout = OverRideConnectionTimeOut ? -1 : ConnectiontTimeout;
                webRequest.ContentType = "application/json";
                webRequest.Headers.Add(AccessTokenHeader);
                webRequest.Headers.Add(DataStoreHeader);
                webRequest.Headers.Add(RequestVersionHeader);

                // A StreamWriter built on a stream writes UTF-8 without a byte order mark.
                // Disposing it flushes and closes the request body before the response is
                // requested.
                using (var requestStream = await webRequest.GetRequestStreamAsync())
                using (var requestWriter = new StreamWriter(requestStream))
                {
                    await requestWriter.WriteAsync(postData);
                }

                // HttpWebRequest raises a WebException for error statuses here, so only successful
                // replies reach the copy below.
                var webResponse = await webRequest.GetResponseAsync();

                using (HttpWebResponse respnse = (HttpWebResponse)webResponse)
                using (Stream responseReader = respnse.GetResponseStream())
                {
                    using (MemoryStream Ms = new MemoryStream())
                    {
                        // The whole body is buffered in memory before it is returned as one array.
                        await responseReader.CopyToAsync(Ms);
                        DataArray = Ms.ToArray();
                    }
                }
            }
            catch (WebException Ex)
            {
                // Timeouts map to "Low Bandwidth" and a 401 maps to "Un Authorised Access". Any
                // other WebException ends the catch without throwing, so the method returns null.
                if (Ex.Message.ToString() == "The operation has timed out" || Ex.Message.ToString() == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (StreamReader responseReader = new StreamReader(Ex.Response.GetResponseStream()))
                    {
                    }

                    if (Ex.Message.ToString() == "The remote server returned an error: (401) Unauthorized.")
                    {
                        throw new Exception("Un Authorised Access");
                    }
                }
            }

            return DataArray;
        }

        /// <summary>
        /// Posts Obj as UTF-8 JSON through the shared client and returns the reply read as a JSON
        /// string.
        /// </summary>
        public static async Task<string> SaveDataService(object Obj, string Action, string ControlerName = "SaveData", bool OverRideConnectionTimeOut = false)
        {
            string responseXML = "FALSE";

            var content = new StringContent(JsonSerializer.Serialize(Obj), Encoding.UTF8, "application/json");
            try
            {
                Uri uri = new Uri(FetchDataURI + "/" + ControlerName + "/" + Action);

                using (HttpResponseMessage response = await ReqClient.PostAsync(uri, content))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync())
                        {
                            return await JsonSerializer.DeserializeAsync<string>(streamToReadFrom);
                        }
                    }
                    else
                    {
                        using (Stream streamToReadFrom = await response.Content.ReadAsStreamAsync())
                        {
                            throw new Exception(new StreamReader(streamToReadFrom).ReadToEnd().Replace(" | MoveNext", ""));
                        }
                    }
                }
            }
            catch (WebException Ex)
            {
                if (Ex.Message.ToString() == "The operation has timed out" || Ex.Message.ToString() == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (StreamReader responseReader = new StreamReader(Ex.Response.GetResponseStream()))
                    {
                        // Outside timeouts, the server's error body itself becomes the exception
                        // message.
                        throw new Exception(await responseReader.ReadToEndAsync());
                    }
                }
            }
            return responseXML;
        }

        /// <summary>
        /// Data is serialised again as a single JSON string, so abc is sent as "abc" with quotes
        /// and any inner quotes are escaped. The reply text is returned as-is, not deserialised.
        /// </summary>
        public static async Task<string> SaveDataTableService(string Data, string Action, string ControlerName = "SaveData", bool OverRideConnectionTimeOut = false)
        {
            string responseXML = "FALSE";
            string postData = JsonSerializer.Serialize(Data);

            byte[] postBytes = Encoding.ASCII.GetBytes(postData);
            try
            {
                System.Net.ServicePointManager.DefaultConnectionLimit = 10;
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ((OB, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None);
                Uri uri = new Uri(FetchDataURI + "/" + ControlerName + "/" + Action);
                ResourceURL = uri.ToString();
                var webRequest = System.Net.WebRequest.Create(uri);
                var myHttpWebRequest = (HttpWebRequest)webRequest;
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.Timeout = OverRideConnectionTimeOut ? -1 : ConnectiontTimeout;
                myHttpWebRequest.ContentLength = postBytes.Length;
                myHttpWebRequest.ContentType = "application/json";
                myHttpWebRequest.Headers.Add(AccessTokenHeader);
                myHttpWebRequest.Headers.Add(DataStoreHeader);
                // Unlike FetchService_File, this request also sends the user and machine header
                // strings.
                myHttpWebRequest.Headers.Add(UserIdHeader);
                myHttpWebRequest.Headers.Add(LocalMachineNameHeader);
                myHttpWebRequest.Headers.Add(RequestVersionHeader);

                using (var requestStream = await myHttpWebRequest.GetRequestStreamAsync())
                using (var requestWriter = new StreamWriter(requestStream))
                {
                    await requestWriter.WriteAsync(postData);
                }

                using (var myWebResponse = await myHttpWebRequest.GetResponseAsync())
                using (var responseReader = new StreamReader(myWebResponse.GetResponseStream()))
                {
                    responseXML = await responseReader.ReadToEndAsync();
                }
            }
            catch (WebException Ex)
            {
                if (Ex.Message.ToString() == "The operation has timed out" || Ex.Message.ToString() == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (StreamReader responseReader = new StreamReader(Ex.Response.GetResponseStream()))
                    {
                        // Outside timeouts, the error body read from the WebException's response
                        // becomes the exception message.
                        throw new Exception(responseReader.ReadToEnd());
                    }
                }
            }
            return responseXML;
        }

        /// <summary>
        /// Always targets RemoteResourceURL under /CloudAdmin, whatever the VAS setting. It uses
        /// its own client, so none of the stored headers are sent.
        /// </summary>
        public static string FileUpload(string Action, string FilePath)
        {
            var ords_uri = SftInfo.RemoteResourceURL + "/CloudAdmin/" + Action;
            using var client = new ExtendedWebClient();
            byte[] responseArray;

            client.Timeout = -1;
            client.AllowWriteStreamBuffering = true;
            responseArray = client.UploadFile(ords_uri, FilePath);

            // ASCII decoding turns every byte above 127 in the reply into '?'.
            return Encoding.ASCII.GetString(responseArray);

        }

        /// <summary>
        /// Posts Obj through an HttpWebRequest and deserialises the reply as T. Unlike the other
        /// HttpWebRequest methods, it sends no AccessToken header.
        /// </summary>
        public static async Task<T> SaveDataServiceGeneric<T>(object Obj, string Action, string ControlerName = "SaveData", bool OverRideConnectionTimeOut = false, string LicKey = "")
        {
            string postData = JsonSerializer.Serialize(Obj);
            byte[] postBytes = Encoding.ASCII.GetBytes(postData);
            try
            {
                System.Net.ServicePointManager.DefaultConnectionLimit = 10;
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ((OB, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None);
                Uri uri = new Uri(FetchDataURI + "/" + ControlerName + "/" + Action);
                ResourceURL = uri.ToString();
                var webRequest = System.Net.WebRequest.Create(uri);
                var myHttpWebRequest = (HttpWebRequest)webRequest;
                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.Timeout = OverRideConnectionTimeOut ? -1 : ConnectiontTimeout; ;
                // ContentLength relies on the ASCII and UTF-8 byte counts being equal, which the
                // default encoder's escaping of non-ASCII characters ensures.
                myHttpWebRequest.ContentLength = postBytes.Length;
                myHttpWebRequest.ContentType = "application/json";

                myHttpWebRequest.Headers.Add(DataStoreHeader);
                myHttpWebRequest.Headers.Add(UserIdHeader);
                myHttpWebRequest.Headers.Add(LocalMachineNameHeader);
                myHttpWebRequest.Headers.Add(RequestVersionHeader);
                // The stored string is empty only until ResetHeadersWebApiHandler runs. After that
                // it always holds at least the "AppLicKey:" prefix.
                if (AppLicKey != string.Empty)
                {
                    myHttpWebRequest.Headers.Add(AppLicKey);
                }


                using (var requestStream = await myHttpWebRequest.GetRequestStreamAsync())
                using (var requestWriter = new StreamWriter(requestStream))
                {
                    await requestWriter.WriteAsync(postData);
                }

                using (var myWebResponse = await myHttpWebRequest.GetResponseAsync())
                using (var stream = myWebResponse.GetResponseStream())
                {
                    // The response stream is read straight into T with default options. Malformed
                    // JSON raises JsonException, which this method does not translate.
                    return await JsonSerializer.DeserializeAsync<T>(stream);
                }


            }
            catch (WebException Ex)
            {
                // Timeouts become "Low Bandwidth". Any other WebException is rethrown with the
                // server's error body as its message.
                if (Ex.Message.ToString() == "The operation has timed out" || Ex.Message.ToString() == "The request was aborted: The operation has timed out.")
                {
                    throw new Exception("Low Bandwidth");
                }
                else
                {
                    using (StreamReader responseReader = new StreamReader(Ex.Response.GetResponseStream()))
                    {
                        throw new Exception(responseReader.ReadToEnd());
                    }
                }
            }
        }
    }
}
