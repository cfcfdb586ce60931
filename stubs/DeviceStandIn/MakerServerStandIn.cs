// Stand-in for the maker's web servers the program reads and writes: tool version and firmware
// information, firmware and extension downloads, advertisements (files a test puts in a folder) and the
// usage-report upload (kept so a test can check it). Plain HTTP on 127.0.0.1, a free port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// Serves the files under <see cref="RootFolder"/> by GET/HEAD (URL path = relative file path) and
    /// keeps every POST/PUT in <see cref="Uploads"/>.
    /// </summary>
    public class MakerServerStandIn : IDisposable
    {
        #region Fields
        private readonly HttpHost _host;
        private readonly List<ReceivedRequest> _uploads = new List<ReceivedRequest>();
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a server for the files under <paramref name="rootFolder"/> on a free port.
        /// </summary>
        public MakerServerStandIn(string rootFolder)
        {
            RootFolder = Path.GetFullPath(rootFolder);
            Port = HttpHost.GetFreeTcpPort();
            _host = new HttpHost(Handle);
            _host.AddPort(Port);
        }
        #endregion

        #region Properties
        /// <summary>Folder whose files are served.</summary>
        public string RootFolder { get; private set; }

        /// <summary>Port on 127.0.0.1.</summary>
        public int Port { get; private set; }

        /// <summary>http://127.0.0.1:port/</summary>
        public Uri BaseUri
        {
            get { return new Uri("http://127.0.0.1:" + Port + "/"); }
        }

        /// <summary>The POST/PUT requests received so far (a copy).</summary>
        public List<ReceivedRequest> Uploads
        {
            get
            {
                lock (_uploads)
                {
                    return new List<ReceivedRequest>(_uploads);
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>The address of a file path relative to the root (e.g. "firm/ver.xml").</summary>
        public Uri UriOf(string relativePath)
        {
            return new Uri(BaseUri, relativePath.Replace('\\', '/'));
        }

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
            HttpListenerRequest request = context.Request;
            if (request.HttpMethod == "POST" || request.HttpMethod == "PUT")
            {
                lock (_uploads)
                {
                    _uploads.Add(ReceivedRequest.From(request));
                }
                HttpHost.ReplyText(context.Response, 200, "OK");
                return;
            }
            if (request.HttpMethod != "GET" && request.HttpMethod != "HEAD")
            {
                HttpHost.ReplyText(context.Response, 405, "Method not allowed.");
                return;
            }

            string relative = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            string file = Path.GetFullPath(Path.Combine(RootFolder, relative));
            if (!file.StartsWith(RootFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                HttpHost.ReplyText(context.Response, 404, "Not found: " + request.Url.AbsolutePath);
                return;
            }
            byte[] body = File.ReadAllBytes(file);
            if (request.HttpMethod == "HEAD")
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.StatusCode = 200;
                context.Response.Close();
                return;
            }
            HttpHost.Reply(context.Response, 200, ContentTypeOf(file), body);
        }

        private static string ContentTypeOf(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml":
                    return "text/xml; charset=utf-8";
                case ".txt":
                case ".csv":
                    return "text/plain; charset=utf-8";
                case ".htm":
                case ".html":
                    return "text/html; charset=utf-8";
                case ".json":
                    return "application/json";
                case ".zip":
                    return "application/zip";
                default:
                    return "application/octet-stream";
            }
        }
        #endregion
    }
}
