// Stand-in for the licence server of the extension-software key issue: it refuses every request with
// 403 Forbidden and records it. No key is ever issued.
using System;
using System.Collections.Generic;
using System.Net;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// Licence server that always refuses (403), on 127.0.0.1 and a free port.
    /// </summary>
    public class LicenceServerStandIn : IDisposable
    {
        #region Fields
        private readonly HttpHost _host;
        private readonly List<ReceivedRequest> _requests = new List<ReceivedRequest>();
        #endregion

        #region Constructor
        /// <summary>Creates the server on a free port.</summary>
        public LicenceServerStandIn()
        {
            Port = HttpHost.GetFreeTcpPort();
            _host = new HttpHost(Handle);
            _host.AddPort(Port);
        }
        #endregion

        #region Properties
        /// <summary>Port on 127.0.0.1.</summary>
        public int Port { get; private set; }

        /// <summary>http://127.0.0.1:port/</summary>
        public Uri BaseUri
        {
            get { return new Uri("http://127.0.0.1:" + Port + "/"); }
        }

        /// <summary>The requests received so far (a copy).</summary>
        public List<ReceivedRequest> Requests
        {
            get
            {
                lock (_requests)
                {
                    return new List<ReceivedRequest>(_requests);
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>Starts serving.</summary>
        public void Start()
        {
            _host.Start();
        }

        /// <summary>Stops serving.</summary>
        public void Dispose()
        {
            _host.Dispose();
        }
        #endregion

        #region Private methods
        private void Handle(HttpListenerContext context)
        {
            lock (_requests)
            {
                _requests.Add(ReceivedRequest.From(context.Request));
            }
            HttpHost.ReplyText(context.Response, 403, "result=refused");
        }
        #endregion
    }
}
