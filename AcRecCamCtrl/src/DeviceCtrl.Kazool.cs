/*
 * Downloads every file that an extension app on a device lists, saving each under the save folder
 * at the same relative path. RunDevice reads the device, callback, ping and cancellation slots,
 * and then runs the lambda. The lambda asks for the list with mode=getall and fetches each entry
 * with mode=file over one HTTP client. LocalAppFilePath keeps each local path inside the save
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 人数カウント（Kazool）アプリの計測データ取得
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>拡張アプリのファイル取得（id にアプリのID、installId, mode を続ける）</summary>
        internal const string CGI_APP_FILE_GET = "/cgi-bin/httpget.cgi?id=";

        #endregion

        #region 計測データ取得

        /// <summary>
        /// 人数カウントアプリの計測データの取得。
        /// Slots: [0]TargetDeviceInfo [1]string save folder [2]callback [3]bool ping
        /// [4]CancellationTokenSource [5]string application id (ExtensionAppInfo.FuncId)
        /// [6]string installId. Every file the application lists (mode=getall, one relative path a
        /// line) is downloaded (mode=file) to the same relative path under the save folder; the
        /// number of saved files goes to Quantity. The first failing file ends the device.
        /// </summary>
        public static void ThreadKazoolDataGetSub(object threadParm)
        {
            string savePath = Arg<string>(threadParm, 1);
            string appId = Arg<string>(threadParm, 5) ?? string.Empty;
            string installId = Arg<string>(threadParm, 6) ?? string.Empty;
            RunDevice(threadParm, "ThreadKazoolDataGetSub", 0, 2, 3, 4, (devInfo, cb, cts) =>
            {
                // The query ends in "&mode=", so appending "getall" or "file&file=..." completes
                // it. A null app id or installId is sent as empty.
                string query = CGI_APP_FILE_GET + Esc(appId) + "&installId=" + Esc(installId) + "&mode=";
                ProtocolHttp http = MakeHttp(devInfo, TimeoutGetSetdata);
                ProtocolHttp.Response list = http.Get(query + "getall");
                KeepCertExpiration(devInfo, list);
                // If the list request fails, the loop is skipped, Quantity stays 0 and this code
                // is returned.
                int result = ToRetCode(list, http.Https);
                int saved = 0;
                if (list.IsOk)
                {
                    // Splitting on both CR and LF handles CRLF endings. Trimming can still leave
                    // an empty name, hence the length check.
                    foreach (string line in list.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string file = line.Trim();
                        if (file.Length == 0)
                        {
                            continue;
                        }
                        if (IsCanceled(cts))
                        {
                            // Files saved before the cancel stay on disk and are counted in
                            // Quantity.
                            result = RetCanceled;
                            break;
                        }
                        string local = LocalAppFilePath(savePath, file);
                        if (local == null)
                        {
                            // Entries that resolve outside the save folder are skipped silently.
                            // They are not counted and do not change result.
                            continue;
                        }
                        ProtocolHttp.Response res = http.Get(query + "file&file=" + Esc(file));
                        // Each file overwrites result, so the device ends with the last file's
                        // code.
                        result = ToRetCode(res, http.Https);
                        if (!res.IsOk)
                        {
                            break;
                        }
                        WriteFile(local, res.Body);
                        saved++;
                    }
                }
                devInfo.Quantity = saved;
                return result;
            });
        }

        /// <summary>
        /// アプリのファイルの相対パスから保存先を作る（保存フォルダの外を指すものは null）
        /// </summary>
        private static string LocalAppFilePath(string savePath, string file)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(savePath) ? "." : savePath);
            // On Windows, root C:\save with "a/b.txt" gives C:\save\a\b.txt. "../x" gives C:\x,
            // which fails the prefix test.
            string full = Path.GetFullPath(Path.Combine(root, file.Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar)));
            // The trailing separator stops C:\save2 from matching root C:\save.
            string prefix = root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? full : null;
        }

        #endregion
    }
}
