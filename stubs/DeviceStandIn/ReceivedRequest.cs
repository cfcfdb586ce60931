// Stand-in plumbing for the maker's servers and the licence server: one request as the stand-in recorded
// it, so a test can check what the program sent.
using System;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// A request received by <see cref="MakerServerStandIn"/> or <see cref="LicenceServerStandIn"/>.
    /// </summary>
    public class ReceivedRequest
    {
        #region Properties
        /// <summary>HTTP method.</summary>
        public string Method { get; set; }

        /// <summary>Path, decoded.</summary>
        public string Path { get; set; }

        /// <summary>Query with its leading '?' (empty without query).</summary>
        public string Query { get; set; }

        /// <summary>Content-Type of the body (null without body).</summary>
        public string ContentType { get; set; }

        /// <summary>Body bytes.</summary>
        public byte[] Body { get; set; }
        #endregion

        #region Internal methods
        /// <summary>Records a request of a listener context (reads its body).</summary>
        internal static ReceivedRequest From(System.Net.HttpListenerRequest request)
        {
            return new ReceivedRequest
            {
                Method = request.HttpMethod,
                Path = Uri.UnescapeDataString(request.Url.AbsolutePath),
                Query = request.Url.Query,
                ContentType = request.ContentType,
                Body = HttpHost.ReadBody(request),
            };
        }
        #endregion
    }
}
