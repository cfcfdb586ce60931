/*
 * Reads the common admin-console XML into `_itemValue`, `SharedInstance` and a few statics,
 * switches the application between a dark and a light colour theme, and builds the row data for
 * several device-list grids. `LoadAdminConsoleConfigMain` pulls each setting by element path
 * through `XmlCtrl.GetXmlText`, which reports whether the element was found. Some values are
 * passed through an AES helper, and some depend on values read earlier in the same call, so the
 * order of its sections matters. `ChangeTheme` writes a fixed set of brush resources into
 * `Application.Current.Resources` and then switches the MaterialDesign and MahApps base themes so
 * both libraries agree. The `GetDeviceListData` variants differ only in the column IDs they
 * request and in which filter manager field they replace.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using MahApps.Metro;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        #region 共通XML読み込み

        /// <summary>
        /// 共通XMLの読み込み処理の呼び出し (メイン)
        /// </summary>
        /// <param name="adminXmlCtrl">共通XMLの制御クラス</param>
        private void LoadAdminConsoleConfigMain(XmlCtrl adminXmlCtrl)
        {
            #region 起動オプション

            string enable = string.Empty;
            // A missing element leaves `ReadMode` as it was. Only the exact string "9999" turns it
            // on, and nothing in this method sets it back to false.
            if (adminXmlCtrl.GetXmlText("ReadMode", ref enable))
            {
                if (enable == "9999")
                {
                    _itemValue.ReadMode = true;
                }
            }
            // `ReadMode` must be settled before this line, because both the firmware-version data
            // object and the AES helper below are built with its value. Reading it later would
            // leave them built with the old flag.
            _firmVerData = new FirmVerDataClass(_itemValue.ReadMode);

            // This single AES helper decodes the China flag and every server URL below, so it is
            // created once, before any of those reads.
            AESCryptographyManager aes = new AESCryptographyManager(AESCryptographyManager.HashKeyType.Common2, _itemValue.ReadMode);

            #region 仕向地選択

            string destination = string.Empty;
            // If the element is absent, `CountryDestinationType` keeps its current value. If it is
            // present, it always gets one of three values.
            if (adminXmlCtrl.GetXmlText("CountryDestination", ref destination))
            {

                // The comparison ignores case and matches against the enum member names. For
                // example, "japan" or "JAPAN" gives Japan, "china" gives China, and any other
                // text, including an empty element, falls through to Overseas.
                if (string.Compare(destination, nameof(CountryDestinationTypes.Japan), true) == 0) //出荷国＝日本
                {
                    SharedInstance.CountryDestinationType = CountryDestinationTypes.Japan;
                }
                else if (string.Compare(destination, nameof(CountryDestinationTypes.China), true) == 0) //出荷国＝中国
                {
                    SharedInstance.CountryDestinationType = CountryDestinationTypes.China;
                }
                else //海外
                {
                    SharedInstance.CountryDestinationType = CountryDestinationTypes.Overseas;
                }
            }

            // The variable is reused and reset so that a failed read cannot leave the destination
            // text in it for the flag check.
            destination = string.Empty;
            if (adminXmlCtrl.GetXmlText("CountryIsCh", ref destination)) //中国判断フラグ
            {
                // This decode is not inside a try/catch, unlike the URL reads further down.
                // Anything `DecodeHash` throws leaves the method, and every later setting stays
                // unread.
                destination = aes.DecodeHash(destination);


                // Once the element is present, the decoded text must be exactly "1" for true. Any
                // other decoded value explicitly sets false.
                if (destination == "1") {
                    _itemValue.CountryIsCh = true;
                }
                else
                {
                    _itemValue.CountryIsCh = false;
                }

            }

            // Both the China destination and the decoded China flag are required. For example, a
            // China destination with the flag decoded as "0" leaves `IsHttpOnly` untouched. This
            // branch only ever forces it true.
            if (SharedInstance.CountryDestinationType == CountryDestinationTypes.China && _itemValue.CountryIsCh) {
                _itemValue.IsHttpOnly = true; //通信プロトコルはHTTPのみ固定
            }

            //中国仕様の場合は、匿名データ送信行わない
            if (SharedInstance.CountryDestinationType == CountryDestinationTypes.China && _itemValue.CountryIsCh)
            {
                // Clearing this flag here matters later: the `SendUserDataURL` section further
                // down is skipped entirely when `DispSendAnonData` is false. That section must
                // therefore stay after this one.
                _itemValue.DispSendAnonData = false;
            }

            #endregion

            #region JOB管理

            string tmpTimeout = string.Empty;
            // The element path contains a slash, so the value is read from a nested element under
            // `VersionUpSoftware`.
            if (adminXmlCtrl.GetXmlText("VersionUpSoftware/TimeoutSendVersionUpFile", ref tmpTimeout))
            {
                // `int.Parse` is not guarded here. A non-numeric or out-of-range value throws out
                // of the method, so every setting after this point would not be read.
                _itemValue.TimeoutSendVersionUpFile = int.Parse(tmpTimeout);
            }

            string tmpTimeout2 = string.Empty;
            if (adminXmlCtrl.GetXmlText("HttpSetdataTimeOut", ref tmpTimeout2))
            {
                // `HttpSetdataTimeOut` and `HttpSetupVerupTimeOut` are parsed the same unguarded
                // way, so bad text in either aborts the rest of the load.
                _itemValue.TimeoutGetSetdata = int.Parse(tmpTimeout2);
            }

            string tmpTimeout3 = string.Empty;
            if (adminXmlCtrl.GetXmlText("HttpSetupVerupTimeOut", ref tmpTimeout3))
            {
                _itemValue.TimeoutSetup_verup = int.Parse(tmpTimeout3);
            }

            string tmpHttpSendTimeout = string.Empty;
            if (adminXmlCtrl.GetXmlText("HttpSendTimeout", ref tmpHttpSendTimeout))
            {
                // For this timeout and the next three, a parse failure is swallowed. The property
                // keeps whatever value it held before this call, rather than being reset.
                try
                {
                    _itemValue.HttpSendTimeout = int.Parse(tmpHttpSendTimeout);
                }
                catch
                {

                }
            }

            string tmpHttpRecvTimeout = string.Empty;
            if (adminXmlCtrl.GetXmlText("HttpRecvTimeout", ref tmpHttpRecvTimeout))
            {
                try
                {
                    _itemValue.HttpRecvTimeout = int.Parse(tmpHttpRecvTimeout);
                }
                catch
                {

                }
            }

            string tmpPingTimeout = string.Empty;
            // Same guarded pattern: for example, "abc" leaves `PingTimeOut` unchanged, while
            // "3000" stores 3000. No range check is applied, so 0 or a negative number is stored
            // as given.
            if (adminXmlCtrl.GetXmlText("PingTimeOut", ref tmpPingTimeout))
            {
                try
                {
                    _itemValue.PingTimeOut = int.Parse(tmpPingTimeout);
                }
                catch
                {

                }
            }

            string tmpDLSD = string.Empty;
            if (adminXmlCtrl.GetXmlText("HttpDLSDCardSettingTimeout", ref tmpDLSD))
            {
                try
                {
                    _itemValue.TimeoutDLSDCardSetting = int.Parse(tmpDLSD);
                }
                catch
                {

                }
            }

            #endregion

            #region セグメント

            string tmpSegmentHop = string.Empty;
            // The two hop limits use unguarded `int.Parse`. A bad value in either aborts the
            // remaining reads.
            if (adminXmlCtrl.GetXmlText("SegmentHopLimit", ref tmpSegmentHop))
            {
                _itemValue.SegmentHopLimit = int.Parse(tmpSegmentHop);
            }
            string tmpSegmentHopLocal = string.Empty;
            if (adminXmlCtrl.GetXmlText("SegmentHopLimitLocal", ref tmpSegmentHopLocal))
            {
                _itemValue.SegmentHopLimitLocal = int.Parse(tmpSegmentHopLocal);
            }

            #endregion

            #region カメラ登録内部上限

            string tmpRegistMax = string.Empty;
            if (adminXmlCtrl.GetXmlText("CameraRegistMax", ref tmpRegistMax))
            {
                // There is no upper or lower bound check, so whatever integer the XML holds
                // becomes the internal registration limit.
                _itemValue.CameraRegistMax = int.Parse(tmpRegistMax);
            }

            #endregion

            #region 評価用

            string tmpEvaluation = string.Empty;
            // Only "1" turns evaluation mode on. Any other value or a missing element leaves
            // `EvaluationFlag` as it was, because this code never sets it false.
            if (adminXmlCtrl.GetXmlText("Evaluation", ref tmpEvaluation) && tmpEvaluation == "1")
            {
                _itemValue.EvaluationFlag = true;
            }

            #endregion

            #region オプションの設定

            string processNumberMax = string.Empty;
            if (adminXmlCtrl.GetXmlText("OptionCommon/ProcessNumberMAX", ref processNumberMax))
            {
                int tmpInt = 0;
                // `TryParse` means bad text such as "four" leaves `MaxParallel` unchanged instead
                // of throwing, while "4" stores 4. Zero or negative values are stored without
                // checking.
                if (int.TryParse(processNumberMax, out tmpInt))
                {
                    _itemValue.MaxParallel = tmpInt;
                }
            }

            #endregion

            #region 各種サーバURL

            //Toolバージョン情報URL
            string ToolVerDataURL = string.Empty;
            // Each URL below is stored in the XML in encoded form and decoded with the shared AES
            // helper. If decoding throws, the property is set to an empty string. If the element
            // is missing, the property keeps its earlier value.
            if (adminXmlCtrl.GetXmlText("ToolVerDataURL", ref ToolVerDataURL))
            {
                try
                {
                    _itemValue.ToolVerDataURL = aes.DecodeHash(ToolVerDataURL);
                }
                catch
                {
                    _itemValue.ToolVerDataURL = string.Empty;
                }
            }

            //Toolファームの取得URL
            string ToolDownloadURL = string.Empty;
            if (adminXmlCtrl.GetXmlText("ToolDownloadURL", ref ToolDownloadURL))
            {
                try
                {
                    _itemValue.ToolDownloadURL = aes.DecodeHash(ToolDownloadURL);
                }
                catch
                {
                    _itemValue.ToolDownloadURL = string.Empty;
                }
            }

            //ファームバージョン情報URL
            string FirmVerDataURL = string.Empty;
            if (adminXmlCtrl.GetXmlText("FirmVerDataURL", ref FirmVerDataURL))
            {
                try
                {
                    _itemValue.FirmVerDataURL = aes.DecodeHash(FirmVerDataURL);
                }
                catch
                {
                    _itemValue.FirmVerDataURL = string.Empty;
                }
            }

            //統一ファーム（拡張ツール込み）の取得URL
            string ExtDownloadURL = string.Empty;
            if (adminXmlCtrl.GetXmlText("ExtDownloadURL", ref ExtDownloadURL))
            {
                try
                {
                    _itemValue.ExtDownloadURL = aes.DecodeHash(ExtDownloadURL);


                }
                catch
                {
                    _itemValue.ExtDownloadURL = string.Empty;
                }
            }

            //各モデル向けファームの取得URL
            string FirmDownloadURL = string.Empty;
            if (adminXmlCtrl.GetXmlText("FirmDownloadURL", ref FirmDownloadURL))
            {
                try
                {
                    _itemValue.FirmDownloadURL = aes.DecodeHash(FirmDownloadURL);
                }
                catch
                {
                    _itemValue.FirmDownloadURL = string.Empty;
                }
            }

            //カテゴリ管理関連の取得URL
            string FirmAiRelayURL = string.Empty;
            // The XML element name here is `SelectorAccessory`, not the property name. Searching
            // the configuration for `FirmAiRelayURL` will not find this entry.
            if (adminXmlCtrl.GetXmlText("SelectorAccessory", ref FirmAiRelayURL))
            {
                try
                {
                    _itemValue.FirmAiRelayURL = aes.DecodeHash(FirmAiRelayURL);
                }
                catch
                {
                    _itemValue.FirmAiRelayURL = string.Empty;
                }
            }

            #endregion

            #region HDD容量

            string hddCapacity = string.Empty;
            if (adminXmlCtrl.GetXmlText("HDDCapacity", ref hddCapacity))
            {
                // Unguarded parse: a non-numeric capacity throws and stops the remaining settings
                // from loading.
                _itemValue.HDDCapacity = int.Parse(hddCapacity);
            }

            #endregion

            #region 再起動
            string reworkReStart = string.Empty;
            // The value is read from a nested element, `Rework/ReStart`, and parsed without a
            // guard.
            if (adminXmlCtrl.GetXmlText("Rework/ReStart", ref reworkReStart))
            {
                _itemValue.ReworkReStart = int.Parse(reworkReStart);
            }
            #endregion

            #region LPRフリップ判定件数取得関連設定情報
            string lprResultCgiCycTime = string.Empty;
            if (adminXmlCtrl.GetXmlText("LprResultCgiCycTime", ref lprResultCgiCycTime))
            {
                // Both LPR values use unguarded `int.Parse`, so either one can abort the rest of
                // the load on bad text.
                _itemValue.LprResultCgiCycTime = int.Parse(lprResultCgiCycTime);
            }

            string LprResultNum = string.Empty;
            if (adminXmlCtrl.GetXmlText("LprResultNum", ref LprResultNum))
            {
                _itemValue.LprResultNum = int.Parse(LprResultNum);
            }
            #endregion LPRフリップ判定件数取得

            #region 周知広報XML取得先URL
            string AdvertisementSdtURL = string.Empty;
            // The element name `NoticeMessageURL` feeds the `AdvertisementSdtURL` property. A
            // decode failure gives an empty string.
            if (adminXmlCtrl.GetXmlText("NoticeMessageURL", ref AdvertisementSdtURL))
            {
                try
                {
                    _itemValue.AdvertisementSdtURL = aes.DecodeHash(AdvertisementSdtURL);
                }
                catch
                {
                    _itemValue.AdvertisementSdtURL = string.Empty;
                }
            }
            #endregion 周知広報用URL

            #region 拡張ソフトファーム情報取得URL1
            string ExtSoftServerURL = string.Empty;
            // The primary and secondary extension-software server URLs are read and decoded
            // independently. One can fail to decode and become empty while the other still holds a
            // value.
            if (adminXmlCtrl.GetXmlText("ExtSoftServerURL", ref ExtSoftServerURL))
            {
                try
                {
                    _itemValue.ExtSoftServerURL = aes.DecodeHash(ExtSoftServerURL);
                }
                catch
                {
                    _itemValue.ExtSoftServerURL = string.Empty;
                }
            }
            #endregion 拡張ソフトファーム情報取得URL1

            #region 拡張ソフトファーム情報取得URL2
            string ExtSoftServerURL_Secondary = string.Empty;
            if (adminXmlCtrl.GetXmlText("ExtSoftServerURL_Secondary", ref ExtSoftServerURL_Secondary))
            {
                try
                {
                    _itemValue.ExtSoftServerURL_Secondary = aes.DecodeHash(ExtSoftServerURL_Secondary);
                }
                catch
                {
                    _itemValue.ExtSoftServerURL_Secondary = string.Empty;
                }
            }
            #endregion 拡張ソフトファーム情報取得URL2

            #region 録画配信機ポート（HTTPS）
            string RecPortHttps = string.Empty;
            if (adminXmlCtrl.GetXmlText("RecPortHttps", ref RecPortHttps))
            {
                // A present but unparsable port falls back to 443 instead of keeping the old
                // value. For example, "abc" gives 443 and "8443" gives 8443. If the element is
                // absent, the current port is left unchanged.
                try
                {
                    _itemValue.RecPortHttps = int.Parse(RecPortHttps);
                }
                catch
                {
                    _itemValue.RecPortHttps = 443;
                }
            }
            #endregion

            #region ファーム情報詳細表示
            string dispFirmVerDetails = string.Empty;
            if (adminXmlCtrl.GetXmlText("DispFirmVerDetails", ref dispFirmVerDetails))
            {
                try
                {
                    // When the element exists, "1" gives true and anything else gives false, so
                    // this flag is always overwritten once the element is present.
                    if (dispFirmVerDetails == "1")
                    {
                        _itemValue.DispFirmVerDetails = true;
                    }
                    else
                    {
                        _itemValue.DispFirmVerDetails = false;
                    }
                }
                catch
                {
                    _itemValue.RecPortHttps = 443;
                }
            }
            #endregion

            #region send_user_data.xml取得先URL
            // This block only runs when `DispSendAnonData` is still true, which depends on the
            // China check earlier in this method.
            if (_itemValue.DispSendAnonData)
            {
                string sendUserDataURL = string.Empty;
                if (adminXmlCtrl.GetXmlText("SendUserDataURL", ref sendUserDataURL))
                {
                    try
                    {
                        sendUserDataURL = aes.EncodeHash(sendUserDataURL);

                        _itemValue.SendUserDataURL = aes.DecodeHash(sendUserDataURL);
                    }
                    catch
                    {
                        _itemValue.SendUserDataURL = string.Empty;
                    }
                }
            }
            #endregion

            #region 録画配信機海外向け型番にUXを含める
            string rfnUX = string.Empty;
            // When the element is present, "1" enables adding UX to overseas recorder model names,
            // and any other text disables it.
            if (adminXmlCtrl.GetXmlText("IsRecFirmNameAddUX", ref rfnUX))
            {
                try
                {
                    if (rfnUX == "1")
                    {
                        _itemValue.IsRecFirmNameAddUX = true;
                    }
                    else
                    {
                        _itemValue.IsRecFirmNameAddUX = false;
                    }
                }
                catch
                {
                    _itemValue.RecPortHttps = 443;
                }
            }
            #endregion

            #region プラットフォームが起動しているときのカメラステータス表示
            string platStatus = string.Empty;
            if (adminXmlCtrl.GetXmlText("plat", ref platStatus))
            {
                int tmpInt = 0;
                // Stored in the class field `_CameraStatusDispInitMode` rather than `_itemValue`.
                // Non-numeric text leaves the field unchanged, and no range check is applied.
                if (int.TryParse(platStatus, out tmpInt))
                {
                    _CameraStatusDispInitMode = tmpInt;
                }
            }
            #endregion プラットフォーム

            #region シフトキー
            string shiftStatus = string.Empty;
            if (adminXmlCtrl.GetXmlText("shift", ref shiftStatus))
            {
                try
                {
                    // `ShiftCheck` is assigned through the type names, so these are static
                    // settings shared by every `TextBoxCustom` and `TextBoxExt` in the
                    // application. Both classes are always set to the same value.
                    if (shiftStatus == "1")
                    {
                        TextBoxCustom.ShiftCheck = true;
                        TextBoxExt.ShiftCheck = true;
                    }
                    else
                    {
                        TextBoxCustom.ShiftCheck = false;
                        TextBoxExt.ShiftCheck = false;
                    }
                }
                catch
                {
                    TextBoxCustom.ShiftCheck = false;
                    TextBoxExt.ShiftCheck = false;
                }
            }
            #endregion シフトキー

            #region 案内ラベルの表示情報
            string onSiteLearningNavigation = string.Empty;
            // The text is copied as read, with no decoding, trimming or validation. An empty
            // element stores an empty string.
            if (adminXmlCtrl.GetXmlText("OnSiteLearningNavi", ref onSiteLearningNavigation))
            {
                _itemValue.OnSiteLearningNavi = onSiteLearningNavigation;
            }
            #endregion
            #endregion
        }

        #endregion

        #region 背景色変更処理

        /// <summary>
        /// 背景テーマを切り替える処理
        /// </summary>
        /// <param name="themeColor">背景テーマ</param>
        public void ChangeTheme(int themeColor)
        {
            // `ThemeLorD` is cleared and then assigned in both branches below, so it always holds
            // a base theme by the time `Theme.Create` uses it.
            ThemeLorD = null;

            string themeName = string.Empty;
            // This starting accent and the empty brush are placeholders. Both branches overwrite
            // `accentColor` and replace `scMyBrush` before either is used.
            Color accentColor = (Color)ColorConverter.ConvertFromString("#0141C0");
            SolidColorBrush scMyBrush = new SolidColorBrush();

            //黒
            if (themeColor == 1)
            {
                // Only a value of exactly 1 selects the dark set. Every other value, including 0
                // and negatives, falls to the light branch.
                ThemeLorD = Theme.Dark;

                themeName = "BaseDark";

                //アクセントカラー
                accentColor = (Color)ColorConverter.ConvertFromString("#4FC3F7");

                //ヘッダー//汎用画面//フッター
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                // Each assignment replaces the application-level resource under that key with a
                // new brush. Elements that use the key through `DynamicResource` pick up the
                // change. Both branches write the same 25 keys, so switching themes back and forth
                // never leaves a key holding the other theme's colour.
                Application.Current.Resources["TitleForeGroundBase"] = scMyBrush;

                //ウィンドウタイトル
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4FC3F7"));
                Application.Current.Resources["WindowTitleColorBrush"] = scMyBrush;

                #region カード

                //カード全体の背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#303030"));
                Application.Current.Resources["CardBaseBrush"] = scMyBrush;

                //カードBODY背景
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#424242"));
                Application.Current.Resources["CardBackground"] = scMyBrush;

                #endregion

                #region データグリッド

                //DataGridの選択色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#757575"));
                // The grid selection, main and sub backgrounds, and navigation colours below are
                // the dark-branch counterparts of the same keys set in the light branch.
                Application.Current.Resources["SelectionBackGroundBase"] = scMyBrush;

                #endregion

                //XAMLで指定していない場合のデフォルトフォント色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                Application.Current.Resources["ForeColorBase"] = scMyBrush;

                //背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#303030"));
                Application.Current.Resources["MainContentBackcolorBase"] = scMyBrush;

                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#151515"));
                Application.Current.Resources["SubContentBackcolorBase"] = scMyBrush;

                #region メニューバー

                //メニューバー全体の背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#151515"));
                Application.Current.Resources["NavigationBarBackcolerBase"] = scMyBrush;

                //メニューバー選択時フォント色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4FC3F7"));
                Application.Current.Resources["NaviSelectForeGroundBase"] = scMyBrush;

                //メニューバーHOVER背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#646464"));
                Application.Current.Resources["NaviHoverBackgroundBase"] = scMyBrush;

                #endregion

                #region アイコン

                //アイコンの色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                Application.Current.Resources["IconColorBase"] = scMyBrush;

                //アイコンの色2
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                Application.Current.Resources["IconColorBase2"] = scMyBrush;

                #endregion

                #region ボリューム

                //ボリュームの背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#EEEEEE"));
                // The four `Flyout` keys are written here as well as in the light branch, with
                // different values per theme, so any control styled from them changes with the
                // theme.
                Application.Current.Resources["FlyoutBackGroundBase"] = scMyBrush;

                //ボリューム項目の背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#CDCDCD"));
                Application.Current.Resources["FlyoutItemBackGroudBase"] = scMyBrush;

                //ボリュームの文字列の色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                Application.Current.Resources["FlyoutForeGroudBase"] = scMyBrush;

                //ボリュームのボタンの色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0141C0"));
                Application.Current.Resources["FlyoutButtonBase"] = scMyBrush;

                #endregion

                //バリデートエラーメッセージ
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#CF6679"));
                Application.Current.Resources["ValidateErrWordBase"] = scMyBrush;

                //ヒントテキストの色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ACACAC"));
                Application.Current.Resources["HintTextForeGroundBase"] = scMyBrush;

                //ヒントテキスト無効時の色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7D7D7D"));
                Application.Current.Resources["HintTextForeGroundDisable"] = scMyBrush;

                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#212121"));
                Application.Current.Resources["OptionBackColorBase"] = scMyBrush;

                #region プログレスアローカラー

                // `Color.FromRgb(79, 195, 247)` is the same colour as "#4FC3F7" (0x4F = 79, 0xC3 =
                // 195, 0xF7 = 247). One brush instance is stored under both the stroke and fill-B
                // keys, while fill-A gets its own instance of the same colour.
                scMyBrush = new SolidColorBrush(Color.FromRgb(79, 195, 247));
                Application.Current.Resources["ProgressArrowStroke"] = scMyBrush;
                Application.Current.Resources["ProgressArrowFillB"] = scMyBrush;

                scMyBrush = new SolidColorBrush(Color.FromRgb(79, 195, 247));
                Application.Current.Resources["ProgressArrowFillA"] = scMyBrush;

                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4FC3F7"));
                // `ArrowBrush` follows this branch's accent, while the three progress-arrow keys
                // above use the same colour in both themes.
                Application.Current.Resources["ArrowBrush"] = scMyBrush;
                #endregion プログレスアローカラー
            }
            //白
            else
            {
                // Chosen for any `themeColor` other than 1. This branch writes the same 25
                // resource keys as the dark branch.
                ThemeLorD = Theme.Light;

                themeName = "BaseLight";

                //アクセントカラー
                accentColor = (Color)ColorConverter.ConvertFromString("#0141C0");

                //ヘッダー//汎用画面//フッター
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                Application.Current.Resources["TitleForeGroundBase"] = scMyBrush;

                //ウィンドウタイトル
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0141C0"));
                Application.Current.Resources["WindowTitleColorBrush"] = scMyBrush;

                #region カード

                //カード全体の背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                Application.Current.Resources["CardBaseBrush"] = scMyBrush;

                //カードBODY背景
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                Application.Current.Resources["CardBackground"] = scMyBrush;

                #endregion

                #region データグリッド

                //DataGridの選択色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DEDEDE"));
                Application.Current.Resources["SelectionBackGroundBase"] = scMyBrush;

                #endregion

                //XAMLで指定していない場合のデフォルトフォント色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                Application.Current.Resources["ForeColorBase"] = scMyBrush;

                //背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FAFAFA"));
                Application.Current.Resources["MainContentBackcolorBase"] = scMyBrush;

                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DADEE5"));
                Application.Current.Resources["SubContentBackcolorBase"] = scMyBrush;

                #region メニューバー

                //メニューバー全体の背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F5F5F5"));
                Application.Current.Resources["NavigationBarBackcolerBase"] = scMyBrush;

                //メニューバー選択時フォント色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0141C0"));
                Application.Current.Resources["NaviSelectForeGroundBase"] = scMyBrush;

                //メニューバーHOVER背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c1e2ee"));
                // Lower-case hex digits are accepted by `ColorConverter`, so "#c1e2ee" parses like
                // its upper-case form.
                Application.Current.Resources["NaviHoverBackgroundBase"] = scMyBrush;

                #endregion

                #region アイコン

                //アイコンの色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#424242"));
                Application.Current.Resources["IconColorBase"] = scMyBrush;

                //アイコンの色2
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                Application.Current.Resources["IconColorBase2"] = scMyBrush;

                #endregion

                #region ボリューム

                //ボリュームの背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                Application.Current.Resources["FlyoutBackGroundBase"] = scMyBrush;

                //ボリューム項目の背景色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#323232"));
                Application.Current.Resources["FlyoutItemBackGroudBase"] = scMyBrush;

                //ボリュームの文字列の色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                Application.Current.Resources["FlyoutForeGroudBase"] = scMyBrush;

                //ボリュームのボタンの色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4FC3F7"));
                Application.Current.Resources["FlyoutButtonBase"] = scMyBrush;

                #endregion

                //バリデートエラーメッセージ
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F44336"));
                Application.Current.Resources["ValidateErrWordBase"] = scMyBrush;

                //ヒントテキストの色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#939393"));
                Application.Current.Resources["HintTextForeGroundBase"] = scMyBrush;

                //ヒントテキスト無効時の色
                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#C3C3C3"));
                Application.Current.Resources["HintTextForeGroundDisable"] = scMyBrush;

                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E6E6E6"));
                Application.Current.Resources["OptionBackColorBase"] = scMyBrush;

                #region プログレスアローカラー

                // The progress-arrow colours are the same values as in the dark branch, so only
                // `ArrowBrush` differs between themes in this group.
                scMyBrush = new SolidColorBrush(Color.FromRgb(79, 195, 247));
                Application.Current.Resources["ProgressArrowStroke"] = scMyBrush;
                Application.Current.Resources["ProgressArrowFillB"] = scMyBrush;

                scMyBrush = new SolidColorBrush(Color.FromRgb(79, 195, 247));
                Application.Current.Resources["ProgressArrowFillA"] = scMyBrush;

                scMyBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0141C0"));
                Application.Current.Resources["ArrowBrush"] = scMyBrush;
                #endregion プログレスアローカラー
            }

            //アクティブ布色変更
            ITheme nt = Theme.Create(ThemeLorD, accentColor, accentColor);
            // The MaterialDesign theme is built with `accentColor` as both primary and secondary
            // colour, then applied to the application's MaterialDesign resources through
            // `PaletteHelper`.
            PaletteHelper ph = new PaletteHelper();
            ph.SetTheme(nt);

            // The MahApps base theme is switched separately, using "BaseDark" or "BaseLight" from
            // the chosen branch, so MahApps and MaterialDesign controls end up on the same base.
            ThemeManager.ChangeAppTheme(Application.Current, themeName);
        }

        #endregion

        #region デバイスリスト　データ取得処理

        /// <summary>
        /// デバイスリストの表示データを取得する
        /// </summary>
        /// <param name="getErrItem">　－　エラー文言を取得するかどうか</param>
        /// <param name="modelTypeOnly">　－　指定した機種のみ表示　0：すべて　2：MP　3：SP</param>
        /// <returns>　－　デバイスリストの表示データ</returns>
        public List<ViewItemData> GetDeviceListData(bool getErrItem = false, int modelTypeOnly = 0)
        {
            //デバイスリストに表示するカラムIDのリストを取得する
            List<int> viewColumnList = new List<int>();

            // These IDs are passed to `MakeDgData` in exactly this order. `GetColIDHTTP` is
            // evaluated on every call, so the HTTP column ID it returns can differ from call to
            // call.
            viewColumnList.Add(403);
            viewColumnList.Add(404);
            viewColumnList.Add(435);
            viewColumnList.Add(439);
            viewColumnList.Add(407);
            viewColumnList.Add(437);
            viewColumnList.Add(410);
            viewColumnList.Add(447);
            viewColumnList.Add(412);
            viewColumnList.Add(428);
            viewColumnList.Add(445);
            viewColumnList.Add(429);
            viewColumnList.Add(GetColIDHTTP());
            viewColumnList.Add(424);

            //ビュー用のリスト作成
            List<ViewItemData> viewItemList = new List<ViewItemData>();

            // A fresh manager is created per call, so no row or column state carries over from an
            // earlier call.
            DGDataManager dataManager = new DGDataManager(false);

            // `viewItemList` is filled through `ref` from `DevDataDic`, with `_objItemWordCtrl`
            // supplying text. Only `getErrItem` and `modelTypeOnly` vary with the caller; the
            // remaining arguments are fixed, including the all-tab selection.
            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, DevDataDic, ref viewItemList, getErrItem, null, -1, null, 0, modelTypeOnly, Define.SelectedTabEnum.AllTab);
            
            List<DataGridCustomColumnData> viewColumnListItem = new List<DataGridCustomColumnData>();
            // The column list must come from the same manager after `MakeDgData`, so that it
            // describes the columns just built.
            dataManager.MakeColumnList(ref viewColumnListItem);
            
            // Each call replaces the shared `FilterMgr`, discarding any filter state built for an
            // earlier list.
            FilterMgr = new FilterManager(viewColumnListItem);

            // An empty `DevDataDic` is passed to `MakeDgData` like any other, and this method adds
            // no check of its own.
            return viewItemList;
        }

        /// <summary>
        /// ONVIFデバイスリストの表示データを取得する
        /// </summary>
        /// <param name="getErrItem">　－　エラー文言を取得するかどうか</param>
        /// <param name="modelTypeOnly">　－　指定した機種のみ表示　0：すべて　2：MP　3：SP</param>
        /// <returns>　－　デバイスリストの表示データ</returns>
        public List<ViewItemData> GetDeviceListData_ONVIF(bool getErrItem = false, int modelTypeOnly = 0)
        {
            //デバイスリストに表示するカラムIDのリストを取得する
            List<int> viewColumnList = new List<int>();

            // Same as the main list except that columns 437 and 445 are not requested.
            viewColumnList.Add(403);
            viewColumnList.Add(404);
            viewColumnList.Add(435);
            viewColumnList.Add(439);
            viewColumnList.Add(407);
            viewColumnList.Add(410);
            viewColumnList.Add(447);
            viewColumnList.Add(412);
            viewColumnList.Add(428);
            viewColumnList.Add(429);
            viewColumnList.Add(GetColIDHTTP());
            viewColumnList.Add(424);

            //ビュー用のリスト作成
            List<ViewItemData> viewItemList = new List<ViewItemData>();

            DGDataManager dataManager = new DGDataManager(false);

            // The call is identical to the main list's, so row selection by `modelTypeOnly` and
            // error text behave the same; only the column set differs.
            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, DevDataDic, ref viewItemList, getErrItem, null, -1, null, 0, modelTypeOnly, Define.SelectedTabEnum.AllTab);
            
            List<DataGridCustomColumnData> viewColumnListItem = new List<DataGridCustomColumnData>();
            dataManager.MakeColumnList(ref viewColumnListItem);
            
            // This list gets its own filter field, so building ONVIF rows does not disturb the
            // filter state held in `FilterMgr`.
            FilterMgr_ONVIF = new FilterManager(viewColumnListItem);

            return viewItemList;
        }

        /// <summary>
        /// デバイスのIP設定画面に表示するデータを取得する
        /// </summary>
        /// <param name="getErrItem">　－　エラー文言を取得するかどうか</param>
        /// <param name="modelTypeOnly">　－　指定した機種のみ表示　0：すべて　2：MP　3：SP</param>
        /// <returns>　－　デバイスのIP設定画面に表示するデータ</returns>
        public List<ViewItemData> GetDeviceListData_IPSetting(bool getErrItem = false, int modelTypeOnly = 0)
        {
            //IP設定画面に表示するカラムIDのリストを取得する
            List<int> viewColumnList = new List<int>();

            // Compared with the main list, this set adds 409, 433, 414, 416, 417, 418 and 431, and
            // drops 445 and 424. The HTTP column sits between 416 and 417.
            viewColumnList.Add(403);
            viewColumnList.Add(404);
            viewColumnList.Add(435);
            viewColumnList.Add(439);
            viewColumnList.Add(407);
            viewColumnList.Add(437);
            viewColumnList.Add(410);
            viewColumnList.Add(447);
            viewColumnList.Add(409);
            viewColumnList.Add(412);
            viewColumnList.Add(428);
            viewColumnList.Add(429);
            viewColumnList.Add(433);
            viewColumnList.Add(414);
            viewColumnList.Add(416);
            viewColumnList.Add(GetColIDHTTP());
            viewColumnList.Add(417);
            viewColumnList.Add(418);
            viewColumnList.Add(431);

            //ビュー用のリスト作成
            List<ViewItemData> viewItemList = new List<ViewItemData>();

            DGDataManager dataManager = new DGDataManager(false);

            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, DevDataDic, ref viewItemList, getErrItem, null, -1, null, 0, modelTypeOnly, Define.SelectedTabEnum.AllTab);
            
            List<DataGridCustomColumnData> viewColumnListItem = new List<DataGridCustomColumnData>();
            dataManager.MakeColumnList(ref viewColumnListItem);
            
            // This writes the same `FilterMgr` field as `GetDeviceListData`, so whichever of the
            // two ran last owns the filter.
            FilterMgr = new FilterManager(viewColumnListItem);

            return viewItemList;
        }

        /// <summary>
        /// デバイスのファームウェアバージョンアップ画面に表示するデータを取得する
        /// </summary>
        /// <param name="getErrItem">　－　エラー文言を取得するかどうか</param>
        /// <param name="modelTypeOnly">　－　指定した機種のみ表示　0：すべて　2：MP　3：SP</param>
        /// <returns>　－　デバイスリストの表示データ</returns>
        public List<ViewItemData> GetDeviceListData_FirmVerup(bool getErrItem = false, int modelTypeOnly = 0)
        {
            //デバイスリストに表示するカラムIDのリストを取得する
            List<int> viewColumnList = new List<int>();

            // Identical to the main list except that 430 is inserted after 429.
            viewColumnList.Add(403);
            viewColumnList.Add(404);
            viewColumnList.Add(435);
            viewColumnList.Add(439);
            viewColumnList.Add(407);
            viewColumnList.Add(437);
            viewColumnList.Add(410);
            viewColumnList.Add(447);
            viewColumnList.Add(412);
            viewColumnList.Add(428);
            viewColumnList.Add(445);
            viewColumnList.Add(429);
            viewColumnList.Add(430);
            viewColumnList.Add(GetColIDHTTP());
            viewColumnList.Add(424);

            //ビュー用のリスト作成
            List<ViewItemData> viewItemList = new List<ViewItemData>();

            DGDataManager dataManager = new DGDataManager(false);

            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, DevDataDic, ref viewItemList, getErrItem, null, -1, null, 0, modelTypeOnly, Define.SelectedTabEnum.AllTab);
            
            List<DataGridCustomColumnData> viewColumnListItem = new List<DataGridCustomColumnData>();
            dataManager.MakeColumnList(ref viewColumnListItem);
            
            // This also replaces the shared `FilterMgr`, so calling it after `GetDeviceListData`
            // or `GetDeviceListData_IPSetting` discards their filter columns.
            FilterMgr = new FilterManager(viewColumnListItem);

            return viewItemList;
        }

        #endregion

    }
}
