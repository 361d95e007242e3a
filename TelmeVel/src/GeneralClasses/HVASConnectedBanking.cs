/*
 * Sends an object to a remote service as an RSA-encrypted JSON string over HTTPS and returns the
 * decrypted reply. The constructor supplies the application path and the configuration. The
 * application path locates the two key files, and the configuration holds the base URL.
 * PostRequestToVAS serializes, encrypts, quotes, posts and reads the whole response, then decrypts
 * it with the second key file. The call is synchronous and blocks through both the upload and the
 * response.
 */
using CyveZo;
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto;
using System;
using System.Net;
using System.Net.Security;
using System.IO;
using System.Text;

namespace TelmeVel.GeneralClasses
{
    public class HVASConnectedBanking
    {
        private readonly SoftwareInfo SftInfo = new SoftwareInfo();
        private readonly ApplicationConfig AppConf = new ApplicationConfig();
        public HVASConnectedBanking(SoftwareInfo _SftInfo, ApplicationConfig _AppConf)
        {
            SftInfo = _SftInfo;
            AppConf = _AppConf;
        }
        [Obsolete]
        public string PostRequestToVAS<T>(T Obj, string UrlSuffix)
        {
            string priKeyPath = SftInfo.AppPath + "comout.dll";
            string pubKeyPath = SftInfo.AppPath + "comin.dll";

            string url = (this.AppConf.VASUrl) + "/" + UrlSuffix;

            string _str_Array = JsonConvert.SerializeObject(Obj);
            // The encryption key is read from priKeyPath with readPublicKey. The reply is later
            // decrypted with a key read from pubKeyPath by ReadAsymmetricKeyParameter.
            AsymmetricKeyParameter key = Encyption.readPublicKey(priKeyPath);

            string encrypted = Encyption.RsaEncryptNew(_str_Array, key);
            // Wrapping the ciphertext in double quotes makes the body a JSON string literal,
            // matching the application/json content type set below.
            encrypted = "\"" + encrypted + "\"";
            byte[] postBytes = Encoding.ASCII.GetBytes(encrypted);

            // These ServicePointManager settings are process-wide, so they also apply to requests
            // made elsewhere. VASApiHandler's static constructor sets a different connection limit
            // and Expect100Continue, and the last value written is the one in effect.
            ServicePointManager.DefaultConnectionLimit = 10;
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback = (OB, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(url));
            req.Accept = "*/*";
            req.Method = "POST";
            req.ContentLength = postBytes.Length;
            req.ContentType = "application/json";

            using (StreamWriter streamWriter = new StreamWriter(req.GetRequestStream()))
            {
                streamWriter.Write(encrypted);
            }

            var httpResponse = (HttpWebResponse)req.GetResponse();
            StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
            string result = streamReader.ReadToEnd();

            AsymmetricKeyParameter publicKey = Encyption.ReadAsymmetricKeyParameter(pubKeyPath);
            // The response body is passed to RsaDecryptNew exactly as read, so the server must
            // return the ciphertext in the form that method accepts.
            string returnString = Encyption.RsaDecryptNew(result, publicKey);

            streamReader.Close();

            return returnString;
        }
    }
}
