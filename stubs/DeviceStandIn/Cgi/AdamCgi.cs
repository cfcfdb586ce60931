// Stand-in for a network camera's extension-application gateway /cgi-bin/adam.cgi: application list,
// install/uninstall, start/stop, licence keys (always refused: the device knows no valid key), the
// extension (edge-container) module, and data sent to an application (sendDataToAdamApplication; an AI
// application's learning run, whose status rises to 100 as its learning time passes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handler of /cgi-bin/adam.cgi, dispatching on the methodName query value.
    /// </summary>
    internal static class AdamCgi
    {
        #region Fields
        /// <summary>One "{key:value}" pair of an application payload.</summary>
        private static readonly Regex _pair = new Regex(@"\{\s*([^{}:]+?)\s*:\s*([^{}]*?)\s*\}");

        /// <summary>Time a learning application takes per file it learns.</summary>
        private static readonly TimeSpan _learnTimePerFile = TimeSpan.FromSeconds(1);

        /// <summary>Methods by name.</summary>
        private static readonly Dictionary<string, CgiHandler> _methods = new Dictionary<string, CgiHandler>(StringComparer.Ordinal)
        {
            { "getApplicationList", GetApplicationList },
            { "installApplication", InstallApplication },
            { "uninstallApplication", (d, r) => WithApp(d, r, UninstallApplication) },
            { "startApplication", (d, r) => WithApp(d, r, StartApplication) },
            { "stopApplication", (d, r) => WithApp(d, r, StopApplication) },
            { "registerLicense", RegisterLicense },
            { "deleteLicense", DeleteLicense },
            { "sendDataToAdamApplication", (d, r) => WithApp(d, r, SendData) },
            { "getExtData", GetExtData },
            { "installModule", InstallModule },
            { "registerModuleKey", (d, r) => WithModule(d, r, RegisterModuleKey) },
            { "setModuleSetting", (d, r) => WithModule(d, r, SetModuleSetting) },
            { "uninstallModule", (d, r) => WithModule(d, r, UninstallModule) },
            { "setModuleMode", (d, r) => WithModule(d, r, SetModuleMode) },
        };
        #endregion

        #region Registration
        /// <summary>Adds the handler to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/adam.cgi"] = Adam;
        }
        #endregion

        #region Dispatch
        private static CgiReply Adam(StandInDevice device, CgiRequest request)
        {
            CgiHandler method;
            if (!_methods.TryGetValue(request.Query["methodName"] ?? "", out method))
            {
                return CgiReply.Text(400, "Error: methodName");
            }
            return method(device, request);
        }

        /// <summary>Runs <paramref name="action"/> for the application named by installId (404 without).</summary>
        private static CgiReply WithApp(StandInDevice device, CgiRequest request, Func<StandInDevice, ExtensionApp, CgiRequest, CgiReply> action)
        {
            ExtensionApp app = device.ExtensionApps.FirstOrDefault(a => a.InstallId == request.Query["installId"]);
            return app == null ? CgiReply.Text(404, "Error: installId") : action(device, app, request);
        }

        /// <summary>Runs <paramref name="action"/> for the installed module (404 without).</summary>
        private static CgiReply WithModule(StandInDevice device, CgiRequest request, Func<StandInDevice, ExtensionModule, CgiRequest, CgiReply> action)
        {
            return device.ExtensionModule == null ? CgiReply.Text(404, "Error: no module") : action(device, device.ExtensionModule, request);
        }
        #endregion

        #region Applications
        /// <summary>maxApplications, then appN_* lines per installed application.</summary>
        private static CgiReply GetApplicationList(StandInDevice device, CgiRequest request)
        {
            List<string> values = new List<string> { "maxApplications", device.MaxApplications.ToString(CultureInfo.InvariantCulture) };
            for (int i = 0; i < device.ExtensionApps.Count; i++)
            {
                ExtensionApp app = device.ExtensionApps[i];
                string p = "app" + (i + 1).ToString(CultureInfo.InvariantCulture) + "_";
                values.AddRange(new[]
                {
                    p + "funcId", app.FuncId,
                    p + "installId", app.InstallId,
                    p + "version", app.Version,
                    p + "extKind", app.ExtKind,
                    p + "remainTrialTime", app.RemainTrialTime.ToString(CultureInfo.InvariantCulture),
                    p + "regKeyState", app.RegKeyState.ToString(CultureInfo.InvariantCulture),
                    p + "registrationKey", app.RegistrationKey,
                    p + "aiCapable", app.AiCapable ? "1" : "0",
                });
            }
            return CgiReply.KeyValues(values.ToArray());
        }

        /// <summary>
        /// POST installApplication&amp;funcId=..&amp;fileName=.. with the package as body. The stand-in's
        /// package is text with "key=value" lines: version (required), name, extKind, aiCapable (0/1),
        /// trial (remaining trial time). An installed application of the funcId is updated; a new one
        /// needs a free place (else 403).
        /// </summary>
        private static CgiReply InstallApplication(StandInDevice device, CgiRequest request)
        {
            string funcId = request.Query["funcId"];
            Dictionary<string, string> package = request.ReadKeyValues();
            string version;
            if (request.Method != "POST" || string.IsNullOrEmpty(funcId))
            {
                return CgiReply.Text(400, "result=request");
            }
            if (!package.TryGetValue("version", out version) || version.Length == 0)
            {
                return CgiReply.Text(400, "result=format");
            }
            ExtensionApp app = device.ExtensionApps.FirstOrDefault(a => a.FuncId == funcId);
            if (app == null)
            {
                if (device.ExtensionApps.Count >= device.MaxApplications)
                {
                    return CgiReply.Text(403, "result=max");
                }
                int number = device.ExtensionApps.Count + 1;
                while (device.ExtensionApps.Any(a => a.InstallId == "install" + number))
                {
                    number++;
                }
                string name;
                app = new ExtensionApp("install" + number.ToString(CultureInfo.InvariantCulture), package.TryGetValue("name", out name) ? name : funcId) { FuncId = funcId };
                device.ExtensionApps.Add(app);
            }
            string value;
            app.Version = version;
            app.ExtKind = package.TryGetValue("extKind", out value) ? value : app.ExtKind;
            app.AiCapable = package.TryGetValue("aiCapable", out value) ? value == "1" : app.AiCapable;
            int trial;
            if (package.TryGetValue("trial", out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out trial))
            {
                app.RemainTrialTime = trial;
            }
            device.Log("extension installed: " + funcId + " " + version + " (" + request.Query["fileName"] + ")");
            return CgiReply.KeyValues("result", "ok", "installId", app.InstallId);
        }

        private static CgiReply UninstallApplication(StandInDevice device, ExtensionApp app, CgiRequest request)
        {
            device.ExtensionApps.Remove(app);
            device.Log("extension uninstalled: " + app.FuncId);
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>Starts an application; without a registered key and trial time left it is refused (403).</summary>
        private static CgiReply StartApplication(StandInDevice device, ExtensionApp app, CgiRequest request)
        {
            if (app.RegKeyState == 0 && app.RemainTrialTime <= 0)
            {
                return CgiReply.Text(403, "result=license");
            }
            app.Running = true;
            return CgiReply.KeyValues("result", "ok");
        }

        private static CgiReply StopApplication(StandInDevice device, ExtensionApp app, CgiRequest request)
        {
            app.Running = false;
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>
        /// registerLicense&amp;funcId=..&amp;key=..: the stand-in knows no valid key, so every key is refused
        /// (403; 404 for an unknown funcId). The key is written to the system log.
        /// </summary>
        private static CgiReply RegisterLicense(StandInDevice device, CgiRequest request)
        {
            ExtensionApp app = device.ExtensionApps.FirstOrDefault(a => a.FuncId == request.Query["funcId"]);
            if (app == null)
            {
                return CgiReply.Text(404, "Error: funcId");
            }
            device.Log("licence key refused for " + app.FuncId + ": " + request.Query["key"]);
            return CgiReply.Text(403, "result=invalid_key");
        }

        /// <summary>deleteLicense&amp;funcId=..: removes a registered key (404 when none is registered).</summary>
        private static CgiReply DeleteLicense(StandInDevice device, CgiRequest request)
        {
            ExtensionApp app = device.ExtensionApps.FirstOrDefault(a => a.FuncId == request.Query["funcId"]);
            if (app == null || app.RegKeyState == 0)
            {
                return CgiReply.Text(404, "Error: no licence");
            }
            app.RegKeyState = 0;
            app.RegistrationKey = "";
            app.Running = false;
            device.Log("licence deleted for " + app.FuncId);
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>
        /// sendDataToAdamApplication&amp;installId=..&amp;s_appDataType=1&amp;s_appData=base64: the decoded payload
        /// "{{key:value},...}" is recorded and its pairs set the application's values; the reply lists
        /// all values of the application in the same form, or answers the learning status (<see cref="Learn"/>).
        /// </summary>
        private static CgiReply SendData(StandInDevice device, ExtensionApp app, CgiRequest request)
        {
            if (request.Query["s_appDataType"] != "1")
            {
                return CgiReply.Text(400, "Error: s_appDataType");
            }
            string payload;
            try
            {
                payload = Encoding.UTF8.GetString(Convert.FromBase64String(request.Query["s_appData"] ?? ""));
            }
            catch (FormatException)
            {
                return CgiReply.Text(400, "Error: s_appData");
            }
            app.ReceivedData.Add(payload);
            Dictionary<string, string> sent = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (Match match in _pair.Matches(payload))
            {
                app.Data[match.Groups[1].Value] = sent[match.Groups[1].Value] = match.Groups[2].Value;
            }
            CgiReply learn = Learn(app, sent);
            if (learn != null)
            {
                return learn;
            }
            StringBuilder reply = new StringBuilder("{");
            foreach (KeyValuePair<string, string> value in app.Data)
            {
                reply.Append(reply.Length > 1 ? "," : "").Append('{').Append(value.Key).Append(':').Append(value.Value).Append('}');
            }
            return CgiReply.Text(200, reply.Append('}').ToString());
        }

        /// <summary>
        /// The learning of an application ({appMethod:learn}): mode start learns the listed files, one
        /// <see cref="_learnTimePerFile"/> each, and stop ends it; mode status answers "progress:N", the
        /// share of the learning time passed (0 without a learning run, 100 once it is done). Null for other data.
        /// </summary>
        private static CgiReply Learn(ExtensionApp app, Dictionary<string, string> sent)
        {
            string method, mode, files;
            if (!sent.TryGetValue("appMethod", out method) || method != "learn" || !sent.TryGetValue("mode", out mode))
            {
                return null;
            }
            DateTime now = DateTime.UtcNow;
            switch (mode)
            {
                case "start":
                    sent.TryGetValue("files", out files);
                    app.LearnStart = now;
                    app.LearnEnd = now + TimeSpan.FromTicks(_learnTimePerFile.Ticks * (files ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length);
                    return null;
                case "stop":
                    app.LearnStart = null;
                    return null;
                case "status":
                    int progress = 0;
                    if (app.LearnStart.HasValue)
                    {
                        progress = now >= app.LearnEnd ? 100 : (int)((now - app.LearnStart.Value).Ticks * 100 / (app.LearnEnd - app.LearnStart.Value).Ticks);
                    }
                    return CgiReply.Text(200, "progress:" + progress.ToString(CultureInfo.InvariantCulture));
                default:
                    return null;
            }
        }
        #endregion

        #region Module
        /// <summary>getExtData: extName, status, containerMode of the module (empty, 0, -1 without one).</summary>
        private static CgiReply GetExtData(StandInDevice device, CgiRequest request)
        {
            ExtensionModule module = device.ExtensionModule;
            return CgiReply.KeyValues(
                "extName", module != null ? module.Name : "",
                "status", module != null ? module.Status.ToString(CultureInfo.InvariantCulture) : "0",
                "containerMode", module != null ? module.ContainerMode.ToString(CultureInfo.InvariantCulture) : "-1");
        }

        /// <summary>
        /// POST installModule&amp;fileName=.. with the module package ("key=value" lines; name optional,
        /// else the file name) as body.
        /// </summary>
        private static CgiReply InstallModule(StandInDevice device, CgiRequest request)
        {
            if (request.Method != "POST" || request.Body.Length == 0)
            {
                return CgiReply.Text(400, "result=format");
            }
            string name;
            if (!request.ReadKeyValues().TryGetValue("name", out name))
            {
                name = request.Query["fileName"] ?? "module";
            }
            device.ExtensionModule = new ExtensionModule { Name = name, Status = 1, ContainerMode = 0 };
            device.Log("extension module installed: " + name);
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>registerModuleKey&amp;key=..: refused like every licence key (403).</summary>
        private static CgiReply RegisterModuleKey(StandInDevice device, ExtensionModule module, CgiRequest request)
        {
            device.Log("module key refused for " + module.Name + ": " + request.Query["key"]);
            return CgiReply.Text(403, "result=invalid_key");
        }

        /// <summary>POST setModuleSetting&amp;fileName=.. with the setting file as body.</summary>
        private static CgiReply SetModuleSetting(StandInDevice device, ExtensionModule module, CgiRequest request)
        {
            if (request.Method != "POST" || request.Body.Length == 0)
            {
                return CgiReply.Text(400, "result=format");
            }
            module.Setting = request.Body;
            device.Log("module setting set: " + request.Query["fileName"]);
            return CgiReply.KeyValues("result", "ok");
        }

        private static CgiReply UninstallModule(StandInDevice device, ExtensionModule module, CgiRequest request)
        {
            device.ExtensionModule = null;
            device.Log("extension module uninstalled: " + module.Name);
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>setModuleMode&amp;mode=n (n &gt;= 0).</summary>
        private static CgiReply SetModuleMode(StandInDevice device, ExtensionModule module, CgiRequest request)
        {
            int mode;
            if (!int.TryParse(request.Query["mode"], NumberStyles.None, CultureInfo.InvariantCulture, out mode))
            {
                return CgiReply.Text(400, "result=mode");
            }
            module.ContainerMode = mode;
            return CgiReply.KeyValues("result", "ok");
        }
        #endregion
    }
}
