namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 画面項目ID（ViewItemData.ItemID）。値は <see cref="Define.ItemID"/> の同じ項目。
    /// IDnnnnn は番号そのもの。
    /// </summary>
    public static class ViewItemID
    {
        #region コマンドバー

        /// <summary>フィルタ列の選択肢（List&lt;ComboItemInfo&gt;）</summary>
        public const int Category_FilterList = (int)Define.ItemID.CommandBar_FilterItem;
        /// <summary>機器検出ボタンのメニュー（List&lt;MenuItem&gt;：検出、範囲検索）</summary>
        public const int CommandBar_DetectDevice = (int)Define.ItemID.CommandBar_DetectBtn;
        /// <summary>更新ボタンのメニュー（List&lt;MenuItem&gt;：機器データ、JPEG）</summary>
        public const int CommandBar_UpdateDeviceData = (int)Define.ItemID.CommandBar_UpdateBtn;
        /// <summary>評価通知の表示（Visibility）</summary>
        public const int CommandBar_EvalutionNotification = (int)Define.ItemID.CommandBar_VisibleForEvaluat;

        #endregion

        #region 機器一覧

        /// <summary>表示列（List&lt;DataGridCustomColumnData&gt;）</summary>
        public const int DeviceList_ColumnList = (int)Define.ItemID.DeviceListView_ColumnList;
        /// <summary>機器一覧の表（DataTable）</summary>
        public const int DeviceList_Index = (int)Define.ItemID.DeviceListView_DataTable;

        #endregion

        #region ナンバーキャッチ設定

        /// <summary>ナンバーキャッチ設定 10046（Define.ItemID の同じ番号）</summary>
        public const int ID10046 = 10046;
        /// <summary>ナンバーキャッチ設定 10047（Define.ItemID の同じ番号）</summary>
        public const int ID10047 = 10047;
        /// <summary>ナンバーキャッチ設定 10048（Define.ItemID の同じ番号）</summary>
        public const int ID10048 = 10048;
        /// <summary>ナンバーキャッチ設定 10049（Define.ItemID の同じ番号）</summary>
        public const int ID10049 = 10049;
        /// <summary>ナンバーキャッチ設定 10050（Define.ItemID の同じ番号）</summary>
        public const int ID10050 = 10050;
        /// <summary>ナンバーキャッチ設定 10051（Define.ItemID の同じ番号）</summary>
        public const int ID10051 = 10051;
        /// <summary>ナンバーキャッチ設定 10052（Define.ItemID の同じ番号）</summary>
        public const int ID10052 = 10052;
        /// <summary>ナンバーキャッチ設定 10053（Define.ItemID の同じ番号）</summary>
        public const int ID10053 = 10053;
        /// <summary>ナンバーキャッチ設定 10054（Define.ItemID の同じ番号）</summary>
        public const int ID10054 = 10054;
        /// <summary>ナンバーキャッチ設定 10055（Define.ItemID の同じ番号）</summary>
        public const int ID10055 = 10055;
        /// <summary>ナンバーキャッチ設定 10056（Define.ItemID の同じ番号）</summary>
        public const int ID10056 = 10056;
        /// <summary>ナンバーキャッチ設定 10057（Define.ItemID の同じ番号）</summary>
        public const int ID10057 = 10057;
        /// <summary>ナンバーキャッチ設定 10058（Define.ItemID の同じ番号）</summary>
        public const int ID10058 = 10058;
        /// <summary>ナンバーキャッチ設定 10059（Define.ItemID の同じ番号）</summary>
        public const int ID10059 = 10059;
        /// <summary>ナンバーキャッチ設定 10060（Define.ItemID の同じ番号）</summary>
        public const int ID10060 = 10060;
        /// <summary>ナンバーキャッチ設定 10061（Define.ItemID の同じ番号）</summary>
        public const int ID10061 = 10061;
        /// <summary>ナンバーキャッチ設定 10062（Define.ItemID の同じ番号）</summary>
        public const int ID10062 = 10062;
        /// <summary>ナンバーキャッチ設定 10063（Define.ItemID の同じ番号）</summary>
        public const int ID10063 = 10063;
        /// <summary>ナンバーキャッチ設定 10064（Define.ItemID の同じ番号）</summary>
        public const int ID10064 = 10064;
        /// <summary>ナンバーキャッチ設定 10065（Define.ItemID の同じ番号）</summary>
        public const int ID10065 = 10065;
        /// <summary>ナンバーキャッチ設定 10066（Define.ItemID の同じ番号）</summary>
        public const int ID10066 = 10066;
        /// <summary>ナンバーキャッチ設定 10067（Define.ItemID の同じ番号）</summary>
        public const int ID10067 = 10067;
        /// <summary>ナンバーキャッチ設定 10068（Define.ItemID の同じ番号）</summary>
        public const int ID10068 = 10068;
        /// <summary>ナンバーキャッチ設定 10069（Define.ItemID の同じ番号）</summary>
        public const int ID10069 = 10069;
        /// <summary>ナンバーキャッチ設定 10070（Define.ItemID の同じ番号）</summary>
        public const int ID10070 = 10070;
        /// <summary>ナンバーキャッチ設定 10071（Define.ItemID の同じ番号）</summary>
        public const int ID10071 = 10071;
        /// <summary>ナンバーキャッチ設定 10072（Define.ItemID の同じ番号）</summary>
        public const int ID10072 = 10072;
        /// <summary>ナンバーキャッチ設定 10073（Define.ItemID の同じ番号）</summary>
        public const int ID10073 = 10073;
        /// <summary>ナンバーキャッチ設定 10074（Define.ItemID の同じ番号）</summary>
        public const int ID10074 = 10074;
        /// <summary>ナンバーキャッチ設定 10075（Define.ItemID の同じ番号）</summary>
        public const int ID10075 = 10075;
        /// <summary>ナンバーキャッチ設定 10076（Define.ItemID の同じ番号）</summary>
        public const int ID10076 = 10076;
        /// <summary>ナンバーキャッチ設定 10077（Define.ItemID の同じ番号）</summary>
        public const int ID10077 = 10077;
        /// <summary>ナンバーキャッチ設定 10078（Define.ItemID の同じ番号）</summary>
        public const int ID10078 = 10078;
        /// <summary>ナンバーキャッチ設定 10079（Define.ItemID の同じ番号）</summary>
        public const int ID10079 = 10079;
        /// <summary>ナンバーキャッチ設定 10080（Define.ItemID の同じ番号）</summary>
        public const int ID10080 = 10080;
        /// <summary>ナンバーキャッチ設定 10081（Define.ItemID の同じ番号）</summary>
        public const int ID10081 = 10081;
        /// <summary>ナンバーキャッチ設定 10082（Define.ItemID の同じ番号）</summary>
        public const int ID10082 = 10082;
        /// <summary>ナンバーキャッチ設定 10083（Define.ItemID の同じ番号）</summary>
        public const int ID10083 = 10083;
        /// <summary>ナンバーキャッチ設定 10084（Define.ItemID の同じ番号）</summary>
        public const int ID10084 = 10084;
        /// <summary>ナンバーキャッチ設定 10085（Define.ItemID の同じ番号）</summary>
        public const int ID10085 = 10085;
        /// <summary>ナンバーキャッチ設定 10086（Define.ItemID の同じ番号）</summary>
        public const int ID10086 = 10086;
        /// <summary>ナンバーキャッチ設定 10087（Define.ItemID の同じ番号）</summary>
        public const int ID10087 = 10087;
        /// <summary>ナンバーキャッチ設定 10088（Define.ItemID の同じ番号）</summary>
        public const int ID10088 = 10088;
        /// <summary>ナンバーキャッチ設定 10089（Define.ItemID の同じ番号）</summary>
        public const int ID10089 = 10089;
        /// <summary>ナンバーキャッチ設定 10090（Define.ItemID の同じ番号）</summary>
        public const int ID10090 = 10090;
        /// <summary>ナンバーキャッチ設定 10091（Define.ItemID の同じ番号）</summary>
        public const int ID10091 = 10091;
        /// <summary>ナンバーキャッチ設定 10092（Define.ItemID の同じ番号）</summary>
        public const int ID10092 = 10092;
        /// <summary>ナンバーキャッチ設定 10093（Define.ItemID の同じ番号）</summary>
        public const int ID10093 = 10093;
        /// <summary>ナンバーキャッチ設定 10094（Define.ItemID の同じ番号）</summary>
        public const int ID10094 = 10094;
        /// <summary>ナンバーキャッチ設定 10095（Define.ItemID の同じ番号）</summary>
        public const int ID10095 = 10095;
        /// <summary>ナンバーキャッチ設定 10096（Define.ItemID の同じ番号）</summary>
        public const int ID10096 = 10096;
        /// <summary>ナンバーキャッチ設定 10097（Define.ItemID の同じ番号）</summary>
        public const int ID10097 = 10097;
        /// <summary>ナンバーキャッチ設定 10098（Define.ItemID の同じ番号）</summary>
        public const int ID10098 = 10098;
        /// <summary>ナンバーキャッチ設定 10099（Define.ItemID の同じ番号）</summary>
        public const int ID10099 = 10099;
        /// <summary>ナンバーキャッチ設定 10100（Define.ItemID の同じ番号）</summary>
        public const int ID10100 = 10100;
        /// <summary>ナンバーキャッチ設定 10101（Define.ItemID の同じ番号）</summary>
        public const int ID10101 = 10101;
        /// <summary>ナンバーキャッチ設定 10102（Define.ItemID の同じ番号）</summary>
        public const int ID10102 = 10102;
        /// <summary>ナンバーキャッチ設定 10103（Define.ItemID の同じ番号）</summary>
        public const int ID10103 = 10103;
        /// <summary>ナンバーキャッチ設定 10104（Define.ItemID の同じ番号）</summary>
        public const int ID10104 = 10104;
        /// <summary>ナンバーキャッチ設定 10105（Define.ItemID の同じ番号）</summary>
        public const int ID10105 = 10105;
        /// <summary>ナンバーキャッチ設定 10106（Define.ItemID の同じ番号）</summary>
        public const int ID10106 = 10106;
        /// <summary>ナンバーキャッチ設定 10107（Define.ItemID の同じ番号）</summary>
        public const int ID10107 = 10107;
        /// <summary>ナンバーキャッチ設定 10108（Define.ItemID の同じ番号）</summary>
        public const int ID10108 = 10108;
        /// <summary>ナンバーキャッチ設定 10109（Define.ItemID の同じ番号）</summary>
        public const int ID10109 = 10109;
        /// <summary>ナンバーキャッチ設定 10110（Define.ItemID の同じ番号）</summary>
        public const int ID10110 = 10110;
        /// <summary>ナンバーキャッチ設定 10111（Define.ItemID の同じ番号）</summary>
        public const int ID10111 = 10111;
        /// <summary>ナンバーキャッチ設定の入力制限 10395（Define.ItemID の同じ番号）</summary>
        public const int ID10395 = 10395;
        /// <summary>ナンバーキャッチ設定の入力制限 10396（Define.ItemID の同じ番号）</summary>
        public const int ID10396 = 10396;
        /// <summary>ナンバーキャッチ設定の入力制限 10397（Define.ItemID の同じ番号）</summary>
        public const int ID10397 = 10397;
        /// <summary>ナンバーキャッチ設定の入力制限 10398（Define.ItemID の同じ番号）</summary>
        public const int ID10398 = 10398;
        /// <summary>ナンバーキャッチ設定の入力制限 10399（Define.ItemID の同じ番号）</summary>
        public const int ID10399 = 10399;
        /// <summary>ナンバーキャッチ設定の入力制限 10400（Define.ItemID の同じ番号）</summary>
        public const int ID10400 = 10400;
        /// <summary>ナンバーキャッチ設定の入力制限 10401（Define.ItemID の同じ番号）</summary>
        public const int ID10401 = 10401;
        /// <summary>ナンバーキャッチ設定の入力制限 10402（Define.ItemID の同じ番号）</summary>
        public const int ID10402 = 10402;
        /// <summary>ナンバーキャッチ設定の入力制限 10403（Define.ItemID の同じ番号）</summary>
        public const int ID10403 = 10403;
        /// <summary>ナンバーキャッチ設定の入力制限 10404（Define.ItemID の同じ番号）</summary>
        public const int ID10404 = 10404;

        #endregion
    }
}
