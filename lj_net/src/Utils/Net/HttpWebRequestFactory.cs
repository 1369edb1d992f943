/*
 * Builds a POST request to the server in an LJRequestProps, declared form-urlencoded over HTTP
 * 1.0, with the given user agent and content length. Logon.PrefWin decides whether a proxy is set.
 * The props' cookies go into a fresh container, and an ljsession cookie among them adds an
 * X-LJ-Auth: cookie header.
 */
using System.Net;

using lj_net.Tokens;

namespace lj_net.Utils.Net
{
	internal class HttpWebRequestFactory
	{
		internal static HttpWebRequest Create(LJRequestProps ljr)
      {
         return Create(ljr, 0);
      }

      internal static HttpWebRequest Create(LJRequestProps ljr, int len)
      {
         HttpWebRequest rVal = (HttpWebRequest)HttpWebRequest.Create(ljr.Server.AbsoluteUri);
	      rVal.Method = "POST";
         rVal.ContentType = "application/x-www-form-urlencoded";
	      rVal.ProtocolVersion = HttpVersion.Version10;
         rVal.UserAgent = ljr.UAgent;
         rVal.ContentLength = len;

	      if(Logon.PrefWin.UseProxy)
            rVal.Proxy = Logon.PrefWin.WebProxy;
         rVal.CookieContainer = new CookieContainer();
	      rVal.CookieContainer.Add(ljr.LJCookies);
         if(ljr.LJCookies["ljsession"] != null)
            rVal.Headers.Add("X-LJ-Auth", "cookie");

         return rVal;
      }

      private HttpWebRequestFactory() {}
	}
}
