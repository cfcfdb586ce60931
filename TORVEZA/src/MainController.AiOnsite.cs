/*
 * Runs the onsite-learning workflow for one camera picked by its index in the connected-device
 * list: it opens a demo page in the browser, downloads the app's settings and files into a
 * timestamped folder that ends up as a zip, and uploads an extracted zip and then starts and polls
 * learning. Device data always comes from _mainModel.DevDataDic by that index, and all camera
 * traffic goes through _mainModel methods, while progress and results go to
 * AiOnsiteLearningViewVM. The long download, upload and polling work runs in Task.Run, so message
 * boxes are shown through Dispatcher.Invoke, which blocks until the user closes them. The flags
 * _downloadIsStop, _uploadIsStop and _learnIsStop are set by the stop handlers and read by those
 * background loops. _unZipFileName is set by AiOnsiteUnZip and later sent with every uploaded
 * file, so extraction must happen before UploadAiOnsiteFileProcess.
 */
using MahApps.Metro.Controls;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;
using Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        /// <summary>
        /// Show Demoボタン
        /// </summary>
        /// <param name="result_Int">接続済みカメラリストで選択されたIndex</param>
        private void AiOnsiteShowDemoProcess(int result_Int)
        {
            const int BUILD_IN_ALALYTICS_FUNC = 10249;  //AIツール機能のアドバンスドアプリリスト
            const int AI_ONSITE_PLUGIN = 272;   //AI Onsite Learning の正規アプリ(Pluginです)のFunc ID
            // Read once here and used at the end to choose between the two demo URL variants.
            int lang = _mainModel.OptionData.Language;
            // 選択されたデバイスID
            DevSettingData devData = _mainModel.DevDataDic[result_Int];
            // When this returns null, the whole mode_switch check below is skipped and the demo
            // URL is opened straight away.
            var tmpDDL_InstalledAppData = _mainModel.GetItemData_ExtSoftDevData(result_Int, 0); //talbe 002のデータ
            // Demo起動できるアプリのインストールID（正規アプリ優先）
            string aiOnsiteDemoInstalledId = string.Empty;
            if (tmpDDL_InstalledAppData != null)
            {
                // Only the first entry with this item ID is examined; if there is none, no demo
                // install ID is found and the demo still opens without any mode check.
                ViewItemData vItem = tmpDDL_InstalledAppData.Where(x => x.ItemID == BUILD_IN_ALALYTICS_FUNC).FirstOrDefault();
                if (vItem != null)
                {
                    // The cast uses as, so a Value of any other type leaves the search empty
                    // instead of throwing.
                    List<ExtensionAppInfo> retExAppInfoList = vItem.Value as List<ExtensionAppInfo>;
                    if (retExAppInfoList != null)
                    {
                        foreach (ExtensionAppInfo ai in retExAppInfoList)
                        {
                            if (ai != null)
                            {
                                // FuncId is held as a string, so the numeric constant is converted
                                // before the comparison; the loop stops at the first supported
                                // entry that has a non-empty install ID.
                                if (ai.FuncId == Convert.ToString(AI_ONSITE_PLUGIN) && ai.IsSupport && !String.IsNullOrEmpty(ai.InstallId))
                                {
                                    aiOnsiteDemoInstalledId = ai.InstallId;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Demo起動できるアプリがある場合
                if (!string.IsNullOrEmpty(aiOnsiteDemoInstalledId))
                {
                    // アプリ情報JSONファイル
                    AppJsonDataModel appJson = _mainModel.GetAiAppInfoData(devData, aiOnsiteDemoInstalledId);
                    if (appJson != null)
                    {
                        // Names are compared in lower case. FirstOrDefault yields null when the
                        // preference is missing, which fails the check below and lets the demo
                        // open.
                        string modeSwitch_Val = (from t in appJson.Preference where t.PrefName.ToLower() == "mode_switch" select t.Value).FirstOrDefault();
                        // IPRO-14225対応 Default値は1です。Defaultの場合、AI Onsite Learningのアプリが起動中しがちです。
                        // ツールを起動する前に、mode_switchの値をチェックする必要があります。Defaultの状態です
                        if (!string.IsNullOrEmpty(modeSwitch_Val) && modeSwitch_Val == "0")
                        {
                            // Invoke runs the box synchronously on the UI thread, so the return
                            // below happens only after the user closes it.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                MessageBoxManager msgBox = new MessageBoxManager()
                                {
                                    ThemeType = _mainModel.ThemeLorD,
                                    WindowTitle = _mainModel.GetWord(11130047),
                                    TextMessage = _mainModel.GetWord(13900076),
                                    MsgBoxButton = MessageBoxButton.OK,
                                    MsgBoxImage = MessageBoxImage.Asterisk,
                                };
                                msgBox.OpenMessageBox();
                            });
                            // Demo起動を中止
                            return;
                        }
                    }
                }
            }

            // The base address is built as scheme, then the IP address text, a colon and the HTTP
            // port, with https chosen from target.Https.
            TargetDeviceInfo target = _mainModel.GetTargetDeviceInfo(devData);
            // This install ID comes from the device data, not from aiOnsiteDemoInstalledId; that
            // value only decided whether the mode check ran.
            string installId = _mainModel.GetInstallId(devData);
            StringBuilder sb = new StringBuilder();
            sb.Append(target.Https ? "https://" : "http://");
            sb.Append(target.IpAddress.ToString());
            sb.Append(":");
            sb.Append(target.HttpPort);

            // appDataは英語か日本語か
            //appDataはbase64で、{"Language":"0"}はEnglish、{"Language":"1"}は日本語
            string url = string.Format("{0}/cgi-bin/adam.cgi?Language=1&methodName=sendDataToAdamApplication&installId={1}&s_appDataType=1&s_appData=e3tMYW5ndWFnZTowfX0%3D", sb.ToString(), installId);
            // The two URLs differ only in the encoded s_appData value; a language setting of 0
            // selects the second one.
            if ( lang == 0) // 日本語だったら
            {
                url = string.Format("{0}/cgi-bin/adam.cgi?Language=1&methodName=sendDataToAdamApplication&installId={1}&s_appDataType=1&s_appData=e3tMYW5ndWFnZToxfX0%3D", sb.ToString(), installId);
            }
            // The URL is passed straight to Process.Start, and no response from the camera is read
            // here.
            Process.Start(url);
        }

        /// <summary>
        /// Download AI Onsite file
        /// </summary>
        /// <param name="result_Int"></param>
        /// <param name="filePath"></param>
        /// <param name="isBefore"></param>
        private void DownloadAiOnsiteFile(int result_Int, string filePath, bool isBefore)
        {
            // With isBefore true, the method only inspects the app's learning state and may hand
            // off to the view model; the actual file download runs only when isBefore is false.
            if (isBefore)   // false OFFにする
            {
                // 初期化 reset data
                DevSettingData devData = _mainModel.DevDataDic[result_Int];
                // A null install ID is passed here, unlike the demo path, which passes a specific
                // one.
                AppJsonDataModel appJson = _mainModel.GetAiAppInfoData(devData, null);
                if (appJson == null)
                {
                    return;
                }
                // Entry 0, learn_model, is handled apart from the others: the stat loop skips it,
                // and it is checked on its own against "1".
                string[] resetJsonString = new string[] {
                        "learn_model",
                        "model2_label1_stat",
                        "model2_label2_stat",
                        "model2_label3_stat",
                        "model2_label4_stat",
                        "model2_label5_stat",
                        "model3_label1_stat",
                        "model3_label2_stat",
                        "model3_label3_stat",
                        "model3_label4_stat",
                        "model3_label5_stat"
                    };

                Dictionary<string, string> specifyJsonDic = new Dictionary<string, string>();
                // Names are lower-cased before lookup and insertion, so two preferences whose
                // names match without regard to case would make Add throw.
                for (int i = 0; i < appJson.Preference.Count; i++)
                {
                    if (resetJsonString.Contains(appJson.Preference[i].PrefName.ToLower()))
                    {
                        specifyJsonDic.Add(appJson.Preference[i].PrefName.ToLower(), appJson.Preference[i].Value);
                    }
                }

                // learn_model == 0 then start download or
                bool checkBefore = false;
                // Every *_stat value is parsed as a boolean, and the first true one is enough to
                // need the confirmation path.
                foreach (var key in specifyJsonDic.Keys)
                {
                    // learn_model holds a number rather than a boolean, so it is skipped here.
                    if (resetJsonString[0] == key) { continue; }
                    // Convert.ToBoolean accepts only "True" or "False" text, in any case, and
                    // throws FormatException on anything else, such as "1".
                    if (Convert.ToBoolean(specifyJsonDic[key]))
                    {
                        checkBefore = true;
                        break;
                    }
                }

                // The indexer throws KeyNotFoundException if learn_model was absent. If every stat
                // is "false" and learn_model is "1", the download starts without asking. If
                // learn_model is "0" or any stat is true, the user is asked first.
                if (!checkBefore && specifyJsonDic[resetJsonString[0]] == "1")
                {   // *_label(1～5)_stat の値が全て「false」、 and learn_model　= 1
                    AiOnsiteLearningViewVM.StartDownloadAfterProcess(_mainModel.ThemeLorD,_mainModel.OptionData.OutputDirPath);
                    return;
                }

                // if not start download then stop rest learn progress
                MessageBoxResult boxRes = MessageBoxResult.OK;
                // boxRes is captured by the closure, and Invoke blocks, so it is set before the
                // check below; any result other than OK ends without starting.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBoxManager msgBox = new MessageBoxManager()
                    {
                        ThemeType = _mainModel.ThemeLorD,
                        WindowTitle = _mainModel.GetWord(11130047),
                        TextMessage = _mainModel.GetWord(13900045),
                        MsgBoxButton = MessageBoxButton.OKCancel,
                        MsgBoxImage = MessageBoxImage.Asterisk,
                    };
                    boxRes = msgBox.OpenMessageBox();
                });
                if (boxRes == MessageBoxResult.OK)  // OK
                {
                    AiOnsiteLearningViewVM.StartDownloadAfterProcess(_mainModel.ThemeLorD, _mainModel.OptionData.OutputDirPath);
                }
                return;
            }
            // "-" 数字にする
            string dateTimeFolder = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            // AI Onsite 学習のフォルダ名
            filePath = Utility.GetAiOnsitePath(filePath);
            // 時間を加える
            filePath = Path.Combine(filePath, dateTimeFolder);
            // Dictionary <デバイスをリストIndex,DevSettingData >
            if (!_mainModel.DevDataDic.ContainsKey(result_Int))
            {
                // An unknown device index ends the request silently, before any background work
                // starts.
                return ;
            }
            // The download runs on a pool thread. Afterwards _downloadIsStop is set to true
            // whatever the outcome, marking that no download is running.
            Task.Run(() => {
                string strResponse = string.Empty;
                bool flag = DownloadAiOnsiteFileProcess(result_Int, filePath, ref strResponse);
                _downloadIsStop = true;
                if (!flag)
                {
                    // A failed run is reported to the view as status -2 with the error flag set.
                    AiOnsiteLearningViewVM.DownloadUpdateStatus(-2, !flag);
                }
            });
        }

        /// <summary>
        /// CGI値はjson値に保存する
        /// </summary>
        /// <param name="jsonFullPath">「OnsiteCgiParameter.json」の保存先のフルパス</param>
        /// <param name="jsonData">照会された json</param>
        /// <returns>操作状況</returns>
        private bool GetAiOnsiteCGIToJson(string jsonFullPath ,AppJsonDataModel jsonData)
        {
            // Returns false when there is nothing to copy, and the caller then shows the download
            // failure message.
            bool flag = false;
            if (jsonData == null || jsonData.Preference == null || jsonData.Preference.Count <= 0)
            {
                return flag;
            }

            // OnsiteCgiJsonDataの全てプロパティにjson値を渡す
            OnsiteCgiJsonData onsiteCgiJsonData = new OnsiteCgiJsonData();
            // Reflection fills each public property of OnsiteCgiJsonData whose name matches a
            // preference name, ignoring case; properties with no match keep their defaults.
            PropertyInfo[] props = typeof(OnsiteCgiJsonData).GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo item = props[i];
                // The preference value is set as-is, so each matched property must accept that
                // value's type, or SetValue throws.
                var resultProp = jsonData.Preference.FirstOrDefault(x => x.PrefName.ToLower() == item.Name.ToLower());
                if (resultProp != null)
                { item.SetValue(onsiteCgiJsonData, resultProp.Value); }
            }

            // IPRO-16065
            Utility.SaveDataToLocalFile(onsiteCgiJsonData, jsonFullPath, false);
            // Success means only that SaveDataToLocalFile returned without throwing.
            flag = true;
            return flag;
        }

        /// <summary>
        /// 学習中止する
        /// </summary>
        /// <param name="result_Int"></param>
        private void LearnStopAiOnsite(int result_Int)
        {
            // ADAM CGIでStop learning
            DevSettingData devData = _mainModel.DevDataDic[result_Int];
            string strResponse = string.Empty;
            // A null ID list with false sends the stop request to the camera.
            _mainModel.LearnAiOnsiteProcess(null, devData, ref strResponse, false);
            // Stop learning flag
            _learnIsStop = true;
            // Progress 100 with every flag false and no theme is the same final status used
            // wherever upload or learning ends without error.
            AiOnsiteLearningViewVM.UploadUpdateStatus(100, false, false, false, null);
        }

        /// <summary>
        ///  Stop Uploadボタン
        /// </summary>
        private void UploadAiOnsiteFileStop()
        {
            // UploadAiOnsiteFileProcess checks this before each file. When set, it ends the loop
            // and clears the learn IDs, so learning is not started.
            _uploadIsStop = true;
            AiOnsiteLearningViewVM.UploadUpdateStatus(100, false, false, false, null);
        }

        /// <summary>
        /// Upload AI Onsite file
        /// </summary>
        /// <param name="result_Int">CGIを送信するか</param>
        /// <param name="filePath">アップロード用zipファイルの絶対パス</param>
        private void UploadAiOnsiteFile(int result_Int, string filePath)
        {

            // Process All Image IDs and start Learn
            string _title = _mainModel.GetWord(11130047);

            // Starts as Cancel, and only a Cancel result stops here; any other result continues to
            // the upload.
            MessageBoxResult boxRes = MessageBoxResult.Cancel;
            Application.Current.Dispatcher.Invoke(() =>
            {
                MessageBoxManager msgBox = new MessageBoxManager()
                {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _title,
                    TextMessage = _mainModel.GetWord(13900044),
                    MsgBoxButton = MessageBoxButton.OKCancel,
                    MsgBoxImage = MessageBoxImage.Asterisk,
                };
                boxRes = msgBox.OpenMessageBox();
            });
            if (boxRes == MessageBoxResult.Cancel)
            {
                AiOnsiteLearningViewVM.UploadUpdateStatus(100, false, false, false, null);
                // messagebox Close
                return;
            }

            // A missing zip ends quietly with the reset status and shows no message.
            if (!File.Exists(filePath))
            {
                AiOnsiteLearningViewVM.UploadUpdateStatus(100, false, false, false, null);
                return;
            }

            // zip UnZip
            string outputPath = string.Empty;
            // Extraction also sets _unZipFileName, which every later upload request sends.
            if (!AiOnsiteUnZip(filePath, ref outputPath))
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBoxManager msgBox = new MessageBoxManager()
                    {
                        ThemeType = _mainModel.ThemeLorD,
                        WindowTitle = _title,
                        TextMessage = string.Format(_mainModel.GetWord(13900038), new FileInfo(filePath).Name),
                        MsgBoxButton = MessageBoxButton.OK,
                        MsgBoxImage = MessageBoxImage.Asterisk,
                    };
                    msgBox.OpenMessageBox();
                });
                return;
            }
            // Upload, learning start and status polling all run in sequence on one pool thread.
            Task.Run(() => {
                // Cleared before upload, so a stop requested earlier does not cut the coming poll
                // short.
                _learnIsStop = false;   
                string strResponse = string.Empty;
                List<string> learnImageIds = new List<string>();
                //　アップロード用zipファイルのアップロード処理
                bool flag = UploadAiOnsiteFileProcess(result_Int, outputPath, ref strResponse, ref learnImageIds);
                if (!flag)
                {
                    // Upload failure is reported as -2, with the third argument true, unlike the
                    // learning failure below.
                    AiOnsiteLearningViewVM.UploadUpdateStatus(-2, !flag, true, false, null);
                }
                // All image learn ids -> start learn
                else if (learnImageIds != null && learnImageIds.Count > 0)
                {
                    // Learning starts only when LearnData.otd gave at least one image ID.
                    flag = LearnAiOnsiteData(learnImageIds, result_Int);
                    if (!flag)
                    {
                        AiOnsiteLearningViewVM.UploadUpdateStatus(-2, !flag, false, false, null);
                    }
                    else
                    {
                        // Blocks this task until learning finishes, fails, is stopped or times
                        // out.
                        GetAiOnsiteLearnStatus(result_Int);
                    }
                }
                else
                {
                    // Without image IDs, the upload alone counts as finished.
                    AiOnsiteLearningViewVM.UploadUpdateStatus(100, false, false, false, null);
                }
                // Set on every path once the task ends, marking that no upload is running.
                _uploadIsStop = true;
            }); 
        }

        /// <summary>
        /// Learn CGI実行 --->Upload ボタン押下後
        /// </summary>
        /// <param name="result_Int"></param>
        private void GetAiOnsiteLearnStatus(int result_Int)
        {
            DevSettingData devData = _mainModel.DevDataDic[result_Int];
            // 60 * 5 * 60 * 1000 = 18,000,000 ms. With 1000 subtracted on each pass, the loop
            // gives up after 18,000 passes, about five hours of sleeping plus request time.
            int stopResponseCount = (60 * 5) * 60 * 1000;
            int progress = 0;
            while (progress < 100)
            {
                bool needStop = false;
                string errorMsg = string.Empty;
                // On success, errorMsg carries the response text that holds the progress value.
                bool flag = _mainModel.GetAiOnsiteLearnStatus(devData, ref errorMsg);
                if (flag)
                {
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        // Takes the text after the first colon with newlines removed, so a reply
                        // such as "x:42" gives 42. A failed parse sets progress to 0, and text
                        // without a colon makes the index throw.
                        int.TryParse(errorMsg.Split(':')[1].Replace(Environment.NewLine, ""), out progress);
                    }
                    // A theme is passed to the view only while learning has not been stopped.
                    IBaseTheme _metroTheme = null;
                    if (!_learnIsStop)
                    {
                        _metroTheme = _mainModel.ThemeLorD;
                    }
                    AiOnsiteLearningViewVM.UploadUpdateStatus(progress, false, false, false, _metroTheme);
                    //-1 学習エラー
                    if (progress == -1)
                    {
                        // -1 from the camera means a learning error.
                        needStop = true;
                    }
                    // 学習完了
                    else if (progress >= 100)
                    {
                        // Reaching 100 ends polling; the status for 100 was already sent just
                        // above.
                        return;
                    }
                }
                else
                {
                    needStop = true;
                }
                // 学習中止
                if (_learnIsStop)
                {
                    // A stop is checked only after the status update, so the view still gets one
                    // last value before the reset.
                    this.AiOnsiteLearningViewVM.UploadUpdateStatus(100, false, false, false, null);
                    return;
                }
                if (needStop)
                {
                    // The second argument is true when the request itself failed and false when
                    // the camera reported -1.
                    AiOnsiteLearningViewVM.UploadUpdateStatus(-2, !flag, false,false, null);
                    return;
                }
                // 学習中
                Thread.Sleep(1000);
                // Only the sleep time is counted, so time spent on requests stretches the real
                // timeout.
                stopResponseCount -= 1000;
                if (stopResponseCount <= 0)
                {
                    // The fourth argument marks a timeout, and learning is then stopped on the
                    // camera as well.
                    AiOnsiteLearningViewVM.UploadUpdateStatus(-2, false, false, true, null);
                    LearnStopAiOnsite(result_Int);
                    return;
                }
            }
        }

        /// <summary>
        /// Learn CGI実行 --->Upload ボタン押下後
        /// </summary>
        /// <param name="learnImageIds"></param>
        /// <param name="result_Int"></param>
        /// <returns></returns>
        private bool LearnAiOnsiteData(List<string> learnImageIds, int result_Int)
        {           
            double tmp_pValue = 0;
            // Progress is reset to 0 before the app is restarted.
            AiOnsiteLearningViewVM.UploadUpdateStatus(tmp_pValue.ToInt(), false, false, false, null);

            // The learning page is disabled during the restart and re-enabled on every exit path
            // below.
            AiOnsiteLearningViewVM.LearningPageStatus(false);
            DevSettingData devData = _mainModel.DevDataDic[result_Int];
            // The app is stopped (false) and then started (true) before the learn request; if
            // either call fails, false is returned and nothing is learned.
            bool flag = _mainModel.StartOrStopAiOnsiteApp(false, devData);
            if (!flag)
            {
                AiOnsiteLearningViewVM.LearningPageStatus(true);
                return flag;
            }
            flag = _mainModel.StartOrStopAiOnsiteApp(true, devData);
            if (!flag)
            {
                AiOnsiteLearningViewVM.LearningPageStatus(true);
                return flag;
            }
            AiOnsiteLearningViewVM.LearningPageStatus(true);
            string strResponse = string.Empty;
            // true asks the camera to start learning with the given image IDs.
            flag = _mainModel.LearnAiOnsiteProcess(learnImageIds, devData, ref strResponse, true);
            return flag;
        }

        /// <summary>
        /// zip UnZip
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="outputPath"></param>
        /// <returns></returns>
        private bool AiOnsiteUnZip(string filePath, ref string outputPath)
        {
            // 「xxxx\AI_Onsite_Learning\20201116_121132.zip」
            FileInfo fi = new FileInfo(filePath);
            // The zip is extracted beside itself into a folder named after it.
            var inputPath = fi.DirectoryName;
            // Replace removes every occurrence of the extension text in the name, not only the
            // trailing one; for example, "a.zip" becomes "a".
            _unZipFileName = fi.Name.Replace(fi.Extension, "");
            outputPath = Path.Combine(inputPath, _unZipFileName);
            try
            {
                // An existing folder of that name is deleted first, so the extraction starts from
                // an empty target.
                if (Directory.Exists(outputPath)) { Directory.Delete(outputPath, true); }
                ZipFile.ExtractToDirectory(filePath, outputPath);
            }
            catch (Exception)
            {
                // Any failure, while deleting or extracting, returns false, and the caller then
                // shows a message with the zip's file name.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Download AI Onsite file
        /// </summary>
        /// <param name="result_Int"></param>
        /// <param name="filePath"></param>
        /// <param name="strResponse"></param>
        /// <returns></returns>
        private bool DownloadAiOnsiteFileProcess(int result_Int, string filePath, ref string strResponse)
        {
            // Cleared at the start, so a stop set before this run does not cancel it.
            _downloadIsStop = false;
            bool flag = false;
            // フォダー作成
            string jsonTmpPath = Path.Combine(filePath, "CGI_Parameter\\");
            // The CGI_Parameter subfolder is recreated empty for each run.
            if (Directory.Exists(jsonTmpPath)) { Directory.Delete(jsonTmpPath, true); }
            Directory.CreateDirectory(jsonTmpPath);
            // ファイル作成
            string jsonFullPath = jsonTmpPath + "AiOnsiteParameter.json";
            DevSettingData devData = _mainModel.DevDataDic[result_Int];
            // The app settings read here are what GetAiOnsiteCGIToJson writes to
            // AiOnsiteParameter.json.
            AppJsonDataModel appJson = _mainModel.GetAiAppInfoData(devData, null);
            // CGI の値をJSONに入れた
            if (!GetAiOnsiteCGIToJson(jsonFullPath, appJson))
            {
                // Json File出力は失敗した場合。messageBox「ダウンロードが失敗しました。」
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Shown when there were no preferences to write; the download then ends before
                    // any camera call.
                    MessageBoxManager msgBox = new MessageBoxManager()
                    {
                        ThemeType = _mainModel.ThemeLorD,  
                        WindowTitle = _mainModel.GetWord(11130047),
                        TextMessage = _mainModel.GetWord(13900040),
                        MsgBoxButton = MessageBoxButton.OK,
                        MsgBoxImage = MessageBoxImage.Asterisk,
                    };
                    msgBox.OpenMessageBox();
                });
                return flag;
            }
            // Called with false, false and then false, true before the file list is requested;
            // after the loop, the false, false call is made again.
            _mainModel.StartOrStopAiOnistePostFile(false, false, devData);
            _mainModel.StartOrStopAiOnistePostFile(false, true, devData);
            // httpget.cgi?mode=get&amp;id=AI_Onsite_Learning、httpget.cgi?mode=getall&amp;id=AI_Onsite_Learning
            flag = _mainModel.HttpGetAiOnsiteListModelOrAll(devData, ref strResponse);
            if (!flag)
            {
                // The camera's response text is put into the localized failure message.
                string msg = string.Format(_mainModel.GetWord(13900042), strResponse);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBoxManager msgBox = new MessageBoxManager()
                    {
                        ThemeType = _mainModel.ThemeLorD, 
                        WindowTitle = _mainModel.GetWord(11130047),
                        TextMessage = msg,
                        MsgBoxButton = MessageBoxButton.OK,
                        MsgBoxImage = MessageBoxImage.Asterisk,
                    };
                    msgBox.OpenMessageBox();
                });               
                return flag;
            }
            // Blank lines are dropped, and each remaining line is taken as a path relative to the
            // download folder.
            string[] dr = strResponse.Split(new string[] { Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
            int tmpInt = 0;
            // The total count is the denominator for the progress percentage.
            int tmpLength = dr.Length;
            bool isCancel = false;            
            foreach (var item in dr)
            {
                string fullPathFileName = Path.Combine(filePath, item);
                // A user stop reports 100 and keeps the current flag. An isCancel left by the
                // catch block below is seen here at the next file and ends the loop with false.
                if (_downloadIsStop || isCancel)
                {
                    if (isCancel)
                    {
                        flag = false;
                        break;
                    }
                    else 
                    {
                        AiOnsiteLearningViewVM.DownloadUpdateStatus(100, false);
                        break;
                    }
                }
                // 保存先はダウンロードフォルダ内に限る
                if (!IsPathInsideFolder(filePath, fullPathFileName))
                {
                    // A name that resolves outside the download folder, such as one starting with
                    // "..\", ends the whole download as a failure with no message.
                    isCancel = true;
                    flag = false;
                    break;
                }
                tmpInt++;
                Stream stream = null;
                // On success, the file content arrives in stream.
                flag = _mainModel.GetAiOnsiteFiles(item, devData, ref strResponse, ref stream);
                if (!flag)
                {
                    string msg = string.Format(_mainModel.GetWord(13900042), strResponse);
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        MessageBoxManager msgBox = new MessageBoxManager()
                        {
                            ThemeType = _mainModel.ThemeLorD, 
                            WindowTitle = _mainModel.GetWord(11130047),
                            TextMessage = msg,
                            MsgBoxButton = MessageBoxButton.OK,
                            MsgBoxImage = MessageBoxImage.Asterisk,
                        };
                        msgBox.OpenMessageBox();
                    });
                    isCancel = true;
                    // Returns at once, so the post-file call, the zip step and the folder deletion
                    // below are not reached.
                    return flag;
                }
                try
                {
                    // Nested names need their subdirectories created before File.Create.
                    var outputDir = new FileInfo(fullPathFileName).DirectoryName;
                    if (!Directory.Exists(outputDir))
                    {
                        Directory.CreateDirectory(outputDir);
                    }
                    using (var fileStream = File.Create(fullPathFileName))
                    {
                        // The using block disposes the response stream once the copy ends.
                        using (stream)
                        {
                            // The copy goes one byte at a time and checks the stop flag on every
                            // byte, so a stop leaves a partial file, which the final delete then
                            // removes.
                            int dataSize = stream.ReadByte();
                            //IP-1236 スレッド処理中にキャンセルのときはループを終了させる
                            while (dataSize != -1)
                            {
                                if (_downloadIsStop)
                                    break;
                                fileStream.WriteByte((byte)dataSize);
                                dataSize = stream.ReadByte();
                            }
                        }
                    }
                    // For example, with 3 files, after the second one 2/3*100 = 66.67, which
                    // Ceiling makes 67.
                    double pValue = Math.Round(Math.Ceiling(((double)tmpInt / (double)tmpLength) * 100), 0);
                    AiOnsiteLearningViewVM.DownloadUpdateStatus(pValue.ToInt(), false);
                    // サーバーへの負担を軽減するために、一時停止を取り込む。
                    Thread.Sleep(500);
                }
                catch (Exception)
                {
                    // The loop keeps going to the next item, and the isCancel check there ends it.
                    isCancel = true;
                    flag = false;
                }
            }
            // 一時停機パラメータ 作成
            _mainModel.StartOrStopAiOnistePostFile(false, false, devData);
            //　Zip作成
            if (!isCancel && !_downloadIsStop)
            {
                // The zip gets a fresh timestamp and is written next to the download folder, in
                // its parent.
                DateTime dt = DateTime.Now;
                // The name has one-second resolution, and CreateFromDirectory throws if a zip with
                // the same name already exists.
                string afterFilePath = Path.Combine(new DirectoryInfo(filePath).Parent.FullName, dt.ToString("yyyyMMdd_HHmmss"));                
                ZipFile.CreateFromDirectory(filePath, afterFilePath + ".zip");
                try
                {
                    // Opens the parent folder so the new zip can be seen; any error is ignored.
                    Process.Start(new DirectoryInfo(filePath).Parent.FullName);
                }
                catch{ }
            }
            // Downloadフォダー状態に依らず削除
            try
            {
                // The download folder is deleted whether or not a zip was made, so only the zip
                // remains.
                Directory.Delete(filePath, true);               
            }catch{ }
            return flag;
        }

        /// <summary>
        /// パスが指定フォルダ内にあるか
        /// </summary>
        /// <param name="baseFolder"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            try
            {
                // A trailing separator is added so that a base such as "dl" does not also match a
                // sibling such as "dl2".
                string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                // The comparison ignores case, matching the way Windows treats paths.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that cannot be resolved, for example ones with invalid characters, count
                // as outside.
                return false;
            }
        }

        /// <summary>
        /// LearnData.otdファイル内容を配列に入れる
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="imageIds"></param>
        /// <returns></returns>
        private bool GetLearnImageIds(string filePath, ref List<string> imageIds)
        {
            bool isTrue = true;
            // ReadLines is outside the try block, so a missing or unreadable file throws to the
            // caller.
            var content = File.ReadLines(filePath).ToList();  // ファイルの行数は1です
            try
            {
                imageIds = new List<string>();
                foreach (string text in content)
                {
                    // Each line is Base64-decoded as UTF-8 text. One bad line returns false, and
                    // the IDs decoded before it stay in the list.
                    var bytes = Convert.FromBase64String(text);
                    string decode = System.Text.Encoding.UTF8.GetString(bytes);
                    imageIds.Add(decode);
                }
            }
            catch
            {
                isTrue = false;
            }
            
            return isTrue;
        }

        /// <summary>
        /// AiOnsite Upload file
        /// </summary>
        /// <param name="result_Int"></param>
        /// <param name="filePath"></param>
        /// <param name="strResponse"></param>
        /// <returns></returns>
        private bool UploadAiOnsiteFileProcess(int result_Int, string filePath, ref string strResponse, ref List<string> learnImageIds)
        {
            // Cleared at the start, so an earlier stop does not cancel this upload.
            _uploadIsStop = false;
            if (!_mainModel.DevDataDic.ContainsKey(result_Int))
            {
                return false;
            }
            // ファイル作成
            string jsonFileName = "AiOnsiteParameter.json";
            string learnFileName = "LearnData.otd";
            string rootFilePath = filePath;
            // From here on, filePath points at the JSON file, while rootFilePath keeps the
            // extraction folder for the final delete.
            filePath = Path.Combine(filePath, "CGI_Parameter");
            filePath = Path.Combine(filePath, jsonFileName);
            // 一時停機パラメータ 作成
            _mainModel.StartOrStopAiOnistePostFile(true, false, _mainModel.DevDataDic[result_Int]);
            bool flag = _mainModel.StartOrStopAiOnistePostFile(true, true, _mainModel.DevDataDic[result_Int]);
            if (!flag) { return flag; }
            // ファイル数調査
            List<string> fileLists = Utility.GetFiles(Path.Combine(new DirectoryInfo(filePath).Parent.Parent.FullName, "data"), "*.*");
            int ReqCount = fileLists.Count();
            int tmp = 0;    
            //CGI設定
            SetAiOnsiteCGI(filePath, result_Int);
            // Compared against the response after spaces and newlines are removed and the text is
            // lower-cased.
            string isUpload = "lastfileisuploading";
            string isExist = "samefileexists";
            bool isCancel = false;
            foreach (var fileName in fileLists)
            {
                if (_uploadIsStop || isCancel)
                {
                    if (isCancel)
                    {
                        flag = false;
                        break;
                    }
                    else
                    {
                        // A stop clears the IDs, so the caller reports completion instead of
                        // starting learning.
                        learnImageIds = new List<string>();
                        AiOnsiteLearningViewVM.UploadUpdateStatus(100, false, false, false, null);
                        break;
                    }
                        
                }
                // The retry budget is reset for each file and is used only by the "last file is
                // uploading" reply.
                int count = 100; // 100回 Retry
                tmp++;
                // Progress is computed before the file is handled; for example, with 4 files the
                // first reports 25.
                double pValue = Math.Round(Math.Ceiling(((double)tmp / (double)ReqCount) * 100), 0);
                AiOnsiteLearningViewVM.UploadUpdateStatus(pValue.ToInt(), false, true, false, null);
                // LearnData.otd is not uploaded; it only supplies the image IDs.
                if (fileName.ToLower().Contains(learnFileName.ToLower()))
                {
                    flag = GetLearnImageIds(fileName, ref learnImageIds);
                    // A decode failure skips the flag check and the pause, and the next file
                    // overwrites flag.
                    if (!flag) { continue; }
                }
                else if (!fileName.ToLower().Contains(jsonFileName.ToLower()))
                {
                    while (count > 0)
                    {
                        // Every file is sent with the extracted zip's name.
                        flag = _mainModel.UploadAiOnsiteFile(_mainModel.DevDataDic[result_Int], fileName, _unZipFileName, ref strResponse);
                        // An empty response counts as done for this file; flag from the call is
                        // then checked below.
                        if (string.IsNullOrEmpty(strResponse))
                        {
                            isCancel = false;
                            break;
                        }
                        // For example, "Last File Is Uploading\r\n" becomes "lastfileisuploading".
                        strResponse = strResponse.Replace(" ", "").ToLower().Replace("\r\n", "") .Replace("\n", "");
                        // Waits 1 s and retries the same file, up to 100 times, about 100 s in
                        // total.
                        if (strResponse == isUpload)
                        {
                            count--;
                            Thread.Sleep(1000);
                            if(count > 0) { continue; }
                            else 
                            { 
                                // Running out of retries sets isCancel, which ends the loop with
                                // false only at the next file's check.
                                isCancel = true;
                                break ;
                            }
                        }
                        else if (strResponse == isExist)
                        {
                            // A duplicate file on the camera counts as success.
                            isCancel = false;
                            //実際アップロードに必要zipファイルがある。AiPro直すまで、エラーメッセージを表示させない
                            break ;
                        }
                        else
                        {
                            // 不明なレポンス
                            isCancel = true;
                            // Any other reply cancels the upload at the next file's check.
                            break;
                        }                        
                    }
                }
                
                // A failed upload ends the loop without the pause.
                if (!flag)
                {
                    break;
                }
                // 一時停機する。
                Thread.Sleep(500);
            }
            try
            {
                // The extracted folder is removed on every path, and delete errors are ignored.
                Directory.Delete(rootFilePath, true);
            }
            catch
            {

            }
            // The post-file call is repeated after the loop, whether the upload succeeded or not.
            _mainModel.StartOrStopAiOnistePostFile(true, false, _mainModel.DevDataDic[result_Int]);
            return flag;
        }

        /// <summary>
        /// CGI設定
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="result_Int"></param>
        private void SetAiOnsiteCGI(string filePath, int result_Int)
        {
            // The values are read from the JSON path. Every key used below must be present, since
            // the dictionary indexer throws KeyNotFoundException on a missing key.
            Dictionary<string, string> cgiDic = AiOnsiteLearningViewVM?.GetCGIValue(filePath);
            string[] modelName = new string[] {
                        "model1_name",
                        "model2_name",
                        "model3_name"
                    };

            string[] cgiPropName = new string[] {
                        "appMethod",
                        "model1_label{0}_name",
                        "model1_label{0}_falsepositive_switch",
                        "model1_label{0}_lostreport_switch",
                        "model1_label{0}_addtarget_switch",
                        "model1_label{0}_target",
                        "model1_label{0}_stat",
                        "label{0}_level",
                        "human_level",
                        "car_level",
                        "bike_level",
                    };

            Dictionary<string, string> sendCgiDic = new Dictionary<string, string>();
            // When all three model names are empty, only a subset is sent: appMethod, the human,
            // car and bike levels, and seven keys for each of labels 1 to 5, 39 entries in all.
            if (String.IsNullOrEmpty(cgiDic[modelName[0]]) && String.IsNullOrEmpty(cgiDic[modelName[1]]) && String.IsNullOrEmpty(cgiDic[modelName[2]]))
            {
                var tmp1 = cgiPropName[0];
                sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                tmp1 = cgiPropName[8];
                sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                tmp1 = cgiPropName[9];
                sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                tmp1 = cgiPropName[10];
                sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                for (int i = 1; i <= 5; i++)
                {
                    // For example, i = 2 gives "model1_label2_name" here and "label2_level" at the
                    // last entry.
                    tmp1 = String.Format(cgiPropName[1], i);
                    sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                    tmp1 = String.Format(cgiPropName[2], i);
                    sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                    tmp1 = String.Format(cgiPropName[3], i);
                    sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                    tmp1 = String.Format(cgiPropName[4], i);
                    sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                    tmp1 = String.Format(cgiPropName[5], i);
                    sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                    tmp1 = String.Format(cgiPropName[6], i);
                    sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                    tmp1 = String.Format(cgiPropName[7], i);
                    sendCgiDic.Add(tmp1, cgiDic[tmp1]);
                }
            }
            else 
            {
                // model1,2,3の名前が空じゃないため（thresholdをcgiに送信に依らず）　20200142、バックエンドの修正必要です
                sendCgiDic = new Dictionary<string, string>(cgiDic);
            }
            // Learn CGI
            string strResponse = string.Empty;
            // The response is not examined, so a failed setting does not stop the upload that
            // follows.
            _mainModel.SetAiOnsiteLearnAdam(_mainModel.DevDataDic[result_Int], sendCgiDic, ref strResponse);
        }
    }
}
