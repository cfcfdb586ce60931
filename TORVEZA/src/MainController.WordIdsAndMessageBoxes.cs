/*
 * Part of MainController that holds the numeric text IDs looked up through _mainModel.GetWord and
 * the IDs used to label background processes, plus helpers that show themed dialogs built with
 * MessageBoxManager. Text is always fetched by casting a WordIds member to int, so a member's
 * numeric value, not its name, selects the text. StartFileLoad reads a camera list on a pool
 * thread between OpenProgressWindow and CloseProgressWindow, then refreshes the list and thumbnail
 * views. Three of the dialogs can be turned off through the box's check option, and the result is
 * kept in controller fields or model option data. CalcMargin writes scaled pixel margins into the
 * static AcWpfDefine values that other views read.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Threading.Tasks;

using Microsoft.Win32;

using Lorvolin.Bus.AdminConsole.AcCommon;

using Lorvolin.Bus.AdminConsole.AcWpfControl;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メイン画面の制御クラス
    /// </summary>
    public partial class MainController
    {
        #region 文言ID（デザインモック修正箇所）
        /// <summary>
        /// Each member's value is passed as an int key to _mainModel.GetWord. Several names share
        /// one value, for example Confirm and MsgTitle_Confirm both equal 11130047. For such names,
        /// == comparisons are true across the aliases, ToString or Enum.GetName may return either
        /// name, and a switch cannot have case labels for both.
        /// </summary>
        public enum WordIds
        {
            /// <summary>
            /// Zero is also default(WordIds), so an unassigned WordIds field or parameter holds
            /// Dummy.
            /// </summary>
            Dummy = 0,                              //!< 未設定時
            ToolName = 11100001,                    //!< ツール名称
            DeleteMessage = 11150038,               //!< 削除メッセージ
            DeviceDeleteMessage = 11150149,         //!< 機器一覧削除メッセージ
            TitleStartupError = 13020007,           //!< 機器設定の起動失敗タイトルメッセージ
            MessageMultiBoot = 13020008,            //!< 機器設定が複数起動している時のメッセージ
            MessageNICnotFound = 11150090,          //!< NICが検出できなかった場合のメッセージ
            MessageIsSave = 11150091,               //!< データを保存しますか？
            TitleNowloading = 11150092,             //!< Nowloading表示
            TitleNowSaving = 11140035,              //!< Nowloading表示
            IPAddr = 11130031,                      //!< IPアドレス テキスト
            Message_DeviceNone = 11150059,          //!< 機器が登録されていない
            Message_IpChangeNone = 11150120,        //!< IPアドレスから変更しない場合に表示する文言
            Message_ErrFileOpen = 11150065,         //!< ファイルがオープンされている
            Message_ErrFileSave = 11150093,         //!< 存在しないフォルダ指定
            AllTabName = 13050003,                  //!< 全機器タブ
            OnvifTabName = 20000000,                //!< ONVIF対応機器タブ
            ErrTabName = 13050004,                  //!< 接続不可機器タブ
            OnvifErrTabName = 20000014,             //!< ONVIF接続不可機器タブ
            ExtsoftTabName = 13600214,              //!< 拡張ソフトウェア
            PartnerApplicationTabName = 13600247,   //!< パートナーアプリケーション
            /// <summary>
            /// Same value as TitleNowloading, so both names fetch the same text.
            /// </summary>
            Loading = 11150092,                     //!< Loading...
            ConfirmCloseWindow = 11150122,          //!< 閉じてもよいか
            ConfirmCantCloseWindow = 11150139,      //!< ウインドーを閉じることは出来ない
            Message_WinScale100 = 11150140,         //!< ウインドウスケール設定１００％以外の場合、再設定が必要
            Camera = 11130005,                      //!< Camera
            BtnNext = 11140003,                     //!< 次 > ボタン
            BtnBack = 11140004,                     //!< < 戻る ボタン
            AiRelayTabName = 13600252,              //!< AIリレータブ名
            CameraNo = 13600254,                    //!< Camera../Info ラベル表示
            Select_AiRelay_CamNo = 13600312,        //!< AIリレー用 カメラNo
            Select_AiRelayApp = 13600313,           //!< AIリレー用 AIリレーアプリ
            Select_AiRelayFolder = 13600314,        //!< AIリレー用 AIリレーフォルダ
            Select_AiRelay_CamNoDisp = 13600315,    //!< AIリレー用 カメラ** 表示
            Select_AiRelayFolderDisp = 13600316,    //!< AIリレー用 AIリレーフォルダ名表示
            BtnBackTooltip = 13600317,              //!< 戻るボタン用 tooltip文言
            BtnNextTooltip = 13600318,              //!< 次へボタン用 tooltip文言
            AllAppDeleteMessage = 11150152,         //!< AIリレー画面の削除メッセージ文言
            TxtAllAppUnInstall = 13600710,          //!< アップデート確認 AIリレー文言
            TxtIProAppUnInstall = 13600701,         //!< アアプリアンインストール メッセージ文言
            CmbExtSelect = 13600213,                //!< コンボボックスの文言
            LblSelectAiRelayCamera = 13600711,      //!< 対象カメラ名文言
            ChkAiRelayUninstall = 13600712,         // AIリレーのチェックボックス文言
            BtnStAllAppUninstTooltip = 13600713,    //!< アンインストールボタン用 tooltip文言
                                                    //--AIリレー メッセージ名称の解説 設定情報
            LblSoftKeyIssueAiRelayExtDesc = 13600401,   // アクティベーションキー発行　AIリレー拡張ソフト
            TxtActivationKeyNo = 13600206,              //!< アクティベーションキー
            TxtRegistrationID = 13600207,               //!< 登録ID
            LblSoftSettingAiRelayExtDesc = 13600319,    // 設定更新　AIリレー拡張ソフト                                                          
            LblFirmConfirmAiRelayDownLoad = 13600357,   // AIリレーモジュールダウンロード
            LblFirmConfirmAiRelayDownLoadTool = 13600358,// AIリレーモジュールダウンロード
                                                           // --AIリレー メッセージ名称の解説 設定情報
            LblSoftSettingPartnerAppExtDesc = 13600320, //!< 設定更新　AIリレー拡張ソフト
            LblExtUnSuppurt = 13600321,                 //!< 非対応AIリレー拡張ソフト使用中メッセージ                                             
            TxtRegKeyNo = 13600208,                     //!< AIリレー用登録キー番号
            LbltSoftKeyEntryAiRelayExtDesc = 13600501,  //!< 登録キー入力 AIリレー拡張ソフト
            MprID = 13600007,                           //!< MPRID
                                                        //--AIリレー メッセージ名称の解説 設定情報
            LblRamErrorMsg = 13600251,                  // RAM容量エラーメッセージ
            ErrMsg_NoMatchType = 11150055,                     //!< 名称が違う場合
            LblDescEdgeContainer = 13600776,     //!< エッジコンテナAMDI資産説明用ラベル
            LblUseSet = 13600766,                //!< 拡張ソフトウェアの利用設定文言
            LblUseSetToolTip = 13600798,         //!< 拡張ソフトウェアの利用設定ツールチップ用文言
            LblUseSetDesc = 13600754,            //!< エッジコンテナAMDI資産利用設定に関する説明用ラベル
            /// <summary>
            /// Same value as LblUseSet, so the combo entry and the label show identical text.
            /// </summary>
            CmbUseSetSelect = 13600766,          //!< エッジコンテナAMDI資産利用設定用文言(利用する)
            LblInstall = 13600755,               //!< アプリケーションインストールラベル
            LblInstallDesc1 = 13600757,          //!< アプリケーションインストール説明1用ラベル
            LblInstallDesc2 = 13600758,          //!< アプリケーションインストール説明2用ラベル
            InstallSavedFile = 11130004,         //!< インストールファイルの保存時に表示するメッセージ
            InstallOpenFile = 11140015,          //!< インストールファイルの選択ダイアログ用メッセージ
                                                 // エッジコンテナ用資産に関する追加文言(設定情報: 特定設定ファイル)
            LblSpecificSetting = 13600756,       //!< 設定情報ラベル
            LblSpecificSettingDesc1 = 13600759,  //!< 機器設定情報インストール説明1用ラベル
            LblSpecificSettingDesc2 = 13600760,  //!< 機器設定情報インストール説明2用ラベル
            SpecificSettingSavedFile = 13600767, //!< 特定設定ファイルの保存時に表示するメッセージ
            /// <summary>
            /// Same value as InstallOpenFile, so both file dialogs get the same text.
            /// </summary>
            SpecificSettingOpenFile = 11140015,  //!< 特定設定ファイルの選択ダイアログ用メッセージ
            LblSetting = 13600768,               //!< 設定情報文言
            LblSettingDesc1 = 13600777,          //!< 設定情報説明1用ラベル
            LblSettingDesc2 = 13600778,          //!< 設定情報説明2用ラベル
            LblKeyEntry = 13600769,              //!< アプリケーションキー入力ラベル
            LblUnInstall = 13600770,             //!< アプリケーションアンインストールラベル
            LblUnInstallDesc = 13600780,         //!< アプリケーションアンインストール説明用ラベル
            ExtensionEdgeContainerTabName = 13600781,      //!< エッジコンテナAMDI資産設定
            ExtensionEdgeContainerErrTabName = 13600782,   //!< エッジコンテナAMDI資産非対応設定
            CmbItemCommonOn = 11130014,          //!< 項目共通ON コンボボックス
            CmbItemCommonOff = 11130015,         //!< 項目共通OFF コンボボックス
            ExtEdgeContainerSpecificSettingProgress = 13600795, //!< 機器設定情報反映中用メッセージ
                                                                //!< Edgeコンテナ用メッセージ
            BtnStartText = 13700013,             //!< 開始ボタン
            BtnToSettingConfirmViewText = 13600607, //!< 設定状態確認へ遷移ボタン
            BtnToConfirmViewText = 11140008,     //!< 更新予定一覧へ遷移ボタン
            ExtEdgeContainerBtnStartSpecificSettingFail = 13600771,//!< 機器設定情報更新に失敗
            ExtEdgeContainerSpecificSettingDoing = 13600772,      //!< 機器設定情報更新中
            ExtEdgeContainerStatusNoConnect = 13600773,           //!< クラウドにつながっていない
            ExtEdgeContainerStatusConnectSuccess = 13600774,      //!< クラウドに正しく接続
            ExtEdgeContainerStatusSecretKeyErr = 13600775,        //!< シークレットキーエラー
            ExtEdgeContainerStatusNoNetworkConnect = 13600783,    //!< クラウドに接続出来ない4回接続リトライ終了
            ExtEdgeContainerStatusOthersError = 13600784,         //!< クラウドに接続できない その他
            ExtEdgeContainerBtnStartUserSetToolTip = 13600761,    //!< エッジコンテナ設定ツールチップ
            ExtEdgeContainerBtnStartInstallToolTip = 13600785,    //!< アプリケーションインストールツールチップ
            ExtEdgeContainerBtnStartSpecificSettingToolTip = 13600786,//!< 機器設定情報更新ツールチップ
            ExtEdgeContainerBtnStartSettingToolTip = 13600787,    //!< 設定更新ツールチップ
            ExtEdgeContainerBtnStartKeyEntryToolTip = 13600788,   //!< アプリケーションキー入力ツールチップ
            ExtEdgeContainerBtnStartUninstallToolTip = 13600789,  //!< アンインストールツールチップ
            ExtEdgeContainerCanNotSendByAllOn = 13600792,         //!< 共通画面の送信に含まれないメッセージ
            ExtEdgeContainerSpecificSettingTitle = 13600794,      //!< 機器設定情報ファイル
            ExtNotInstallErrMsg = 13600016,                     //!< Edgeコンテナがインストールされていない
            LblExtAiRelayForbidden = 13600796,                  //!< "非対応AIリレー拡張ソフト使用中"メッセージ
            Message_ExtSettingForbiddenByEdgeContainer = 13600762,  //!< 更新済みの場合、更新できないことを知らせるメッセージ

            TitleImage = 11130046,                  //!< 画面・レイアウト等追加自動更新
            SingleSettingRest = 11150137,           //!< レスポンス画面のタイトル
            SearchNetwork = 13060002,               //!< ネットワーク内を探索しています
            DetectResult = 13060004,                //!< 機器検出結果
                                                    // Layer1で使用
            UserPassChange = 13400001,              //!< 優先ユーザー変更

            // Layer2で使用
            DetectIpAddrSearchRange = 13190001,     //!< チェックボックスの文言(IPアドレス検索範囲)
            Message_IPRangeStart = 11150094,        //!< 開始文言
            Message_IPRangeErrInput = 11150095,     //!< IP範囲未入力エラー
            Message_IPRangeErrCount = 11150096,     //!< IP範囲指定誤りエラー
            // Layer4で使用
            DetectManualAdd = 13191000,             //!< 手動追加/再追加
                                                    //Layer5で使用
            DetectReChallenge = 13192001,           //!< チェックボックスの文言
            Message_ReChallenge = 13192000,         //!< チェック吹き出し内の文言

            UpdateDevData = 11130013,               //!< 更新済みの場合、更新できないことを知らせるメッセージ
            AdminInitialSet = 13080001,             //!< NIC情報画面のタイトル
            Reporting = 13090020,                   //!< タイトル:帳票出力
            ReportCover = 13090001,                 //!< チェックボックス「カメラ設定レポートに表紙を付加する」
            Edit = 13100002,                        //!< 編集
            Sending = 13100018,                     //!< 送信
            Message_MultiAdd = 13100019,            //!< 多重登録エラーメッセージ

            // ---- 20170920 新規追加 -------------
            IpAutoSet = 13070003,                   //!< IP自動割振状態表示
            IpSetting = 13070001,                   //!< IPアドレス設定状態表示
            Confirm = 11130047,                     //!< 設定結果確認
            SendCGIList = 13120001,                 //!< 個別機能更新
            UploadFile = 13140001,                  //!< ファイル更新
            /// <summary>
            /// These nine-digit values are still below int.MaxValue (2,147,483,647), so the (int)
            /// cast used with GetWord keeps them intact.
            /// </summary>
            UploadFile_MsgGroupRecording = 900118161,//!<ファイルの更新 設定更新/全体更新共通メッセージ
            UploadFile_MsgGrpUploadWarning = 900118168,//!<ファイルの更新 全体更新失敗時メッセージ
            UploadFile_MsgGrpUploadComplete = 900118169,//!<ファイルの更新 全体更新成功メッセージ
            DownloadFile = 13150001,                //!< ログダウンロード
            DownloadFileLog = 13150013,             //!< ログ一括ダウンロードウィンドウタイトル
            CU980FirmVerup = 13161000,              //!< CU980ファーム更新
            NowUploading = 11150036,                //!< アップロード中...
            FirmVerupWaitingMsg = 13160016,         //!< 機器のファーム更新終了待ちメッセージ
            FirmDownloadErr = 13160017,             //!< インターネットへ接続できないときの～/ファイル選択メッセージ
            FirmDownloadNXCamMixed = 13160020,      //!< ファーム自動更新不可（機器混在）メッセージ
            /// <summary>
            /// Shares 13140001 with UploadFile, so both resolve to the same text.
            /// </summary>
            CertificateMng = 13140001,              //!< 証明書管理
            MsgInitialData = 13170012,              //!< カメラ設定を初期化...
            MsgInitialHtml = 13170013,              //!< 機器画面を初期化...
            MsgInitialAll = 13170014,               //!< 機器を初期化...
            MsgInitialReset = 13170015,             //!< 機器を再起動...
            MsgInitialRestart = 13170016,           //!< アプリケーションを起動...
            /// <summary>
            /// Equal to Confirm, which is the title the confirmation boxes below use.
            /// </summary>
            MsgTitle_Confirm = 11130047,            //!< 確認
            MsgTitle_Error = 11130050,              //!< エラー
            Message_Completed = 11150001,           //!< 完了メッセージ
            Message_DownloadCompleted = 13160008,   //!< ダウンロード完了メッセージ
            /// <summary>
            /// Shares 11150055 with ErrMsg_NoMatchType and ExtErrMsg_NoMatchType.
            /// </summary>
            Message_InputErr = 11150055,            //!< 入力誤りのメッセージ
            Message_NotFoundFile = 11150039,        //!< ファイルが見つかりませんでした
            Message_ErrFollowCertValid = 11150133,  //!< 証明書の有効期限切れかを確認するメッセージ( 有効期限切れ対象デバイス有り )
            Message_ErrFollowCertValidTime = 11150134,  //!< 証明書の有効期限切れかを確認するメッセージ ( 有効期限切れ対象デバイスのみ )
            Message_BtnOptionOpen = 11150135,       //!<  オプション設定を開くボタンのメッセージ
            Message_CamAndExtVersion = 11150141,    //!<  カメラ、拡張ソフトバージョン確認する場合メッセージ
            Message_IsShowAddPositionRefresh = 11150151,//!<  追加/位置設定画面初回メッセージ
            FileLoad_ErrFailReadFile = 11150097,    //!< 対応機器情報とカメラ情報の取り込み失敗
            Option = 13200001,                      //!<  オプション設定
            MsgTitle_tartupError = 13300007,        //!<  起動失敗
            Message_ErrLaunchApp = 13300008,        //!<  アプリケーション起動に失敗しました。
            Rework_Title = 13500001,                //!<  手配り直し
            Rework_ReworkTxtError = 13500006,       //!<  手配り直しテキスト未入力
            ExtSoftware_Title = 13600001,           //!<  拡張ソフトウェア
            ExtSoft_Install = 13600201,             //!<  アプリケーションインストール
            ExtSoft_KeyEntry = 13600203,            //!<  プロダクトキー入力または登録キー入力
            ExtSoft_Uninstall = 13600205,           //!<  アプリケーションアンインストール
            ExtSoft_KeyIssueLoginTitle = 13600421,  //!<  アクティベーションキーおよび登録キー発行作業
            ExtSoft_KeyIssueConfirm = 13600441,     //!<  アクティベーションキーおよび登録キー
            ExtSoft_KeyIssueProgressTitle = 13600461,//!< アクティベーションキーおよび登録キー発行中
            ExtSoft_KeyIssueProgressMsg = 13600462, //!<  アクティベーションキーおよび登録キー発行中...
            Kazool_Setting = 13600608,              //!<  設定cgi
            CamStatusDisp_Title = 13700001,         //!<  カメラ状態表示
            CamStatusDispProgress_Title = 13700005, //!<  冬場環境差分設定中
            CamStatusDispProgress_Message = 13700006,//!< 冬場環境差分設定中...
            CamStatusDispLogAnalysisProgress_Title = 13700012,//!< ログ解析集計中
            NumCatchNew_Title = 50000, //!< 数取りモードNew
            NumCatchConfirm_Title = 50007, //!< 数取りモード確認
            NumCatchPlateConfirm_Title = 50097, //!< 数取り故障時確認.
            NumCatchConfirmView_Title = 50183, //!< 長時間録画中の現況確認画面
            IsPortCheck_Title = 13800001,           //!<  ポートチェック.
            IsPortCheck_Message = 13800002,         //!<  設定コマンドで使用するTCPポートを開放してください.
            ONVIFMainte_Title = 20000015,            //!< ONVIF機器保守・追加/位置設定
            ONVIFIPSetting_Title = 20000016,        //!< IPアドレス設定.
            RunningInQuadOrPanoramaMode = 11150142, //!<  QUADまたはパノラマモードに戻してください.
            MoreThanVersionWhenMultiHighSOpenApp = 11150143, //!<  マルチアプリのバージョンアップ確認.
            NoImageWhenOpenApp = 11150144, //!<  機器設定
            RunningInQuadMode = 11150147, //!<  メッセージ 20180131
            /// <summary>
            /// The only ID that IProsettingStartMsgBox treats differently. For this ID the box can
            /// be suppressed by its check option.
            /// </summary>
            CameraSoftwareVersionUp = 11150148, //!<  機器ソフトのバージョンアップ通知メッセージ
            RunningInDualMode = 11150150,            //!< ダブルイメージ画面起動中はマルチアプリ機能を設定できません
            // ---- エッジコンテナ画面（ExtEdgeContainerViewModel）・機器情報カード用（上の同じ文言の別名）----
            ExtDesc = 13600776,                     //!< エッジコンテナAMDI資産説明用ラベル（LblDescEdgeContainer）
            ExtCmbExtSelect = 13600213,             //!< コンボボックスの文言（CmbExtSelect）
            ExtMprId = 13600007,                    //!< MPRID（MprID）
            lblRamErrorMsg = 13600251,              //!< RAM容量エラーメッセージ（LblRamErrorMsg）
            ExtErrMsg_NoMatchType = 11150055,       //!< 名称が違う場合（ErrMsg_NoMatchType）
            ExtUserSetxlblUserSet = 13600766,       //!< 利用設定（LblUseSet、コンボの「利用する」）
            ExtUserSetxlblTipMsg = 13600798,        //!< 利用設定ツールチップ（LblUseSetToolTip）
            ExtUserSetDesc = 13600754,              //!< 利用設定の説明（LblUseSetDesc）
            /// <summary>
            /// Unlike most entries in this group, this value and the other 13981xxx values do not
            /// repeat an earlier member.
            /// </summary>
            ExtUserSetInitializeRegCond = 13981501, //!< 利用設定コンボの「初期化して登録」
            ExtInstallxlblInstall = 13600755,       //!< アプリケーションインストールラベル（LblInstall）
            ExtInstallDesc1 = 13600757,             //!< アプリケーションインストール説明1（LblInstallDesc1）
            ExtInstallDesc2 = 13600758,             //!< アプリケーションインストール説明2（LblInstallDesc2）
            ExtInstallxFilePath = 11130004,         //!< インストールファイル（InstallSavedFile）
            MachineConfigLbBrowse = 11140015,       //!< ファイル選択ダイアログ（InstallOpenFile）
            ExtSpecificSettingxlblSetting = 13600756,   //!< 設定情報ラベル（LblSpecificSetting）
            ExtSpecificSettingDesc1 = 13600759,     //!< 機器設定情報説明1（LblSpecificSettingDesc1）
            ExtSpecificSettingDesc2 = 13600760,     //!< 機器設定情報説明2（LblSpecificSettingDesc2）
            ExtSpecificSettingxFilePath = 13600767, //!< 特定設定ファイル（SpecificSettingSavedFile）
            ExtSettingxlblSetting = 13600768,       //!< 設定情報文言（LblSetting）
            ExtSettingDesc1 = 13600777,             //!< 設定情報説明1（LblSettingDesc1）
            ExtSettingDesc2 = 13600778,             //!< 設定情報説明2（LblSettingDesc2）
            ExtKeyEntryxlblKeyEntry = 13600769,     //!< アプリケーションキー入力ラベル（LblKeyEntry）
            ExtKeyEntryDesc = 13981502,             //!< アプリケーションキー入力の説明
            ExtKeyNumber = 13600208,                //!< 登録キー番号（TxtRegKeyNo）
            ExtUnInstallxlblUnInstall = 13600770,   //!< アプリケーションアンインストールラベル（LblUnInstall）
            ExtUnInstallDesc = 13600780,            //!< アンインストール説明（LblUnInstallDesc）
            ChangeExtEdgeContainerDispMessage = 13981503, //!< 開始ボタン（表示切替）
            CameraUnitInfoModel = 11140025,         //!< 機種（AcCommon.WordID.WD_MODEL）
            ExtMachineConfigIpAddr = 11130031,      //!< IPアドレス（WD_DS_COL_IP_ADDR）
            CameraUnitInfoMacAddr = 11140026,       //!< MACアドレス（WD_MAC_ADDRESS）
            ExtMachineConfigSerialNo = 11130038,    //!< シリアルNo.（WD_DS_COL_SERIAL_NO）
            ExtCamTitle = 11210001,                 //!< カメラタイトル（WD_CAMERA_TITLE）
            ExtMachineConfigVer = 11130039,         //!< バージョン（WD_DS_COL_VERSION）
            ExtSDKCardData = 13600024,              //!< SDK（WD_EXT_INFO_01）
            ExtROMCardData = 13600008,              //!< ROM残量（WD_EXT_INFO_02）
            ExtRAMCardData = 13600009,              //!< RAM残量（WD_EXT_INFO_03）
            IotExtContainerModeCommon = 13981504,   //!< コンテナモジュール 共通
            IotExtContainerModeIndividual = 13981505, //!< コンテナモジュール 個別
            AutoTracking = 13981506,                //!< 自動追尾（画像の無いNextXカメラの設定画面情報）
        };
        #endregion

        #region プロセス番号
        /// <summary>
        /// Identifies a process by number. default(ProcessID) is SetDataRequest (0), not Unkown, so
        /// an unassigned ProcessID field already compares equal to SetDataRequest.
        /// </summary>
        public enum ProcessID
        {
            /// <summary>
            /// The only negative value. It lies outside the 0 to 33 run of the other members.
            /// </summary>
            Unkown = -1,                    //!< 未定義
            /// <summary>
            /// ShowAddPositionRefreshMsgBox checks _lastTimeProcess against this member.
            /// </summary>
            SetDataRequest = 0,
            IPAddrSetting = 1,
            SendCameraCGI = 2,
            SendCGIList = 3,
            DownloadLog = 4,
            Reporting = 5,
            UploadFile = 6,
            FirmVerup = 7,
            Certificate = 8,
            InitialData = 9,
            InitialHtml = 10,
            InitialAll = 11,
            BackFocus = 12,
            InitialRestart = 13,
            InitialReset = 14,
            InitialAllWithSyslog = 15,
            CamStatusDisp = 16,             //!< カメラ状態取得プロセス.
            LprResultGet = 17,
            ExtensionInstall = 18,          //!< アプリケーションインストール.
            ExtensionInstallDirect = 19,    //!< アプリケーションインストール(ダイレクト).
            ExtensionKeyIssue = 20,
            ExtensionKeyEntry = 21,
            ExtensionSetting = 22,          //!< AIリレー拡張ソフト設定更新
            ExtensionUnInstall = 23,        //!< AIリレー拡張ソフトアンインストール
            ExtensionKeyUnRegist = 24,
            ExtModuleSet = 25,              //!< Edgeコンテナ資産利用設定
            ExtModuleInstall = 26,          //!< Edgeコンテナアプリケーションインストール
            ExtModuleUninstall = 27,        //!< Edgeコンテナアプリケーションアンインストール
            ExtModuleKeyEntry = 28,
            ExtModuleSpecificSetting = 29,  //!< Edgeコンテナ機器設定情報
            ExtModuleSoftwareSetting = 30,  //!< Edgeコンテナ設定更新
            KazoolSetting = 31,             //!< kazool cgi
            ONVIFMaintenance = 32,
            ONVIFIPSetting = 33,
        }
        #endregion

        #region 未実施
        /// <summary>
        /// File読込み（デバッグ用）
        /// </summary>
        private async void StartFileLoad()
        {
            //ファイルオープンダイアログを開く
            var dlg = new Microsoft.Win32.OpenFileDialog();
            // When the dialog closes, the process's current directory is put back to what it was
            // before, so later relative paths are unaffected by the folder the user browsed to.
            dlg.RestoreDirectory = true;

            //ダイアログを起動
            if (dlg.ShowDialog() == false)
            {
                // ShowDialog returns false on Cancel, and the method then ends before any
                // confirmation or loading.
                return;
            }

            //「対応機器情報」とカメラ情報更新する場合の確認を行う。
            if(!await this.NewDataDeviceList())
            {
                // NewDataDeviceList is awaited on the UI thread. When it returns false, nothing is
                // loaded and no progress window is opened.
                return; // 継続確認でキャンセルした場合は終了
            }

            //更新中メッセージ表示
            OpenProgressWindow((int)WordIds.TitleNowloading, _mainWindow, string.Empty);

            //読み込み実行
            Task<bool> task = Task.Run(() =>
            {
                // LoadCameraList runs on a thread-pool thread, so the UI thread stays free to draw
                // the progress window opened just before. The lambda captures dlg and reads
                // FileName when the task runs.
                return _mainModel.LoadCameraList(dlg.FileName);
            });
            // Awaiting resumes on the UI thread. If LoadCameraList throws, await rethrows the
            // exception here, and CloseProgressWindow and the refresh steps after it do not run.
            await task;
            // The task has already completed at this point, so Result returns the value without
            // blocking.
            var isLoadCancel = task.Result;

            //更新中メッセージ非表示
            CloseProgressWindow();

            // A false return from LoadCameraList leads to the read-failure error box. Whether
            // loading succeeded or not, the IP-duplicate reset, firmware check and list redraws
            // below still run afterwards.
            if (isLoadCancel == false)
            {
                // ファイル入力エラー.
                new MessageBoxManager()
                {
                    // Every box in this file takes its theme from _mainModel.ThemeLorD, so dialogs
                    // follow the current light or dark setting.
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord((int)WordIds.MsgTitle_Error),
                    TextMessage = _mainModel.GetWord((int)WordIds.FileLoad_ErrFailReadFile),
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Exclamation,
                }.OpenMessageBox();
            }

			//IP重複リストを初期化する
			_mainModel.SetIPDupli(false);

			//対応機器情報のべんダー追加が反映されて
			//いないかの判断を行う.
			NewFirmCheck();

            //リスト表示
            DispDeviceListData();

            //カメラ一覧表示項目　
            _thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());
            //カメラ一覧タブ　画面再描画
            ChangeTabPageDeviceList();

            //選択されたファイルのフォルダを開く.
            _mainModel.OpenExplorer();
        }
        #endregion

        #region マニュアル表示処理
        /// <summary>
        /// マニュアル表示処理
        /// </summary>
        public void OpenManual()
        {
            // The model reports a failed launch by returning false. In that case the
            // startup-failure title and the launch-failure text are shown through MsgBoxWarning.
            if (_mainModel.OpenManual() == false)
            {
                // 起動時エラー
                string title = _mainModel.GetWord((int)WordIds.MsgTitle_tartupError);
                // アプリケーションの起動に失敗
                string message = _mainModel.GetWord((int)WordIds.Message_ErrLaunchApp);

                // The result is ignored because the box offers only an acknowledgement.
                MsgBoxWarning(
                    title,
                    message,
                    MessageBoxButton.OK
                );
            }
        }
        #endregion

        /// <summary>
        /// 現状態評価
        /// </summary>
        /// <returns></returns>
        public bool ReflectDevListStatus()
        {
            DataTable dt = null;
            List<int> userIDList = null;

            // カレントのViewModelから取得
            var vm = _currentDevListVM;
            // Both the table and the unique-ID filter list come from whichever view model
            // _currentDevListVM refers to at the moment of the call, so switching that reference
            // changes what is evaluated.
            dt = vm.DeviceDataTable;
            userIDList = vm.FilteringUniqueIdList;

            // The model receives the table, the command bar's current filter text and the ID list,
            // and its bool result is returned unchanged.
            return _mainModel.ReflectDevListStatus(
                dt,
                _commandBarVM.FilterString,
                userIDList);
        }

        #region 数値算出
        /// <summary>
        /// Each MarginNpxW is N times the width scaling ratio and each MarginNpxH is N times the
        /// height ratio. For example, with w = 1.25, Margin8pxW becomes 10 and Margin16pxW becomes
        /// 20. The results are stored in static AcWpfDefine members, so every reader sees the
        /// values from the most recent call, and a later scale change needs another call.
        /// </summary>
        private void CalcMargin()
        {
            // Width and height ratios are fetched separately, so horizontal and vertical margins
            // can scale differently.
            var w = AcWpfUtility.CalculationWidthScalingRatio();
            var h = AcWpfUtility.CalculationHeightScalingRatio();

            AcWpfDefine.Margin2pxW = 2 * w;
            AcWpfDefine.Margin2pxH = 2 * h;

            AcWpfDefine.Margin3pxW = 3 * w;
            AcWpfDefine.Margin3pxH = 3 * h;

            AcWpfDefine.Margin4pxW = 4 * w;
            AcWpfDefine.Margin4pxH = 4 * h;

            AcWpfDefine.Margin5pxW = 5 * w;
            AcWpfDefine.Margin5pxH = 5 * h;

            AcWpfDefine.Margin6pxW = 6 * w;
            AcWpfDefine.Margin6pxH = 6 * h;

            AcWpfDefine.Margin8pxW = 8 * w;
            AcWpfDefine.Margin8pxH = 8 * h;

            AcWpfDefine.Margin10pxW = 10 * w;
            AcWpfDefine.Margin10pxH = 10 * h;

            AcWpfDefine.Margin11pxW = 11 * w;
            AcWpfDefine.Margin11pxH = 11 * h;

            AcWpfDefine.Margin12pxW = 12 * w;
            AcWpfDefine.Margin12pxH = 12 * h;

            AcWpfDefine.Margin13pxW = 13 * w;
            AcWpfDefine.Margin13pxH = 13 * h;

            AcWpfDefine.Margin14pxW = 14 * w;
            AcWpfDefine.Margin14pxH = 14 * h;

            AcWpfDefine.Margin15pxW = 15 * w;
            AcWpfDefine.Margin15pxH = 15 * h;

            AcWpfDefine.Margin16pxW = 16 * w;
            AcWpfDefine.Margin16pxH = 16 * h;

            AcWpfDefine.Margin20pxW = 20 * w;
            AcWpfDefine.Margin20pxH = 20 * h;

            AcWpfDefine.Margin24pxW = 24 * w;
            AcWpfDefine.Margin24pxH = 24 * h;

            AcWpfDefine.Margin30pxW = 30 * w;
            AcWpfDefine.Margin30pxH = 30 * h;

            AcWpfDefine.Margin32pxW = 32 * w;
            AcWpfDefine.Margin32pxH = 32 * h;

            AcWpfDefine.Margin34pxW = 34 * w;
            AcWpfDefine.Margin34pxH = 34 * h;

            AcWpfDefine.Margin36pxW = 36 * w;
            AcWpfDefine.Margin36pxH = 36 * h;

            AcWpfDefine.Margin40pxW = 40 * w;
            AcWpfDefine.Margin40pxH = 40 * h;

            AcWpfDefine.Margin48pxW = 48 * w;
            AcWpfDefine.Margin48pxH = 48 * h;

            AcWpfDefine.Margin50pxW = 50 * w;
            AcWpfDefine.Margin50pxH = 50 * h;

            AcWpfDefine.Margin64pxW = 64 * w;
            AcWpfDefine.Margin64pxH = 64 * h;

            AcWpfDefine.Margin80pxW = 80 * w; //40 * 2
            AcWpfDefine.Margin80pxH = 80 * h; //40 * 2

            AcWpfDefine.Margin180pxW = 180 * w;
            AcWpfDefine.Margin180pxH = 180 * h;

            AcWpfDefine.Margin256pxW = 256 * w;
            AcWpfDefine.Margin256pxH = 256 * h;

            AcWpfDefine.Margin384pxW = 384 * w;
            AcWpfDefine.Margin384pxH = 384 * h;

            // With a ratio of 1.0, every margin keeps its nominal pixel value, for example
            // Margin764pxW equals 764.
            AcWpfDefine.Margin764pxW = 764 * w;
            AcWpfDefine.Margin764pxH = 764 * h;
        }
        #endregion

        #region SimpleWindowManager作成
        /// <summary>
        /// SimpleWindowManager作成
        /// </summary>
        /// <returns></returns>
        private SimpleWindowManager MakeSimpleWindowMng()
        {
            //ウインドウ作成
            var taskDispSetWin = new SimpleWindowManager()
            {
                WinIcon = Utility.GetWindowIcon(),
                OwnerWin = _mainWindow
            };

            // Only the icon and the owner window are set. Nothing is shown here, so the caller
            // must fill in content and open the window. With _mainWindow as owner, the new window
            // belongs to the main window.
            return taskDispSetWin;
        }
        #endregion

        #region メッセージボックス表示
        /// <summary>
        /// メッセージボックス表示（Information）
        /// </summary>
        /// <param name="message"></param>
        private MessageBoxResult MsgBoxInformation(string title, string message, MessageBoxButton msgBtn = MessageBoxButton.OK)
        {
            // Builds an Information-icon box with the given title, text and buttons, defaulting to
            // OK. The MessageBoxResult is returned so callers that pass OKCancel or YesNo can
            // branch on the user's choice.
            var mb = new MessageBoxManager()
            {
                ThemeType = _mainModel.ThemeLorD,
                WindowTitle = title,
                TextMessage = message,
                MsgBoxButton = msgBtn,
                MsgBoxImage = MessageBoxImage.Information,
            };

            // OpenMessageBox supplies the result that this helper returns.
            return mb.OpenMessageBox();
        }

        /// <summary>
        /// メッセージボックス表示（Warning）
        /// </summary>
        /// <param name="message"></param>
        private MessageBoxResult MsgBoxWarning(string title, string message, MessageBoxButton msgBtn = MessageBoxButton.OK)
        {
            // Same construction as MsgBoxInformation, but with the exclamation icon for warnings.
            // The box's result is returned to the caller.
            var mb = new MessageBoxManager()
            {
                ThemeType = _mainModel.ThemeLorD,
                WindowTitle = title,
                TextMessage = message,
                MsgBoxButton = MessageBoxButton.OK,
                MsgBoxImage = MessageBoxImage.Exclamation,
            };

            return mb.OpenMessageBox();
        }
        #endregion

        #region 20190610 対応機器情報更新と押下後のメッセージ表示
        /// <summary>
        /// 対応機器情報更新と押下後のメッセージ表示
        /// </summary>
        /// <param name="message">表示文言引数にしたい場合に使用して下さい。</param>
        private void IProsettingStartMsgBox(WordIds infoId, string msg = "")
        {
            // Marks whether this call is the version-up notice, the one message whose display can
            // be turned off.
            bool IsCamSoftwareVersionUp = false;
            // カメラソフトウェアバージョンアップ確認以外、何時でも表示する。バージョンアップ確認は、チェック後、押下しない限り以降表示しない。
            if (infoId == WordIds.CameraSoftwareVersionUp)
            {
                IsCamSoftwareVersionUp = true;
            }
            // Any other ID is always shown. The version-up notice is shown only while
            // _IsCameraSoftwareVersionUp is false, so once the user ticks its check option, later
            // calls with that ID show nothing.
            if ((IsCamSoftwareVersionUp == false) || (_IsCameraSoftwareVersionUp == false))
            {
                // The text fetched for infoId is used as a string.Format template with msg as
                // argument {0}. With the default empty msg, a {0} placeholder becomes empty. Text
                // without placeholders is shown as is. Braces that are not a valid format item
                // make string.Format throw FormatException. The check option is made visible only
                // for the version-up notice.
                var mb = new MessageBoxManager()
                {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord((int)WordIds.Confirm),
                    TextMessage = string.Format(_mainModel.GetWord((int)infoId), msg), //!< messageを引数に出来る様に変更.
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Information,
                    NextViewVisible = ((IsCamSoftwareVersionUp == true) ? Visibility.Visible : Visibility.Collapsed),
                };

                mb.OpenMessageBox();
                // The check state is read only for the version-up notice, so other IDs never
                // change _IsCameraSoftwareVersionUp.
                if (IsCamSoftwareVersionUp == true)
                {
                    // If the user closes the box with the option unticked, the field stays false
                    // and the notice appears again next time.
                    _IsCameraSoftwareVersionUp = mb.NextViewCheck;
                }
            }
        }
        #endregion

        #region KMS Headsup表示履歴あり/なしチェック
        /// <summary>
        /// Shows the camera and extension-software version notice only while the option flag
        /// IsKmsDialogViewCheck is false. The box's check state is then handed to the model as that
        /// flag's new value, so one tick stops later calls from showing it.
        /// </summary>
        private void KmsHeadsupMsgBox()
        {
            // KMS Headsup表示履歴チェック
            if (_mainModel.OptionData.IsKmsDialogViewCheck == false)
            {
                //変更する場合、EV-1384.csにも反映してください。
                var mb = new MessageBoxManager()
                {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord((int)WordIds.Confirm),
                    TextMessage = _mainModel.GetWord((int)WordIds.Message_CamAndExtVersion),
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Information,
                    NextViewVisible = Visibility.Visible,
                };

                // The result is not used. Only the check state matters after the box closes.
                mb.OpenMessageBox();
                // An unticked option passes false, which keeps the notice showing on the next
                // call.
                _mainModel.SetOptionDataKmsDialogView(mb.NextViewCheck);
            }
        }
        #endregion

        //!< 追加/位置設定画面初回メッセージ表示.
        public void ShowAddPositionRefreshMsgBox()
        {
            // 追加/位置設定画面初回メッセージチェック
            if ((_IsShowAddPositionRefreshMsg == false) &&
                (_lastTimeProcess == ProcessID.SetDataRequest) &&
                (_needShowAddPositionRefreshMsgBox == true))
            { 
                //変更する場合、EV-1384.csにも反映してください。
                var mb = new MessageBoxManager()
                {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord((int)WordIds.Confirm),
                    TextMessage = _mainModel.GetWord((int)WordIds.Message_IsShowAddPositionRefresh),
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Information,
                    NextViewVisible = Visibility.Visible,
                };

                // Reached only when all three hold: the user has not turned the message off, the
                // last process was SetDataRequest, and the show request flag is set.
                mb.OpenMessageBox();
                // The request flag is cleared even when the option is left unticked, so each
                // request produces at most one box until the flag is set to true again.
                _needShowAddPositionRefreshMsgBox = false;
                // A ticked option sets _IsShowAddPositionRefreshMsg, and the first condition then
                // blocks any later display.
                _IsShowAddPositionRefreshMsg = mb.NextViewCheck;
            }
        }

        #region 機器が検出されていない場合のメッセージ表示
        /// <summary>
        /// Shows the error-titled "no device registered" box with an optional extra line.
        /// addMessage must not be null, because its Length is read.
        /// </summary>
        private void MsgDeviceNone(string addMessage = "")
        {
            // The title is set here, and the text, buttons and icon are filled in below before the
            // box opens.
            var mb = new MessageBoxManager()
            {
                ThemeType = _mainModel.ThemeLorD,
                WindowTitle = _mainModel.GetWord((int)WordIds.MsgTitle_Error),
            };

            // 基本メッセージ
            StringBuilder sb = new StringBuilder();
            // The base text always comes first, so any extra message appears below it.
            sb.Append(_mainModel.GetWord((int)WordIds.Message_DeviceNone));

            // 補足メッセージがあれば追加
            if (addMessage.Length > 0)
            {
                // A newline is added only when there is an extra message. With "mask hint" as
                // addMessage, the text becomes the base word, then a line break, then "mask hint".
                sb.Append("\n");
                sb.Append(addMessage);
            }
            // The assembled text is assigned only after both parts are appended, so the box shows
            // the full combined message.
            mb.TextMessage = sb.ToString();

            // Only an OK button is offered, so the box's result carries no choice.
            mb.MsgBoxButton = MessageBoxButton.OK;
            mb.MsgBoxImage = MessageBoxImage.Exclamation;
            // The returned result is discarded because the box only informs the user.
            mb.OpenMessageBox();
        }
        #endregion
    }
}
