// Stand-in plumbing: the HTTP listener shared by the camera/recorder stand-in and the maker's-server
// stand-ins. It listens on 127.0.0.1 on ports chosen free at start and hands every request to a callback.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// An <see cref="HttpListener"/> on 127.0.0.1 serving one or more ports; each request is handed to
    /// the callback on a thread-pool thread. An exception of the callback becomes a 500 reply.
    /// </summary>
    internal sealed class HttpHost : IDisposable
    {
        #region Fields
        private readonly HttpListener _listener = new HttpListener();
        private readonly Action<HttpListenerContext> _handler;
        private bool _started;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a host that passes each request to <paramref name="handler"/>.
        /// </summary>
        internal HttpHost(Action<HttpListenerContext> handler)
        {
            _handler = handler;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// A TCP port on 127.0.0.1 that is free at the moment of the call.
        /// </summary>
        internal static int GetFreeTcpPort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Adds a port to listen on; allowed before and after <see cref="Start"/>.
        /// </summary>
        internal void AddPort(int port)
        {
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        /// <summary>
        /// Starts listening and accepting requests.
        /// </summary>
        internal void Start()
        {
            if (_started)
            {
                return;
            }
            _listener.Start();
            _started = true;
            _listener.BeginGetContext(OnContext, null);
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Dispose()
        {
            if (_started)
            {
                _started = false;
                try
                {
                    _listener.Stop();
                }
                catch (ObjectDisposedException)
                {
                }
            }
            _listener.Close();
        }

        /// <summary>
        /// Writes a whole reply and closes it.
        /// </summary>
        internal static void Reply(HttpListenerResponse response, int statusCode, string contentType, byte[] body)
        {
            response.StatusCode = statusCode;
            if (contentType != null)
            {
                response.ContentType = contentType;
            }
            body = body ?? new byte[0];
            response.ContentLength64 = body.Length;
            if (body.Length > 0)
            {
                response.OutputStream.Write(body, 0, body.Length);
            }
            response.OutputStream.Close();
            response.Close();
        }

        /// <summary>
        /// Writes a UTF-8 text reply and closes it.
        /// </summary>
        internal static void ReplyText(HttpListenerResponse response, int statusCode, string text)
        {
            Reply(response, statusCode, "text/plain; charset=utf-8", new UTF8Encoding(false).GetBytes(text ?? ""));
        }

        /// <summary>
        /// Reads the whole request body.
        /// </summary>
        internal static byte[] ReadBody(HttpListenerRequest request)
        {
            if (!request.HasEntityBody)
            {
                return new byte[0];
            }
            using (System.IO.MemoryStream buffer = new System.IO.MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
        #endregion

        #region Private methods
        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
            }
            catch (Exception)
            {
                // The listener was stopped.
                return;
            }
            if (_started)
            {
                try
                {
                    _listener.BeginGetContext(OnContext, null);
                }
                catch (Exception)
                {
                }
            }
            ThreadPool.QueueUserWorkItem(_ => Handle(context));
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                _handler(context);
            }
            catch (Exception ex)
            {
                try
                {
                    ReplyText(context.Response, 500, ex.GetType().Name + ": " + ex.Message);
                }
                catch (Exception)
                {
                    // The reply was already (partly) sent or the client went away.
                }
            }
        }
        #endregion
    }
}
