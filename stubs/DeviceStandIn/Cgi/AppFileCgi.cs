// Stand-in for a network camera's file exchange with an extension application (httpget.cgi and
// httppost.cgi, e.g. id=AI_Onsite_Learning): file lists, file download, the application's JSON data,
// import/export sessions and file upload.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handlers of /cgi-bin/httpget.cgi and /cgi-bin/httppost.cgi. The application is the one with the
    /// given installId whose <see cref="ExtensionApp.Name"/> is the id (404 otherwise).
    /// </summary>
    internal static class AppFileCgi
    {
        #region Constants
        /// <summary>Folder of the model files listed by mode=get.</summary>
        private const string ModelFolder = "model/";
        #endregion

        #region Registration
        /// <summary>Adds the handlers to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/httpget.cgi"] = HttpGet;
            table["/cgi-bin/httppost.cgi"] = HttpPost;
        }
        #endregion

        #region Handlers
        /// <summary>
        /// httpget.cgi?id=..&amp;installId=..&amp;mode=get (files under model/, one path a line), getall (all
        /// files), file&amp;file=path (the file), data (the application's JSON).
        /// </summary>
        private static CgiReply HttpGet(StandInDevice device, CgiRequest request)
        {
            ExtensionApp app = FindApp(device, request);
            if (app == null)
            {
                return CgiReply.Text(404, "Error: application");
            }
            switch (request.Query["mode"])
            {
                case "get":
                    return CgiReply.Text(200, ListFiles(app.Files.Keys.Where(k => k.StartsWith(ModelFolder, StringComparison.Ordinal))));
                case "getall":
                    return CgiReply.Text(200, ListFiles(app.Files.Keys));
                case "file":
                    byte[] file;
                    return app.Files.TryGetValue(request.Query["file"] ?? "", out file)
                        ? CgiReply.Binary("application/octet-stream", file)
                        : CgiReply.Text(404, "Error: file");
                case "data":
                    return app.JsonData == null
                        ? CgiReply.Text(404, "Error: data")
                        : new CgiReply(200, "application/json", new UTF8Encoding(false).GetBytes(app.JsonData));
                default:
                    return CgiReply.Text(400, "Error: mode");
            }
        }

        /// <summary>
        /// httppost.cgi?id=..&amp;installId=..&amp;mode=start|stop&amp;type=import|export opens or closes a
        /// session; a POST with &amp;name=..&amp;file=.. and the file as body stores it under data/&lt;file&gt;
        /// while an import is open (else 403): an empty reply means stored, "samefileexists" that the
        /// file is there already.
        /// </summary>
        private static CgiReply HttpPost(StandInDevice device, CgiRequest request)
        {
            ExtensionApp app = FindApp(device, request);
            if (app == null)
            {
                return CgiReply.Text(404, "Error: application");
            }
            string mode = request.Query["mode"];
            if (mode == "start" || mode == "stop")
            {
                string type = request.Query["type"];
                if (type != "import" && type != "export")
                {
                    return CgiReply.Text(400, "Error: type");
                }
                if (type == "import")
                {
                    app.ImportActive = mode == "start";
                }
                else
                {
                    app.ExportActive = mode == "start";
                }
                return CgiReply.KeyValues("result", "ok");
            }

            string fileName = request.Query["file"];
            if (request.Method != "POST" || string.IsNullOrEmpty(fileName) || fileName.Contains("/") || fileName.Contains("\\"))
            {
                return CgiReply.Text(400, "Error: file");
            }
            if (!app.ImportActive)
            {
                return CgiReply.Text(403, "Error: no import");
            }
            string path = "data/" + fileName;
            if (app.Files.ContainsKey(path))
            {
                return CgiReply.Text(200, "samefileexists");
            }
            app.Files[path] = request.Body;
            return CgiReply.Text(200, "");
        }
        #endregion

        #region Helpers
        private static ExtensionApp FindApp(StandInDevice device, CgiRequest request)
        {
            return device.ExtensionApps.FirstOrDefault(a => a.InstallId == request.Query["installId"] && a.Name == request.Query["id"]);
        }

        private static string ListFiles(IEnumerable<string> paths)
        {
            StringBuilder text = new StringBuilder();
            foreach (string path in paths.OrderBy(p => p, StringComparer.Ordinal))
            {
                text.Append(path).Append("\r\n");
            }
            return text.ToString();
        }
        #endregion
    }
}
