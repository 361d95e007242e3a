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
        public VRInfoSMSSender(SMSConfig _SMSConf)
        {
            SMSConf = _SMSConf;
        }
        /// <summary>
        /// Runs on its own thread and sends the URL it is given; errors are logged, not rethrown.
        /// </summary>
        void SendRequestSingleMsg(string RequestUrl)
        {
            HttpWebResponse resp = null;
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(RequestUrl);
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
                tempurl = tempurl.Replace("#PhoneNumber#", Uri.EscapeDataString(SendTo ?? string.Empty));
                // The message text is percent-encoded, so spaces, & or # in it reach the
                // gateway as data.
                tempurl = tempurl.Replace("#MessageContent#", Uri.EscapeDataString(MsgTxt ?? string.Empty));
                try
                {
                    // The send runs on a separate thread so the caller does not wait on the
                    // gateway; each thread is given its own URL.
                    var thread = new Thread(() => SendRequestSingleMsg(tempurl));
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
