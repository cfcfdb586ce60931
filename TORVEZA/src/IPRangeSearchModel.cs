/*
 * Pings a list of target devices, then looks up each device that answered on its own task and
 * builds a DevSettingData for each one it identifies. Depending on DeviceDetectMode, a device is
 * looked up with the camera credentials and then the recorder credentials, probed over ONVIF, or
 * both, with ONVIF as the fallback. Identified devices are collected in _devDataDic by device Id,
 * and devices that fail go to ReTryDevList. When all tasks have finished, the results are copied
 * into DetectDeviceList and IPRangeSearchCompleted is raised. InitializeIPRangeSearchModel must
 * run before ProcessStart, because it supplies the credentials, the save path, the conversion
 * object and the NIC that the ONVIF probe needs.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

#region Lorvolin Additional using
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Discovery;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
#endregion

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
  /// <summary>
  /// IPアドレス範囲検索Model
  /// </summary>
  public class IPRangeSearchModel : ProcessBaseModel
  {
    #region Basic constructor

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public IPRangeSearchModel()
    {
      this.DetectDeviceList = new Hashtable();
      this._existsDevInfoList = new List<TargetDeviceInfo>();
      this._devDataDic = new ConcurrentDictionary<int, DevSettingData>();
      this.ReTryDevList = new ConcurrentQueue<TargetDeviceInfo>();
      this._pingCtrl = new PingControl();
      // Default hop limit, used until InitializeIPRangeSearchModel replaces it.
      this._segmentHopLimit = 3;
      this._camUser = string.Empty;
      this._camPass = string.Empty;
      this._recUser = string.Empty;
      this._recPass = string.Empty;

      // MaxResults is passed to ProbeSend, and OnvifDetectTime goes through TimeSpan.FromSeconds,
      // so the default 5 gives a five-second probe window.
      this.MaxResults = 1;
      this.OnvifDetectTime = 5;
      this.DetectOnvifList = new Hashtable();
      this._devDataDicOnvif = new ConcurrentDictionary<int, DevSettingData>();
    }

    #endregion

    #region Variant Definition

    /// <summary>
    /// Passed to PingDevicesTTL and stored at index HopLimit of each worker's parameter array.
    /// </summary>
    private int _segmentHopLimit;

    /// <summary>
    /// 既存装置情報リスト
    /// </summary>
    protected List<TargetDeviceInfo> _existsDevInfoList;

    /// <summary>
    /// Its PingTimeOut is set in InitializeIPRangeSearchModel; ProcessPing uses it for the whole
    /// device list.
    /// </summary>
    PingControl _pingCtrl;

    private string _camUser; // カメラユーザ
    private string _camPass; // カメラパスワード
    private string _recUser; // レコーダユーザ
    private string _recPass; // レコーダパスワード

    /// <summary>
    /// Null until InitializeIPRangeSearchModel sets it, and ProcessWorker calls it after every
    /// successful SetData send.
    /// </summary>
    private SetdataConversion _objSetdataConversion;
    /// <summary>
    /// Output folder handed to ThreadSetDataCgiSend; it gets a timestamp suffix in
    /// InitializeIPRangeSearchModel.
    /// </summary>
    private string _savePath = null;

    #endregion

    #region Public properties

    /// <summary>
    /// 検出装置リスト
    /// </summary>
    public Hashtable DetectDeviceList { get; private set; }

    /// <summary>
    ///  処理終了時のイベント
    /// </summary>
    public IPRangeSearchCompletedEventHandler IPRangeSearchCompleted;
    /// <summary>
    /// Invoked with no null check in both the lookup path and the ONVIF path, so it must be
    /// assigned before ProcessStart. It returns the DevSettingData to fill in and reports the
    /// device type and model number through the ref arguments.
    /// </summary>
    public IPRangeSearchModelIdentifyEventHandler IPRangeSearchModelIdentify;

    /// <summary>
    /// 処理終了時のイベントハンドラ
    /// </summary>
    public delegate void IPRangeSearchCompletedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 装置識別のイベントハンドラ
    /// </summary>
    public delegate DevSettingData IPRangeSearchModelIdentifyEventHandler(string modelName, string altName, ref int devType, ref int modelNo);

    /// <summary>
    /// 本装置設定値の管理(応答値)
    /// </summary>
    private ConcurrentDictionary<int, DevSettingData> _devDataDic { get; set; }

    /// <summary>
    /// 疎通確認に失敗した端末の情報リスト
    /// </summary>
    public ConcurrentQueue<TargetDeviceInfo> ReTryDevList { get; set; }

    /// <summary>
    /// Pingコールバックデリゲート
    /// </summary>
    public PingControl.DelegateCallbackPingExecute CallbackPingExecute { get; set; }

    /// <summary>
    /// 使用するNIC
    /// </summary>
    public UnicastIPAddressInformation NicIPAddressInfo { get; private set; }

    /// <summary>
    /// 装置検索モード
    /// </summary>
    public IDeviceDetectMode DeviceDetectMode { get; private set; }

    /// <summary>
    /// Onvifで検出した装置リスト
    /// </summary>
    public Hashtable DetectOnvifList { get; private set; }

    /// <summary>
    /// Onvif装置設定値の管理
    /// </summary>
    private ConcurrentDictionary<int, DevSettingData> _devDataDicOnvif { get; set; }

    #endregion

    #region Public method

    /// <summary>
    /// パス等の設定値を初期化する
    /// </summary>
    /// <param name="hopLimit"></param>
    public void InitializeIPRangeSearchModel(int hopLimit, int pingTimeOut, string camUser, string camPass, string recUser, string recPass, SetdataConversion objSetdata, string savePath, string nicIPAddress)
    {
      // Everything here must be set before ProcessStart; the workers read these fields but never
      // set them.
      _segmentHopLimit = hopLimit;
      _pingCtrl.PingTimeOut = pingTimeOut;
      _camUser = camUser;
      _camPass = camPass;
      _recUser = recUser;
      _recPass = recPass;
      _objSetdataConversion = objSetdata;
      DateTime dt = DateTime.Now;
      // Each initialization makes a new folder name: the localized word followed by
      // "_yyyyMMdd_HHmmss" of the current local time, so separate runs write to separate folders.
      this._savePath = System.IO.Path.Combine(savePath, SharedInstance.Wording.GetWord(13190001) + dt.ToString("_yyyyMMdd_HHmmss"));

      // If the address does not match an active local IPv4 address, NicIPAddressInfo keeps its old
      // value (null at first), and every ONVIF probe then returns 40001.
      this.SetNicInfo(nicIPAddress);
    }

    /// <summary>
    /// NIC情報の設定(Onvifで使用するNic選択用)
    /// </summary>
    /// <param name="nicIPAddress"></param>
    private void SetNicInfo(string nicIPAddress)
    {
      IPAddress ipAddr = null;
      // An address that does not parse returns at once and leaves NicIPAddressInfo unchanged.
      if (!IPAddress.TryParse(nicIPAddress, out ipAddr))
      {
        return; // IPの分解できなかったら処理しない
      }
      try
      {
        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
        {
          // Loopback interfaces and interfaces that are not up are skipped, so only live adapters
          // can be chosen for ONVIF.
          if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
          {
            continue;
          }

          if (ni.OperationalStatus != OperationalStatus.Up)
          {
            // 接続していない場合
            continue;
          }

          IPInterfaceProperties hostInfo = ni.GetIPProperties();
          if (hostInfo == null)
          {
            continue;
          }

          // Only IPv4 input is matched; an IPv6 address never sets NicIPAddressInfo.
          if (ipAddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
          {
            foreach (UnicastIPAddressInformation uc in hostInfo.UnicastAddresses)
            {
              // The first unicast entry equal to the given address wins, and the search stops
              // there.
              if (ipAddr.Equals(uc.Address))
              {
                NicIPAddressInfo = uc;
                return;
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Gives the slot order of the parameter array built by MakeMethodParam: device, callback,
    /// cancel token source, hop limit. Max is the slot count, 4.
    /// </summary>
    public enum eParmIPRangeProperty : int
    {
      /// <summary>
      /// 端末情報
      /// </summary>
      DeviceInfo = 0,

      /// <summary>
      /// 状態変化時のコールバック
      /// </summary>
      Callback = 1,

      /// <summary>
      /// 一斉キャンセルトークン
      /// </summary>
      CancelTokenSrc = 2,

      /// <summary>
      /// HopLimit
      /// </summary>
      HopLimit = 3,

      /// <summary>
      /// Max
      /// </summary>
      Max = 4,
    }

    /// <summary>
    /// BootP runs only the info lookup, Onvif runs only the ONVIF probe, and BootPAndOnvif probes
    /// over ONVIF only when the lookup returned nothing for the device.
    /// </summary>
    public enum IDeviceDetectMode : int
    {
      BootP = 0,
      BootPAndOnvif = 1,
      Onvif = 2
    }

    /// <summary>
    /// Seconds; StartOnvifSearch turns it into a TimeSpan for ProbeSend.
    /// </summary>
    public int OnvifDetectTime { get; set; }
    public int MaxResults { get; set; }


    /// <summary>
    /// IP範囲検索を実行する
    /// </summary>
    public async void ProcessStart(IDeviceDetectMode detectMode = IDeviceDetectMode.BootP)
    {
      // Set before any worker starts, because ProcessWorker reads it to choose the lookup and
      // ONVIF branches.
      DeviceDetectMode = detectMode;

      // Ping実行
      await Task.Run(() => this.ProcessPing());

      // Being async void, ProcessStart cannot be awaited by its caller; the only signal that it
      // has finished is IPRangeSearchCompleted.
      List<Task> taskList = new List<Task>();

      // Pingを通過したもののみBootP/Onvifで検索を行う
      foreach (TargetDeviceInfo devInfo in _existsDevInfoList)
      {
        // Each device gets its own parameter array, so workers never share a slot array.
        object[] threadParm = this.MakeMethodParam(devInfo, false);
        this.MakeMethodParamResolveUserAuth(devInfo);
        // One thread-pool task per reachable device; the ping task has already finished filling
        // _existsDevInfoList before this loop reads it.
        var task = Task.Run(() => this.ProcessWorkerMain(devInfo, threadParm));
        taskList.Add(task);
      }

      //全ての検索が終るまで待つ
      await WaitAllDeviceTasks(taskList);

      //全ての検索が終った後装置を登録する

      foreach (int i in _devDataDic.Keys)
      {
        // Keys are the device Id as a string, such as "7" for Id 7. An existing key is
        // overwritten, so a later run replaces the earlier entry.
        string key = i.ToString();
        if (DetectDeviceList.ContainsKey(key) == false)
        {
          DetectDeviceList.Add(key, _devDataDic[i]);
        }
        else
        {
          DetectDeviceList[key] = _devDataDic[i];
        }
      }
      // 処理終了時のイベント
      EventArgs e = new EventArgs();
      // Invoked with no null check, so a handler must be attached before ProcessStart.
      this.IPRangeSearchCompleted(this, e);
    }

    /// <summary>
    /// Ping実行する
    /// </summary>
    private void ProcessPing()
    {
      // Pings the whole base device list _devInfoList at once with the configured hop limit,
      // callback and cancel token, then sorts the devices by their Result.
      this._pingCtrl.PingDevicesTTL(this._devInfoList.ToArray(), this._segmentHopLimit, this.CallbackPingExecute, this._cancelTokenSrc);

      // Runs on a single task, so the plain List is never filled concurrently here. Devices that
      // did not answer go straight to ReTryDevList and get no worker.
      foreach (TargetDeviceInfo devInfo in this._devInfoList)
      {
        if (PingControl.IsSuccess(devInfo.Result) == true)
        {
          // 成功した場合、正常に取得
          this._existsDevInfoList.Add(devInfo);
        }
        else
        {
          this.ReTryDevList.Enqueue(devInfo);
        }
      }
    }

    #endregion

    #region proctected method

    /// <summary>
    ///  装置検索ONVIF開始
    /// </summary>
    /// <param name="remoteIpAddr"></param>
    /// <param name="outProbeMatchInfo"></param>
    /// <param name="devInfo"></param>
    /// <returns>
    /// 200 = 正常
    /// </returns>
    private int StartOnvifSearch(string remoteIpAddr, out ProbeMatchInfo outProbeMatchInfo, ref TargetDeviceInfo devInfo)
    {
      // Return codes: 200 when a match for this address was found, 40001 when no NIC was selected,
      // 2022 when the probe ended with no match for this address, and 2001 on an exception.
      int ret = 200;
      DiscoveryMgr discoveryMgr = new DiscoveryMgr();

      outProbeMatchInfo = null;

      try
      {
        // The handler must be attached before ProbeSend so that every match received during the
        // wait lands in DetectOnvifList.
        discoveryMgr.getProbeMatchEvent += discoveryMgr_getProbeMatchEvent;

        if (this.NicIPAddressInfo == null)
        {
          ret = 40001;
        }
        else
        {
          // Sends the probe toward remoteIpAddr through the chosen NIC, blocks until the matches
          // are in, then closes the manager.
          discoveryMgr.ProbeSend(this.NicIPAddressInfo, TimeSpan.FromSeconds(OnvifDetectTime), MaxResults, remoteIpAddr);
          discoveryMgr.WaitProbeMatch();
          discoveryMgr.Close(true);

          ret = 2022;
          // DetectOnvifList is shared by every worker task and written by the probe handler, so it
          // is read under the same SyncRoot lock.
          lock (DetectOnvifList.SyncRoot)
          foreach (Uri accessUri in DetectOnvifList.Keys)
          {
            IPAddress ipAddr;
            if ((IPAddress.TryParse(accessUri.Host.ToString(), out ipAddr)) && (ipAddr.ToString() == remoteIpAddr))
            {
              ProbeMatchInfo pminfo = (ProbeMatchInfo)DetectOnvifList[accessUri];
              // The match is analyzed before it is returned, so the caller can read Name, Hardware
              // and MacAddr from it.
              pminfo.AnalyzeProbeMatchInfo();
              ret = 200;
              outProbeMatchInfo = pminfo;
              break;
            }
          }
          return ret;
        }
      }
      catch (Exception ex)
      {
        SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Err,
                                    devInfo.ModelName, devInfo.IpAddress.ToString(), "IPアドレス範囲検索",
                                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                                    "エラー発生", ex.Message, ex.StackTrace);
        ret = 2001;
      }
      // Reached on the 40001 path and after an exception; the success and 2022 paths have already
      // returned after their own Close.
      discoveryMgr.Close(true);
      return ret;
    }

    /// <summary>
    /// Array to Dictionary 
    /// </summary>
    /// <param name="pminfo"></param>
    private void discoveryMgr_getProbeMatchEvent(ProbeMatchInfo pminfo)
    {
      // A null match or a match without an access URI is dropped. Entries are keyed by access URI,
      // so a repeat match for the same URI replaces the earlier one.
      if (pminfo != null)
      {
        //1:ProbeMatch
        //2:ONVIF_DEVICE_SERVICE_ACCESS_URI
        Uri accessUri = pminfo.GetONVIFAccessURI();
        if (accessUri != null)
        {
          lock (DetectOnvifList.SyncRoot)
          if (!DetectOnvifList.ContainsKey(accessUri))
          {
            DetectOnvifList.Add(accessUri, pminfo);
          }
          else
          {
            DetectOnvifList[accessUri] = pminfo;
          }
        }
      }
    }

    /// <summary>
    /// Onvifで応答のあった装置を解析し、情報を返す
    /// </summary>
    /// <param name="devInfo"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    private int VerifyOnvifDevice(ref TargetDeviceInfo devInfo, ref DeviceCtrl.DelegateCallbackChangedExecuteState callback, out DevSettingData devData)
    {
      int ret;
      ProbeMatchInfo pminfo = null;
      int PSDevType = -1;
      int PSModelNo = -1;
      devData = null;

      try
      {
        // Sets the result to the in-progress code before the probe. On a failed probe, this code
        // is replaced by the failure code wrapped with 28028.
        devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 28028);
        // ONVIF devices are always tried with the camera credentials, never with the recorder
        // credentials.
        devInfo.UserName = this._camUser;
        devInfo.Password = this._camPass;

        ret = this.StartOnvifSearch(devInfo.IpAddress.ToString(), out pminfo, ref devInfo);

        if ((ret == 200) && (pminfo != null))
        {
          // A URI without an explicit port is treated as port 80, the same default that is stored
          // in HTTP_PORT below.
          int checkPort = pminfo.GetONVIFAccessURI().Port;
          if (checkPort == 0)
          {
            checkPort = 80;
          }
          //AddaptiveHttps Onvifの場合、Https = TrueだったらOnvifに設定されたPort相違する場合はエラー
          if ((devInfo.Https == true) ||
             (devInfo.HttpPort != checkPort))
          {
            devInfo.Result = ret = DeviceCtrl.MakeDllRetCode(200, 5035);
            return ret;
          }

          // The type is forced to Onvif whatever the identify delegate reports; devData.ModelType
          // below follows this value.
          devInfo.DevType = (int)SystemAdmin.ModelRecorder.Onvif;
          string mac = ConvertMAC.ToString(pminfo.MacAddr, "-");

          //識別取得
          devData = this.IPRangeSearchModelIdentify(pminfo.Name, devInfo.AltName, ref PSDevType, ref PSModelNo);
          devData.ModelType = devInfo.DevType;
          PSDevType = devInfo.DevType;

          devData.SetItemValue(DevSettingData.DeviceProperty.DISCOVERY, true);
          devData.SetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, mac);
          devData.SetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, pminfo.Hardware);
          devData.SetItemValue(DevSettingData.DeviceProperty.MODEL, pminfo.Name);
          // The IP address stored is the URI host, and SCHEME holds the full service URI string.
          devData.SetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, pminfo.GetONVIFAccessURI().Host.ToString());
          devData.SetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, ConvertMAC.ToString(pminfo.MacAddr, "-"));
          devData.SetItemValue(DevSettingData.DeviceProperty.SCHEME, pminfo.GetONVIFAccessURI().ToString());

          if (pminfo.GetONVIFAccessURI().Port != 0)
          {
            devData.SetItemValue(DevSettingData.DeviceProperty.HTTP_PORT, pminfo.GetONVIFAccessURI().Port.ToString());
          }
          else
          {
            devData.SetItemValue(DevSettingData.DeviceProperty.HTTP_PORT, "80");
          }
          //認証情報の設定
          devData.SetItemValue(DevSettingData.DeviceProperty.USERNAME, devInfo.UserName);
          devData.SetItemValue(DevSettingData.DeviceProperty.PASSWORD, devInfo.Password);
          devData.HttpsState = devInfo.Https;
          devData.InfoIpAddress = new InfoIpAddr(); //通信で使用するIPアドレスを初期化
          devInfo.Onvif_ServiceUri = pminfo.GetONVIFAccessURI().ToString();
          devInfo.MacAddr = pminfo.MacAddr;
        }
        else
        {
          // The code from StartOnvifSearch (40001, 2022 or 2001) is wrapped with 28028, so
          // ProcessWorker sees a value other than success and queues the device for retry.
          ret = DeviceCtrl.MakeDllRetCode(ret, 28028);
          devInfo.Result = ret;
          return ret;
        }

        // Reuses the OnvifDeviceCtrl already attached to devData, or creates one and attaches it,
        // before sending.
        OnvifDeviceCtrl multiDevCtrl = (OnvifDeviceCtrl)devData.OnvifDeviceCtrl;
        if (multiDevCtrl == null)
        {
          multiDevCtrl = new OnvifDeviceCtrl();
          devData.OnvifDeviceCtrl = multiDevCtrl;
        }

        //コールバック設定
        multiDevCtrl.CallbackPointer += new OnvifDeviceCtrl.UpdateIconStatusDisplayCBType(this.UpdateIconStatusDisplayCallBack);

        // The SetDataSend code becomes the return value; ProcessWorker treats anything but
        // MakeDllRetCode(200, 0) as failure.
        ret = multiDevCtrl.SetDataSend(ref devInfo, ref devData);
      }
      catch (Exception ex)
      {
        SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Err,
                                    devInfo.ModelName, devInfo.IpAddress.ToString(), "IPアドレス範囲検索",
                                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                                    "エラー発生", ex.Message, ex.StackTrace);
        // Any exception ends the device as AbnormalEnd with code 2001/1, and that code is also
        // returned.
        devInfo.Result = ret = DeviceCtrl.MakeDllRetCode(2001, 1);
        devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.AbnormalEnd;
      }
      return ret;
    }

    public void UpdateIconStatusDisplayCallBack(TargetDeviceInfo devInfo)
    {

    }
    /// <summary>
    /// プロセスの動作を規定する
    /// </summary>
    /// <param name="threadParms">マルチスレッド用の引数</param>
    protected override void ProcessWorker(object[] threadParm)
    {
      //threadパラメータの設定
      TargetDeviceInfo devInfo = (TargetDeviceInfo)threadParm[0];

      // Slots 0 and 1 follow the layout built by MakeMethodParam; slots 2 and 3 are not read here.
      DeviceCtrl.DelegateCallbackChangedExecuteState callback = (DeviceCtrl.DelegateCallbackChangedExecuteState)threadParm[1];

      // GetInfoOutSeg takes an array, so the single device is wrapped, and its answer is read back
      // from index 0.
      TargetDeviceInfo[] discoveryNetwork = new TargetDeviceInfo[] { devInfo };
      int ret;
      // Stays false unless the info lookup returns data; the ONVIF and not-found branches below
      // depend on it.
      bool bDevFound = false;
      DevSettingData devData = null;
      try
      {
        if (DeviceDetectMode != IDeviceDetectMode.Onvif)
        {
          // Reports the start state to the UI callback before the lookup, which may block.
          devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 28028);
          callback(devInfo);

          DeviceCtrl.StGetInfoOutSeg[] getInfoOut = null;
          DeviceCtrl.StGetInfoOutSeg getInfo = null;
          //getInfo の取得 ※sem使うのでスレッド都度

          devInfo.DevType = (int)SystemAdmin.ModelRecorder.Cam;
          // Camera credentials are tried first. When slot 0 comes back null, the lookup is
          // repeated as a recorder with the recorder credentials, after the output array is reset.
          devInfo.UserName = this._camUser;
          devInfo.Password = this._camPass;
          DeviceCtrl.GetInfoOutSeg(discoveryNetwork, ref getInfoOut);
          getInfo = getInfoOut[0];
          if (getInfo == null)
          {
            //カメラで取れなかったらレコーダで取得試す
            getInfoOut = null;
            devInfo.DevType = (int)SystemAdmin.ModelRecorder.Rec;
            devInfo.UserName = this._recUser;
            devInfo.Password = this._recPass;
            DeviceCtrl.GetInfoOutSeg(discoveryNetwork, ref getInfoOut);
          }
          // Re-read after the possible recorder retry; a null here means neither credential set
          // got an answer.
          getInfo = getInfoOut[0];

          if (getInfo != null)
          {
            bDevFound = true;
            //識別
            devInfo.ModelName = getInfo.name;
            devInfo.AltName = getInfo.altname;
            devInfo.MacAddr = ConvertMAC.ToByteArry(getInfo.mac);
            devInfo.Version = getInfo.ver;
            devInfo.SerialNo = getInfo.serialNo;
            devInfo.Firmware = getInfo.firmware;
            devInfo.IsDbRegCamera = getInfo.isDbRegCamera;
            callback(devInfo);

            int PSDevType = -1;
            int PSModelNo = -1;

            // A lookup that answered with an empty name and no forbidden flag is queued for retry
            // and ends at once with 401 when unauth is set, or 5035 otherwise. This happens
            // without an ONVIF fallback, even in BootPAndOnvif mode.
            if ((getInfo.name.Length > 0) || (getInfo.forbidden == true))
            {
              devData = this.IPRangeSearchModelIdentify(getInfo.name, getInfo.altname, ref PSDevType, ref PSModelNo);
              devData.ModelType = devInfo.DevType;
              // PSDevType is replaced by the type whose credentials succeeded, Cam or Rec. The
              // recorder branch below therefore depends on which lookup answered, while PSModelNo
              // still comes from the identify delegate.
              PSDevType = devInfo.DevType;
              devData.AltName = getInfo.altname;
              devData.Firmware = getInfo.firmware;
              devData.IsDbRegCamera = getInfo.isDbRegCamera;
              devData.SetItemValue(DevSettingData.DeviceProperty.DISCOVERY, true);
              devData.SetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, getInfo.name);
              devData.SetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
              devData.SetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, getInfo.mac);
              devData.SetItemValue(DevSettingData.DeviceProperty.FIRMWARE, devInfo.Version);
              devData.SetItemValue(DevSettingData.DeviceProperty.SERIAL_NO, devInfo.SerialNo);
              devData.SetItemValue(DevSettingData.DeviceProperty.HTTP_PORT, devInfo.HttpPort.ToString());
              devData.SetItemValue(DevSettingData.DeviceProperty.USERNAME, devInfo.UserName);
              devData.SetItemValue(DevSettingData.DeviceProperty.PASSWORD, devInfo.Password);
              devData.HttpsState = devInfo.Https;
              devData.InfoIpAddress = new InfoIpAddr(); //通信で使用するIPアドレスを初期化

              // Each value is written to both the current and the before value, and its change
              // flag is cleared, so it becomes the baseline and not a pending change. The recorder
              // block below follows the same pattern.
              devData.SetItemValue(DevSettingData.DeviceProperty.CHANNEL_SELECT, 0);
              devData.SetItemBeforeValue(DevSettingData.DeviceProperty.CHANNEL_SELECT, 0);
              devData.ClearValueChangeFlag(DevSettingData.DeviceProperty.CHANNEL_SELECT);

              //レコーダの場合
              if (PSDevType == (int)SystemAdmin.ModelRecorder.Rec)
              {
                if ((DeviceInfoBasic.IsModelRecorderNx((SystemAdmin.ModelRecorder)PSModelNo)) ||
                          (DeviceInfoBasic.IsModelDecoder((SystemAdmin.ModelRecorder)PSModelNo)))
                {
                  devData.SetItemValue(DevSettingData.DeviceProperty.NETWORK_ADDRESS_1, "0.0.0.0");
                  devData.SetItemBeforeValue(DevSettingData.DeviceProperty.NETWORK_ADDRESS_1, "0.0.0.0");
                  devData.ClearValueChangeFlag(DevSettingData.DeviceProperty.NETWORK_ADDRESS_1);

                  devData.SetItemValue(DevSettingData.DeviceProperty.NETWORK_ADDRESS_2, "0.0.0.0");
                  devData.SetItemBeforeValue(DevSettingData.DeviceProperty.NETWORK_ADDRESS_2, "0.0.0.0");
                  devData.ClearValueChangeFlag(DevSettingData.DeviceProperty.NETWORK_ADDRESS_2);

                  devData.SetItemValue(DevSettingData.DeviceProperty.ETHERNET, (Int32)SystemAdmin.eEthernetSetting.Auto);
                  devData.SetItemBeforeValue(DevSettingData.DeviceProperty.ETHERNET, (Int32)SystemAdmin.eEthernetSetting.Auto);
                  devData.ClearValueChangeFlag(DevSettingData.DeviceProperty.ETHERNET);
                }
              }
              // IsTargetModelSetData reads this model number to decide whether the device is a
              // SetData target.
              devInfo.ModelNo = PSModelNo;
            }
            else
            {
              ReTryDevList.Enqueue(devInfo);//#5035
              if (getInfoOut[0].unauth)
              {
                devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 401);
              }
              else
              {
                devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 5035);
              }

              devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.AbnormalEnd;
              callback(devInfo);
              return;
            }

            // Runs synchronously on this task with devData, so devInfo.Result is already updated
            // when the next line checks it.
            DeviceCtrl.ThreadResolveUserAuthConfiguration(new object[] { devInfo, CallbackChangedExecuteState, _cancelTokenSrc, devData });

            // A failure here returns without queuing the device for retry, and devInfo keeps the
            // result set by the call.
            if (DeviceCtrl.IsSuccess(devInfo.Result) == false)
            {
              return;
            }

            //対象装置か判定
            if ((devData.UserAuthState != 1) &&
                IsTargetModelSetData(devInfo))
            {
              // The parameter array includes the timestamped _savePath, so the CGI output of this
              // run lands in that folder.
              DeviceCtrl.ThreadSetDataCgiSend(
                new object[] { devInfo, new DeviceCtrl.StGetInfo(), devData, false, CallbackChangedExecuteState, _cancelTokenSrc,
                this._savePath, null, null, null, null, null});

              if (DeviceCtrl.IsSuccess(devInfo.Result) == false)
              {
                ReTryDevList.Enqueue(devInfo);//#5035
                return;
              }

              //設定値の管理領域に格納
              try
              {
                // Converts the received values in devData, then saves SetDataBefore under the path
                // and file name that devData holds.
                this._objSetdataConversion.SetdataConversionProc(ref devData);
                //SetDataファイルの書き出しを行う
                DiffControl objDiff = new DiffControl();
                objDiff.SaveCGIFile(devData.SetDataBefore, devData.SaveFilePath, devData.SetDataFileName);
              }
              catch (Exception ex)
              {
                ReTryDevList.Enqueue(devInfo);//#5035
                SharedInstance.AppLog.Write(
                  AppLogCtrl.LogLevel.Err, devInfo.ModelName, devInfo.IpAddress.ToString(),
                  "IPアドレス範囲検索",
                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                  "SetDataレスポンスの解析・データ格納",
                  ex.Message, ex.StackTrace);
                // A conversion or save failure is reported as 2005/3021, and the device is also
                // queued for retry.
                devInfo.Result = DeviceCtrl.MakeDllRetCode(2005, 3021);
                devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.AbnormalEnd;
                callback(devInfo);
                return;
              }
            }
          }

          //カメラのパスワード変更後、レコーダを再起動可能な場合の、警告ダイアログの表示要否を判定する。
          if (!App.Controller.NeedShowAddPositionRefreshMsgBox)
          {
            bool isRequired = DeviceCtrl.IsPtzPositionRefreshRequired(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https);
            // devData is null when no device was identified, and then the restart flag counts as
            // false.
            bool isSchefuncRestartProcessing = devData == null ? false : devData.SchefuncRestartExistFlag;
            if (isRequired && !isSchefuncRestartProcessing)
            {
              App.Controller.NeedShowAddPositionRefreshMsgBox = true;
            }
          }
        }
        else
        {
          // In Onvif mode the lookup is skipped; bDevFound stays false, so the ONVIF branch always
          // runs. The code set here is replaced by VerifyOnvifDevice.
          bDevFound = false;
          ret = DeviceCtrl.MakeDllRetCode(200, 5035);
        }

        //----------------------- Onvif Device Detect
        if ((DeviceDetectMode != IDeviceDetectMode.BootP) && (!bDevFound))
        {
          // Anything other than MakeDllRetCode(200, 0) resets DevType to -1, queues the device for
          // retry and ends it as AbnormalEnd with the ONVIF code.
          ret = this.VerifyOnvifDevice(ref devInfo, ref callback, out devData);
          if (ret != DeviceCtrl.MakeDllRetCode(200, 0))
          {
            devInfo.DevType = -1;
            ReTryDevList.Enqueue(devInfo);//#5035
            devInfo.Result = ret;
            devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.AbnormalEnd;
            callback(devInfo);
            return;
          }
        }
        else if (!bDevFound)
        {
          // BootP mode with no lookup answer has no fallback: the device ends as AbnormalEnd with
          // 5035 and is queued for retry.
          devInfo.DevType = -1;
          ReTryDevList.Enqueue(devInfo);//#5035
          devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 5035);
          devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.AbnormalEnd;
          callback(devInfo);
          return;
        }

        // The first result for an Id is kept; a later worker with the same Id does not replace it,
        // and only the first registration sets COMMENT to 1.
        if (_devDataDic.ContainsKey(devInfo.Id) == false)
        {
          devData.SetItemValue(DevSettingData.DeviceProperty.COMMENT, 1);
          this._devDataDic.TryAdd(devInfo.Id, devData);
        }

        // A device registered with UserAuthState 1 reports 28044 and ends as AbnormalEnd. Any other
        // device reports success and ends as COMPLETED.
        if (devData.UserAuthState != 1)
        {
          devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 0);
          devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.COMPLETED;
        }
        else
        {
          devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 28044);
          devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.AbnormalEnd;
        }
        callback(devInfo);
      }

      catch (Exception ex)
      {
        // Any exception in the worker queues the device for retry and reports 2001/1 as
        // AbnormalEnd through the callback.
        ReTryDevList.Enqueue(devInfo);//#5035
        SharedInstance.AppLog.Write(
          AppLogCtrl.LogLevel.Err,
          devInfo.ModelName, devInfo.IpAddress.ToString(),
          "IPアドレス範囲検索",
          System.Reflection.MethodBase.GetCurrentMethod().Name,
          "エラー発生", ex.Message, ex.StackTrace);

        devInfo.Result = DeviceCtrl.MakeDllRetCode(2001, 1);
        devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.AbnormalEnd;
        callback(devInfo);
      }
    }

    /// <summary>
    /// 使用されるスレッドのパラメータを設定する
    /// </summary>
    /// <param name="devInfo">端末情報</param>
    /// <returns>設定値</returns>
    protected object[] MakeMethodParam(TargetDeviceInfo devInfo, bool OnvifSearch)
    {
      object[] result;

      // The slot order matches eParmIPRangeProperty: DeviceInfo 0, Callback 1, CancelTokenSrc 2,
      // HopLimit 3.
      result = new object[] { devInfo, CallbackChangedExecuteState, _cancelTokenSrc, _segmentHopLimit };

      return result;
    }

    /// <summary>
    /// 機器の認証を解除する
    /// </summary>
    /// <param name="devInfo"></param>
    /// <returns></returns>
    protected object[] MakeMethodParamResolveUserAuth(TargetDeviceInfo devInfo)
    {
      object[] result;

      // The first three slots match MakeMethodParam; the fourth, which holds devData when
      // ProcessWorker calls ThreadResolveUserAuthConfiguration, is left null here.
      result = new object[] { devInfo, CallbackChangedExecuteState, _cancelTokenSrc, null };

      return result;
    }

    /// <summary>
    /// 一括設定対象装置か判定する
    /// </summary>
    /// <param name="devInfo">対象装置情報</param>
    /// <returns>判定結果</returns>
    protected bool IsTargetModelSetData(TargetDeviceInfo devInfo)
    {
      // Recorders are always targets. A camera is excluded when NoTargetCamera or
      // IsModelCameraValueCam accepts its ModelNo, and any other DevType, such as Onvif or -1, is
      // never a target. For example, a Cam whose ModelNo NoTargetCamera flags returns false.
      bool result = true;
      DeviceInfoBasic info = ((DeviceInfoBasic)devInfo);
      switch (info.DevType)
      {
        case (int)SystemAdmin.ModelRecorder.Rec:
          break;
        case (int)SystemAdmin.ModelRecorder.Cam:
          //カメラの場合
          if (base.NoTargetCamera(info.ModelNo) == true)
          {
            result = false;
          }
          if (DeviceInfoBasic.IsModelCameraValueCam((SystemAdmin.ModelCamera)info.ModelNo))
          {
            result = false;
          }
          break;
        default:
          result = false;
          break;
      }

      if (result == false)
      {
        return false;
      }
      return true;
    }

    #endregion

  }
}
