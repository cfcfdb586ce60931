using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 画像・ログ・状態の取得
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>JPEG画像（ch にチャンネル番号。1 から）</summary>
        internal const string CGI_SNAPSHOT = "/cgi-bin/camera?ch=";

        /// <summary>カメラ状態（"key=value" 行。activeTime を含む）</summary>
        internal const string CGI_STATUS = "/cgi-bin/status";

        #endregion

        #region 画像取得

        /// <summary>
        /// 装置の情報（ログ・設定値・JPEG画像・シーンファイル）の取得。
        /// Slots: [0]TargetDeviceInfo [1]string output folder [2]DevSettingData [3]callback [4]bool ping
        /// [5]bool system log [6]bool settings (setdata) [7]bool JPEG image [8]bool scene file
        /// [9]CancellationTokenSource [10]bool background [11]bool JPEG fixed to 640 wide (optional).
        /// Everything goes to the folder "&lt;out&gt;\&lt;model&gt;_&lt;ip&gt;_v&lt;version&gt;": the image as
        /// "&lt;model&gt;_&lt;ip&gt;.jpg" (when TargetCh names more than one channel, each selected channel n
        /// also as "&lt;model&gt;_Ch&lt;n&gt;_&lt;ip&gt;.jpg"), the log as "&lt;model&gt;_&lt;ip&gt;_system.log", the
        /// settings as "&lt;model&gt;_&lt;ip&gt;_setdata.txt" and the scene file as "&lt;model&gt;_&lt;ip&gt;_scene.dat"
        /// (a device without scene files, 404, is not a failure). A missing or non-JPEG image gives
        /// detail JPEG_GET_FAIL; the first failing item ends the device.
        /// </summary>
        public static void ThreadLogDownloadSub(object threadParm)
        {
            string outPath = Arg<string>(threadParm, 1);
            RunDevice(threadParm, "ThreadLogDownloadSub", 0, 3, 4, 9, (devInfo, cb, cts) =>
            {
                string ip = ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes());
                string folder = Path.Combine(outPath ?? string.Empty, SafeFileName(string.Format("{0}_{1}_v{2}", devInfo.ModelName, ip, devInfo.Version)));
                string key = SafeFileName(string.Format("{0}_{1}", devInfo.ModelName, ip));
                ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
                string jpegQuery = Arg<bool>(threadParm, 11) ? "&resolution=640" : string.Empty;

                int result = RetOk;
                if (Arg<bool>(threadParm, 5))
                {
                    result = GetLogFile(http, devInfo, "system", Path.Combine(folder, key + "_system.log"), false);
                }
                if (IsSuccess(result) && Arg<bool>(threadParm, 6))
                {
                    string text;
                    result = GetSetData(devInfo, out text);
                    if (IsSuccess(result))
                    {
                        WriteFile(Path.Combine(folder, key + "_setdata.txt"), Encoding.UTF8.GetBytes(text));
                    }
                }
                if (IsSuccess(result) && Arg<bool>(threadParm, 7))
                {
                    result = GetJpeg(http, devInfo, 1, jpegQuery, Path.Combine(folder, key + ".jpg"));
                    if (IsSuccess(result) && devInfo.TargetCh != null && devInfo.TargetCh.Count > 1)
                    {
                        foreach (int ch in devInfo.TargetCh.Where(c => c.Value).Select(c => c.Key).OrderBy(c => c))
                        {
                            if (IsCanceled(cts))
                            {
                                result = RetCanceled;
                                break;
                            }
                            result = GetJpeg(http, devInfo, ch, jpegQuery, Path.Combine(folder, SafeFileName(string.Format("{0}_Ch{1}_{2}.jpg", devInfo.ModelName, ch, ip))));
                            if (!IsSuccess(result))
                            {
                                break;
                            }
                        }
                    }
                }
                if (IsSuccess(result) && Arg<bool>(threadParm, 8))
                {
                    result = GetLogFile(http, devInfo, "scene", Path.Combine(folder, key + "_scene.dat"), true);
                }
                return result;
            });
        }

        /// <summary>
        /// 1チャンネルのJPEGを保存する
        /// </summary>
        private static int GetJpeg(ProtocolHttp http, TargetDeviceInfo devInfo, int ch, string query, string path)
        {
            ProtocolHttp.Response res = http.Get(CGI_SNAPSHOT + ch + query);
            KeepCertExpiration(devInfo, res);
            if (!res.IsOk)
            {
                return res.StatusCode == 404 ? MakeDllRetCode(CLASS_DEVICE_REJECT, (int)DllRetCodeDltail.JPEG_GET_FAIL) : ToRetCode(res, http.Https);
            }
            if (!IsJpeg(res.Body))
            {
                return MakeDllRetCode(CLASS_DEVICE_REJECT, (int)DllRetCodeDltail.JPEG_GET_FAIL);
            }
            WriteFile(path, res.Body);
            return RetOk;
        }

        /// <summary>
        /// 装置のファイル（/cgi-bin/log?type=..）を保存する
        /// </summary>
        /// <param name="notFoundOk">true: 404 は対象外として成功にする（保存しない）</param>
        private static int GetLogFile(ProtocolHttp http, TargetDeviceInfo devInfo, string type, string path, bool notFoundOk)
        {
            ProtocolHttp.Response res = http.Get(CGI_LOG + type);
            KeepCertExpiration(devInfo, res);
            if (notFoundOk && res.StatusCode == 404)
            {
                return RetOk;
            }
            if (!res.IsOk)
            {
                return ToRetCode(res, http.Https);
            }
            WriteFile(path, res.Body);
            return RetOk;
        }

        /// <summary>
        /// JPEGデータか（SOIマーカーで判定）
        /// </summary>
        internal static bool IsJpeg(byte[] data)
        {
            return data != null && data.Length > 3 && data[0] == 0xFF && data[1] == 0xD8;
        }

        #endregion

        #region カメラ状態・ログ解析

        /// <summary>
        /// カメラ状態の取得。
        /// Slots: [0]TargetDeviceInfo [1]callback [2]bool ping [3]string save folder
        /// [4]CancellationTokenSource. The status text is saved as "&lt;model&gt;_&lt;ip&gt;_&lt;port&gt;_status.txt" and its
        /// activeTime value goes to ActiveTime.
        /// </summary>
        public static void ThreadCamLogAnalysisSub(object threadParm)
        {
            string savePath = Arg<string>(threadParm, 3);
            RunDevice(threadParm, "ThreadCamLogAnalysisSub", 0, 1, 2, 4, (devInfo, cb, cts) =>
            {
                ProtocolHttp.Response res = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Get(CGI_STATUS);
                KeepCertExpiration(devInfo, res);
                if (res.IsOk)
                {
                    devInfo.ActiveTime = Value(ParseKeyValues(res.Text), "activeTime");
                    if (!string.IsNullOrEmpty(savePath))
                    {
                        WriteFile(Path.Combine(savePath, DeviceFileKey(devInfo) + "_status.txt"), res.Body);
                    }
                }
                return ToRetCode(res, devInfo.Https);
            });
        }

        /// <summary>
        /// プラットフォーム解析用ログの取得。
        /// Slots as ThreadCamLogAnalysisSub. The log archive goes to
        /// "&lt;save folder&gt;\&lt;model&gt;_&lt;ip&gt;_&lt;port&gt;\&lt;model&gt;_&lt;ip&gt;_&lt;port&gt;.tgz"; when it was saved, Result3 is set and
        /// DownloadLogPath names its folder (the PLAT tools are started on it).
        /// </summary>
        public static void ThreadCamLogAnalysisPlatSub(object threadParm)
        {
            string savePath = Arg<string>(threadParm, 3);
            RunDevice(threadParm, "ThreadCamLogAnalysisPlatSub", 0, 1, 2, 4, (devInfo, cb, cts) =>
            {
                devInfo.Result3 = false;
                ProtocolHttp.Response res = MakeHttp(devInfo, TimeoutGetSetdata).Get(CGI_LOG + "platform");
                KeepCertExpiration(devInfo, res);
                if (res.IsOk && res.Body.Length > 0 && !string.IsNullOrEmpty(savePath))
                {
                    string key = DeviceFileKey(devInfo);
                    WriteFile(Path.Combine(savePath, key, key + ".tgz"), res.Body);
                    devInfo.DownloadLogPath = Path.Combine(savePath, key);
                    devInfo.Result3 = true;
                }
                return ToRetCode(res, devInfo.Https);
            });
        }

        #endregion
    }
}
