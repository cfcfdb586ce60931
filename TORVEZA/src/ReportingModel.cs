/*
 * Runs a device-information report job. Each device that supports image capture gets a background
 * download task that writes captured JPEGs under the Image subfolder of the save path. Once every
 * task has finished, OutputReportFile builds a cover page, one settings page per camera channel,
 * and two device lists from the per-device settings, then writes Excel and/or XPS files through
 * ReportController. InitializeReportingModel must run before ProcessStart, because the worker
 * parameters, the settings lookup by device Id and every output path come from the fields it sets.
 * After the files are saved, the whole Image folder is deleted, either in OutputReportFile's
 * finally block or inside the XPS save callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using static Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.ReportTool;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
  /// <summary>
  /// 機器情報出力処理制御クラス
  /// </summary>
  public class ReportingModel : ProcessBaseModel
  {
    /// <summary>
    /// 単語ワードID
    /// </summary>
    public enum WordIds
    {
      /// <summary>
      /// Each member's value is a wording ID that is passed to SharedInstance.Wording.GetWord to
      /// get the label in the current language. Dummy is 0 and is not looked up anywhere in this
      /// class.
      /// </summary>
      Dummy = 0,
      IpAddr = 11130031,
      CameraTitle = 11210001,
      Model = 11140025,
      MacAddr = 11140026,
      SerialNo = 11130038,
      Version = 11130039,
      ConnectType = 11130053,
      ImgCaptureMode = 13100007,
      Stream1 = 11220001,
      Stream2 = 11220002,
      Stream3 = 11220003,
      Stream4 = 11220004,
      StreamSend = 11130054,
      Compression = 11130055,
      Resolution = 11130011,
      FrameRate = 13080007,
      BitRate = 11130056,
      TransmissionPriority = 13080005,
      TransmissionType = 11130057,
      Camera = 11130005,
      HTTP = 11130035,
      HTTPS = 11130036,
      H264 = 11130058,
      ReportList = 11130059,
      ReporOther = 11130007,
      H264BandwidthFreeInput = 11130060
    }

    /// <summary>
    /// コールバック処理定義(出力ファイル名)
    /// </summary>
    public delegate void DelegateCallbackOutputFile(int wordID);

    /// <summary>
    /// Only the XPS branch of OutputReportFile uses this context. It passes the context to
    /// AcWpfUtility.SendEventToUI together with the callback that saves the file and deletes the
    /// images.
    /// </summary>
    private SynchronizationContext _context;
    /// <summary>
    /// Goes into the ping slot of every worker's parameter array. It stays true until
    /// InitializeReportingModel sets the caller's choice.
    /// </summary>
    private bool _checkPing;
    /// <summary>
    /// Settings for each device, keyed by TargetDeviceInfo.Id. InitializeReportingModel stores the
    /// caller's dictionary reference, so entries the caller adds or changes before the report is
    /// built are the ones that get read.
    /// </summary>
    private Dictionary<int, DevSettingData> _devDataDic;
    /// <summary>
    /// Handed to ReportController as SaveDirPath. The Image folder for captured pictures is built
    /// inside it.
    /// </summary>
    private string _savePath;
    /// <summary>
    /// Root folder for captured JPEGs, handed to each worker as its output path. It stays empty
    /// until InitializeReportingModel derives it from the save path.
    /// </summary>
    private string _imagePath;

    // 画像作成用
    private ReportSettingDataClass _reportSettingData;
    /// <summary>
    /// Turns raw integer setting values into display text in both GetItemString overloads. It is
    /// shared with the caller once InitializeReportingModel sets it.
    /// </summary>
    private ItemWordCtrl _objItemWordCtrl;
    /// <summary>
    /// Kept in a field rather than a local so the XPS callback reads the configured controller when
    /// it runs. Whichever step deletes the images also sets this field back to null.
    /// </summary>
    private ReportController _reportCtrl;
    /// <summary>
    /// True means OutputReportFile's finally block does the cleanup. The XPS branch sets it to
    /// false to hand the deletion of images over to the save callback instead.
    /// </summary>
    private bool _isPostProcess;

    /// <summary>
    /// コールバック処理(出力ファイル名設定)
    /// </summary>
    public DelegateCallbackOutputFile CallbackOutputFile { get; set; }


    /// <summary>
    /// Gives every field a usable default so the object can exist before its inputs are known. The
    /// real values arrive through InitializeReportingModel.
    /// </summary>
    public ReportingModel()
    {
      _checkPing = true;
      _devDataDic = new Dictionary<int, DevSettingData>();
      _reportSettingData = new ReportSettingDataClass();
      _savePath = string.Empty;
      _imagePath = string.Empty;
      _objItemWordCtrl = new ItemWordCtrl();
      // This default context is replaced in InitializeReportingModel; the XPS save is sent through
      // whatever context is set there.
      _context = new SynchronizationContext();
      _isPostProcess = true;
    }

    /// <summary>
    /// 機器情報出力処理設定
    /// </summary>
    public void InitializeReportingModel(bool checkPing, Dictionary<int, DevSettingData> devDataDic, string savePath, ReportSettingDataClass reportSettingData, ItemWordCtrl objItemWordCtrl, SynchronizationContext context)
    {
      // Each value is stored as given. The dictionary, report settings, wording controller and
      // context stay shared with the caller; they are not copied.
      _checkPing = checkPing;
      _devDataDic = devDataDic;
      _savePath = savePath;
      _reportSettingData = reportSettingData;
      _objItemWordCtrl = objItemWordCtrl;
      _context = context;
      // Workers write captured images below this "Image" subfolder, and DeleteImateFile removes
      // the whole folder after the report is saved.
      _imagePath = System.IO.Path.Combine(savePath, "Image");
    }

    #region メインメソッド
    /// <summary>
    /// プロセス実行メイン処理
    /// </summary>
    public override async void ProcessStart()
    {
      // One task per supported device; unsupported devices are marked Skip and never get a task,
      // so WhenAll only waits for devices that actually download.
      List<System.Threading.Tasks.Task> threadList = new List<System.Threading.Tasks.Task>();

      // Every device in _devInfoList is visited once. For a supported device the parameter array
      // is built on the current thread before Task.Run, so the lambda captures a finished array.
      // Each foreach iteration declares its own devInfo, so every task keeps its own device.
      foreach (TargetDeviceInfo devInfo in _devInfoList)
      {
        // 機種未対応は処理をスキップ
        if (this.IsGetImageModel(devInfo.DevType, devInfo.ModelNo) == false)
        {
          // The state is set and reported right away because no worker exists for this device to
          // report a state later.
          devInfo.DeviceState = eProgressDeviceStates.Skip;
          // A skipped device is still reported with return value 200 and a success code, so it is
          // not counted as a failure.
          devInfo.Result = DeviceCtrl.MakeDllRetCode(200, (int)DllBaseError.SuccessProcess);   // 処理スキップのためRet=200とする
          CallbackChangedExecuteState(devInfo);
          continue;
        }

        object[] threadParm
        = this.MakeMethodParam(devInfo);

        // ProcessWorkerMain runs on a thread-pool thread with the device and its array. Its return
        // value is not read here; only the task is kept so WaitAllDeviceTasks can wait for it.
        var task = System.Threading.Tasks.Task.Run(() =>
        {
          return ProcessWorkerMain(devInfo, threadParm);
        });

        // ProcessStart is async void, so its caller cannot await it. The end of the job is
        // signalled only by CallbackEndProcess, which is called after the report step has
        // returned.
        threadList.Add(task);
      }

      // タスクの全終了を待機する
      await WaitAllDeviceTasks(threadList);


      // JPEGファイルを作成
      await System.Threading.Tasks.Task.Run(() =>
      {
        // Report building runs off the calling thread; only the XPS save is sent back through
        // _context.
        OutputReportFile();
      });

      // レポート作成スレッド終了
      CallbackEndProcess();
    }
    #endregion

    #region プロセス毎の実装
    /// <summary>
    /// プロセス実行プロセス処理
    /// </summary>
    protected override void ProcessWorker(object[] threadParm)
    {
      // Passes the whole array from MakeMethodParam to DeviceCtrl.ThreadLogDownloadSub unchanged.
      // That method therefore defines what each position in the array means.
      DeviceCtrl.ThreadLogDownloadSub(threadParm);
    }

    /// <summary>
    /// プロセス実行メソッドパラメータ作成
    /// </summary>
    protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
    {
      // The worker reads this array by position, so entries must not be reordered or removed,
      // including the unused flags.
      object[] param =
      {
        devInfo,                            // 機器情報
        _imagePath,                         // 出力パス
        new DevSettingData(),               // デバイス設定情報
        this.CallbackChangedExecuteState,   // 処理結果更新処理
        _checkPing,                         // Ping送出可
        false,                              // 実装なし
        false,                              // 実装なし
        true,                               // 実装なし
        false,                              // 実装なし
        _cancelTokenSrc,                    // キャンセル可能オブジェクト
        true                                // バックグラウンド実行
      };

      // A new array, with a new DevSettingData instance, is built for every device, so no two
      // workers share that settings object.
      return param;
    }
    #endregion


    /// <summary>
    /// レポートの出力
    /// </summary>
    private void OutputReportFile()
    {
      // ワード設定
      string wording_IpAddress = SharedInstance.Wording.GetWord((int)WordIds.IpAddr);
      // All labels are looked up once, before the device loop, so every page and both lists use
      // the same text for the current language.
      string wording_CameraTitle = SharedInstance.Wording.GetWord((int)WordIds.CameraTitle);
      string wording_Model = SharedInstance.Wording.GetWord((int)WordIds.Model);
      string wording_MacAddress = SharedInstance.Wording.GetWord((int)WordIds.MacAddr);
      string wording_SerialNumber = SharedInstance.Wording.GetWord((int)WordIds.SerialNo);
      string wording_FirmwareVersion = SharedInstance.Wording.GetWord((int)WordIds.Version);
      string wording_ConnectType = SharedInstance.Wording.GetWord((int)WordIds.ConnectType);
      string wording_ImgCaptureMode = SharedInstance.Wording.GetWord((int)WordIds.ImgCaptureMode);
      string wording_Stream1 = SharedInstance.Wording.GetWord((int)WordIds.Stream1);
      string wording_Stream2 = SharedInstance.Wording.GetWord((int)WordIds.Stream2);
      string wording_Stream3 = SharedInstance.Wording.GetWord((int)WordIds.Stream3);
      string wording_Stream4 = SharedInstance.Wording.GetWord((int)WordIds.Stream4);
      string wording_StreamSend = SharedInstance.Wording.GetWord((int)WordIds.StreamSend);
      string wording_Compression = SharedInstance.Wording.GetWord((int)WordIds.Compression);
      string wording_Resolution = SharedInstance.Wording.GetWord((int)WordIds.Resolution);
      string wording_FrameRate = SharedInstance.Wording.GetWord((int)WordIds.FrameRate);
      string wording_BitRate = SharedInstance.Wording.GetWord((int)WordIds.BitRate);
      string wording_TransmissionPriority = SharedInstance.Wording.GetWord((int)WordIds.TransmissionPriority);
      string wording_TransmissionType = SharedInstance.Wording.GetWord((int)WordIds.TransmissionType);
      string wording_Camera = SharedInstance.Wording.GetWord((int)WordIds.Camera);
      string wording_HTTP = SharedInstance.Wording.GetWord((int)WordIds.HTTP);
      string wording_HTTPS = SharedInstance.Wording.GetWord((int)WordIds.HTTPS);
      string wording_H264BandwidthFreeInput = SharedInstance.Wording.GetWord((int)WordIds.H264BandwidthFreeInput);

      // ヘッダー背景色
      Color colCell = (Color)ColorConverter.ConvertFromString(_reportSettingData.BackColor);

      // カメラ画像(穴埋め用)
      string imgPathNoImage = System.IO.Path.Combine(SharedInstance.DataPath, "Report_NoImage.jpg");

      // 機器画像(暗号化設定時)
      string imgPathEncrypt = string.Empty;

      // Picks the notice image for encrypted devices by UI language. Any language not listed here,
      // including English, uses the _en file. The chosen path is not checked for existence at this
      // point.
      switch (SharedInstance.Language)
      {
        case LanguageType.Japanese:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_ja.jpg");
          break;
        case LanguageType.Chinese:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_zh.jpg");
          break;
        case LanguageType.Italian:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_it.jpg");
          break;
        case LanguageType.French:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_fr.jpg");
          break;
        case LanguageType.German:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_de.jpg");
          break;
        case LanguageType.Spanish:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_es.jpg");
          break;
        case LanguageType.Russian:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_ru.jpg");
          break;
        case LanguageType.Portuguese:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_pt.jpg");
          break;
        default:
          imgPathEncrypt = System.IO.Path.Combine(SharedInstance.DataPath, "Report_Encrypt_en.jpg");
          break;
      }

      //------------------
      // 作成依頼書の作成
      //------------------
      ReportFrontPageInfo reportFrontPageInfo = new ReportFrontPageInfo();
      // Only the value 1 turns the date on; any other value leaves Date unset. The "G" format
      // follows the current culture.
      if (_reportSettingData.DayDisp == 1)
      {
        reportFrontPageInfo.Date = DateTime.Now.ToString("G");
      }
      // The front-page fields are filled even when MakeCover is off; in that case the object built
      // here is discarded a few lines below.
      reportFrontPageInfo.Title = _reportSettingData.ReportTitle;
      reportFrontPageInfo.SiteName = _reportSettingData.SiteName;
      reportFrontPageInfo.Recipient = _reportSettingData.Recipient;
      reportFrontPageInfo.Installer = _reportSettingData.Installer;
      reportFrontPageInfo.Approval = _reportSettingData.Approval;

      // A null FrontPageInfo tells the report controller to leave out the cover page.
      if (_reportSettingData.MakeCover == false)
      {
        reportFrontPageInfo = null;
      }

      //------------------
      // 機器情報の作成
      //------------------
      Dictionary<int, ReportCameraSettingInfo> cameraSettingInfoList = new Dictionary<int, ReportCameraSettingInfo>();
      // Two lists are built side by side. Cameras that get settings pages go into
      // deviceInfoCamera, and every other device goes into deviceInfoOther; both lists use the
      // same five column headers.
      ReportDeviceInfo deviceInfoCamera = new ReportDeviceInfo();
      // The title is the camera word directly followed by the list word and a colon, with no space
      // in between, in the form "<camera><list>:".
      deviceInfoCamera.Title = string.Format("{0}{1}:", SharedInstance.Wording.GetWord((int)WordIds.Camera), SharedInstance.Wording.GetWord((int)WordIds.ReportList));
      int column = 0;
      // The columns are numbered 0 to 4 by post-increment: IP address, model, serial number,
      // firmware version and MAC address. The row values added later follow the same order.
      deviceInfoCamera.ItemTitleList.Add(new ReportColumnData((column++), wording_IpAddress, true, true));
      deviceInfoCamera.ItemTitleList.Add(new ReportColumnData((column++), wording_Model, true, true));
      deviceInfoCamera.ItemTitleList.Add(new ReportColumnData((column++), wording_SerialNumber, true, true));
      deviceInfoCamera.ItemTitleList.Add(new ReportColumnData((column++), wording_FirmwareVersion, true, true));
      deviceInfoCamera.ItemTitleList.Add(new ReportColumnData((column++), wording_MacAddress, true, true));
      ReportDeviceInfo deviceInfoOther = new ReportDeviceInfo();
      deviceInfoOther.Title = string.Format("{0}:", SharedInstance.Wording.GetWord((int)WordIds.ReporOther));
      // column is reset here so the other-device headers get the same indexes 0 to 4 as the camera
      // headers.
      column = 0;
      deviceInfoOther.ItemTitleList.Add(new ReportColumnData((column++), wording_IpAddress, true, true));
      deviceInfoOther.ItemTitleList.Add(new ReportColumnData((column++), wording_Model, true, true));
      deviceInfoOther.ItemTitleList.Add(new ReportColumnData((column++), wording_SerialNumber, true, true));
      deviceInfoOther.ItemTitleList.Add(new ReportColumnData((column++), wording_FirmwareVersion, true, true));
      deviceInfoOther.ItemTitleList.Add(new ReportColumnData((column++), wording_MacAddress, true, true));

      // startNo serves as two counters: the page key in cameraSettingInfoList and the row key in
      // whichever device list the device joins. It is reassigned from the matching Count before
      // each use.
      int startNo = 0;
      // baseNo is the current row number within a page. Each stream block restarts it at 5 or 13
      // and then steps down one row per setting.
      int baseNo = 0;
      // ipAddr is a shared scratch object reused for IP, protocol and fixed-rate reads; each read
      // overwrites the previous value.
      object ipAddr = null;
      // Holds each cell value just before it is added. Every value cell in the filled blocks
      // assigns it first, so nothing carries over from the previous device.
      string strItemData = string.Empty;
      // Devices are processed in _devInfoList order, which sets both the page order and the row
      // order of the lists. Devices that ProcessStart skipped are still listed here, because this
      // loop checks device types and models on its own.
      foreach (TargetDeviceInfo deviceInfo in _devInfoList)
      {
        // カメラファイルが作成可能な機種であるかを判断
        bool addFlag = false;
        // Only cameras get a settings page; encoders and the two excluded models fall through to
        // the "other" list.
        if (deviceInfo.DevType == (int)DevType.Camera)
        {
          // addFlag starts true for any camera, and each following model check can only clear it.
          addFlag = true;

          // ■■■未対応機種■■■
          if (deviceInfo.ModelNo == (int)ModelCamera.MODEL_WJ_NX400)      // WJ-NX400
          { addFlag = false; }
          if (deviceInfo.ModelNo == (int)ModelCamera.MODEL_VP_H3262M1)    // VP-H3262/M1
          { addFlag = false; }
          if (DeviceInfoBasic.IsModelEncoder((ModelCamera)deviceInfo.ModelNo))
          { addFlag = false; }
        }
        else
        {
          addFlag = false;
        }

        // カメラ設定情報
        if (addFlag)
        {
          // One ReportCameraSettingInfo is one report page. The single-channel branch fills this
          // instance, while the multi-channel branch replaces it with a new object for each
          // channel.
          ReportCameraSettingInfo cameraSettingInfo = new ReportCameraSettingInfo();

          //基本情報
          startNo = cameraSettingInfoList.Count;

          // Every listed camera must have an entry in _devDataDic; a missing Id throws
          // KeyNotFoundException and stops the whole report.
          DevSettingData devData = _devDataDic[deviceInfo.Id];

          /// カメラのチャネル数が１の時とそれ以外で設定内容に違いを持たせる ///
          bool multiChFlag = false;

          // A ChannelNum of 0 or 1 produces a single page; only 2 or more produces one page per
          // channel.
          if (1 < devData.ChannelNum)
          {
            multiChFlag = true;
          }

          // Worked layout: rows 5 to 11 hold stream 1 in columns 0/1 and stream 3 in columns 2/3.
          // Rows 13 to 19 hold stream 2 and stream 4. Row 12 stays empty between the two blocks,
          // and each block has seven rows, from stream type down to transmission type.
          if (multiChFlag == false)
          {
            // Cells are (row, column): rows 0-3 hold basic info in columns 0/1 and 2/3, and row 4
            // stays empty as a gap.
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 0, wording_IpAddress, colCell));
            // The IP text is converted to an integer and back, the same way as for the list rows
            // and the image path, so all three show the address in one form.
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 1, ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress))));
            // The value read for IP_ADD fills the row labelled with the camera-title word. The
            // (string) cast requires the property to give a string or null.
            devData.GetItemValue(DeviceProperty.IP_ADD, ref ipAddr);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 0, wording_CameraTitle));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 1, (string)ipAddr));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 0, wording_Model, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 1, deviceInfo.ModelName));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 0, wording_MacAddress));
            // The MAC address uses '-' between its parts, the same format the list rows use.
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 1, ConvertMAC.ToString(deviceInfo.MacAddr, "-")));

            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 2, wording_SerialNumber, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 3, deviceInfo.SerialNo));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 2, wording_FirmwareVersion));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 3, deviceInfo.Version));
            // CONNECT_PROTOCORL is read into the shared ipAddr object and joined to the HTTP or
            // HTTPS word chosen by deviceInfo.Https, giving text of the form "<HTTP
            // word>/<value>".
            devData.GetItemValue(DeviceProperty.CONNECT_PROTOCORL, ref ipAddr);

            if (deviceInfo.Https == false)
            {
              strItemData = string.Format("{0}/{1}", wording_HTTP, (string)ipAddr);
            }
            else
            {
              strItemData = string.Format("{0}/{1}", wording_HTTPS, (string)ipAddr);
            }

            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 2, wording_ConnectType, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 3, strItemData));
            // The capture mode goes through GetItemString, so the property must give null or a
            // boxed int, and a missing value leaves the cell empty.
            strItemData = GetItemString(devData, DeviceProperty.ImgCaptureMode);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 2, wording_ImgCaptureMode));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 3, strItemData));

            // ストリーム1
            baseNo = 5;
            // Each stream row value comes from GetItemString. A property with no value gives an
            // empty cell rather than an error.
            strItemData = GetItemString(devData, DeviceProperty.DepthStreamType);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Stream1, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            // The compression row uses ReportingOutputEncodingFormat with the stream number
            // instead of GetItemString, because that method applies the codec, extension-key and
            // H.265 rules.
            strItemData = ReportingOutputEncodingFormat(1, devData, deviceInfo.ModelNo);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Compression));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.DepthCompression);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Resolution, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.DepthResolution);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_FrameRate));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.DepthFps);
            // An empty result means the rate is in fixed mode, so the fixed value is shown with
            // the bandwidth suffix instead; if that value is also empty, no value cell is added
            // for this row.
            if (string.IsNullOrEmpty(strItemData))
            {
              devData.GetItemValue(DeviceProperty.DEPTH_FPS_FIXED, ref ipAddr);
              if (!string.IsNullOrEmpty((string)ipAddr))
              {
                cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, (string)ipAddr + SharedInstance.Wording.GetWord((int)WordIds.H264BandwidthFreeInput)));
              }
            }
            else
            {
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));
            }

            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_BitRate, colCell));
            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.DepthLimitBitRate);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionPriority));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.DepthBitRatePriority);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionType, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));
            // ストリーム2
            baseNo = 13;
            // Stream 2 repeats the stream 1 pattern with the Ir properties in rows 13 to 19 of
            // columns 0/1. Its fixed-rate fallback reads IR_FPS_FIXED.
            strItemData = GetItemString(devData, DeviceProperty.IrStreamType);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Stream2, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = ReportingOutputEncodingFormat(2, devData, deviceInfo.ModelNo);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Compression));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.IrCompression);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Resolution, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.IrResolution);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_FrameRate));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.IrFps);
            if (string.IsNullOrEmpty(strItemData))
            {
              devData.GetItemValue(DeviceProperty.IR_FPS_FIXED, ref ipAddr);
              if (!string.IsNullOrEmpty((string)ipAddr))
              {
                cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, (string)ipAddr + SharedInstance.Wording.GetWord((int)WordIds.H264BandwidthFreeInput)));
              }
            }
            else
            {
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));
            }

            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_BitRate, colCell));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.IrLimitBitRate);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionPriority));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.IrBitRatePriority);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionType, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

            // ストリーム3
            baseNo = 5;
            // Stream 3 uses the Cm properties in rows 5 to 11 of columns 2/3, with CM_FPS_FIXED as
            // its fixed-rate fallback.
            strItemData = GetItemString(devData, DeviceProperty.CmStreamType);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Stream3, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = ReportingOutputEncodingFormat(3, devData, deviceInfo.ModelNo);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Compression));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.CmCompression);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Resolution, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.CmResolution);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_FrameRate));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.CmFps);
            if (string.IsNullOrEmpty(strItemData))
            {
              devData.GetItemValue(DeviceProperty.CM_FPS_FIXED, ref ipAddr);
              if (!string.IsNullOrEmpty((string)ipAddr))
              {
                cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, (string)ipAddr + SharedInstance.Wording.GetWord((int)WordIds.H264BandwidthFreeInput)));
              }
            }
            else
            {
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));
            }

            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_BitRate, colCell));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.CmLimitBitRate);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionPriority));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.CmBitRatePriority);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionType, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            // ストリーム4
            baseNo = 13;
            // Stream 4 uses the SubJpeg properties in rows 13 to 19 of columns 2/3, with
            // SUBJPEG_FPS_FIXED as its fixed-rate fallback.
            strItemData = GetItemString(devData, DeviceProperty.SubJpegType);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Stream4, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = ReportingOutputEncodingFormat(4, devData, deviceInfo.ModelNo);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Compression));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.SubJpegCompression);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Resolution, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.SubJpegResolution);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_FrameRate));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.SubJpegFps);

            if (string.IsNullOrEmpty(strItemData))
            {
              devData.GetItemValue(DeviceProperty.SUBJPEG_FPS_FIXED, ref ipAddr);
              if (!string.IsNullOrEmpty((string)ipAddr))
              {
                cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, (string)ipAddr + SharedInstance.Wording.GetWord((int)WordIds.H264BandwidthFreeInput)));
              }
            }
            else
            {
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));
            }

            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_BitRate, colCell));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.SubJpegLimitBitRate);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionPriority));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            baseNo++;
            strItemData = GetItemString(devData, DeviceProperty.SubJpegBitRatePriority);
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionType, colCell));
            cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

            // 画像ファイル パス先の作成(機器IPのフォルダにImageが格納されている)
            string strFolderPath = string.Format("{0}_{1}_v{2}", deviceInfo.ModelName, ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress)), deviceInfo.Version);
            // The capture is looked up as Image/<model>_<ip>_v<version>/<model>_<ip>.jpg. The
            // folder name carries the firmware version, but the file name does not.
            string strFileName = string.Format("{0}_{1}.jpg", deviceInfo.ModelName, ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress)));

            string fileName = string.Empty;

            // パスの作成に失敗した場合は空のままとする
            try
            {
              // Path.Combine throws on invalid path characters; fileName then stays empty,
              // File.Exists returns false and the placeholder image is used.
              fileName = System.IO.Path.Combine(_imagePath, strFolderPath, strFileName);
            }
            catch
            {
            }

            // 格納されていない場合は穴埋め用画像を設定する
            if (System.IO.File.Exists(fileName))
            {
              // An encrypted device shows the language-specific notice image instead of its
              // capture, and only when a capture file exists.
              if (deviceInfo.EncryptState == (int)DeviceInfoBasic.eEncryptState.On)
              {
                cameraSettingInfo.ImagePath = imgPathEncrypt;
              }
              else
              {
                cameraSettingInfo.ImagePath = fileName;
              }
            }
            else
            {
              // A missing capture gives the placeholder image whether or not the device is
              // encrypted.
              cameraSettingInfo.ImagePath = imgPathNoImage;
            }

            // The key is the count before the add, so keys run 0, 1, 2 … in page order across all
            // devices and channels.
            cameraSettingInfoList.Add(startNo, cameraSettingInfo);
          }
          else    // マルチチャネルモデル
          {
            object hasHttps = null;
            // The value read into hasHttps is not used after this call.
            devData.GetItemValue(DeviceProperty.MODEL_NAME, ref hasHttps);

            // Channels run from 1 up to ChannelNum inclusive, and each channel adds one page. For
            // example, ChannelNum 3 adds three consecutive pages for this device.
            for (int chNoInd = 1; chNoInd <= devData.ChannelNum; chNoInd++)
            {
              // Channel 1 is read from the common properties; channel N (N ≥ 2) uses per-channel
              // index N - 2, so channel 2 maps to 0 and channel 3 to 1.
              int ch = chNoInd - 2;   // 1chは共通設定に保存されている

              // The variable from the single-channel path is reassigned to a new object, so pages
              // already stored in the dictionary are not changed by later channels.
              cameraSettingInfo = new ReportCameraSettingInfo();

              //基本情報
              startNo = cameraSettingInfoList.Count;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 0, wording_IpAddress, colCell));
              // Rows 0 to 3 are filled as on a single-channel page; only the model cell differs.
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 1, ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress))));
              devData.GetItemValue(DeviceProperty.IP_ADD, ref ipAddr);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 0, wording_CameraTitle));

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 1, (string)ipAddr));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 0, wording_Model, colCell));

              // The model cell gets the channel appended, for example "<model>[<camera word>3]"
              // for channel 3.
              string strModel = string.Format("{0}[{1}{2}]", deviceInfo.ModelName, wording_Camera, chNoInd);

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 1, strModel));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 0, wording_MacAddress));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 1, ConvertMAC.ToString(deviceInfo.MacAddr, "-")));

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 2, wording_SerialNumber, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(0, 3, deviceInfo.SerialNo));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 2, wording_FirmwareVersion));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(1, 3, deviceInfo.Version));
              devData.GetItemValue(DeviceProperty.CONNECT_PROTOCORL, ref ipAddr);

              if (deviceInfo.Https == false)
              {
                // Here ipAddr is formatted without a cast. string.Format writes a null argument as
                // empty text, so a missing protocol leaves nothing after the slash.
                strItemData
                = string.Format("{0}/{1}", wording_HTTP, ipAddr);
              }
              else
              {
                strItemData
                = string.Format("{0}/{1}", wording_HTTPS, ipAddr);
              }

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 2, wording_ConnectType, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(2, 3, strItemData));
              strItemData = GetItemString(devData, DeviceProperty.ImgCaptureMode);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 2, wording_ImgCaptureMode));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(3, 3, strItemData));

              // ストリーム1
              baseNo = 5;

              // On channel 1, ch is -1 and is not used, because the common property is read
              // instead.
              if (chNoInd == 1)
              {
                strItemData = GetItemString(devData, DeviceProperty.DepthStreamType);
              }
              else
              {
                // For example, on channel 3 ch is 1, so DepthStreamTypeCh is read at index 1
                // through the channel overload of GetItemString.
                strItemData = GetItemString(devData, DevicePropertyCh.DepthStreamTypeCh, ch);
              }

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Stream1, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));


              baseNo++;
              // Compression and the remaining stream rows are read from the common properties for
              // every channel; only the stream type row uses the per-channel value.
              strItemData = ReportingOutputEncodingFormat(1, devData, deviceInfo.ModelNo);

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Compression));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.DepthCompression);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Resolution, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.DepthResolution);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_FrameRate));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.DepthFps);
              if (string.IsNullOrEmpty(strItemData))
              {
                devData.GetItemValue(DeviceProperty.DEPTH_FPS_FIXED, ref ipAddr);
                if (!string.IsNullOrEmpty((string)ipAddr))
                {
                  cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, (string)ipAddr + SharedInstance.Wording.GetWord((int)WordIds.H264BandwidthFreeInput)));
                }
              }
              else
              {
                cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));
              }

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_BitRate, colCell));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.DepthLimitBitRate);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionPriority));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.DepthBitRatePriority);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionType, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              // ストリーム2
              baseNo = 13;

              if (chNoInd == 1)
              {
                strItemData = GetItemString(devData, DeviceProperty.IrStreamType);
              }
              else
              {
                strItemData = GetItemString(devData, DevicePropertyCh.IrStreamTypeCh, ch);
              }

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Stream2, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = ReportingOutputEncodingFormat(2, devData, deviceInfo.ModelNo);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Compression));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.IrCompression);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_Resolution, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.IrResolution);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_FrameRate));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.IrFps);
              if (string.IsNullOrEmpty(strItemData))
              {
                devData.GetItemValue(DeviceProperty.IR_FPS_FIXED, ref ipAddr);
                if (!string.IsNullOrEmpty((string)ipAddr))
                {
                  cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, (string)ipAddr + SharedInstance.Wording.GetWord((int)WordIds.H264BandwidthFreeInput)));
                }
              }
              else
              {
                cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));
              }

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_BitRate, colCell));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.IrLimitBitRate);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionPriority));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              baseNo++;
              strItemData = GetItemString(devData, DeviceProperty.IrBitRatePriority);
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 0, wording_TransmissionType, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 1, strItemData));

              // ストリーム3
              baseNo = 5;
              {
                // Multi-channel pages keep the stream 3 and 4 labels but leave every value empty,
                // so the layout matches single-channel pages.
                strItemData = string.Empty;
              }
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Stream3, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Compression));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Resolution, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_FrameRate));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;

              // On these empty blocks the bit-rate row always gets both its label and an empty
              // value cell, unlike the filled blocks, where the fixed-rate fallback can leave the
              // value cell out.
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_BitRate, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionPriority));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionType, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              // ストリーム4
              baseNo = 13;
              {
                strItemData = string.Empty;
              }
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Stream4, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Compression));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_Resolution, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_FrameRate));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;

              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_BitRate, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionPriority));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;
              strItemData = string.Empty;
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 2, wording_TransmissionType, colCell));
              cameraSettingInfo.SettingInfoList.Add(new ReportCellData(baseNo, 3, strItemData));

              baseNo++;

              // 画像ファイル パス先の作成(機器IPのフォルダにImageが格納されている)
              string strFolderPath = string.Format("{0}_{1}_v{2}", deviceInfo.ModelName, ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress)), deviceInfo.Version);
              // Per-channel captures are named with "_Ch<n>_" and sit in the same device folder as
              // single-channel ones.
              string strFileName = string.Format("{0}_Ch{1}_{2}.jpg", deviceInfo.ModelName, chNoInd, ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress)));

              string fileName = string.Empty;

              // パスの作成に失敗した場合は空のままとする
              try
              {
                fileName = System.IO.Path.Combine(_imagePath, strFolderPath, strFileName);
              }
              catch
              {
              }

              // 格納されていない場合は穴埋め用画像を設定する
              if (System.IO.File.Exists(fileName))
              {
                // Encryption is judged per device, so every channel page of an encrypted device
                // shows the notice image whenever that channel's own capture file exists.
                if (deviceInfo.EncryptState == (int)DeviceInfoBasic.eEncryptState.On)
                {
                  cameraSettingInfo.ImagePath = imgPathEncrypt;
                }
                else
                {
                  cameraSettingInfo.ImagePath = fileName;
                }
              }
              else
              {
                cameraSettingInfo.ImagePath = imgPathNoImage;
              }

              // Keys continue from the pages already stored, so a device's channel pages follow
              // each other directly, after all pages of earlier devices.
              cameraSettingInfoList.Add(startNo, cameraSettingInfo);
            }
          }

          // The list row index is taken before the add, so rows are numbered 0, 1, 2 … within each
          // list.
          startNo = deviceInfoCamera.ItemInfoList.Count;
          // Each reported camera adds exactly one list row, whatever its channel count.
          List<ReportColumnData> itemDataList = new List<ReportColumnData>();

          // 背景色
          Color colData = Colors.White;
          // Even rows (0, 2, 4 …) get the header colour and odd rows stay white, giving
          // alternating stripes; the camera list and the other-device list count separately.
          if ((startNo % 2) == 0)
          {
            // colCell comes from BackColor through ColorConverter.ConvertFromString, which throws
            // for text it cannot read as a colour, so BackColor must hold a valid WPF colour
            // string. The same colour marks header cells on pages and the even rows in both lists.
            colData = colCell;
          }

          column = 0;
          // The five values follow header columns 0 to 4 and all share this row's colour.
          itemDataList.Add(new ReportColumnData((column++), ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress)), colData));
          itemDataList.Add(new ReportColumnData((column++), deviceInfo.ModelName, colData));
          itemDataList.Add(new ReportColumnData((column++), deviceInfo.SerialNo, colData));
          itemDataList.Add(new ReportColumnData((column++), deviceInfo.Version, colData));
          itemDataList.Add(new ReportColumnData((column++), ConvertMAC.ToString(deviceInfo.MacAddr, "-"), colData));
          deviceInfoCamera.ItemInfoList.Add(startNo, itemDataList);
        }
        else
        {
          // Non-camera devices, the excluded camera models and encoders all land here, with the
          // same five columns as the camera rows.
          startNo = deviceInfoOther.ItemInfoList.Count;
          List<ReportColumnData> itemDataList = new List<ReportColumnData>();

          // 背景色
          Color colData = Colors.White;
          if ((startNo % 2) == 0)
          {
            colData = colCell;
          }

          column = 0;
          itemDataList.Add(new ReportColumnData((column++), ConvertIp.ToString(ConvertIp.ToInt(deviceInfo.IpAddress)), colData));
          itemDataList.Add(new ReportColumnData((column++), deviceInfo.ModelName, colData));
          itemDataList.Add(new ReportColumnData((column++), deviceInfo.SerialNo, colData));
          itemDataList.Add(new ReportColumnData((column++), deviceInfo.Version, colData));
          itemDataList.Add(new ReportColumnData((column++), ConvertMAC.ToString(deviceInfo.MacAddr, "-"), colData));
          deviceInfoOther.ItemInfoList.Add(startNo, itemDataList);
        }
      }

      // A new controller is made for each report. All page and list data is handed over before any
      // save, and the Excel and XPS outputs both read this same data.
      _reportCtrl = new ReportController();
      _reportCtrl.SaveDirPath = _savePath;
      // When MakeCover is off, the null set earlier is passed through here unchanged.
      _reportCtrl.FrontPageInfo = reportFrontPageInfo;
      _reportCtrl.CameraSettingInfoList = cameraSettingInfoList;
      _reportCtrl.DeviceInfoCameraList = deviceInfoCamera;
      _reportCtrl.DeviceInfoOthersList = deviceInfoOther;

      try
      {
        // Excelファイルの出力
        if (_reportSettingData.OutputExcel == true)
        {
          // The argument is a wording ID that the UI shows while the file is written.
          if (CallbackOutputFile != null) CallbackOutputFile(11130061);
          // The same controller is used again for XPS with a different ReportFileType, so the type
          // is set right before each save.
          _reportCtrl.ReportFileType = ReportController.FileType.Excel;

          // ファイル保存
          _reportCtrl.SaveReportFile();
        }

        // XPSファイルの出力
        if (_reportSettingData.OutputXPS == true)
        {
          // The callback is optional; without it, the XPS path also skips the half-second pause.
          if (CallbackOutputFile != null)
          {
            CallbackOutputFile(11130062);
            // Gives the UI time to show the XPS message before the save is sent to the UI thread.
            Thread.Sleep(500);
          }

          // Stops the finally block from deleting the images; the posted XPS save still needs them
          // and deletes them itself afterwards.
          _isPostProcess = false;
          // Margin is assigned only on the XPS path, after any Excel save has already run.
          _reportCtrl.ReportFileType = ReportController.FileType.XPS;
          _reportCtrl.LayoutMargin = _reportSettingData.Margin;

          // UIスレッド以外で呼出し時のエラー対策(Sleepにより一定時間待機)
          SendOrPostCallback callBack = new SendOrPostCallback(delegate (object state)
          {
            // ファイル保存
            _reportCtrl.SaveReportFile();

            // レポート作成後に削除する
            DeleteImateFile();
            // Clearing the field once the images are gone releases the controller after the XPS
            // save. The finally block leaves this step to the callback whenever XPS was requested.
            _reportCtrl = null;
          });
          // Image deletion and clearing _reportCtrl happen inside this callback, after the XPS
          // file is written.
          AcWpfUtility.SendEventToUI(_context, callBack);
        }
      }
      // レポートエラー処理
      catch (System.IO.IOException ex)
      {
        // Only IOException is logged here. Any other exception leaves OutputReportFile after the
        // finally block has run and surfaces from the Task.Run that ProcessStart awaits.
        SharedInstance.AppLog.Write(
          AppLogCtrl.LogLevel.ERROR,
          "",
          "",
          "レポート出力",
          "OutputReportFile",
          "IOException",
          ex.ToString(), "");
      }
      finally
      {
        // When XPS is not requested, the images are deleted here even if the Excel save threw.
        if (_isPostProcess == true)
        {
          // レポート作成後に削除する
          DeleteImateFile();
          _reportCtrl = null;
        }
      }
    }

    /// <summary>
    /// 設定値を文字列にして取り出す
    /// </summary>
    private string GetItemString(DevSettingData devData, DeviceProperty devPropID)
    {
      object itemVal = null;
      string itemStrVal = string.Empty;
      // Reads the raw value, then turns it into display text. Every property passed here must give
      // null or a boxed int, because the value is unboxed with (int) below.
      devData.GetItemValue(devPropID, ref itemVal);

      // A property that returns no value shows as an empty cell.
      if (itemVal == null)
      {
        return string.Empty;
      }

      switch (devPropID)
      {
        // For the four frame-rate properties, the raw value is compared with BitrateMode.Fixed. A
        // match returns empty text, which makes OutputReportFile switch to the matching
        // *_FPS_FIXED value.
        case DeviceProperty.DepthFps:
        case DeviceProperty.IrFps:
        case DeviceProperty.CmFps:
        case DeviceProperty.SubJpegFps:
          // ビットレート固定の場合は空文字に置換する
          if ((int)itemVal == (int)DevSettingData.BitrateMode.Fixed)
          {
            return string.Empty;
          }

          break;

        default:
          break;
      }

      // 設定値の文字列を取得
      _objItemWordCtrl.GetItemStringValue(devPropID, (int)itemVal, ref itemStrVal);
      // itemStrVal starts as string.Empty and is passed by ref, so it is returned empty unless
      // GetItemStringValue assigns text for this value.
      return itemStrVal;
    }

    /// <summary>
    /// 設定値を文字列にして取り出す
    /// </summary>
    private string GetItemString(DevSettingData devData, DevicePropertyCh devPropIDCh, int chNo)
    {
      object itemVal = null;
      string itemStrVal = string.Empty;
      // The channel index is passed straight to GetItemValue. OutputReportFile supplies chNoInd -
      // 2 here, so the value is 0 or more for channels 2 and up.
      devData.GetItemValue(devPropIDCh, ref itemVal, chNo);

      // This overload makes no fixed-rate check; in this class it is called only for per-channel
      // stream-type properties.
      if (itemVal == null)
      {
        return string.Empty;
      }

      // The per-channel ID is mapped to its common property so the same wording table turns the
      // value into text.
      DeviceProperty devPropID = (DeviceProperty)DevSettingData.DevicePropertyChange(devPropIDCh);

      // 設定値の文字列を取得
      _objItemWordCtrl.GetItemStringValue(devPropID, (int)itemVal, ref itemStrVal);
      return itemStrVal;
    }

    /// <summary>
    /// レポート出力の符号化方式の出力を行う
    /// </summary>
    private string ReportingOutputEncodingFormat(int streem, DevSettingData devData, int modelNo)
    {
      // Worked example: streem 2 reads IrCodec first. If that gives text and the model is not in
      // the early U series, the codec text is returned as it is.
      string encodingFormat = string.Empty;
      DeviceProperty codecProp;
      DeviceProperty h264Prop;
      // Only streams 1-4 are valid; any other number gives an empty cell.
      switch (streem)
      {
        case 1:
          codecProp = DeviceProperty.DepthStreamType;
          h264Prop = DeviceProperty.DepthCodec;
          break;
        case 2:
          codecProp = DeviceProperty.IrStreamType;
          h264Prop = DeviceProperty.IrCodec;
          break;
        case 3:
          codecProp = DeviceProperty.CmStreamType;
          h264Prop = DeviceProperty.CmCodec;
          break;
        case 4:
          codecProp = DeviceProperty.SubJpegType;
          h264Prop = DeviceProperty.SubJpegCodec;
          break;
        default:
          return encodingFormat;
      }

      // A non-empty codec value takes priority; the stream-type fallback below is used only when
      // the codec is empty.
      encodingFormat = GetItemString(devData, h264Prop);
      if (!string.IsNullOrEmpty(encodingFormat))
      {
        // UH264アクセラレータがインストールされていない
        // 特定モデルはDLLから返ってくる値を出力しない
        if (DeviceInfoBasic.IsModelEarlyUSeries((ModelCamera)modelNo) == true)
        {
          bool existsRegKey = false;
          object extensionInfo = new object();
          devData.GetItemValue(DeviceProperty.EXTENSION_INFO_ARRAY, ref extensionInfo);
          // The cast throws InvalidCastException if the property value is not an ExtensionAppInfo
          // array, and an empty array leaves existsRegKey false.
          ExtensionAppInfo[] extentionData = (ExtensionAppInfo[])extensionInfo;
          // Only the first UH264ACT entry counts; its key must be REGKEY_ON for the codec to be
          // shown.
          for (int i = 0; i < extentionData.Length; i++)
          {
            if (extentionData[i].ExtKind == Define.ExtKinds.UH264ACT)
            {
              if(extentionData[i].RegKeyState != Define.KeyData.REGKEY_ON)
              {
                break;
              }

              existsRegKey = true;
              break;
            }
          }

          // For these models the codec is shown only when the extension key is on; otherwise the
          // cell stays empty.
          if (existsRegKey == false)
          {
            return string.Empty;
          }
        }

        // Models outside the early U series, and early U models whose key is on, return the codec
        // text with no further check.
        return encodingFormat;
      }

      // When the codec is empty but a stream type is set, non-H.265 models show the H.264 word and
      // H.265 models show nothing.
      encodingFormat = GetItemString(devData, codecProp);
      if (!string.IsNullOrEmpty(encodingFormat))
      {
        // H.265以外の機種はH.264のみ使用可能
        if (DeviceInfoBasic.IsModelH265((ModelCamera)modelNo) == false)
        {
          // Example: a stream type is set, the codec is empty and the model is not an H.265 model,
          // so the cell reads the H.264 word.
          return SharedInstance.Wording.GetWord((int)WordIds.H264);
        }
        return string.Empty;
      }

      // With neither codec text nor stream-type text, the cell is empty.
      return string.Empty;
    }


    /// <summary>
    /// JPEGファイルを一括削除
    /// </summary>
    private void DeleteImateFile()
    {
      // Runs once per report: from the finally block when XPS is off, or from the XPS callback
      // after its save.
      try
      {
        // Deletes the folder and everything in it; any error, such as a missing folder or a locked
        // file, is ignored so that saving the report still counts as done.
        System.IO.Directory.Delete(_imagePath, true);
      }
      catch
      {
      }
    }

    /// <summary>
    /// JPEG形式で画像移送がされる機種か判定する
    /// </summary>
    private bool IsGetImageModel(int devType, int modelNo)
    {
      // Decides whether a device gets a capture task at all; encoders and unknown device types
      // never do.
      switch (devType)
      {
        // Only cameras can return true. The two excluded model numbers and any model for which
        // IsModelCameraBB holds return false.
        case (int)DevType.Camera:
          if (modelNo == (int)ModelCamera.MODEL_WJ_NX400)      // WJ-NX400
          { return false; }
          if (modelNo == (int)ModelCamera.MODEL_VP_H3262M1)    // VP-H3262/M1
          { return false; }
          // These models get no capture task, but they can still get a settings page if
          // OutputReportFile accepts them, and that page then shows the placeholder image.
          if (DeviceInfoBasic.IsModelCameraBB((ModelCamera)modelNo))
          { return false; }
          // Any other camera model gets a capture task in ProcessStart.
          return true;
        // Encoder falls through to default and is treated the same as an unknown device type.
        case (int)DevType.Encoder:
        default:
          return false;
      }
    }
  }
}
