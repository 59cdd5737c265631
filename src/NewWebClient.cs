/*
 * Makes WebClient apply a chosen timeout, in milliseconds, to every request it creates. It does
 * this by overriding GetWebRequest and setting the timeout on the request the base class builds.
 */
using System;
using System.Net;

namespace Volume_Controler
{
    /// <summary>
    /// 可设置超时的 WebClient
    /// </summary>
    public class NewWebClient : WebClient
    {
        private int timeout;

        /// <param name="timeout">超时时间（毫秒）</param>
        public NewWebClient(int timeout)
        {
            this.timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = timeout;
            return request;
        }
    }
}
