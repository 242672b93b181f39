// Part of the LightSwitch runtime stand-in (Microsoft.LightSwitch.dll): the OData endpoint's requests
// and responses, kept apart from System.Web so that the parts of a $batch go through the same code as
// plain requests, and the multipart/mixed format of $batch requests and responses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    internal sealed class ODataRequest
    {
        public string Method;
        /// <summary>The service root with its trailing slash, in the request's own spelling: http://host:port/ApplicationData.svc/.</summary>
        public string BaseUri;
        /// <summary>The unescaped resource path after the service root: Seatings(5), $3/$links/ChairOneMeal, $batch.</summary>
        public string ResourcePath;
        public NameValueCollection Query = new NameValueCollection();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];
        /// <summary>The Content-ID of a $batch changeset part.</summary>
        public string ContentId;

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>A request for an absolute URI whose path holds the service (…/ApplicationData.svc/…, any letter case).</summary>
        public static ODataRequest Create(string method, Uri url)
        {
            string path = url.AbsolutePath;
            int end = path.IndexOf(".svc", StringComparison.OrdinalIgnoreCase) + ".svc".Length;
            return new ODataRequest
            {
                Method = method,
                BaseUri = url.GetLeftPart(UriPartial.Authority) + path.Substring(0, end) + "/",
                ResourcePath = Uri.UnescapeDataString(path.Substring(end).TrimStart('/')),
                Query = HttpUtility.ParseQueryString(url.Query),
            };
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

        public static ODataResponse Error(int statusCode, string message)
        {
            return new ODataResponse(statusCode) { ContentType = "application/xml", Body = ODataErrors.ErrorXml(message) };
        }

        /// <summary>An ODataException keeps its status; anything else gets the default status. The message is the innermost one.</summary>
        public static ODataResponse FromException(Exception e, int defaultStatus)
        {
            ODataException odata = e as ODataException;
            if (odata != null)
            {
                return Error(odata.StatusCode, odata.Message);
            }
            return Error(defaultStatus, ODataErrors.InnermostMessage(e));
        }

        /// <summary>
        /// Any code not listed gets the reason phrase "Internal Server Error" in this stub, so a
        /// 409 or 412 response in a $batch would read, for example, "HTTP/1.1 412 Internal Server
        /// Error", whereas HTTP/1.1 gives each code its own phrase ("Conflict", "Precondition
        /// Failed").
        /// </summary>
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
                default: return "Internal Server Error";
            }
        }
    }

    /// <summary>One part of a multipart/mixed body: its MIME headers and the lines of its content.</summary>
    internal sealed class ODataMimePart
    {
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<string> Content;

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }
    }

    /// <summary>multipart/mixed as $batch uses it, read line by line (LF or CRLF line ends alike).</summary>
    internal static class ODataMultipart
    {
        public static string Boundary(string contentType)
        {
            const string prefix = "boundary=";
            if (contentType == null || !contentType.StartsWith("multipart/mixed", StringComparison.OrdinalIgnoreCase)) return null;
            int start = contentType.IndexOf(prefix, StringComparison.OrdinalIgnoreCase);
            return start < 0 ? null : contentType.Substring(start + prefix.Length).Split(';')[0].Trim().Trim('"');
        }

        public static List<string> Lines(byte[] body)
        {
            return new UTF8Encoding(false).GetString(body).Replace("\r\n", "\n").Split('\n').ToList();
        }

        /// <summary>The parts between "--boundary" lines, up to "--boundary--".</summary>
        public static List<ODataMimePart> Parse(List<string> lines, string boundary)
        {
            List<ODataMimePart> parts = new List<ODataMimePart>();
            List<string> current = null;
            foreach (string line in lines)
            {
                string trimmed = line.TrimEnd();
                if (trimmed != "--" + boundary && trimmed != "--" + boundary + "--")
                {
                    if (current != null) current.Add(line);
                    continue;
                }
                if (current != null)
                {
                    ODataMimePart part = new ODataMimePart();
                    part.Content = current.Skip(ReadHeaders(current, 0, part.Headers)).ToList();
                    parts.Add(part);
                }
                if (trimmed != "--" + boundary) return parts;
                current = new List<string>();
            }
            throw ODataException.BadRequest("Error processing batch request: the multipart body doesn't end with '--{0}--'.", boundary);
        }

        /// <summary>Reads "Name: value" lines from index up to an empty line; returns the index just past it.</summary>
        private static int ReadHeaders(List<string> lines, int index, Dictionary<string, string> headers)
        {
            for (; index < lines.Count && lines[index].Trim().Length > 0; index++)
            {
                int colon = lines[index].IndexOf(':');
                if (colon <= 0)
                {
                    throw ODataException.BadRequest("Error processing batch request: '{0}' is not a header.", lines[index]);
                }
                headers[lines[index].Substring(0, colon).Trim()] = lines[index].Substring(colon + 1).Trim();
            }
            return index + 1;
        }

        /// <summary>The HTTP request inside an application/http part: request line (absolute URI or $n/…), headers, body.</summary>
        public static ODataRequest ParseHttpRequest(ODataMimePart part, string baseUri)
        {
            int index = part.Content.FindIndex(l => l.Trim().Length > 0);
            string[] words = index < 0 ? new string[0] : part.Content[index].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
            {
                throw ODataException.BadRequest("Error processing batch request: a part holds no request line.");
            }
            Uri absolute;
            ODataRequest request = Uri.TryCreate(words[1], UriKind.Absolute, out absolute) && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                ? ODataRequest.Create(words[0], absolute)
                : new ODataRequest { Method = words[0], BaseUri = baseUri, ResourcePath = Uri.UnescapeDataString(words[1]) };
            index = ReadHeaders(part.Content, index + 1, request.Headers);
            request.Body = new UTF8Encoding(false).GetBytes(string.Join("\n", part.Content.Skip(index)));
            request.ContentId = request.Header("Content-ID") ?? part.Header("Content-ID");
            return request;
        }

        /// <summary>A $batch response: each item is either a changeset's responses or the one error response of a failed changeset.</summary>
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
            return new ODataResponse(202) { ContentType = "multipart/mixed; boundary=" + boundary, Body = body.ToArray() };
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
            WriteAscii(body, sb.ToString());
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
    }
}
