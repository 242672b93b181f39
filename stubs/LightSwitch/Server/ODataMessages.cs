// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's requests
// and responses, kept apart from System.Web so that the parts of a $batch go through the same code as
// plain requests, and the multipart/mixed format of $batch requests and responses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    internal sealed class ODataRequest
    {
        public string Method;
        /// <summary>The service root with its trailing slash, in the request's own spelling: http://host:port/ApplicationData.svc/.</summary>
        public string BaseUri;
        /// <summary>The unescaped resource path after the service root: Seatings(5)/ChairOneMeal, $batch, "".</summary>
        public string ResourcePath;
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.Ordinal);
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];
        /// <summary>The Content-ID of a $batch changeset part.</summary>
        public string ContentId;

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }

        public string QueryOption(string name)
        {
            string value;
            return Query.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>The request's method, or the one a tunnelled POST names in X-HTTP-Method.</summary>
        public string EffectiveMethod
        {
            get
            {
                string method = (Method ?? "GET").ToUpperInvariant();
                string tunnelled = Header("X-HTTP-Method");
                if (method == "POST" && !string.IsNullOrEmpty(tunnelled))
                {
                    return tunnelled.Trim().ToUpperInvariant();
                }
                return method;
            }
        }

        /// <summary>A request for an absolute URI whose path holds the service (…/ApplicationData.svc/…, any letter case).</summary>
        public static ODataRequest Create(string method, Uri url)
        {
            string path = url.AbsolutePath;
            int end = FindServiceEnd(path);
            if (end < 0)
            {
                throw new ODataException(404, "The request URI doesn't name a data service (…/ApplicationData.svc/…).");
            }
            ODataRequest request = new ODataRequest { Method = method };
            request.BaseUri = url.GetLeftPart(UriPartial.Authority) + path.Substring(0, end) + "/";
            request.ResourcePath = Uri.UnescapeDataString(path.Substring(end).TrimStart('/'));
            request.Query = ParseQuery(url.Query);
            return request;
        }

        /// <summary>A request for a URI of a $batch part: absolute, or relative to the batch's service root, or $n.</summary>
        public static ODataRequest CreateForTarget(string method, string target, string baseUri)
        {
            Uri absolute;
            if (!target.StartsWith("$", StringComparison.Ordinal) && Uri.TryCreate(target, UriKind.Absolute, out absolute)
                && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps))
            {
                return Create(method, absolute);
            }
            ODataRequest request = new ODataRequest { Method = method, BaseUri = baseUri };
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            request.ResourcePath = Uri.UnescapeDataString(path.TrimStart('/'));
            request.Query = ParseQuery(q < 0 ? "" : target.Substring(q));
            return request;
        }

        /// <summary>The index just past ".svc" in the path's segment that ends with it, or -1.</summary>
        private static int FindServiceEnd(string path)
        {
            int from = 0;
            while (true)
            {
                int i = path.IndexOf(".svc", from, StringComparison.OrdinalIgnoreCase);
                if (i < 0) return -1;
                int end = i + 4;
                if (end == path.Length || path[end] == '/') return end;
                from = end;
            }
        }

        public static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.Ordinal);
            if (string.IsNullOrEmpty(query)) return result;
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string name = Decode(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : Decode(pair.Substring(eq + 1));
                if (result.ContainsKey(name))
                {
                    throw ODataException.BadRequest("Query option '{0}' is given more than once.", name);
                }
                result[name] = value;
            }
            return result;
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }
    }

    internal sealed class ODataResponse
    {
        public int StatusCode = 200;
        public string ContentType;
        public readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        public byte[] Body;
        /// <summary>Echoed in a $batch changeset response part.</summary>
        public string ContentId;

        public ODataResponse(int statusCode)
        {
            StatusCode = statusCode;
            Headers.Add(new KeyValuePair<string, string>("DataServiceVersion", "1.0;"));
        }

        public void SetHeader(string name, string value)
        {
            Headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            if (value != null)
            {
                Headers.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        public static ODataResponse Error(int statusCode, string message)
        {
            return new ODataResponse(statusCode) { ContentType = "application/xml", Body = ODataErrors.ErrorXml(message) };
        }

        /// <summary>An ODataException keeps its status; a refused save is 400; anything else 500. The message is the innermost one.</summary>
        public static ODataResponse FromException(Exception e, int defaultStatus)
        {
            ODataException odata = e as ODataException;
            if (odata != null)
            {
                return Error(odata.StatusCode, odata.Message);
            }
            return Error(defaultStatus, ODataErrors.InnermostMessage(e));
        }

        public static string StatusText(int code)
        {
            switch (code)
            {
                case 200: return "OK";
                case 201: return "Created";
                case 202: return "Accepted";
                case 204: return "No Content";
                case 400: return "Bad Request";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 409: return "Conflict";
                case 412: return "Precondition Failed";
                case 415: return "Unsupported Media Type";
                case 500: return "Internal Server Error";
                case 501: return "Not Implemented";
                default: return "Status " + code.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>One part of a multipart/mixed body: its MIME headers and its content.</summary>
    internal sealed class ODataMimePart
    {
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Content;

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }
    }

    /// <summary>multipart/mixed as $batch uses it (LF or CRLF line ends alike).</summary>
    internal static class ODataMultipart
    {
        public static string Boundary(string contentType)
        {
            if (contentType == null) return null;
            string[] parts = contentType.Split(';');
            if (!parts[0].Trim().Equals("multipart/mixed", StringComparison.OrdinalIgnoreCase)) return null;
            foreach (string p in parts.Skip(1))
            {
                int eq = p.IndexOf('=');
                if (eq > 0 && p.Substring(0, eq).Trim().Equals("boundary", StringComparison.OrdinalIgnoreCase))
                {
                    return p.Substring(eq + 1).Trim().Trim('"');
                }
            }
            return null;
        }

        /// <summary>The parts between "--boundary" lines, up to "--boundary--".</summary>
        public static List<ODataMimePart> Parse(string text, string boundary)
        {
            string delimiter = "--" + boundary;
            List<ODataMimePart> parts = new List<ODataMimePart>();
            int contentStart = -1;
            int lineStart = 0;
            while (lineStart <= text.Length)
            {
                int nl = text.IndexOf('\n', lineStart);
                int lineEnd = nl < 0 ? text.Length : nl;
                string line = text.Substring(lineStart, lineEnd - lineStart).TrimEnd('\r', ' ', '\t');
                bool isDelimiter = line == delimiter, isClose = line == delimiter + "--";
                if (isDelimiter || isClose)
                {
                    if (contentStart >= 0)
                    {
                        // The line end before the delimiter belongs to the delimiter.
                        int contentEnd = lineStart;
                        if (contentEnd > contentStart && text[contentEnd - 1] == '\n') contentEnd--;
                        if (contentEnd > contentStart && text[contentEnd - 1] == '\r') contentEnd--;
                        parts.Add(ParsePart(text.Substring(contentStart, Math.Max(0, contentEnd - contentStart))));
                    }
                    if (isClose) return parts;
                    contentStart = nl < 0 ? text.Length : nl + 1;
                }
                if (nl < 0) break;
                lineStart = nl + 1;
            }
            throw ODataException.BadRequest("Error processing batch request: the multipart body doesn't end with '{0}--'.", delimiter);
        }

        private static ODataMimePart ParsePart(string text)
        {
            ODataMimePart part = new ODataMimePart();
            int position = 0;
            ReadHeaders(text, ref position, part.Headers);
            part.Content = text.Substring(position);
            return part;
        }

        /// <summary>Reads "Name: value" lines up to an empty line; position ends just past it.</summary>
        public static void ReadHeaders(string text, ref int position, Dictionary<string, string> headers)
        {
            while (position < text.Length)
            {
                int nl = text.IndexOf('\n', position);
                int lineEnd = nl < 0 ? text.Length : nl;
                string line = text.Substring(position, lineEnd - position).TrimEnd('\r');
                position = nl < 0 ? text.Length : nl + 1;
                if (line.Trim().Length == 0) return;
                int colon = line.IndexOf(':');
                if (colon <= 0)
                {
                    throw ODataException.BadRequest("Error processing batch request: '{0}' is not a header.", line);
                }
                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
        }

        /// <summary>The HTTP request inside an application/http part: request line, headers, body.</summary>
        public static ODataRequest ParseHttpRequest(ODataMimePart part, string baseUri)
        {
            string text = part.Content;
            int position = 0;
            string requestLine = null;
            while (position < text.Length && requestLine == null)
            {
                int nl = text.IndexOf('\n', position);
                int lineEnd = nl < 0 ? text.Length : nl;
                string line = text.Substring(position, lineEnd - position).Trim();
                position = nl < 0 ? text.Length : nl + 1;
                if (line.Length > 0) requestLine = line;
            }
            if (requestLine == null)
            {
                throw ODataException.BadRequest("Error processing batch request: a part holds no request.");
            }
            string[] words = requestLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
            {
                throw ODataException.BadRequest("Error processing batch request: '{0}' is not a request line.", requestLine);
            }
            ODataRequest request = ODataRequest.CreateForTarget(words[0], words[1], baseUri);
            ReadHeaders(text, ref position, request.Headers);
            request.Body = new UTF8Encoding(false).GetBytes(text.Substring(position));
            request.ContentId = request.Header("Content-ID") ?? part.Header("Content-ID");
            return request;
        }

        /// <summary>A $batch response: each item is either one response (a query, or a failed changeset) or a changeset's responses.</summary>
        public static ODataResponse Write(List<object> items)
        {
            string boundary = "batchresponse_" + Guid.NewGuid().ToString();
            MemoryStream body = new MemoryStream();
            foreach (object item in items)
            {
                WriteAscii(body, "--" + boundary + "\r\n");
                List<ODataResponse> changeset = item as List<ODataResponse>;
                if (changeset == null)
                {
                    WriteHttpPart(body, (ODataResponse)item);
                    continue;
                }
                string changesetBoundary = "changesetresponse_" + Guid.NewGuid().ToString();
                WriteAscii(body, "Content-Type: multipart/mixed; boundary=" + changesetBoundary + "\r\n\r\n");
                foreach (ODataResponse response in changeset)
                {
                    WriteAscii(body, "--" + changesetBoundary + "\r\n");
                    WriteHttpPart(body, response);
                }
                WriteAscii(body, "--" + changesetBoundary + "--\r\n");
            }
            WriteAscii(body, "--" + boundary + "--\r\n");
            ODataResponse result = new ODataResponse(202) { ContentType = "multipart/mixed; boundary=" + boundary, Body = body.ToArray() };
            return result;
        }

        private static void WriteHttpPart(Stream body, ODataResponse response)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Content-Type: application/http\r\n");
            sb.Append("Content-Transfer-Encoding: binary\r\n\r\n");
            sb.Append("HTTP/1.1 ").Append(response.StatusCode.ToString(CultureInfo.InvariantCulture)).Append(' ')
                .Append(ODataResponse.StatusText(response.StatusCode)).Append("\r\n");
            if (response.ContentId != null)
            {
                sb.Append("Content-ID: ").Append(response.ContentId).Append("\r\n");
            }
            foreach (KeyValuePair<string, string> header in response.Headers)
            {
                sb.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }
            if (response.ContentType != null)
            {
                sb.Append("Content-Type: ").Append(response.ContentType).Append("\r\n");
            }
            sb.Append("\r\n");
            WriteUtf8(body, sb.ToString());
            if (response.Body != null && response.Body.Length > 0)
            {
                body.Write(response.Body, 0, response.Body.Length);
                WriteAscii(body, "\r\n");
            }
        }

        private static void WriteAscii(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteUtf8(Stream stream, string text)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
