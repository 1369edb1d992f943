/*
 * Bundles the server address, session cookies and user agent that HttpWebRequestFactory reads to
 * build each request. Null cookies become an empty collection and a null user agent becomes an
 * empty string.
 */
using System;
using System.Net;

namespace lj_net.Tokens
{
   public class LJRequestProps
   {
      Uri serverUri;
      CookieCollection ljcookies;
      string uagent;

      public LJRequestProps(string url, CookieCollection ljcookies, string uagent)
      {
         serverUri = new Uri(url != null ? url : string.Empty);
         this.ljcookies = ljcookies != null ? ljcookies : new CookieCollection();
         this.uagent = uagent != null ? uagent : string.Empty;
      }

      public Uri Server { get { return serverUri; } }
      public CookieCollection LJCookies { get { return ljcookies; } }
      public string UAgent { get { return uagent; } }
   }
}
