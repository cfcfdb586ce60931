/*
 * Reads device information over the getinfo and related CGIs and answers model and version
 * questions without contacting the device. GetInfoOutSeg runs GetInfo for many devices as parallel
 * tasks, bounded by a semaphore, and each task writes its result into its own slot of a shared
 * array. GetInfo parses the key=value reply into an StGetInfoOutSeg and encodes 401 and 403
 * outcomes in the result, and the firmware confirmation polling relies on that same encoding. The
 * other methods each make a single request or are pure checks on model numbers and version
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 装置情報の取得と機種の判定
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>装置情報（"key=value" 行: name, altname, mac, ver, serialNo, firmware, isDbRegCamera, preinstall）</summary>
        internal const string CGI_GETINFO = "/cgi-bin/getinfo?FILE=1";

        /// <summary>レコーダーに接続されたカメラ（"camN_model", "camN_ip" 行。N は 1 から）</summary>
        internal const string CGI_GET_CONNECT_CAM = "/cgi-bin/getcaminfo?ch=all";

        /// <summary>PTZプリセット位置の更新要否（"refresh_required=0|1"）</summary>
        internal const string CGI_PTZ_POSITION_STATUS = "/cgi-bin/ptz_position?mode=status";

        #endregion

        #region 装置情報

        /// <summary>
        /// 装置ごとに getinfo を取得する。
        /// An element stays null when the device did not answer, or answered 401 to camera
        /// credentials (DevType camera) so that the caller retries with recorder credentials.
        /// A 401 to recorder credentials gives an element with unauth set, a 403 one with forbidden
        /// set. Devices are queried in parallel, at most <see cref="ExecutiveParallelCount"/> at once.
        /// </summary>
        /// <param name="devs">対象装置（アドレス・ポート・HTTPS・ユーザー・パスワード・種別を使う）</param>
        /// <param name="outInfo">結果（devs と同じ長さ）</param>
        public static void GetInfoOutSeg(TargetDeviceInfo[] devs, ref StGetInfoOutSeg[] outInfo)
        {
            // A null input gives an empty array, not null.
            if (devs == null)
            {
                outInfo = new StGetInfoOutSeg[0];
                return;
            }
            // Each task writes only its own index, so the array needs no locking and keeps the
            // order of devs.
            StGetInfoOutSeg[] results = new StGetInfoOutSeg[devs.Length];
            // Math.Max keeps the count at least 1; a count of zero would make every task wait
            // forever.
            using (SemaphoreSlim sem = new SemaphoreSlim(Math.Max(1, ExecutiveParallelCount)))
            {
                Task[] tasks = new Task[devs.Length];
                for (int i = 0; i < devs.Length; i++)
                {
                    // A copy of the loop variable, so each lambda keeps its own index instead of
                    // seeing the final value of i.
                    int index = i;
                    // All tasks start at once and then queue on the semaphore, so at most the
                    // configured number of requests run together.
                    tasks[i] = Task.Run(() =>
                    {
                        sem.Wait();
                        try
                        {
                            // A null device leaves its result element null.
                            if (devs[index] != null)
                            {
                                results[index] = GetInfo(devs[index]);
                            }
                        }
                        finally
                        {
                            // Released in finally so a throwing GetInfo does not hold a slot; the
                            // exception then surfaces from WaitAll.
                            sem.Release();
                        }
                    });
                }
                // Waits for every task before the using block disposes the semaphore they use.
                Task.WaitAll(tasks);
            }
            outInfo = results;
        }

        /// <summary>
        /// 1装置の getinfo
        /// </summary>
        private static StGetInfoOutSeg GetInfo(TargetDeviceInfo dev)
        {
            ProtocolHttp.Response res = MakeHttp(dev, HTTP_TIMEOUT_MS).Get(CGI_GETINFO);
            KeepCertExpiration(dev, res);
            if (res.IsOk)
            {
                Dictionary<string, string> v = ParseKeyValues(res.Text);
                StGetInfoOutSeg seg = new StGetInfoOutSeg();
                seg.name = Value(v, "name");
                seg.altname = Value(v, "altname");
                // The MAC from the reply is put into the dash-separated form through ConvertMAC.
                seg.mac = ConvertMAC.ToString(ConvertMAC.ToByteArry(Value(v, "mac")), "-");
                seg.ver = Value(v, "ver");
                seg.serialNo = Value(v, "serialNo");
                seg.firmware = Value(v, "firmware");
                // Only the exact value "1" counts as true.
                seg.isDbRegCamera = Value(v, "isDbRegCamera") == "1";
                return seg;
            }
            if (res.StatusCode == 401)
            {
                // A camera rejecting camera credentials gives null; the firmware polling loop
                // treats null as "not answered yet".
                if (dev.DevType == (int)SystemAdmin.ModelRecorder.Cam)
                {
                    return null;
                }
                StGetInfoOutSeg seg = new StGetInfoOutSeg();
                seg.unauth = true;
                return seg;
            }
            if (res.StatusCode == 403)
            {
                StGetInfoOutSeg seg = new StGetInfoOutSeg();
                seg.forbidden = true;
                return seg;
            }
            // Timeouts and other HTTP failures give null.
            return null;
        }

        /// <summary>
        /// レコーダーに接続されたカメラを devInfo.RecConDeviceList に入れる（結果は devInfo.Result）
        /// </summary>
        public static void RecGetConnectCamInfo(TargetDeviceInfo devInfo)
        {
            if (devInfo == null)
            {
                return;
            }
            List<CamModelNoIp> list = new List<CamModelNoIp>();
            ProtocolHttp.Response res = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Get(CGI_GET_CONNECT_CAM);
            // Result is set from the response even on success, so it always reflects this request.
            devInfo.Result = ToRetCode(res, devInfo.Https);
            if (res.IsOk)
            {
                Dictionary<string, string> v = ParseKeyValues(res.Text);
                // Cameras are read as cam1, cam2, ... until the first missing camN_ip, so a reply
                // with cam1 and cam3 but no cam2 yields only cam1.
                for (int n = 1; v.ContainsKey("cam" + n + "_ip"); n++)
                {
                    CamModelNoIp cam = new CamModelNoIp();
                    cam.IpAddress = Value(v, "cam" + n + "_ip");
                    cam.ModelName = Value(v, "cam" + n + "_model");
                    cam.ModelNo = DeviceInfoBasic.ChangeModelNo(SystemAdmin.eSaDeviceKinds.Camera, cam.ModelName);
                    list.Add(cam);
                }
            }
            // The list is replaced even when the request fails, leaving an empty list.
            devInfo.RecConDeviceList = list;
        }

        /// <summary>
        /// カメラのパスワード変更後に、レコーダー再起動によるPTZプリセット位置の更新が必要か
        /// </summary>
        /// <returns>true:必要（問い合わせ失敗は false）</returns>
        public static bool IsPtzPositionRefreshRequired(IPAddress ip, int port, string user, string pass, bool https)
        {
            ProtocolHttp.Response res = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS).Get(CGI_PTZ_POSITION_STATUS);
            // Only "1" means a refresh is needed; a missing key or a failed request gives false.
            return res.IsOk && Value(ParseKeyValues(res.Text), "refresh_required") == "1";
        }

        /// <summary>
        /// 2段階のファームウェア更新（先にプリインストールファームV999が要る）の対象か確認する
        /// </summary>
        /// <param name="devInfo">装置情報</param>
        /// <param name="uniphier9999State">V999の適用状態（0:未適用 1:適用済み -1:不明）</param>
        /// <returns>2:2段階の対象機種 0:対象外</returns>
        public static int FirmUploadTwoStepModelContentCheck(TargetDeviceInfo devInfo, ref int uniphier9999State)
        {
            // Reset first so the ref value is defined on every return path.
            uniphier9999State = -1;
            // Devices that are not cameras, and cameras that are not UniPhier-S models, are not
            // two-step targets and keep state -1.
            if (devInfo == null || devInfo.DevType != (int)SystemAdmin.ModelRecorder.Cam
                || DeviceInfoBasic.IsModelUniphierS((SystemAdmin.ModelCamera)devInfo.ModelNo) == UniphierS.None)
            {
                return 0;
            }
            // A failed request leaves the state at -1 but still returns 2, because the model alone
            // decides the target.
            ProtocolHttp.Response res = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Get(CGI_GETINFO);
            if (res.IsOk)
            {
                // A missing or non-numeric preinstall value stays -1.
                uniphier9999State = IntValue(ParseKeyValues(res.Text), "preinstall", -1);
            }
            return 2;
        }

        #endregion

        #region 機種・バージョンの判定

        /// <summary>
        /// 2つの機種が同じファームウェア系列か（同じ機種、または同じUniPhier-S世代のカメラ）
        /// </summary>
        public static bool IsFriendFirmwareType(SystemAdmin.eSaDeviceKinds devType, int modelType1, int modelType2)
        {
            // Negative model numbers never match, not even each other.
            if (modelType1 < 0 || modelType2 < 0)
            {
                return false;
            }
            if (modelType1 == modelType2)
            {
                return true;
            }
            // For anything other than a camera, only identical models share firmware.
            if (devType != SystemAdmin.eSaDeviceKinds.Camera)
            {
                return false;
            }
            UniphierS s1 = DeviceInfoBasic.IsModelUniphierS((SystemAdmin.ModelCamera)modelType1);
            // Two models that are both outside UniPhier-S do not count as the same generation.
            return s1 != UniphierS.None && s1 == DeviceInfoBasic.IsModelUniphierS((SystemAdmin.ModelCamera)modelType2);
        }

        /// <summary>
        /// ネットワークポートを複数持つレコーダー機種か（NXシリーズ）
        /// </summary>
        public static bool isMultiPortDevices(int modelNo)
        {
            return DeviceInfoBasic.IsModelRecorderNx(modelNo);
        }

        /// <summary>
        /// "X.YY" 形式のバージョンを分解する（先頭の "V" は無視）
        /// </summary>
        /// <returns>true:成功 false:形式不正</returns>
        public static bool SplitVersion(string verStr, ref int major, ref int minor)
        {
            // On false, major and minor are left unchanged.
            if (string.IsNullOrWhiteSpace(verStr))
            {
                return false;
            }
            string s = verStr.Trim();
            // The "V" prefix is matched regardless of case, so "v1.20" also parses.
            if (s.StartsWith("V", StringComparison.OrdinalIgnoreCase))
            {
                s = s.Substring(1);
            }
            // Only the first two parts are used: "V1.20.3" gives major 1 and minor 20, "1.05"
            // gives minor 5, and "1" fails.
            string[] parts = s.Split('.');
            int ma;
            int mi;
            if (parts.Length < 2 || !int.TryParse(parts[0], out ma) || !int.TryParse(parts[1], out mi) || ma < 0 || mi < 0)
            {
                return false;
            }
            // The outputs are written only after both parts have parsed and are non-negative.
            major = ma;
            minor = mi;
            return true;
        }

        #endregion
    }
}
