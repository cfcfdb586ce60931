namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 帳票表紙画面（ReportCoverViewModel）と機器一覧確認画面（DeviceListConfirmViewModel）の定義。
    /// id* は項目ID（<see cref="Define.ItemID"/>、MainModel が同じ番号で読み書きする）、
    /// wordingID* は文言ID。
    /// </summary>
    public static class Def
    {
        #region 帳票表紙の項目ID（CreateReport_*）

        /// <summary>期間前後の表示（int）</summary>
        public const int idSettingSelectDisp = (int)Define.ItemID.CreateReport_DayDispID;
        /// <summary>宛名</summary>
        public const int idReportRecipient = (int)Define.ItemID.CreateReport_Recipient;
        /// <summary>副題</summary>
        public const int idReportSubTitle = (int)Define.ItemID.CreateReport_ReportTitle;
        /// <summary>現地調査対象地名</summary>
        public const int idReportSiteName = (int)Define.ItemID.CreateReport_SiteName;
        /// <summary>調定者</summary>
        public const int idReportInstaller = (int)Define.ItemID.CreateReport_Installer;
        /// <summary>作成者/認可者</summary>
        public const int idReportApproval = (int)Define.ItemID.CreateReport_Approval;
        /// <summary>帳票の文字数制限（int、入力制限IDにも使う）</summary>
        public const int idReportStrLimit = (int)Define.ItemID.CreateReport_InputLimit;

        #endregion

        #region 機器一覧確認の項目ID・イベントID

        /// <summary>表の列情報（List&lt;DataGridCustomColumnData&gt;）</summary>
        public const int idDataTableColumn = (int)Define.ItemID.DeviceListView_ColumnList;
        /// <summary>表（DataTable）</summary>
        public const int idConfirmDeviceTable = (int)Define.ItemID.DeviceListView_DataTable;
        /// <summary>上部の説明文</summary>
        public const int idDeviceListTextID = (int)Define.ItemID.DevListSubWindow_TopText;
        /// <summary>開始ボタンのツールチップ文言ID</summary>
        public const int idStartButtonTooltip = (int)Define.ItemID.IPSettingConfirmView_StartTooltip;
        /// <summary>一括登録で何も選ばずに次へ（MessageEventID.DeviceNone）</summary>
        public const int idEventProcessListDoNotSelect = 1053;

        #endregion

        #region 文言ID

        /// <summary>出力設定</summary>
        public const int wordingID13090002 = 13090002;
        /// <summary>出力形式</summary>
        public const int wordingID13090003 = 13090003;
        /// <summary>付加情報</summary>
        public const int wordingID13090007 = 13090007;
        /// <summary>[1] 期間の表示</summary>
        public const int wordingID13090008 = 13090008;
        /// <summary>自由入力</summary>
        public const int wordingID13090011 = 13090011;
        /// <summary>[2] 宛名（{0}: 文字数、{1}: 行数）</summary>
        public const int wordingID13090012 = 13090012;
        /// <summary>[3] 副題（{0}: 文字数）</summary>
        public const int wordingID13090013 = 13090013;
        /// <summary>[4] 現地調査対象地名（{0}: 文字数、{1}: 行数）</summary>
        public const int wordingID13090014 = 13090014;
        /// <summary>[5] 調定者（{0}: 文字数、{1}: 行数）</summary>
        public const int wordingID13090015 = 13090015;
        /// <summary>[6] 作成者/認可者（{0}: 文字数）</summary>
        public const int wordingID13090016 = 13090016;
        /// <summary>文字数制限</summary>
        public const int wordingID13090017 = 13090017;
        /// <summary>文字数制限のヒント</summary>
        public const int wordingID13090018 = 13090018;
        /// <summary>帳票作成開始のツールチップ</summary>
        public const int wordingID13090021 = 13090021;
        /// <summary>開始ボタン（11140005 を共用）</summary>
        public const int wordingIDMarge11140005 = 11140005;

        #endregion
    }
}
