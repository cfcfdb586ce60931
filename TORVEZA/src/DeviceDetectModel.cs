/*
 * Finds cameras on the network by a BootP search, an ONVIF probe, or BootP followed by ONVIF, and
 * reports the end of a run through the DeviceDetectionCompleted event. ProcessStart checks the
 * busy flag, starts the BootP search through the camera module or the ONVIF probe directly, and
 * sets IsBusy. The run then ends in CallbackDetectDeviceCamera for BootP or in the probe-match
 * handler for ONVIF. In the combined mode the BootP callback starts the ONVIF probe, so completion
 * then comes from the probe handler. BootP devices land in DetectDeviceList, ONVIF matches in
 * DetectOnvifList keyed by access URI, and Result holds the final code.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Discovery;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// デバイス検出プロセス機能
    /// </summary>
    public class DeviceDetectModel
    {
        /// <summary>
        /// デバイス検出モード
        /// </summary>
        public enum IDeviceDetectMode
        {
            /// <summary>
            /// BootP
            /// </summary>
            BootP,

            /// <summary>
            /// BootPAndOnvif
            /// </summary>
            BootPAndOnvif,

            /// <summary>
            /// Onvif
            /// </summary>
            Onvif
        }

        /// <summary>
        /// BootP送信用モジュールへの参照
        /// </summary>
        private BootpCamera _cameraBootP;

        /// <summary>
        /// 検出時間
        /// </summary>
        public int DetectionTime { get; set; }

        /// <summary>
        /// 検出完了時に発生します。
        /// </summary>
        public event DeviceDetectionCompletedEventHandler DeviceDetectionCompleted;

        /// <summary>
        /// デリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void DeviceDetectionCompletedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Captured from the thread that calls ProcessStart so the completion event can be posted
        /// back to it through AcWpfUtility.SendEventToUI. The ONVIF-only mode keeps a context
        /// already captured by an earlier run.
        /// </summary>
        private SynchronizationContext _context;

        /// <summary>
        /// BootP検出デバイスリスト
        /// </summary>
        public Hashtable DetectDeviceList { get; private set; }

        /// <summary>
        /// 完了結果
        /// </summary>
        public int Result { get; private set; }

        /// <summary>
        /// ビジーフラグ
        /// </summary>
        public bool IsBusy { get; private set; }

        /// <summary>
        /// 検出モード
        /// </summary>
        public IDeviceDetectMode DetectMode { get; private set; }

        /// <summary>
        /// 検出インターフェースIPアドレス
        /// </summary>
        public string NicIPAddress { get; private set; }

        /// <summary>
        /// 検索カメラ最大数
        /// </summary>
        public int MaxResults { get; set; }

        /// <summary>
        /// 検出時間
        /// </summary>
        public int OnvifDetectTime { get; set; }

        /// <summary>
        /// Sends ONVIF probes. Its getProbeMatchEvent delivers each response to
        /// discoveryMgr_getProbeMatchEvent, which treats a null response as the end of the probe.
        /// </summary>
        private DiscoveryMgr _discoveryMgr;

        /// <summary>
        /// Onvif検出デバイスリスト
        /// </summary>
        public Hashtable DetectOnvifList { get; private set; }

        /// <summary>
        /// ONVIF検出インターフェース情報
        /// </summary>
        public UnicastIPAddressInformation NicIPAddressInfo { get; private set; }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="nicNo">検索インターフェース番号</param>
        public DeviceDetectModel(int nicNo)
        {
            // The BootP module is bound to the interface number given here, while the ONVIF probe
            // picks its interface from the address passed to ProcessStart.
            _cameraBootP = new BootpCamera(nicNo);

            //検出デバイスリストを初期化．
            this.DetectDeviceList = new Hashtable();

            //接続要求を送るスレッドの実行時間を5秒に設定．
            this.DetectionTime = 5;

            this.IsBusy = false;
            this.NicIPAddress = "";

            //検索ディスカバリ
            this.OnvifDetectTime = 5;
            // By default the ONVIF probe runs 5 seconds and accepts up to 100 responses; both
            // values are passed unchanged to ProbeSend.
            this.MaxResults = 100;
            _discoveryMgr = new DiscoveryMgr();
            // Subscribed once for the life of the object, so every later probe reports through the
            // same handler.
            _discoveryMgr.getProbeMatchEvent += new getProbeMatchEventHandler(discoveryMgr_getProbeMatchEvent);
            this.DetectOnvifList = new Hashtable();

        }

        /// <summary>
        /// 検出を開始します。
        /// </summary>
        /// <returns>成功:0，失敗:0以外</returns>
        public int ProcessStart(IDeviceDetectMode detectMode = IDeviceDetectMode.BootP, string nicIPAddress = "")
        {

            // The timeout is checked before the busy flag, so a negative DetectionTime throws even
            // while a run is in progress; zero is accepted. Example: the default 5 becomes 5000
            // ms.
            int iTimeout = this.DetectionTime;
            if (iTimeout < 0)
            {
                
                throw new InvalidOperationException("DetectionTime property is out of range.");
            }

            //タイムアウト値の単位を[秒]から[ms]へ変換する．
            iTimeout *= 1000;

            //ビジーフラグチェック
            if (this.IsBusy)
            {
                // A second start during a run is refused and changes no state.
                return -1;
            }

            // Mode and address are stored before any search starts because the BootP callback and
            // StartOnvifSearch read them later.
            this.DetectMode = detectMode;
            this.NicIPAddress = nicIPAddress;

            if (this.DetectMode == IDeviceDetectMode.BootP || this.DetectMode == IDeviceDetectMode.BootPAndOnvif)
            {
                //検出デバイス受信時のコールバックメソッドを，デリゲートに登録．
                ProtocolBootP.DelegateCallbackDetectDevice callbackDetectDevice = new ProtocolBootP.DelegateCallbackDetectDevice(this.CallbackDetectDeviceCamera);

                //コンテキスト更新
                _context = SynchronizationContext.Current;

                // DetectDevices only starts the BootP search; the result code and a Hashtable of
                // devices arrive later in CallbackDetectDeviceCamera.
                int retCode = _cameraBootP.DetectDevices(iTimeout, callbackDetectDevice, null, null);

                //引数チェック
                if (!_cameraBootP.IsSuccess(retCode))
                {
                    // When the BootP module rejects the start, IsBusy stays false and no
                    // completion event follows.
                    return -1;
                }

                this.IsBusy = true;
            }

            if (this.DetectMode == IDeviceDetectMode.Onvif)
            {
                //コンテキスト更新
                if (_context == null)
                {
                    _context = SynchronizationContext.Current;
                }

                // Clearing the BootP list here lets the probe-end handler judge an empty result by
                // the ONVIF list alone, instead of counting devices from an earlier BootP run.
                this.DetectDeviceList = new Hashtable();

                // Discovery
                int retCode = StartOnvifSearch();
                if (retCode != 0)
                {
                    return -2;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 200 when the probe was sent and 40001 when no interface matches NicIPAddress or
        /// any step throws; only on success does it set IsBusy. The ONVIF list is replaced first so
        /// matches from an earlier run are dropped.
        /// </summary>
        private int StartOnvifSearch()
        {
            int retCode = 200;
            try
            {
                this.DetectOnvifList = new Hashtable();
                // When no interface matches, SetNicInfo leaves NicIPAddressInfo as it was, so an
                // interface found in an earlier run stays in use.
                SetNicInfo(NicIPAddress);
                if (this.NicIPAddressInfo != null)
                {
                    _discoveryMgr.ProbeSend(NicIPAddressInfo, TimeSpan.FromSeconds(this.OnvifDetectTime), this.MaxResults, "");
                    this.IsBusy = true;
                }
                else
                {
                    retCode = 40001;
                }

            }
            catch
            {
                retCode = 40001;
            }

            return retCode;
        }

        /// <summary>
        /// Accepts only an IPv4 address text that equals a unicast address of an interface that is
        /// up and not loopback; the first match wins and ends the search. An empty or unparsable
        /// string, an IPv6 address, or an exception while reading interfaces leaves
        /// NicIPAddressInfo unchanged.
        /// </summary>
        private void SetNicInfo(string nicIPAddress)
        {

            if (IPAddress.TryParse(nicIPAddress, out IPAddress targetIPAddress))
            {
                try
                {
                    foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        //
                        // Loopbackは対象外
                        //
                        if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        {
                            if (ni.OperationalStatus == OperationalStatus.Up)
                            {
                                IPInterfaceProperties ipProperties = ni.GetIPProperties();

                                if (ipProperties != null)
                                {
                                    if (targetIPAddress.AddressFamily == AddressFamily.InterNetwork)
                                    {
                                        //IPv4
                                        foreach (UnicastIPAddressInformation ipInfo in ipProperties.UnicastAddresses)
                                        {
                                            //IPアドレスに一致するインタフェースを設定．
                                            if (targetIPAddress.Equals(ipInfo.Address))
                                            {
                                                this.NicIPAddressInfo = ipInfo;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }
 
        }

        /// <summary>
        /// BootP受信検出時のコールバックメソッド．
        /// デリゲートに登録．
        /// </summary>
        /// <param name="detectRet">検出結果</param>
        /// <param name="deviceData">検出デバイス情報</param>
        /// <param name="detectArgument">検出パラメータ情報</param>
        private void CallbackDetectDeviceCamera(int detectRet, object deviceData, object detectArgument)
        {
            EventArgs e = new EventArgs();
            // The module's device table replaces the list whatever the result code, so the list
            // reflects the last callback.
            this.DetectDeviceList = (Hashtable)deviceData;

            // Both 200 and 2022 let the combined mode go on to ONVIF; 2022 is also the code the
            // probe-end handler sets when both lists are empty.
            if (detectRet == 200 || detectRet == 2022)
            {
                if (this.DetectMode == IDeviceDetectMode.BootPAndOnvif)
                {
                    // Discovery
                    detectRet = StartOnvifSearch();
                    if (detectRet == 200)
                    {
                        // The probe started, so the completion event, Result and the busy flag are
                        // left to the probe-end handler. If it could not start, its 40001 becomes
                        // Result below.
                        return;
                    }
                }
            }
            this.Result = detectRet;

            //終了通知
            if (DeviceDetectionCompleted != null)
            {
                // The event carries an empty EventArgs; handlers read Result and the device lists
                // from this object.
                AcWpfUtility.SendEventToUI(_context, state => DeviceDetectionCompleted(this, e));
            }

            if (_discoveryMgr != null )
            {
                // Closed on every finishing path, including BootP-only runs where no probe was
                // sent.
                _discoveryMgr.Close(false);
            }


            // Cleared last, after the event has been handed to SendEventToUI, so ProcessStart
            // keeps refusing until here.
            this.IsBusy = false;
        }

        private void discoveryMgr_getProbeMatchEvent(ProbeMatchInfo pminfo)
        {
            EventArgs e;
            // A null match marks the end of the probe; any other value is a single response.
            if (pminfo == null)
            {
                e = new EventArgs();
                // Result starts as 200 and becomes 2022 only when neither list holds a device; in
                // ONVIF-only mode the BootP list was cleared in ProcessStart, so the ONVIF list
                // decides.
                this.Result = 200;

                foreach (ProbeMatchInfo each in DetectOnvifList.Values)
                {
                    // Each stored match is parsed once at the end, after repeated responses have
                    // been merged, rather than on arrival.
                    each.AnalyzeProbeMatchInfo();
                }

                if (this.DetectDeviceList.Count == 0 && this.DetectOnvifList.Count == 0)
                {
                    this.Result = 2022;
                }

                //終了通知
                if (DeviceDetectionCompleted != null)
                {
                    AcWpfUtility.SendEventToUI(_context, state => DeviceDetectionCompleted(this, e));
                }

                if (_discoveryMgr != null)
                {
                    _discoveryMgr.Close(false);
                }
                this.IsBusy = false;

            }
            else
            {
                // Matches are keyed by their ONVIF access URI; a response without one is dropped,
                // and a repeated URI keeps the newest response. Example: two replies from one
                // camera leave one entry holding the second reply.
                var AccessURI = pminfo.GetONVIFAccessURI();
                if (AccessURI != null)
                {
                    if (!this.DetectOnvifList.ContainsKey(AccessURI))
                    {
                        this.DetectOnvifList.Add(AccessURI, pminfo);
                    }
                    else
                    {
                        this.DetectOnvifList[AccessURI] = pminfo;
                    }
                }
            }

        }
    }
}
