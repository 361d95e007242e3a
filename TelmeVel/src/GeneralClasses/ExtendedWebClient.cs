/*
 * A WebClient subclass that applies a configurable Timeout (100000 ms unless changed) to each
 * request it creates, and copies its buffering setting onto requests that are HttpWebRequest
 * instances.
 */
using System;
using System.Net;

namespace TelmeVel.GeneralClasses
{
    public class ExtendedWebClient : WebClient
    {
        public ExtendedWebClient()
        {
            this.Timeout = 100000; // timeout 100 seconds
        }

        public int Timeout { get; set; }
        /// <summary>
        /// Left false unless set, and copied onto every HTTP request.
        /// </summary>
        public bool AllowWriteStreamBuffering { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var req = base.GetWebRequest(address);
            if (req != null)
            {
                req.Timeout = this.Timeout;

                var httpReq = req as HttpWebRequest;
                if (httpReq != null)
                    httpReq.AllowWriteStreamBuffering = this.AllowWriteStreamBuffering;

            }
            return req;
        }
    }
}
