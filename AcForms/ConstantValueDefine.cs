namespace Lorvolin.Bus.AdminConsole.AcForms
{
    #region enum宣言
    /// <summary>
    /// 設定値の表示項目ID(ViewItemData.ItemID)。カメラ一括設定画面へ渡す4項目は、その画面が読む AcCommon.ItemID の番号。
    /// </summary>
    public enum ConstantValueDefine
    {
        /// <summary>カメラ検索のモデル</summary>
        CAMERASERCH_MODEL = AcCommon.ItemID.CameraMasterList,
        /// <summary>設定のモデル</summary>
        SETTING_MODEL = AcCommon.ItemID.SelectedDataGrid,
        /// <summary>設定のモード</summary>
        SETTING_MODE = AcCommon.ItemID.CamSetFlyoutClose,
        /// <summary>テーマ(ライト/ダーク)</summary>
        SETTING_SET_THEMELIGHTORDARK = AcCommon.ItemID.DarkTheme,
        /// <summary>ダウンロード設定: 機器フィルター</summary>
        DNLOADCONFIG_DEVICEFILTER = 5,
        /// <summary>ダウンロード設定: カメラ設定</summary>
        DNLOADCONFIG_CAMERASET,
        /// <summary>ダウンロード設定: ログファイル</summary>
        DNLOADCONFIG_LOGFILE,
        /// <summary>ダウンロード設定: シーンログ</summary>
        DNLOADCONFIG_SCENELOG,
        /// <summary>ダウンロード設定: スナップショット</summary>
        DNLOADCONFIG_SNAPSHOTS,
        /// <summary>ダウンロード設定: レポート</summary>
        DNLOADCONFIG_REPORT,
        /// <summary>ダウンロード設定: レポートの表紙</summary>
        DNLOADCONFIG_REPORT_COVER,
        /// <summary>ダウンロード設定: レポート(Excel)</summary>
        DNLOADCONFIG_REPORT_XLS,
        /// <summary>ダウンロード設定: レポート(XPS)</summary>
        DNLOADCONFIG_REPORT_XPS,
        /// <summary>ダウンロード設定: Excel がインストールされているか</summary>
        DNLOADCONFIG_EXISTSEXCEL,
        /// <summary>ダウンロード設定: キャプチャー情報のグループ</summary>
        DNLOADCONFIG_GROUP_CAPTUREINFO,
    }
    #endregion
}
