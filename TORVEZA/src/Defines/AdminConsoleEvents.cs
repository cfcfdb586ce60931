namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナビゲーション・サムネイル・画像プレビュー画面が上げるイベントID
    /// （値は MessageEventID / TORVEZA_EventID の同じ操作の番号）
    /// </summary>
    public enum AdminConsoleEvents
    {
        /// <summary>メニュー選択（MessageEventID.ChangeMenuPage）</summary>
        NaviMenu_ClickIcon = 1010,
        /// <summary>拡大表示（MessageEventID.OpenThumbnailUpdate、Result_Int に選択ID）</summary>
        ImageViewer_OpenPreviewOrDetailCanvas = 1035,
        /// <summary>サムネイル選択を機器一覧へ反映（MessageEventID.ThumbSelectedChangeToDeviceList）</summary>
        NaviMenu_ClickDataListThumbnail = 1036,
        /// <summary>JPEG読込要求（MessageEventID.OpenReadJpeg、Result_Int に機器ID）</summary>
        Request_ReadThumbnailImage = 1038,
        /// <summary>結果リスト表示の切替（TORVEZA_EventID.ToolBar_ShowResultList）</summary>
        NaviMenu_ResultListBtn_Clicked = 1046,
        /// <summary>画像更新（MessageEventID.OpenAllThumbnailUpdate）</summary>
        ImagePreview_UpdataRequest = 1085,
    }
}
