using System;
using System.Net;

namespace Tests.Web
{
    /// <summary>The running server (scripts/start-server.sh) at 127.0.0.1 on the port of the LS_PORT setting.</summary>
    internal static class Server
    {
        /// <summary>
        /// Unlike ServerData.ServerUrl, this reads only LS_PORT, not LS_SERVER_URL or server.env,
        /// and reads it once.
        /// </summary>
        internal static readonly string Root = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("LS_PORT") ?? "8080") + "/";

        internal static LightSwitchApplication.LSRestaurantService.ApplicationData Service()
        {
            return new LightSwitchApplication.LSRestaurantService.ApplicationData(new Uri(Root + "ApplicationData.svc/"));
        }

        /// <summary>The page's own text, before its rendered form.</summary>
        internal static string Unity(string query)
        {
            using (WebClient client = new WebClient())
            {
                string page = client.DownloadString(Root + "UnityProxy/UnityProxy.aspx?Action=" + query);
                // The answer comes before the page's DOCTYPE; without a DOCTYPE, IndexOf gives -1
                // and Substring throws.
                return page.Substring(0, page.IndexOf("<!DOCTYPE", StringComparison.Ordinal)).Trim();
            }
        }
    }
}
