/*
 * Builds notification flyout items for the view, loads the wording files and derives the shared
 * font sizes, moves device-list and certificate-management values between the model and view item
 * lists, and wraps the stalearning (AI onsite) device requests. The flyout builders read
 * `_itemValue` and `OptionData`, store localized text through `WordCtrl`, and return a one-item
 * list or null. The device wrappers follow one path: `MakeTargetDeviceInfo` supplies address,
 * port, credentials and HTTPS flag, `GetInstallId` finds the app's install id, and both go to a
 * `DeviceCtrl` call. `SetupWordEnvironment` has to run before the font sizes and notification
 * words in `SharedInstance` and `WordCtrl` can be used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using MaterialDesignThemes.Wpf;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFormControl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.PTZ;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインページのModel
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// 最新ツールバージョン通知文言作成
        /// </summary>
        public string UpdateNewToolVersionNotification()
        {
            // Picks the tool message for the current language. US and any language not listed fall
            // through to the English text.
            string strMessage = string.Empty;
            switch (SharedInstance.Language)
            {
                case WordingCtrl.LanguageType.JAPAN:
                    strMessage = _itemValue.ToolMessage_J;
                    break;
                case WordingCtrl.LanguageType.CH:
                    strMessage = _itemValue.ToolMessage_CH;
                    break;
                case WordingCtrl.LanguageType.US:
                default:
                    strMessage =  _itemValue.ToolMessage_E;
                    break;
            }
            // Appends the chosen text to the current text of msgfd_11150056 and stores the result
            // back. Each call appends once more, so calling it twice without reloading the words
            // repeats the message.
            SetWord(WordID.msgfd_11150056, GetWord(WordID.msgfd_11150056) + strMessage);
            return strMessage;
        }

        /// <summary>
        /// フライアウトメッセージ用のPSPConfigページViewコントロールに引き渡すもの（空き容量制限用）
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_FlyoutMessage_DiskCapa()
        {
            // 返却用
            List<ViewItemData> retLstItems = new List<ViewItemData>();
            ViewItemData ret;
            // フライアウトメッセージ用のViewアイテム
            FlyoutMessageCtrl viewItem = new FlyoutMessageCtrl()
            {
                Name = "firmDownload",
            };
            // 残り空き容量取得量
            DriveInfo drive = new DriveInfo("C");
            // An empty string here means "no warning". It only gets a value when the drive is
            // ready and its free space is below the configured threshold.
            string driveFreeSpaceStr = string.Empty;
            if (drive.IsReady)
            {
                // Converts bytes to whole megabytes by integer division. For example,
                // 5,368,709,120 free bytes / 1,048,576 = 5120 MB.
                var driveFreeSpace = (int)(drive.TotalFreeSpace / (1024 * 1024));
                // HDDCapacity is compared in MB and must be strictly greater than the free space.
                // With a threshold of 10240 and 5120 MB free, the text becomes "5120 MB". With
                // exactly 10240 MB free, no warning is built.
                if (_itemValue.HDDCapacity > driveFreeSpace)
                {
                    driveFreeSpaceStr = driveFreeSpace.ToString() + " MB";
                }
            }
            // 空き容量不足メッセージ有りの場合
            if (driveFreeSpaceStr.Length > 0)
            {
                // Maps the message word ID to its format arguments. The free-space text is the
                // only argument.
                viewItem.CtrlMessageID = new Dictionary<int, object[]>()
                {
                    { Constants.WordID.msgfd_11150057, new object[]{driveFreeSpaceStr}},
                };
                // -1 is the value the other builders here also use when the flyout has no link
                // control.
                viewItem.CtrlControlID = -1;
                viewItem.EventID = 1076;
                viewItem.MessageKind = 3;
                ret = new ViewItemData();
                // 10025 is the same item ID used by all three flyout builders. Only the
                // FlyoutMessageCtrl inside differs.
                ret.ItemID = 10025;
                ret.Value = viewItem;
                retLstItems.Add(ret);
                return retLstItems;
            }

            // Returns null rather than an empty list when there is nothing to warn about, so
            // callers must check for null.
            return null;
        }

        /// <summary>
        /// フライアウトメッセージ用のPSPConfigページViewコントロールに引き渡すもの（新着あり）
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_FlyoutMessage_NewAd()
        {
            // 返却用
            List<ViewItemData> retLstItems = new List<ViewItemData>();
            // Returns null when `NewAdCheck` finds nothing new in the stored advertisement data.
            // The list allocated above is then never used.
            if (!NewAdCheck(_optionData.Advertisement))
            {
                return null;
            }
            // Refreshes msgfd_11150127 with the ad text for the current language before the flyout
            // refers to that word ID.
            UpdateNewAdNotification();
            ViewItemData ret;
            // フライアウトメッセージ用のViewアイテム
            FlyoutMessageCtrl viewItem = new FlyoutMessageCtrl()
            {
                Name = "newAdDownload",
            };
            viewItem.CtrlMessageID = new Dictionary<int, object[]>()
            {
                { Constants.WordID.msgfd_11150127, null},
            };
            // 通知停止のチェック（次回から表示しない）
            viewItem.CtrlChkNextDispID = 11150129;
            // Event posted through the "don't show next time" check box (word 11150129).
            viewItem.ChkNextDispPostEventID = 1077;
            viewItem.MessageKind = 4;
            // A link control and its event are attached only when an ad browser URL is configured.
            // Otherwise the flyout has no link control.
            if (_itemValue.GotoAdBrowserURL.Length > 0)
            {
                viewItem.CtrlControlID = 11150128;
                viewItem.EventID = 1078;
            }
            else
            {
                viewItem.CtrlControlID = -1;
            }
            ret = new ViewItemData();
            ret.ItemID = 10025;
            ret.Value = viewItem;
            retLstItems.Add(ret);
            return retLstItems;
        }

        /// <summary>
        /// 新着広告
        /// </summary>
        /// <returns></returns>
        public string UpdateNewAdNotification()
        {
            string strMessage = string.Empty;
            switch (SharedInstance.Language)
            {
                case WordingCtrl.LanguageType.JAPAN:
                    strMessage = _itemValue.AdMessage_J;
                    break;
                case WordingCtrl.LanguageType.CH:
                    strMessage = _itemValue.AdMessage_CH;
                    break;
                case WordingCtrl.LanguageType.US:
                default:
                    strMessage = _itemValue.AdMessage_E;
                    break;
            }

            // Replaces the word outright, unlike the tool-version message, which appends. Repeated
            // calls therefore give the same text.
            SetWord(WordID.msgfd_11150127, strMessage);
            return strMessage;
        }

        /// <summary>
        /// フライアウトメッセージ用のPSPConfigページViewコントロールに引き渡すもの（ユーザ情報送信確定）
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_FlyoutMessage_UserInfo()
        {
            //中国のみユーザー情報に関するメッセージをスキップする
            if (_itemValue.CountryIsCh == true)
            {
                // The country check runs first, so for this case the counter below is neither
                // changed nor saved.
                return null;
            }

            // 返却用
            List<ViewItemData> retLstItems = new List<ViewItemData>();
            // Once anonymous data sending is enabled, no flyout is shown and the counter is left
            // as it is.
            if (OptionData.SendAnonData)
            {
                return null;
            }
            // The counter spaces out the prompt. Below 9 it counts down and wraps from -1 to 9
            // with no flyout. At 9 or above the flyout is shown and the counter still drops by
            // one. Starting at 9: shown (8), then 8→7 … 0→-1→9 silently, then shown again. That
            // gives one prompt every ten calls.
            if (OptionData.UserInfoMessageCount < 9)
            {
                OptionData.UserInfoMessageCount = OptionData.UserInfoMessageCount - 1;
                if (OptionData.UserInfoMessageCount < 0)
                {
                    OptionData.UserInfoMessageCount = 9;
                }
                // Saved on every call, so the countdown carries over between runs.
                OptionData.Save(SharedInstance.AppDataPath);
                return null;
            }
            OptionData.UserInfoMessageCount = OptionData.UserInfoMessageCount - 1;
            // The decrement is saved before the flyout is built, so a prompt counts as shown even
            // if the view never displays it.
            OptionData.Save(SharedInstance.AppDataPath);
            ViewItemData ret;
            // フライアウトメッセージ用のViewアイテム
            FlyoutMessageCtrl viewItem = new FlyoutMessageCtrl()
            {
                Name = "sendUserInfo",
            };
            viewItem.CtrlMessageID = new Dictionary<int, object[]>()
            {
                { Constants.WordID.msgfd_13710001, null},
            };
            // 通知停止のチェック（次回から表示しない）
            viewItem.CtrlChkNextDispID = 13710002;
            // Two separate event IDs are set next to the check-box word 13710002. The view control
            // decides which of them to post.
            viewItem.ChkSendUserInfoEventID = 1079;
            viewItem.NoChkSendUserInfoEventID = 1080;
            viewItem.MessageKind = 5;
            // A confirmation link (word 13710003, event 1081) is added only when ConfirmIctuxInfo
            // has text.
            if (_itemValue.ConfirmIctuxInfo.Length > 0)
            {
                viewItem.CtrlControlID = 13710003;
                viewItem.EventID = 1081;
            }
            else
            {
                viewItem.CtrlControlID = -1;
            }
            ret = new ViewItemData();
            ret.ItemID = 10025;
            ret.Value = viewItem;
            retLstItems.Add(ret);
            return retLstItems;
        }

        /// <summary>
        /// Thin pass-throughs to `WordCtrl`. Word text is only meaningful after
        /// `SetupWordEnvironment` has loaded the files.
        /// </summary>
        public string GetWord(int wordID)
        {
            return WordCtrl.GetWord(wordID);
        }

        public void SetWord(int wordID, string strWord)
        {
            WordCtrl.SetWord(wordID, strWord);
        }

        /// <summary>
        /// 言語情報の設定
        /// </summary>
        /// <param name="langId"></param>
        public void SetupWordEnvironment(int langId)
        {
            // The instance is discarded. Only its construction runs here.
            _ = new FontSizeConverter();

            // A new WordingCtrl and language are set on the shared instance before any file is
            // loaded.
            SharedInstance.Wording = new WordingCtrl();
            SharedInstance.Language = (WordingCtrl.LanguageType)langId;

            // All seven word files from DataPath are handed to the loader together, in this order.
            string[] sWordFile = new string[]{ System.IO.Path.Combine(SharedInstance.DataPath, "words_TORVEZA.csv"),//PSS CTツール用
                                               System.IO.Path.Combine(SharedInstance.DataPath, "words_Common.csv"),//AdminConsole_Common用
                                               System.IO.Path.Combine(SharedInstance.DataPath, "words_SendCameraCGI.csv"),//AdminConsole_SndCamCgi用
                                               System.IO.Path.Combine(SharedInstance.DataPath, "words_prop_editor.csv"),
                                               System.IO.Path.Combine(SharedInstance.DataPath, "words_prop_editor_nx.csv"),
                                               System.IO.Path.Combine(SharedInstance.DataPath, "words_NumberCatch.csv"),//AdminConsole_NumberCatch用
                                               System.IO.Path.Combine(SharedInstance.DataPath, "words_IProSetting.csv")};

            // 言語情報ファイル読み込み
            // 言語情報を【ワードID】付きで画面描画を行う場合
            if(OptionData.WordIdDraw)
            {
                // With the WordIdDraw option, the loader that includes word IDs in the displayed
                // text is used.
                this.WordCtrl.LoadFileWithWordId(langId, sWordFile);
            }
            else
            {
                // After either load, the tool-version and ad words are rebuilt from `_itemValue`,
                // so they follow the language just loaded.
                this.WordCtrl.LoadFile(langId, sWordFile);
            }

            // ツールバージョンアップ通知文言整形
            UpdateNewToolVersionNotification();
            // ニュース内容整形
            UpdateNewAdNotification();

            // ※画面に表示する文言に依存する処理

            // フォント名
            SharedInstance.StdFontFaceName = this.WordCtrl.GetWord(WordID.sys_11000000);
            // フォントサイズ
            try
            {
                // The base font size comes from word sys_11000001 as text. Convert.ToSingle parses
                // it with the current culture, and any failure, such as unparsable text, falls
                // back to 14 through the catches below.
                SharedInstance.FontSize14px = System.Convert.ToSingle(this.WordCtrl.GetWord(WordID.sys_11000001));
            }
            catch (InvalidCastException)
            {
                SharedInstance.FontSize14px = 14f;
            }
            // それ以外は　14px がデフォルト値
            catch (Exception)
            {
                SharedInstance.FontSize14px = 14f;
            }

            //オプション情報の文字サイズにて補正をかける
            switch ( this._optionData.FontSizeType )
            {
                // FontSizeType 2 scales the base up and 0 scales it down. Any other value keeps
                // it. For example, 14 becomes 17.5 or 10.5.
                case 2:
                    SharedInstance.FontSize14px = SharedInstance.FontSize14px * 1.25f;
                    break;
                case 0:
                    SharedInstance.FontSize14px = SharedInstance.FontSize14px * 0.75f;
                    break;
            }


            // The other sizes are fixed offsets from the scaled base, not ratios. A base of 17.5
            // gives 23.5, 16.5, 19.5, 15.5 and 21.5.
            SharedInstance.FontSize20px = SharedInstance.FontSize14px + 6;
            SharedInstance.FontSize13px = SharedInstance.FontSize14px - 1;
            SharedInstance.FontSize16px = SharedInstance.FontSize14px + 2;
            SharedInstance.FontSize12px = SharedInstance.FontSize14px - 2;
            SharedInstance.FontSize18px = SharedInstance.FontSize14px + 4;

            // Navigation menu text is refreshed last, once the words and font sizes are in place.
            _naviMenuData.SetWord();
        }

        /// <summary>
        /// デバイス一覧表示
        /// </summary>
        public List<ViewItemData> GetItemData_ProgressDevListWindowView(List<TargetDeviceInfo> devInfos)
        {
            // Column numbers in display order. 422 goes in only when IsPortCheck is set, right
            // after the first three, so the later columns move back one place.
            List<int> colNos = new List<int>()
            {
                403,
                446,
                408,
            };

            if (IsPortCheck)
            {
                colNos.Add(422);
            }

            colNos.Add(410);
            colNos.Add(412);
            colNos.Add(428);
            colNos.Add(429);
            colNos.Add(438);
            // 返却用
            List<ViewItemData> retLstItems = new List<ViewItemData>();
            // The first item (10114) carries the column list itself. `MakeDgData` then adds the
            // row data to the same list through the ref argument.
            ViewItemData ret = new ViewItemData()
            {
                ItemID = 10114,
                Value = colNos
            };
            retLstItems.Add(ret);
            DGDataManager dgDataManager = new DGDataManager(false);
            dgDataManager.MakeDgData(colNos, devInfos, ref retLstItems);
            return retLstItems;
        }

        /// <summary>
        /// 証明書管理画面表示用データ取得
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_CertManagementView()
        {
            // Only four values (10190, 10191, 10192, 10196) go out to the view. The setter below
            // accepts many more IDs.
            List<ViewItemData> retLstItems = new List<ViewItemData>();
            //証明書管理
            ViewItemData ret = new ViewItemData()
            {
                ItemID = 10190,
                Value = _itemValue.CertMngSetting
            };
            retLstItems.Add(ret);
            //証明書管理-CAファイルパス
            ret = new ViewItemData()
            {
                ItemID = 10191,
                Value = _itemValue.CertMngCaFilePath
            };
            retLstItems.Add(ret);
            //証明書管理-OnOFF
            ret = new ViewItemData()
            {
                ItemID = 10192,
                Value = _itemValue.CertMngIEEE8021xOnOff
            };
            retLstItems.Add(ret);
            //証明書管理-Identity
            ret = new ViewItemData()
            {
                ItemID = 10196,
                Value = _itemValue.CertMngEAPMethods
            };
            retLstItems.Add(ret);

            return retLstItems;
        }

        /// <summary>
        /// 証明書管理画面表示用データ保持
        /// </summary>
        /// <returns></returns>
        public void SetItemData_CertManagementView(List<ViewItemData> itemDataList)
        {
            // IDs without a case are ignored. The direct casts throw InvalidCastException when the
            // view sends a different type, and a null Value passed to an int cast throws as well.
            foreach (ViewItemData viewItemData in itemDataList)
            {
                switch (viewItemData.ItemID)
                {
                    //証明書管理
                    case 10190:
                        _itemValue.CertMngSetting = (int)viewItemData.Value;
                        break;
                    //証明書管理-CAファイルパス
                    case 10191:
                        _itemValue.CertMngCaFilePath = (string)viewItemData.Value;
                        break;
                    //証明書管理-OnOFF
                    case 10192:
                        _itemValue.CertMngIEEE8021xOnOff = (int)viewItemData.Value;
                        break;
                    //証明書入力-Userネーム
                    case 10193:
                        _itemValue.CertMngUser = (string)viewItemData.Value;
                        break;
                    //証明書入力-パスワード
                    case 10194:
                        // Each SecureString is turned into a plain string through SecureStringEx
                        // before it is stored in `_itemValue`.
                        var secureString1 = (SecureString)viewItemData.Value;
                        _itemValue.CertMngPassword = SecureStringEx.ConvertToString(secureString1);
                        break;
                    //証明書入力-再入力
                    case 10195:
                        var secureString2 = (SecureString)viewItemData.Value;
                        _itemValue.CertMngRePassword = SecureStringEx.ConvertToString(secureString2);
                        break;
                    //証明書管理-Identity
                    case 10196:
                        _itemValue.CertMngEAPMethods = (int)viewItemData.Value;
                        break;
                    //証明書入力-CountryNm
                    case 10197:
                        _itemValue.CertMngCountryNm = (string)viewItemData.Value;
                        break;
                    //証明書入力-PfefecturesNm
                    case 10198:
                        _itemValue.CertMngPrefecturesNm = (string)viewItemData.Value;
                        break;
                    //証明書入力-CityNm
                    case 10199:
                        _itemValue.CertMngCityNm = (string)viewItemData.Value;
                        break;
                    //証明書入力-OrganizationNm
                    case 10200:
                        _itemValue.CertMngOrganizationNm = (string)viewItemData.Value;
                        break;
                    //証明書入力-DepartmentNm
                    case 10201:
                        _itemValue.CertMngDepartmentNm = (string)viewItemData.Value;
                        break;
                    //証明書入力-HostNm
                    case 10202:
                        // These IDs go through ToString and int.Parse, so either an int or numeric
                        // text such as "3" is accepted. Non-numeric text throws FormatException.
                        _itemValue.CertMngHostNm = int.Parse(viewItemData.Value.ToString());
                        break;
                    //証明書選択-https証明書
                    case 10203:
                        _itemValue.CertMngSelectHttpsItem = int.Parse(viewItemData.Value.ToString());
                        break;
                    //証明書選択-TypeItem
                    case 10204:
                        _itemValue.CertMngSelectTypeItem = int.Parse(viewItemData.Value.ToString());
                        break;
                    //証明書選択-インストール
                    case 10205:
                        _itemValue.CertMngCertSelectFilePathInstall = (string)viewItemData.Value;
                        break;
                    //証明書選択-秘密鍵
                    case 10206:
                        _itemValue.CertMngCertSelectFilePathSecret = (string)viewItemData.Value;
                        break;
                    //証明書選択-ダウンロード
                    case 10207:
                        _itemValue.CertMngCertSelectFilePathDown = (string)viewItemData.Value;
                        break;
                    //証明書選択-パスワード
                    case 10208:
                        var secureString3 = (SecureString)viewItemData.Value;
                        _itemValue.CertMngCertSelectPassword = SecureStringEx.ConvertToString(secureString3);
                        break;
                }
            }
        }

        /// <summary>
        /// 証明書管理クラスのインスタンスを生成
        /// </summary>
        /// <param name="devList"></param>
        /// <param name="cancelTokenSrc"></param>
        /// <returns></returns>
        public CertificateMngModel MakeCertificateMngModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // Initialization runs in two steps in this order: first the device list, parallel
            // count and cancel source, then the ping option and the device data dictionary.
            var cmModel = new CertificateMngModel();
            cmModel.InitializeBasic(devList, this.OptionData.ParallelCnt, cancelTokenSrc);
            cmModel.InitializeCertificateMngModel(this.OptionData.PingCheck, this.DevDataDic);
            return cmModel;
        }
        public bool GetAiOnsiteFiles(string imageId, DevSettingData setDataInfo, ref string strResponse, ref Stream stream)
        {
            // The result code filled in by `DeviceCtrl` is kept locally and dropped. Callers get
            // only the bool plus the response text and stream through the refs.
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(setDataInfo);
            string installId = GetInstallId(setDataInfo);
            int result = 0;
            return DeviceCtrl.GetAiOnsiteFiles(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, installId, ref result, imageId, ref strResponse, ref stream);
        }
        /// <summary>
        /// デバイス情報取得
        /// </summary>
        /// <param name="devSettingData"></param>
        /// <returns></returns>
        public TargetDeviceInfo GetTargetDeviceInfo(DevSettingData devSettingData)
        {
            // Public access to the private conversion from setting data to connection details.
            return MakeTargetDeviceInfo(devSettingData);
        }
        /// <summary>
        /// stalearning情報取得
        /// </summary>
        /// <param name="setDataInfo"></param>
        /// <param name="installId"></param>
        /// <returns></returns>
        public AppJsonDataModel GetAiAppInfoData(DevSettingData setDataInfo, string installId = null)
        {
            // An empty model is returned when the request fails or the response is empty, so
            // callers cannot tell these cases from a real empty result.
            var jsonRet = new AppJsonDataModel();
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(setDataInfo);
            // The install id is looked up only when the caller did not supply one.
            if (string.IsNullOrEmpty(installId)) installId = GetInstallId(setDataInfo);
            int result = 0;
            string httpRes = string.Empty;
            if (DeviceCtrl.HttpGetAiOnsiteData(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, installId, ref result, ref httpRes))
            {
                if (!string.IsNullOrEmpty(httpRes))
                {
                    // JavaScriptSerializer limits JSON length by default, so the limit is raised
                    // to int.MaxValue for large responses. Malformed JSON still throws from
                    // Deserialize.
                    System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
                    jsonRet = serializer.Deserialize<AppJsonDataModel>(httpRes);
                }
            }
            return jsonRet;
        }
        /// <summary>
        /// ライセンス情報取得
        /// </summary>
        /// <param name="setDataInfo"></param>
        /// <param name="strResponse"></param>
        /// <returns></returns>
        public bool HttpGetAiOnsiteListModelOrAll(DevSettingData setDataInfo, ref string strResponse)
        {
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(setDataInfo);
            string installId = GetInstallId(setDataInfo);
            int result = 0;
            // Same connection pattern as the other wrappers. The result code is discarded and the
            // response comes back through strResponse.
            return DeviceCtrl.HttpGetAiOnsiteListModelOrAll(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, installId, ref result, ref strResponse);
        }
        /// <summary>
        /// stalearning学習AdaM
        /// </summary>
        /// <param name="learnImageIds"></param>
        /// <param name="devData"></param>
        /// <returns></returns>
        public bool LearnAiOnsiteProcess(List<string> learnImageIds, DevSettingData devData, ref string httpRes, bool isStart = true)
        {
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(devData);
            // Builds the AdaM text by hand. Ids ["a","b"] give "{ {appMethod:learn}, {mode:start},
            // {files:a,b}, {learned-no:1}}", and a stop gives "{ {appMethod:learn}, {mode:stop}}".
            // Image ids are joined with commas and not quoted.
            StringBuilder sbAdam = new StringBuilder();
            sbAdam.Append("{");
            sbAdam.Append(" {appMethod:learn},");
            if (isStart)
            {
                sbAdam.Append(" {mode:start},");
                sbAdam.Append(" {files:" + string.Join(",", learnImageIds) + "},");
                sbAdam.Append(" {learned-no:1}");
            }
            else
            {
                sbAdam.Append(" {mode:stop}");
            }
            sbAdam.Append("}");
            string installId = GetInstallId(devData);
            return DeviceCtrl.SendAiOnsiteAdamData(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, sbAdam.ToString(), installId, ref httpRes);
        }
        /// <summary>
        /// stalearning学習状況
        /// </summary>
        /// <param name="devData"></param>
        /// <param name="httpRes"></param>
        /// <returns></returns>
        public bool GetAiOnsiteLearnStatus(DevSettingData devData, ref string httpRes)
        {
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(devData);
            StringBuilder sbAdam = new StringBuilder();
            // Produces "{ {appMethod:learn}, {mode:status}}", the same learn method with a status
            // mode.
            sbAdam.Append("{");
            sbAdam.Append(" {appMethod:learn},");
            sbAdam.Append(" {mode:status}");
            sbAdam.Append("}");
            string installId = GetInstallId(devData);
            return DeviceCtrl.SendAiOnsiteAdamData(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, sbAdam.ToString(), installId, ref httpRes);
        }
        /// <summary>
        /// stalearning学習AdaM
        /// </summary>
        /// <param name="setDataInfo"></param>
        /// <param name="cgiVal"></param>
        /// <param name="httpRes"></param>
        /// <returns></returns>
        public bool SetAiOnsiteLearnAdam(DevSettingData setDataInfo, Dictionary<string, string> cgiVal, ref string httpRes)
        {
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(setDataInfo);
            // Each pair becomes "{key:value}," and the trailing comma is cut afterward. {mode:x}
            // gives "{{mode:x}}". With an empty dictionary the cut removes the opening brace,
            // leaving just "}".
            string adamData = "{";
            foreach (var item in cgiVal)
            {
                adamData += "{" + item.Key + ":" + item.Value + "},";
            }
            adamData = adamData.Substring(0, adamData.Length - 1);
            adamData += "}";
            string installId = GetInstallId(setDataInfo);
            return DeviceCtrl.SendAiOnsiteAdamData(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, adamData, installId, ref httpRes);
        }
        /// <summary>
        /// StartOrStopAiOnistePostFile
        /// </summary>
        /// <param name="isStart"></param>
        /// <param name="setDataInfo"></param>
        /// <returns></returns>
        public bool StartOrStopAiOnistePostFile(bool imImport, bool isStart, DevSettingData setDataInfo)
        {
            // The import flag and the start/stop flag are passed straight to the device call. The
            // result code and response text are discarded.
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(setDataInfo);
            string installId = GetInstallId(setDataInfo);
            int rslt = 0;
            string res = string.Empty;
            return DeviceCtrl.HttpPostAiOnsiteFileStartOrStop(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, installId, imImport, isStart, ref rslt, ref res);
        }
        /// <summary>
        /// start extapp
        /// </summary>
        /// <param name="isStart"></param>
        /// <param name="setDataInfo"></param>
        /// <returns></returns>
        public bool StartOrStopAiOnsiteApp(bool isStart, DevSettingData setDataInfo)
        {
            // Starting blocks the calling thread for 6000 ms after the start request, whatever its
            // result. Success in both branches is judged only by `IsSuccessKMS` on the returned
            // code.
            bool ret = true;
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(setDataInfo);
            string installId = GetInstallId(setDataInfo);
            int rslt;
            if (isStart)
            {
                rslt = DeviceCtrl.StartApplication(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, installId, devInfo.Https);
                Thread.Sleep(6000);
            }
            else
            {
                rslt = DeviceCtrl.StopExtApplication(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, installId, devInfo.Https);
            }
            if (!DeviceCtrl.IsSuccessKMS(rslt)) ret = false;
            return ret;
        }
        public bool UploadAiOnsiteFile(DevSettingData setDataInfo, string file, string tempName, ref string strResponse)
        {
            // Resolves the connection details and the stalearning install id the same way as the
            // other device wrappers.
            TargetDeviceInfo devInfo = MakeTargetDeviceInfo(setDataInfo);
            string installId = GetInstallId(setDataInfo);
            int result = 0;
            // The upload outcome reported by the device call is returned to the caller, with
            // details in strResponse.
            return DeviceCtrl.HttpPostAiOnsiteFile(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, installId, file, tempName, ref result, ref strResponse);
        }
        public string GetInstallId(DevSettingData setDataInfo)
        {
            // The placeholder is replaced through the ref argument by the stored extension app
            // info.
            object defAppInfo = new object();
            setDataInfo.GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO, ref defAppInfo);
            // Expects an ExtensionAppInfo array and takes the first entry whose FuncId equals the
            // numeric text of the StaLearningApp_1_0_0_0 value. If the stored value is not such an
            // array, `as` yields null and Where throws.
            ExtensionAppInfo info = (defAppInfo as ExtensionAppInfo[]).Where(x => x.FuncId == ((int)Lorvolin.Bus.AdminConsole.AcFormControl.AppInfoCtrl.ExtensionAppFuncId.StaLearningApp_1_0_0_0).ToString()).FirstOrDefault();
            // An empty string means the app is not installed. The wrappers still send it to the
            // device in that case.
            return (info == null) ? string.Empty : info.InstallId;
        }

        /// <summary>
        /// インストールエラーメッセージを格納する
        /// </summary>
        /// <param name="messagePar">固有のメッセージ</param>
        /// <returns>処理タスク</returns>
        private Task<MessageBoxResult> ShowInstallErrorMessage(string messagePar)
        {
            // The message box is opened on the UI thread through the dispatcher, and .Result
            // blocks the caller until the box closes. The returned task is already complete. Word
            // 13130029 is a format string that gets messagePar as its argument, and word 11130047
            // is the title.
            return Application.Current.Dispatcher.InvokeAsync<Task<MessageBoxResult>>(() =>
            {
                string wkStr = string.Format(GetWord(13130029), messagePar);
                return Task.FromResult(new MessageBoxManager
                {
                    ThemeType = ThemeLorD,
                    WindowTitle = GetWord(11130047),
                    TextMessage = wkStr,
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Warning
                }.OpenMessageBox());
            }).Result;
        }
    }
}
