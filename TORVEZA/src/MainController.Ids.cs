namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メイン画面の制御クラス（項目ID・メニュー番号）
    /// </summary>
    public partial class MainController
    {
        #region 項目ID

        /// <summary>
        /// カズール設定画面（MainModel.GetItemData_KazooLSettingView、KazooLSettingViewModel と
        /// それを載せる DeviceListSubWindowViewModel）の項目ID。DG_* は機器一覧の列ID
        /// （<see cref="Define.DataGridColumnID"/>、一覧に無い列は 534 から）、それ以外は
        /// <see cref="Define.ItemID"/>。
        /// </summary>
        public enum ItemIds
        {
            #region 機器一覧の列

            /// <summary>チェック</summary>
            DG_CHECK = (int)Define.DataGridColumnID.Check,
            /// <summary>No.</summary>
            DG_INDEX = (int)Define.DataGridColumnID.Index,
            /// <summary>機種名</summary>
            DG_MODEL_NAME = (int)Define.DataGridColumnID.ModelName,
            /// <summary>状態</summary>
            DG_STATUS = (int)Define.DataGridColumnID.DeviceState,
            /// <summary>IPアドレス</summary>
            DG_IP_ADDRESS = (int)Define.DataGridColumnID.IPAddr,
            /// <summary>カメラタイトル</summary>
            DG_NICK_NAME = (int)Define.DataGridColumnID.CamTitle,
            /// <summary>カズールの識別ID（アプリ名の列）</summary>
            DG_KAZOOL_IDENTIFY_ID = (int)Define.DataGridColumnID.Kazool_AppName,
            /// <summary>カズールの複数行情報（アプリバージョンの列）</summary>
            DG_KAZOOL_MULTILINE = (int)Define.DataGridColumnID.Kazool_AppVer,
            /// <summary>カズールのニックネーム</summary>
            DG_KAZOOL_NICKNAME = (int)Define.DataGridColumnID.Kazool_Nickname,
            /// <summary>カズールのグループ名</summary>
            DG_KAZOOL_GROUPNAME = (int)Define.DataGridColumnID.Kazool_GroupName,
            /// <summary>MACアドレス</summary>
            DG_MAC_ADDRESS = (int)Define.DataGridColumnID.MacAddr,
            /// <summary>ファームウェアバージョン</summary>
            DG_FIRM_VERSION = (int)Define.DataGridColumnID.Version,
            /// <summary>グループ名</summary>
            DG_GROUP_NAME = 534,
            /// <summary>機器グループ名</summary>
            DG_DEVICE_GROUP_NAME = 535,

            #endregion

            #region 画面の項目

            /// <summary>上部の説明文（サブウィンドウの TopText、初期値は空）</summary>
            KAZOOL_TARGET_TYPE_COMBO = (int)Define.ItemID.DevListSubWindow_TopText,
            /// <summary>上下ボタンの表示（サブウィンドウの UpDownVisible）</summary>
            KAZOOL_TARGET_TYPE_VISIBILITY = (int)Define.ItemID.DevListSubWindow_UpDownVisible,
            /// <summary>日付選択の言語</summary>
            OPTION_LANGUAGE = (int)Define.ItemID.KazoolSet_DatePickerLang,
            /// <summary>人流データ取得の装置クラスフラグ</summary>
            KAZOOL_SEL_KAZ_GET_DATA = (int)Define.ItemID.KazoolSet_SelKazGetData,
            /// <summary>レポート作成の装置クラスフラグ</summary>
            KAZOOL_SEL_KAZ_REPORTING = (int)Define.ItemID.KazoolSet_SelKazReporting,
            /// <summary>レポート作成の活性状態</summary>
            KAZOOL_SEL_KAZ_REPORTING_ENABLED = (int)Define.ItemID.KazoolSet_SelKazReportingEnable,
            /// <summary>データ編集の装置クラスフラグ</summary>
            KAZOOL_SEL_KAZ_EDIT_DATA = (int)Define.ItemID.KazoolSet_SelKazEditData,
            /// <summary>人流データ取得の開始日</summary>
            KAZOOL_START_DATE = (int)Define.ItemID.KazoolSet_StartDate,
            /// <summary>人流データ取得の終了日</summary>
            KAZOOL_END_DATE = (int)Define.ItemID.KazoolSet_EndDate,
            /// <summary>取得後にレポートを作成する</summary>
            KAZOOL_IS_GET_AFTER_REPORT = (int)Define.ItemID.KazoolSet_IsGetAfterReport,
            /// <summary>入場カウント出力の出力タイミング</summary>
            KAZOOL_ENTER_CNT_OUTPUT_ID = (int)Define.ItemID.KazoolSet_EnterCntOutputId,
            /// <summary>入場カウント出力で前回値を保持する</summary>
            KAZOOL_IS_STAY_CNT_OUTPUT = (int)Define.ItemID.KazoolSet_IsStayCntOutput,
            /// <summary>出力対象日</summary>
            KAZOOL_OUTPUT_TAGERT_ID = (int)Define.ItemID.KazoolSet_OutputTagertId,
            /// <summary>出力対象日（日付要素）</summary>
            KAZOOL_DATE_TARGET_DATA = (int)Define.ItemID.KazoolSet_TargetData,
            /// <summary>対象時間帯（開始時間）</summary>
            KAZOOL_START_HOUR_ID = (int)Define.ItemID.KazoolSet_StartHourId,
            /// <summary>対象時間帯（終了時間）</summary>
            KAZOOL_END_HOUR_ID = (int)Define.ItemID.KazoolSet_EndHourId,
            /// <summary>差分データを取得する</summary>
            KAZOOL_IS_DIFF_DATA = (int)Define.ItemID.KazoolSet_IsDiffData,
            /// <summary>差分データの対象日</summary>
            KAZOOL_DATE_DIFF_TARGET = (int)Define.ItemID.KazoolSet_DateDiffTarget,

            #endregion
        }

        #endregion

        #region 画面イベントID

        /// <summary>
        /// エッジコンテナ画面（ExtEdgeContainerViewModel）が上げるイベントID。値は MainController が
        /// 振り分ける ViewModelBase.MessageEventID（TORVEZA_EventID の同じ操作）の番号。
        /// </summary>
        public enum AdminConsoleEvent
        {
            /// <summary>ラジオボタンの変更で表示文言を切り替える（TORVEZA_EventID.ExtEdgeContainerChangeRadio）</summary>
            ChangeExtEdgeContainerDispMessage = 1127,
            /// <summary>利用開始設定（MessageEventID.IotEdgeContainer_ExtModuleSet）</summary>
            ExtensionStartButton = 1128,
            /// <summary>インストール（MessageEventID.IotEdgeContainer_ExtModuleInstall）</summary>
            InstallStartButton = 1129,
            /// <summary>機器設定情報の更新（MessageEventID.IotEdgeContainer_ExtModuleSpecificSetting）</summary>
            SpecificSettingStartButton = 1130,
            /// <summary>設定更新（MessageEventID.IotEdgeContainer_ExtModuleExtSoftwareSetting）</summary>
            SettingStartButton = 1131,
            /// <summary>キー入力（MessageEventID.IotEdgeContainer_ExtModuleKeyEntry）</summary>
            KeyEntryStartButton = 1132,
            /// <summary>アンインストール（MessageEventID.IotEdgeContainer_ExtModuleUninstall）</summary>
            UnInstallStartButton = 1133,
        }

        #endregion

        #region メニュー番号

        /// <summary>
        /// 拡張ソフト管理のメニュー（値はナビゲーションメニューID <see cref="Define.MenuId"/>）
        /// </summary>
        public enum Menu
        {
            /// <summary>拡張ソフトのインストール</summary>
            EXT_SOFT_MANAGEMENT_INSTALL = (int)Define.MenuId.ExtensionInstall,
            /// <summary>キー発行</summary>
            EXT_SOFT_MANAGEMENT_KEY_ISSUE = (int)Define.MenuId.ExtensionIssue,
            /// <summary>キー入力</summary>
            EXT_SOFT_MANAGEMENT_KEY_ENTRY = (int)Define.MenuId.ExtensionKeyEntry,
            /// <summary>設定更新</summary>
            EXT_SOFT_MANAGEMENT_SETTING = (int)Define.MenuId.ExtensionSetting,
            /// <summary>アンインストール</summary>
            EXT_SOFT_MANAGEMENT_UNINSTALL = (int)Define.MenuId.ExtensionUninstall,
            /// <summary>エッジコンテナ（追加モジュール）の設定</summary>
            ADD_ON = (int)Define.MenuId.ExtensionContainerSetting,
        }

        #endregion
    }
}
