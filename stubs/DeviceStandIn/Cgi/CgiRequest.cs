// Stand-in plumbing for a network camera/recorder's CGI interface (/cgi-bin/...): one request as a CGI
// handler of the camera/recorder stand-in sees it, and the handler signature.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Answers one CGI request from the device state; runs under the device's lock after the HTTP login
    /// was checked.
    /// </summary>
    public delegate CgiReply CgiHandler(StandInDevice device, CgiRequest request);

    /// <summary>
    /// A CGI request: method, path, query, body and the form fields of a urlencoded body.
    /// </summary>
    public class CgiRequest
    {
        #region Constructor
        /// <summary>
        /// Creates a request; the query is given without '?'.
        /// </summary>
        public CgiRequest(string method, string path, string query, string contentType, byte[] body)
        {
            Method = method;
            Path = path;
            Query = HttpUtility.ParseQueryString(query ?? "");
            ContentType = contentType ?? "";
            Body = body ?? new byte[0];
            Form = ContentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase)
                ? HttpUtility.ParseQueryString(Encoding.UTF8.GetString(Body))
                : new NameValueCollection();
        }
        #endregion

        #region Properties
        /// <summary>HTTP method.</summary>
        public string Method { get; private set; }

        /// <summary>Path (e.g. /cgi-bin/getinfo).</summary>
        public string Path { get; private set; }

        /// <summary>Query parameters, decoded.</summary>
        public NameValueCollection Query { get; private set; }

        /// <summary>Content-Type of the body.</summary>
        public string ContentType { get; private set; }

        /// <summary>Body bytes (empty without body).</summary>
        public byte[] Body { get; private set; }

        /// <summary>Fields of an application/x-www-form-urlencoded body.</summary>
        public NameValueCollection Form { get; private set; }
        #endregion

        #region Public methods
        /// <summary>
        /// The "key=value" lines of a text body (the form the stand-in's firmware and package files use).
        /// </summary>
        public Dictionary<string, string> ReadKeyValues()
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in Encoding.UTF8.GetString(Body).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return values;
        }

        /// <summary>
        /// The parts of a multipart/form-data body by field name (empty for any other body).
        /// </summary>
        public Dictionary<string, byte[]> ReadMultipart()
        {
            Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            int at = ContentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (!ContentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) || at < 0)
            {
                return parts;
            }
            string boundary = ContentType.Substring(at + 9).Trim().Trim('"');
            // Latin-1 keeps one char per byte, so offsets in the text are offsets in the body.
            Encoding latin1 = Encoding.GetEncoding(28591);
            string text = latin1.GetString(Body);
            string delimiter = "--" + boundary;
            int start = text.IndexOf(delimiter, StringComparison.Ordinal);
            while (start >= 0)
            {
                int headerStart = start + delimiter.Length;
                if (text.Length >= headerStart + 2 && text.Substring(headerStart, 2) == "--")
                {
                    break;
                }
                int headerEnd = text.IndexOf("\r\n\r\n", headerStart, StringComparison.Ordinal);
                int next = text.IndexOf("\r\n" + delimiter, headerStart, StringComparison.Ordinal);
                if (headerEnd < 0 || next < 0 || headerEnd > next)
                {
                    break;
                }
                string headers = text.Substring(headerStart, headerEnd - headerStart);
                int nameAt = headers.IndexOf("; name=\"", StringComparison.OrdinalIgnoreCase);
                if (nameAt >= 0)
                {
                    int nameEnd = headers.IndexOf('"', nameAt + 8);
                    string name = headers.Substring(nameAt + 8, nameEnd - nameAt - 8);
                    byte[] data = new byte[next - headerEnd - 4];
                    Buffer.BlockCopy(Body, headerEnd + 4, data, 0, data.Length);
                    parts[name] = data;
                }
                start = next + 2;
            }
            return parts;
        }
        #endregion
    }
}
