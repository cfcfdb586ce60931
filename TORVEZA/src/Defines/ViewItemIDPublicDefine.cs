namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 共通画面の項目ID
    /// </summary>
    public static class ViewItemIDPublicDefine
    {
        /// <summary>
        /// 機器一覧付きサブウィンドウ（DeviceListSubWindowViewModel）の項目ID。値は MainModel の
        /// GetItemData_* が使う <see cref="Define.ItemID"/> と同じ。
        /// </summary>
        public enum ViewItemData_ListSubWindowView
        {
            /// <summary>列定義（List&lt;DataGridCustomColumnData&gt;）</summary>
            ColumnList = (int)Define.ItemID.DeviceListView_ColumnList,
            /// <summary>機器の表（DataTable）</summary>
            DataTable = (int)Define.ItemID.DeviceListView_DataTable,
            /// <summary>絞込み後の機器ID一覧（null は絞込みなし）</summary>
            FilterUniqueIdList = (int)Define.ItemID.DeviceListView_DrawIdList,
            /// <summary>選択中の機器の行</summary>
            SelectDevData = (int)Define.ItemID.SetupEditSubView_SelectDevData,
            /// <summary>上部の説明文</summary>
            TopText = (int)Define.ItemID.DevListSubWindow_TopText,
            /// <summary>編集エリアへ渡す項目（List&lt;ViewItemData&gt;）</summary>
            EditViewReceivingData = (int)Define.ItemID.DevListSubWindow_SetWindowViewData,
            /// <summary>上下ボタンの表示</summary>
            UpDownVisible = (int)Define.ItemID.DevListSubWindow_UpDownVisible,
            /// <summary>コマンドボタンの表示</summary>
            BtnVisible = (int)Define.ItemID.DevListSubWindow_CmdBtnVisble,
            /// <summary>コマンドボタンのイベントID</summary>
            BtnEventID = (int)Define.ItemID.DevListSubWindow_CmdCommand,
            /// <summary>コマンドボタンのアイコン</summary>
            CmdBtnIcon = (int)Define.ItemID.DevListSubWindow_CmdIcon,
            /// <summary>コマンドボタンのツールチップ</summary>
            CmdBtnTooltip = (int)Define.ItemID.DevListSubWindow_CmdBtnTooltip,
            /// <summary>機器数</summary>
            DevCount = (int)Define.ItemID.DevListSubWindow_DevCnt,
        }
    }
}
