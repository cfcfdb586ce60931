/*
 * Loads and saves the option settings, applies screen input values to them while raising the
 * OptionChange_* flags, and runs the startup steps. Those steps are the desktop-file switches,
 * extension app data, usage statistics, firmware info and the thumbnail temp folder. Database
 * setup is split into two calls: CreateDb_IfDbNotExist only makes the file, and InitializeDB opens
 * it and builds the model and word tables before loading the per-model extension data. Credentials
 * need a fixed call order: IsAuthenticate must succeed and set _authMgr before
 * IsExistsLoad_AuthData can decrypt stored user names and passwords into the input defaults.
 * InitializeDeviceCtrl then copies option and common values into DeviceCtrl's settings. The
 * methods share the fields _optionData, _itemValue, _authData and _authMgr.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（起動・オプション・認証情報・DB・機器制御の初期化）
    /// </summary>
    public partial class MainModel
    {
        #region 起動・オプション

        /// <summary>
        /// オプション情報を読み込む。アプリデータフォルダの保存ファイルを読み、無ければ Data フォルダの既定ファイルを読む。
        /// どちらも無ければ既定値のまま。
        /// </summary>
        /// <param name="errMessage">読込みに失敗した理由</param>
        /// <returns>true:成功（ファイル無しを含む） false:保存ファイルを読めなかった</returns>
        public bool LoadOption(ref string errMessage)
        {
            // dir stays null when neither folder has the file, so the load is skipped and the
            // defaults remain. When both folders have it, the app data copy wins over the Data
            // folder default.
            string dir = null;
            if (_optionData.IsExistFile(SharedInstance.AppDataPath))
            {
                dir = SharedInstance.AppDataPath;
            }
            else if (_optionData.IsExistFile(SharedInstance.DataPath))
            {
                dir = SharedInstance.DataPath;
            }

            // On a failed load the method returns before the clamping below, so ParallelCnt and
            // the count folder are left as they were.
            if (dir != null && !_optionData.Load(dir))
            {
                // The message is the option file name, a newline, then the reason reported by the
                // option data.
                errMessage = string.Format("{0}\n{1}", OptionDataClass.FILENAME, _optionData.ErrMessage);
                return false;
            }

            // 同時処理数はツールの上限まで
            if (_optionData.ParallelCnt < 1)
            {
                // A stored value of 0 or any negative number becomes 1.
                _optionData.ParallelCnt = 1;
            }
            else if (_itemValue.MaxParallel > 0 && _optionData.ParallelCnt > _itemValue.MaxParallel)
            {
                // A MaxParallel of 0 or less means no upper cap. For example, ParallelCnt 12 with
                // MaxParallel 8 becomes 8.
                _optionData.ParallelCnt = _itemValue.MaxParallel;
            }
            // 人数カウントのフォルダは出力先の下
            InitKazoolPath();
            return true;
        }

        /// <summary>
        /// オプション情報をアプリデータフォルダに保存する
        /// </summary>
        /// <param name="errMessage">保存に失敗した理由</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SaveOption(ref string errMessage)
        {
            // Always writes to the app data folder, never the Data folder, so the next LoadOption
            // picks this copy first.
            if (!_optionData.Save(SharedInstance.AppDataPath))
            {
                errMessage = string.Format("{0}\n{1}", OptionDataClass.FILENAME, _optionData.ErrMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字サイズの種別を有効な値（0:小 1:標準 2:大）にそろえる。範囲外の値は標準にする。
        /// </summary>
        public void AdjustFontSize()
        {
            // Only 0, 1 and 2 are kept. For example, 3 or -1 becomes 1.
            if (_optionData.FontSizeType < 0 || 2 < _optionData.FontSizeType)
            {
                _optionData.FontSizeType = 1;
            }
        }

        /// <summary>
        /// オプション情報を画面の入力値で更新して保存する。言語・テーマ・文字サイズ・メニュー・NIC・CU980表示が
        /// 変わった場合は OptionChange_* を立てる（呼ぶたびに一旦すべて下ろす）。
        /// </summary>
        /// <param name="itemDataList">画面（先頭画面・オプション各画面・検出結果画面・カメラ一括設定）の GetItemData の値</param>
        public void SetSaveOptionInfo(List<ViewItemData> itemDataList)
        {
            // The flags are cleared first, so after the call they reflect only the changes from
            // this list. A null list returns with all flags false and nothing saved.
            OptionChange_Language = false;
            OptionChange_ThemeColor = false;
            OptionChange_FontSize = false;
            OptionChange_NavigationMenu = false;
            OptionChange_SelNic = false;
            OptionChange_Cu980AreaVisible = false;

            if (itemDataList == null)
            {
                return;
            }

            // Several IDs write the same field (for example Navigation.Kind and NetWorkNic both
            // set NicNumber), so a later item in the list overwrites an earlier one.
            foreach (ViewItemData item in itemDataList)
            {
                // A null item or null value is skipped, and the matching option keeps its previous
                // value.
                if (item == null || item.Value == null)
                {
                    continue;
                }

                // IDs from several enumerations and constants share one switch, so their numeric
                // values must not collide; C# rejects duplicate case values.
                switch (item.ItemID)
                {
                    #region 先頭画面

                    case (int)ItemID.Navigation.StepMode:
                        // Any nonzero value is stored as 1. For example, 2 becomes 1.
                        int actionMode = (Convert.ToInt32(item.Value) == 0) ? 0 : 1;
                        if (_optionData.ActionMode != actionMode)
                        {
                            _optionData.ActionMode = actionMode;
                            OptionChange_NavigationMenu = true;
                        }
                        break;
                    case (int)ItemID.Navigation.Menu:
                        List<MenuUsedOneData> menus = item.Value as List<MenuUsedOneData>;
                        // menus is null when the value is not a List<MenuUsedOneData>; then
                        // nothing is merged and no flag is set.
                        if (menus != null && MergeMenuUsedList(menus))
                        {
                            OptionChange_NavigationMenu = true;
                        }
                        break;
                    case (int)ItemID.Navigation.Kind:
                        // The NIC number is stored without a change flag; only a MAC address
                        // change raises OptionChange_SelNic.
                        _optionData.NicNumber = Convert.ToInt32(item.Value);
                        break;
                    case (int)ItemID.Navigation.NetworkMacAddr:
                        SetNicMacAddr(item.Value as string);
                        break;
                    case (int)ItemID.Navigation.DetectDevFlag:
                        _optionData.FirstDetect = Convert.ToBoolean(item.Value);
                        break;
                    case (int)ItemID.Navigation.CammonIpStr:
                        // A non-string value is stored as an empty string.
                        _optionData.SelIpAddr = item.Value as string ?? string.Empty;
                        break;
                    case (int)ItemID.Navigation.VervoseNicInfo:
                    case (int)ItemID.Navigation.NoDispFirstViewFlag:
                        // 先頭画面は「先頭画面を表示しない」を VervoseNicInfo で返す
                        if (item.Value is bool)
                        {
                            // Both IDs write the same field, and a value that is not a bool is
                            // ignored.
                            _optionData.NoDispFirstView = (bool)item.Value;
                        }
                        break;

                    #endregion

                    #region オプション（一般）

                    case (int)DatasetItem.ItemOption.LanguageSelId:
                        // Convert.ToInt32 throws for a value it cannot convert, which leaves the
                        // method before the options are saved.
                        int language = Convert.ToInt32(item.Value);
                        if (_optionData.Language != language)
                        {
                            _optionData.Language = language;
                            OptionChange_Language = true;
                        }
                        break;
                    case (int)DatasetItem.ItemOption.CoopBrowserSelId:
                        _optionData.CoopBrowser = Convert.ToInt32(item.Value);
                        break;
                    case (int)DatasetItem.ItemOption.FontSizeSelId:
                        int fontSize = Convert.ToInt32(item.Value);
                        if (_optionData.FontSizeType != fontSize)
                        {
                            // The new value is stored before AdjustFontSize checks it, and the
                            // flag is set whenever it differed from the stored value. For example,
                            // stored 1 and input 5 ends as 1 with OptionChange_FontSize true.
                            _optionData.FontSizeType = fontSize;
                            AdjustFontSize();
                            OptionChange_FontSize = true;
                        }
                        break;
                    case (int)DatasetItem.ItemOption.ThemeColorSelId:
                        int themeColor = Convert.ToInt32(item.Value);
                        if (_optionData.ThemeColor != themeColor)
                        {
                            _optionData.ThemeColor = themeColor;
                            OptionChange_ThemeColor = true;
                        }
                        break;

                    #endregion

                    #region オプション（通信）

                    case (int)CategoryID.Transinfo_ConnectedWorkNo:
                        // Values below 1 become 1. There is no MaxParallel cap here, unlike in
                        // LoadOption.
                        _optionData.ParallelCnt = Math.Max(1, Convert.ToInt32(item.Value));
                        break;
                    case (int)CategoryID.NwSearchTime:
                        _optionData.DetectTime = Convert.ToInt32(item.Value);
                        break;
                    case (int)CategoryID.PingBootCheck:
                        _optionData.PingCheck = Convert.ToBoolean(item.Value);
                        break;
                    case (int)CategoryID.Transinfo_WiredNic:
                        _optionData.Wireless = Convert.ToBoolean(item.Value);
                        break;
                    case (int)CategoryID.NetWorkNic:
                        _optionData.NicNumber = Convert.ToInt32(item.Value);
                        break;
                    case (int)CategoryID.Transinfo_MacAddr:
                        SetNicMacAddr(item.Value as string);
                        break;
                    case (int)CategoryID.IpAddress:
                        // A non-string value is stored as an empty string, the same as the
                        // first-screen IP entry.
                        _optionData.SelIpAddr = item.Value as string ?? string.Empty;
                        break;
                    case (int)CategoryID.Sc10ForceUpdate:
                        _optionData.FirmUpWithLog = Convert.ToBoolean(item.Value);
                        break;
                    case (int)CategoryID.Cu980AreaVisible:
                        // Only exactly 1 is stored as 1; any other number is stored as 0.
                        int cu980 = (Convert.ToInt32(item.Value) == 1) ? 1 : 0;
                        if (_optionData.CU980VerUp != cu980)
                        {
                            _optionData.CU980VerUp = cu980;
                            OptionChange_Cu980AreaVisible = true;
                        }
                        break;
                    case (int)CategoryID.CertValid_valid:
                        _optionData.CertificateValid = Convert.ToBoolean(item.Value);
                        break;
                    case (int)CategoryID.CertValid_ValidTime:
                        _optionData.CertificateValidTime = Convert.ToBoolean(item.Value);
                        break;

                    #endregion

                    #region オプション（保存先）

                    case UserItemID.ImageSaveFolderPath:
                        string outputDir = item.Value as string;
                        // A null, empty or non-string value leaves the output folder unchanged.
                        if (!string.IsNullOrEmpty(outputDir))
                        {
                            _optionData.OutputDirPath = outputDir;
                        }
                        break;
                    case UserItemID.RecordSavedResolution:
                        // The value 1 gives true; every other number gives false.
                        _optionData.JPEGDownload640Fixed = Convert.ToInt32(item.Value) == 1;
                        break;

                    #endregion

                    #region 検出結果画面・カメラ一括設定

                    case ITEMID_USE_AUTH_CONTENTS:
                        // 認証情報ファイルを使う
                        _optionData.UseContent = Convert.ToBoolean(item.Value);
                        break;
                    case ItemID.CameraMasterList:
                        // カメラ一括設定で編集した機器（上書き保存で使う一括設定の作業データ）
                        Dictionary<int, DevSettingData> master = item.Value as Dictionary<int, DevSettingData>;
                        // A value that is not this dictionary type leaves _tmpDevDataDic
                        // unchanged.
                        if (master != null)
                        {
                            _tmpDevDataDic = master;
                        }
                        break;

                    #endregion

                    default:
                        break;
                }
            }

            // Runs once after every item has been applied, so one file write covers the whole
            // list.
            _optionData.Save(SharedInstance.AppDataPath);
            // 出力先が変わった場合に人数カウントのフォルダを合わせる
            InitKazoolPath();
        }

        /// <summary>検出結果画面：認証情報ファイルを使う（EntryLoginUserViewModel と同じ番号）</summary>
        private const int ITEMID_USE_AUTH_CONTENTS = 10317;

        /// <summary>
        /// 使用するNICのMACアドレスを設定する。変わった場合は OptionChange_SelNic を立てる。
        /// </summary>
        private void SetNicMacAddr(string macAddr)
        {
            // Null is treated as empty, so clearing the selection compares equal to an already
            // empty stored address and raises no flag.
            macAddr = macAddr ?? string.Empty;
            if (_optionData.NicMacAddr != macAddr)
            {
                _optionData.NicMacAddr = macAddr;
                OptionChange_SelNic = true;
            }
        }

        /// <summary>
        /// 画面で選んだメニューの利用有無をオプションの一覧に反映する（一覧に無いメニューは追加する）
        /// </summary>
        /// <returns>変わったメニューがあれば true</returns>
        private bool MergeMenuUsedList(List<MenuUsedOneData> menus)
        {
            bool changed = false;
            foreach (MenuUsedOneData menu in menus)
            {
                // Matches on MenuID; if the stored list has duplicates, only the first match is
                // updated.
                MenuUsedOneData current = _optionData.MenuUsedList.Find(m => m.MenuID == menu.MenuID);
                if (current == null)
                {
                    // A new entry is built from the screen values rather than storing the screen's
                    // own object.
                    _optionData.MenuUsedList.Add(new MenuUsedOneData(menu.MenuID, menu.IsUsed));
                    changed = true;
                }
                else if (current.IsUsed != menu.IsUsed)
                {
                    current.IsUsed = menu.IsUsed;
                    changed = true;
                }
            }
            // Menus missing from the screen list keep their stored entries; true means at least
            // one was added or toggled.
            return changed;
        }

        /// <summary>
        /// 起動時の初期化：リワーク・ポート競合確認の有無、拡張アプリ情報（機種行のものは InitializeDB）、利用統計、ファーム情報を読み込み、サムネイルの一時フォルダを作る
        /// </summary>
        public void Initialize()
        {
            // デスクトップのファイルで切り替える動作
            _isReworkWizard = IsUseReworkWizard();
            // The connect mode is read only in rework mode. In that case an IO or access error
            // leaves it empty; otherwise the field keeps its earlier value.
            if (_isReworkWizard)
            {
                try
                {
                    // A null result is also stored as empty.
                    _reworkConnectMode = ConnectModeCheck() ?? string.Empty;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    _reworkConnectMode = string.Empty;
                }
            }
            IsPortCheck = IsUsePortCheck();

            // 拡張アプリ情報（Dataフォルダ）
            string dataPath = SharedInstance.DataPath;
            // These three files come from the Data folder and do not need the database; the
            // per-model extension files wait for InitializeDB.
            _extAppData.Load(dataPath);
            _extAppRestrictData.Load(dataPath);
            _extMatchData.Load(dataPath);

            // 利用統計
            string errMessage = string.Empty;
            // The failure message is not used here, so startup continues whatever LoadUserInfo
            // reports.
            LoadUserInfo(ref errMessage);

            // ファーム情報（新ファームの通知・ファームダウンロードの一覧）
            LoadFirmVerData();

            // サムネイルの一時フォルダ（終了時に DeleteThumbnailTmpDir で消す）
            try
            {
                // CreateDirectory succeeds when the folder already exists. IO and access errors
                // are swallowed, so startup continues without the folder.
                Directory.CreateDirectory(_thumbnailTmpPath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
            }
        }

        #endregion

        #region DB

        /// <summary>
        /// DBファイルが無い場合は作成スクリプトから作る（接続はしない）
        /// </summary>
        /// <returns>true:ファイルあり（作成済み含む） false:作成失敗</returns>
        public bool CreateDb_IfDbNotExist()
        {
            // Only makes sure the file exists; call InitializeDB afterwards to use it.
            return _objDB.CreateDbIfNotExist();
        }

        /// <summary>
        /// DBを使用可能にし、DBから機種・パラメータの各テーブルと文言テーブルを作り、機種ごとの拡張アプリ情報を読み込む
        /// </summary>
        /// <returns>true:成功 false:DBを使えない</returns>
        public bool InitializeDB()
        {
            // On failure the table builds and per-model loads are skipped, so those tables stay as
            // they were.
            if (!_objDB.InitializeDB())
            {
                return false;
            }
            DBfromTableCreate();
            // 機種行の型番は機種テーブル（DBfromTableCreate）で求めるので、その後に読み込む
            _extKindData.Load(SharedInstance.DataPath);
            _extAppMatchDeviceData.Load(SharedInstance.DataPath);
            // The word table is built last, after the extension data has loaded.
            DBfromWordsTableCreate();
            return true;
        }

        #endregion

        #region 認証情報

        /// <summary>
        /// 認証情報の初期化。保存する認証情報を暗号化するデータ保護が使えるかを確かめ、使える場合だけ暗号化を用意する。
        /// 失敗した場合、ツールは起動しない（呼び出し側）。
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public bool IsAuthenticate()
        {
            // A fresh manager is tested on each call. On failure _authMgr is cleared, so
            // IsExistsLoad_AuthData then returns false without reading the file.
            AuthManager authMgr = new AuthManager();
            if (!authMgr.Initialize())
            {
                _authMgr = null;
                return false;
            }
            _authMgr = authMgr;
            return true;
        }

        /// <summary>
        /// 認証情報ファイルがあれば読み込む。認証情報ファイルを使う設定なら、
        /// IP範囲検索・手動追加の入力初期値へ復号しておく。
        /// </summary>
        /// <returns>true:読み込んだ false:ファイルが無い・読めない・認証情報が初期化されていない</returns>
        public bool IsExistsLoad_AuthData()
        {
            // Requires a successful IsAuthenticate first; without _authMgr the stored values
            // cannot be decrypted.
            if (_authMgr == null || !_authData.IsExistFile(SharedInstance.AppDataPath))
            {
                return false;
            }
            if (!_authData.Load(SharedInstance.AppDataPath))
            {
                return false;
            }

            // When UseContent is false the file is still loaded, but the input defaults are left
            // untouched.
            if (_optionData.UseContent)
            {
                // Any value that cannot be decrypted becomes an empty string rather than an error.
                _itemValue.IPRangeCamUser = _authMgr.DecodeUserPass(_authData.Camera.User);
                _itemValue.IPRangeCamPass = _authMgr.DecodeUserPass(_authData.Camera.Password);
                _itemValue.IPRangeRecUser = _authMgr.DecodeUserPass(_authData.RecNX.User);
                _itemValue.IPRangeRecPass = _authMgr.DecodeUserPass(_authData.RecNX.Password);
                // The manual-add defaults copy the IP range values, so both screens start with the
                // same user names and passwords.
                _itemValue.ManualCamUserName = _itemValue.IPRangeCamUser;
                _itemValue.ManualCamPassword = _itemValue.IPRangeCamPass;
                _itemValue.ManualRecUserName = _itemValue.IPRangeRecUser;
                _itemValue.ManualRecPassword = _itemValue.IPRangeRecPass;
            }
            return true;
        }

        /// <summary>
        /// 認証情報（暗号化済み）をアプリデータフォルダに保存する
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        public bool SaveAuthData()
        {
            // Writes whatever _authData currently holds; encryption happens before the values are
            // put into _authData, not here.
            return _authData.Save(SharedInstance.AppDataPath);
        }

        #endregion

        #region 機器制御

        /// <summary>
        /// 機器制御（DeviceCtrl）の設定を、オプションと共通XMLの値で初期化する
        /// </summary>
        public void InitializeDeviceCtrl()
        {
            // Floors the count at 1 even if the option value was set lower elsewhere.
            DeviceCtrl.ExecutiveParallelCount = Math.Max(1, _optionData.ParallelCnt);
            DeviceCtrl.TimeoutSendVersionUpFile = _itemValue.TimeoutSendVersionUpFile;
            DeviceCtrl.TimeoutGetSetdata = _itemValue.TimeoutGetSetdata;
            DeviceCtrl.TimeoutSetup_verup = _itemValue.TimeoutSetup_verup;
            DeviceCtrl.LprResultCgiCycTime = _itemValue.LprResultCgiCycTime;
            DeviceCtrl.LprResultNum = _itemValue.LprResultNum;
            // Runs after the option and timeout values are set.
            InitializeDeviceCtrlIsUserInfo();
        }

        /// <summary>
        /// IPアドレスへPingが通るか
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <returns>true:応答あり false:応答なし・IPアドレスが不正</returns>
        public bool IsPingCheckIpaddress(string ipAddress)
        {
            IPAddress address;
            // Null, empty or unparsable input returns false before any ping is sent.
            if (string.IsNullOrEmpty(ipAddress) || !IPAddress.TryParse(ipAddress, out address))
            {
                return false;
            }
            PingControl ping = new PingControl();
            // The timeout is overridden only when the configured value is positive; otherwise
            // PingControl keeps its own setting.
            if (_itemValue.PingTimeOut > 0)
            {
                ping.PingTimeOut = _itemValue.PingTimeOut;
            }
            TargetDeviceInfo devInfo = new TargetDeviceInfo();
            devInfo.IpAddress = address;
            ping.PingDevices(devInfo);
            // The result is read from devInfo, which PingDevices fills in.
            return PingControl.IsSuccess(devInfo.Result);
        }

        /// <summary>
        /// 登録済みの機器の種別・動作モードを利用情報の機器一覧に載せる（サムネイル取得の完了後）
        /// </summary>
        public void CreatSiteList()
        {
            // Devices whose OPEN_MODE value is null are not added to the list.
            foreach (DevSettingData devData in DevDataDic.Values)
            {
                object openMode = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.OPEN_MODE, ref openMode);
                if (openMode != null)
                {
                    EnrollSendList(devData);
                }
            }
        }

        /// <summary>
        /// ナンバーキャッチの結果を、現在の結果フォルダの結果ファイルから読み直す
        /// </summary>
        /// <returns>true:成功 false:結果フォルダが無い・読めない</returns>
        public bool ReanalyzeNumberCatchResult()
        {
            // Returns false without reading when no result folder is set or the folder no longer
            // exists.
            if (string.IsNullOrEmpty(_currentLprResultPath) || !Directory.Exists(_currentLprResultPath))
            {
                return false;
            }
            try
            {
                LoadLprResultFile_NumberCatchConfirmView(_currentLprResultPath);
                // Success also needs _currentLprResultInfo to be set after the reload. IO, access
                // and format errors give false; other exceptions propagate.
                return _currentLprResultInfo != null;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// 特注型番：ファイルの機種名と同じ機種名で登録されている機器の設定データ
        /// </summary>
        /// <param name="fileModelName">ファイルの機種名</param>
        /// <returns>機器の設定データ（無ければ null）</returns>
        private DevSettingData GetDevSettingDataByFileModelName(string fileModelName)
        {
            // Null or empty input returns null without scanning.
            if (string.IsNullOrEmpty(fileModelName))
            {
                return null;
            }
            foreach (DevSettingData devData in DevDataDic.Values)
            {
                object modelName = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref modelName);
                // Compares ordinally and ignores case. The first match in dictionary enumeration
                // order wins, and a non-string model name is skipped.
                if (modelName is string && string.Equals((string)modelName, fileModelName, StringComparison.OrdinalIgnoreCase))
                {
                    return devData;
                }
            }
            return null;
        }

        #endregion
    }
}
