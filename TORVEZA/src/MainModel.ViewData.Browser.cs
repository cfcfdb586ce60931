/*
 * Opens device web pages, extension-app screens and PDF manuals with the application associated to
 * a URL or file. Each browser path builds a URL in stages. The selected device or a device ID is
 * resolved to its settings. MakeDeviceBaseUrl turns those into scheme, IP and port. An installed
 * app is then looked up by kind or function number and turned into an adam.cgi URL by MakeAppUrl.
 * Every stage returns an empty string or null when something is missing. The public methods test
 * that before calling StartProcess, which turns launch failures into false. The selected device is
 * the first displayed device whose IsSelect value is true.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（ブラウザ・マニュアルの起動）
    /// </summary>
    public partial class MainModel
    {
        #region 定数

        /// <summary>マニュアルのフォルダ（データフォルダ配下）</summary>
        private const string MANUAL_FOLDER = "Manual";

        /// <summary>ツールのマニュアルのファイル名（{0} は言語コード）</summary>
        private const string MANUAL_FILE_FORMAT = "Manual_{0}.pdf";

        /// <summary>ナンバーキャッチのマニュアルのファイル名（{0} は言語コード）</summary>
        private const string NUMBER_CATCH_MANUAL_FILE_FORMAT = "NumberCatch_Manual_{0}.pdf";

        /// <summary>該当言語のマニュアルが無い場合に使う言語コード</summary>
        private const string MANUAL_DEFAULT_LANG = "en";

        #endregion

        #region ブラウザ

        /// <summary>
        /// 機器一覧で選択した機器のWeb画面をブラウザで開く。起動できない場合は警告を出す。
        /// </summary>
        /// <param name="selectId">選択した機器ID（チャンネルのサムネイルIDも可）</param>
        /// <param name="owner">警告の親ウィンドウ</param>
        public void OpenBrowser(int selectId, Window owner)
        {
            // The ID may be a device ID or a channel thumbnail ID; the lookup maps either to the
            // owning device, and an unknown ID silently does nothing with no warning.
            DevSettingData devData = GetDevSettingDataByThumbnailId(selectId);
            if (devData == null)
            {
                return;
            }

            // An empty base URL means the device has no IP address; that case and a failed launch
            // both show the same warning below.
            string baseUrl = MakeDeviceBaseUrl(devData);
            // The trailing slash opens the device's root page; the || short-circuits, so no
            // process is started when there is no address.
            if (baseUrl.Length == 0 || !StartProcess(baseUrl + "/"))
            {
                string title = GetWord((int)MainController.WordIds.MsgTitle_tartupError);
                string message = GetWord((int)MainController.WordIds.Message_ErrLaunchApp);
                // With an owner the warning is modal to that window; without one it is shown
                // ownerless, so callers without a window can pass null.
                if (owner != null)
                {
                    MessageBox.Show(owner, message, title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// 指定したURL（http/https のみ）をブラウザで開く
        /// </summary>
        /// <param name="url">URL</param>
        public void OpenBrowser_Url(string url)
        {
            // Anything that fails IsWebUrl is dropped without a message, so only URLs that pass
            // that check are handed to the shell.
            if (!IsWebUrl(url))
            {
                return;
            }
            // The launch result is discarded; callers of this method get no indication whether the
            // browser opened.
            StartProcess(url);
        }

        /// <summary>
        /// 選択中の機器にインストールされた拡張アプリの設定画面をブラウザで開く
        /// </summary>
        /// <param name="extAppKind">拡張アプリの選択番号（ExtAppSupportDataClass.GetInfoList のキー）</param>
        /// <returns>開けたら true。アプリがインストールされていない場合などは false</returns>
        public bool ExtApp_OpenBrowser(int extAppKind)
        {
            string url = GetExtAppBrowserUrl(extAppKind);
            // The length check comes first so an app that is not found never reaches StartProcess.
            return url.Length > 0 && StartProcess(url);
        }

        /// <summary>
        /// 選択中の機器にインストールされた拡張アプリの設定画面のURL
        /// </summary>
        /// <param name="extAppKind">拡張アプリの選択番号（ExtAppSupportDataClass.GetInfoList のキー）</param>
        /// <returns>URL。選択中の機器が無い、アプリがインストールされていない場合などは空文字</returns>
        public string GetExtAppBrowserUrl(int extAppKind)
        {
            // extAppKind is a selection number, not an app kind; it is mapped to the kind string
            // first, and an unmapped number gives an empty kind and hence an empty URL.
            string extKind = _extAppData.GetExtKind(extAppKind);
            DevSettingData devData = GetSelectedDevSettingData();
            if (devData == null || string.IsNullOrEmpty(extKind))
            {
                return string.Empty;
            }

            // Only device-level app info is searched here (no per-channel search), and the first
            // app of that kind that has an install ID wins.
            ExtensionAppInfo appInfo = FindInstalledApp(devData, DevSettingData.DeviceProperty.ExtAppInfoList, a => a.ExtKind == extKind);
            return appInfo == null ? string.Empty : MakeAppUrl(devData, appInfo.InstallId);
        }

        /// <summary>
        /// 対象機器にインストールされた機能番号のアプリの画面をブラウザで開く。
        /// </summary>
        /// <param name="devId">対象機器のID</param>
        /// <param name="funcId">アプリの機能番号</param>
        /// <param name="property">機器単位のアプリ情報の項目</param>
        /// <param name="propertyCh">チャンネル単位のアプリ情報の項目</param>
        /// <returns>開けたら true</returns>
        public bool ExtApp_OpenAppBrowser(int devId, int funcId, DevSettingData.DeviceProperty property, DevSettingData.DevicePropertyCh propertyCh)
        {
            string url = GetAppBrowserUrl(devId, funcId, property, propertyCh);
            return url.Length > 0 && StartProcess(url);
        }

        /// <summary>
        /// 対象機器にインストールされた機能番号のアプリの画面のURL。
        /// 機器単位のアプリ情報、無ければチャンネル単位のアプリ情報から探す。
        /// </summary>
        /// <returns>URL。機器が無い、アプリがインストールされていない場合などは空文字</returns>
        public string GetAppBrowserUrl(int devId, int funcId, DevSettingData.DeviceProperty property, DevSettingData.DevicePropertyCh propertyCh)
        {
            DevSettingData devData;
            // An ID not in the registered devices gives an empty URL, so temporary or removed
            // devices are never opened.
            if (!DevDataDic.TryGetValue(devId, out devData))
            {
                return string.Empty;
            }

            // App function numbers are stored as strings, so funcId is compared in its decimal
            // text form, e.g. 12 matches FuncId "12" but not "012".
            string funcIdText = funcId.ToString();
            ExtensionAppInfo appInfo = FindInstalledApp(devData, property, a => a.FuncId == funcIdText);
            if (appInfo == null)
            {
                // Channels are searched only when the device-level list has no match, in order 0
                // to ChannelNum-1, and the loop stops at the first channel that yields an
                // installed app.
                for (int ch = 0; ch < devData.ChannelNum && appInfo == null; ch++)
                {
                    // value is declared inside the loop so each channel's lookup starts from null;
                    // a channel with no array gives null from the cast and is skipped by
                    // FindInstalledApp.
                    object value = null;
                    devData.GetItemValue(propertyCh, ref value, ch);
                    appInfo = FindInstalledApp(value as ExtensionAppInfo[], a => a.FuncId == funcIdText);
                }
            }

            return appInfo == null ? string.Empty : MakeAppUrl(devData, appInfo.InstallId);
        }

        /// <summary>
        /// 選択中の機器のナンバーキャッチ（LPR調整アシスト）アプリの画面をブラウザで開く
        /// </summary>
        /// <returns>開けたら true。アプリがインストールされていない場合などは false</returns>
        public bool OpenNumberCatchBrowser()
        {
            // No selected device (-1) ends here with false before any app lookup.
            int devId = GetSelectedDevId();
            if (devId < 0)
            {
                return false;
            }

            // The lookup returns a tuple; only instalId is used here, and an empty one means the
            // app is not installed on the device.
            var appInfo = GetIntstallIdAndIotMode(devId, Define.ExtKinds.XAE202W);
            if (string.IsNullOrEmpty(appInfo.instalId))
            {
                return false;
            }

            // Indexing DevDataDic directly is valid because GetSelectedDevId only returns IDs it
            // found in DevDataDic.
            return OpenAppBrowser(DevDataDic[devId], appInfo.instalId);
        }

        /// <summary>
        /// 機器のWeb画面のベースURL（"http(s)://IPアドレス:ポート"）。IPアドレスが無ければ空文字。
        /// </summary>
        private string MakeDeviceBaseUrl(DevSettingData devData)
        {
            TargetDeviceInfo target = MakeTargetDeviceInfo(devData);
            // A null IpAddress is the only case that yields an empty base URL; every caller treats
            // an empty result as cannot open.
            if (target.IpAddress == null)
            {
                return string.Empty;
            }
            return string.Format("{0}://{1}:{2}", target.Https ? "https" : "http", target.IpAddress, target.HttpPort);
        }

        /// <summary>
        /// 機器上のアプリ（インストールID）の画面をブラウザで開く
        /// </summary>
        private bool OpenAppBrowser(DevSettingData devData, string installId)
        {
            string url = MakeAppUrl(devData, installId);
            return url.Length > 0 && StartProcess(url);
        }

        /// <summary>
        /// 機器上のアプリ（インストールID）の画面のURL。IPアドレスかインストールIDが無ければ空文字。
        /// </summary>
        private string MakeAppUrl(DevSettingData devData, string installId)
        {
            string baseUrl = MakeDeviceBaseUrl(devData);
            // Both the device address and the install ID must be present; either missing gives an
            // empty URL, which callers read as cannot open.
            if (baseUrl.Length == 0 || string.IsNullOrEmpty(installId))
            {
                return string.Empty;
            }
            // The install ID is percent-encoded, so characters such as & or = in it cannot split
            // or extend the query string.
            return string.Format("{0}/cgi-bin/adam.cgi?Language=1&methodName=sendDataToAdamApplication&installId={1}", baseUrl, Uri.EscapeDataString(installId));
        }

        /// <summary>
        /// 機器のアプリ情報から、条件に合うインストール済み（インストールIDあり）のアプリを探す
        /// </summary>
        private static ExtensionAppInfo FindInstalledApp(DevSettingData devData, DevSettingData.DeviceProperty property, Func<ExtensionAppInfo, bool> match)
        {
            object value = null;
            devData.GetItemValue(property, ref value);
            // GetItemValue fills value through ref; anything that is not an ExtensionAppInfo array
            // becomes null through the as-cast and gives no match.
            return FindInstalledApp(value as ExtensionAppInfo[], match);
        }

        /// <summary>
        /// Returns the first app in array order that is non-null, satisfies match and has a
        /// non-empty InstallId; an app without an install ID counts as not installed even if it
        /// matches.
        /// </summary>
        private static ExtensionAppInfo FindInstalledApp(ExtensionAppInfo[] apps, Func<ExtensionAppInfo, bool> match)
        {
            if (apps == null)
            {
                return null;
            }
            foreach (ExtensionAppInfo app in apps)
            {
                if (app != null && match(app) && !string.IsNullOrEmpty(app.InstallId))
                {
                    return app;
                }
            }
            return null;
        }

        /// <summary>
        /// 表示中の機器のうち選択中（IsSelect）の先頭の機器ID。選択が無ければ -1。
        /// </summary>
        private int GetSelectedDevId()
        {
            // Before any device list has been shown there is no display list, so nothing counts as
            // selected.
            if (_dispDevIDList == null)
            {
                return -1;
            }
            // Display order decides which selected device is first; IDs still listed for display
            // but no longer registered are skipped.
            foreach (int devId in _dispDevIDList)
            {
                DevSettingData devData;
                if (!DevDataDic.TryGetValue(devId, out devData))
                {
                    continue;
                }
                object isSelected = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.IsSelect, ref isSelected);
                // The selection value must be a boxed bool equal to true; a missing or non-bool
                // value counts as not selected.
                if (isSelected is bool && (bool)isSelected)
                {
                    return devId;
                }
            }
            return -1;
        }

        /// <summary>
        /// 表示中の機器のうち選択中の先頭の機器情報。選択が無ければ null。
        /// </summary>
        private DevSettingData GetSelectedDevSettingData()
        {
            int devId = GetSelectedDevId();
            // Null when nothing is selected; indexing is valid because any non-negative ID came
            // from DevDataDic.
            return (devId < 0) ? null : DevDataDic[devId];
        }

        #endregion

        #region マニュアル

        /// <summary>
        /// ツールのマニュアル（データフォルダの Manual\Manual_言語.pdf）を開く
        /// </summary>
        /// <returns>開けたら true</returns>
        public bool OpenManual()
        {
            return OpenManualFile(MANUAL_FILE_FORMAT);
        }

        /// <summary>
        /// ナンバーキャッチのマニュアル（データフォルダの Manual\NumberCatch_Manual_言語.pdf）を開く
        /// </summary>
        /// <returns>開けたら true</returns>
        public bool OpenNumberCatchManual()
        {
            return OpenManualFile(NUMBER_CATCH_MANUAL_FILE_FORMAT);
        }

        /// <summary>
        /// 表示言語のマニュアル、無ければ英語のマニュアルを関連付けられたアプリで開く
        /// </summary>
        private bool OpenManualFile(string fileNameFormat)
        {
            // Example: with French shown, Manual\Manual_fr.pdf is tried first, then
            // Manual\Manual_en.pdf; if neither exists the method returns false without launching
            // anything.
            string folder = Path.Combine(SharedInstance.DataPath, MANUAL_FOLDER);
            string path = Path.Combine(folder, string.Format(fileNameFormat, GetManualLangCode(SharedInstance.Language)));
            if (!File.Exists(path))
            {
                // For languages that already map to "en", this second check tests the same file
                // again.
                path = Path.Combine(folder, string.Format(fileNameFormat, MANUAL_DEFAULT_LANG));
                if (!File.Exists(path))
                {
                    return false;
                }
            }
            return StartProcess(path);
        }

        /// <summary>
        /// 表示言語のマニュアルの言語コード
        /// </summary>
        private static string GetManualLangCode(WordingCtrl.LanguageType language)
        {
            // Languages without a case here, English included, map to "en", the same code used for
            // the fallback file.
            switch (language)
            {
                case WordingCtrl.LanguageType.Japanese:
                    return "ja";
                case WordingCtrl.LanguageType.ChineseC:
                    return "zh";
                case WordingCtrl.LanguageType.Italian:
                    return "it";
                case WordingCtrl.LanguageType.French:
                    return "fr";
                case WordingCtrl.LanguageType.German:
                    return "de";
                case WordingCtrl.LanguageType.Spanish:
                    return "es";
                case WordingCtrl.LanguageType.Russian:
                    return "ru";
                case WordingCtrl.LanguageType.Portuguese:
                    return "pt";
                default:
                    return MANUAL_DEFAULT_LANG;
            }
        }

        /// <summary>
        /// URL・ファイルを関連付けられたアプリで開く
        /// </summary>
        /// <returns>起動できたら true</returns>
        private static bool StartProcess(string target)
        {
            // True only means the launch call returned without one of the three caught exceptions;
            // other exception types propagate to the caller.
            try
            {
                Process.Start(target);
                return true;
            }
            catch (Win32Exception)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
        }

        #endregion
    }
}
