// Stand-in plumbing for a network camera/recorder's CGI interface: the reply a CGI handler of the
// camera/recorder stand-in gives (status, content type, body).
using System.Text;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Reply of a <see cref="CgiHandler"/>.
    /// </summary>
    public class CgiReply
    {
        #region Constructor
        /// <summary>Creates a reply.</summary>
        public CgiReply(int statusCode, string contentType, byte[] body)
        {
            StatusCode = statusCode;
            ContentType = contentType;
            Body = body ?? new byte[0];
        }
        #endregion

        #region Properties
        /// <summary>HTTP status.</summary>
        public int StatusCode { get; private set; }

        /// <summary>Content-Type.</summary>
        public string ContentType { get; private set; }

        /// <summary>Body bytes.</summary>
        public byte[] Body { get; private set; }
        #endregion

        #region Factories
        /// <summary>A UTF-8 text reply.</summary>
        public static CgiReply Text(int statusCode, string text)
        {
            return new CgiReply(statusCode, "text/plain; charset=utf-8", new UTF8Encoding(false).GetBytes(text ?? ""));
        }

        /// <summary>
        /// A 200 reply of "key=value" lines from alternating keys and values.
        /// </summary>
        public static CgiReply KeyValues(params string[] keysAndValues)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            {
                text.Append(keysAndValues[i]).Append('=').Append(keysAndValues[i + 1]).Append("\r\n");
            }
            return Text(200, text.ToString());
        }

        /// <summary>A binary reply.</summary>
        public static CgiReply Binary(string contentType, byte[] body)
        {
            return new CgiReply(200, contentType, body);
        }
        #endregion
    }
}
