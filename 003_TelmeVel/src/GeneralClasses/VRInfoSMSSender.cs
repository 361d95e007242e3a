using CyveZo;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace TelmeVel.GeneralClasses
{
    /// <summary>
    /// Sends one SMS by issuing a GET to a URL built from a template in SMSConfig.
    /// </summary>
    public class VRInfoSMSSender
    {
        private readonly SMSConfig SMSConf = new SMSConfig();
        private readonly HUtil Util = new HUtil();
        private string Url = string.Empty;
        public VRInfoSMSSender(SMSConfig _SMSConf)
        {
            SMSConf = _SMSConf;
        }
        /// <summary>
        /// Runs on its own thread and reads the shared Url field, so it sends whatever Url holds
        /// when it starts; errors are logged, not rethrown.
        /// </summary>
        void SendRequestSingleMsg()
        {
            HttpWebResponse resp = null;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(Url);
                resp = (HttpWebResponse)req.GetResponse();
                var stream = resp.GetResponseStream();
                var encode = Encoding.GetEncoding("utf-8");
                var reader = new StreamReader(stream, encode);
                var lineContent = reader.ReadToEnd();
                reader.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                Util.ErrLogger(ex.Message.ToString(), MethodBase.GetCurrentMethod().Name + ":", false);
            }
            finally
            {
                if (resp != null)
                {
                    resp.Close();
                }
            }
        }

        public void SendSingleSms(string SendTo, string MsgTxt)
        {
            // An empty URL template means sending is switched off and the call does nothing.
            if (SMSConf.Url != "")
            {
                // Every @ in the template becomes =, so a template such as to@#PhoneNumber# turns
                // into to=5550100 after substitution.
                string tempurl = SMSConf.Url.Replace("@", "=");
                tempurl = tempurl.Replace("#PhoneNumber#", SendTo);
                // The message text is inserted unencoded, so spaces, & or # in it reach the
                // gateway as raw URL characters.
                tempurl = tempurl.Replace("#MessageContent#", MsgTxt);
                Url = tempurl;
                try
                {
                    // The send runs on a separate thread so the caller does not wait on the
                    // gateway; a second call before the thread reads Url can replace it.
                    var thread = new Thread(SendRequestSingleMsg);
                    thread.Start();
                }
                catch (Exception ex)
                {
                    Util.ErrLogger(ex.Message.ToString(), (GetType().FullName.ToString() + ":" + MethodBase.GetCurrentMethod().Name).ToString(), true);
                    throw;
                }
            }
        }
    }
}
