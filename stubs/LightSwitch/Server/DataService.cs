// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint
// (ApplicationData.svc) that LightSwitch serves with WCF Data Services. Here it is a plain
// IHttpHandler, routed by Web.config's system.web/httpHandlers, that answers WCF Data Services
// clients (Atom, OData v1/v2, $batch) over the entity sets and SaveChanges of the data service that
// the generated CreateDataService() returns. The OData*.cs files beside it do the work.
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Web;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    public abstract class DataService<TContext> : IHttpHandler where TContext : ObjectContext
    {
        private static readonly object startLock = new object();
        private static volatile bool started;

        protected DataService()
        {
        }

        /// <summary>The data service (DataWorkspace.ApplicationData) that one request, or one $batch changeset, works through.</summary>
        protected abstract Microsoft.LightSwitch.IDataService CreateDataService();

        public virtual bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            ODataResponse response;
            try
            {
                EnsureStarted();
                HttpRequest httpRequest = context.Request;
                ODataRequest request = ODataRequest.Create(httpRequest.HttpMethod, httpRequest.Url);
                request.Headers["Content-Type"] = httpRequest.ContentType;
                request.Body = ReadAll(httpRequest.InputStream);
                response = new ODataProcessor(CreateDataService, typeof(TContext)).Process(request);
            }
            catch (Exception e)
            {
                response = ODataResponse.FromException(e, 500);
            }
            Write(context.Response, response);
        }

        private static void EnsureStarted()
        {
            if (started) return;
            lock (startLock)
            {
                if (started) return;
                Microsoft.LightSwitch.Framework.Server.ServerStart.EnsureStarted();
                started = true;
            }
        }

        private static byte[] ReadAll(Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return buffer.ToArray();
        }

        private static void Write(HttpResponse httpResponse, ODataResponse response)
        {
            httpResponse.Clear();
            httpResponse.StatusCode = response.StatusCode;
            httpResponse.StatusDescription = ODataResponse.StatusText(response.StatusCode);
            httpResponse.Cache.SetCacheability(HttpCacheability.NoCache);
            foreach (KeyValuePair<string, string> header in response.Headers)
            {
                httpResponse.AppendHeader(header.Key, header.Value);
            }
            if (response.ContentType != null)
            {
                httpResponse.ContentType = response.ContentType;
            }
            if (response.Body != null && response.Body.Length > 0)
            {
                httpResponse.OutputStream.Write(response.Body, 0, response.Body.Length);
            }
        }
    }
}
