namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナビゲーション・サムネイル・画像プレビュー画面の項目ID（値は <see cref="Define.ItemID"/>）
    /// </summary>
    public enum AdminConsoleItems
    {
        /// <summary>ナビメニューIDの一覧（ObservableCollection&lt;int&gt;）</summary>
        NaviMenu_MenuItemList = (int)Define.ItemID.Navigation_MenuIDList,
        /// <summary>サムネイルの機器一覧（ObservableCollection&lt;ThumbnailDataClass&gt;）</summary>
        ID_ActiveDeviceInfoList = (int)Define.ItemID.Thumbnail_DataList,
        /// <summary>プレビュー画像（Image）</summary>
        ID_PreviewCanvasImage = (int)Define.ItemID.ImagePreview_Image,
        /// <summary>No.</summary>
        ID_PreviewCanvasImageInfoNo = (int)Define.ItemID.ImagePreview_No,
        /// <summary>MACアドレス</summary>
        ID_PreviewCanvasImageInfoMac = (int)Define.ItemID.ImagePreview_MACAddress,
        /// <summary>IPアドレス</summary>
        ID_PreviewCanvasImageInfoIP = (int)Define.ItemID.ImagePreview_IPAddress,
        /// <summary>カメラタイトル</summary>
        ID_PreviewCanvasImageInfoName = (int)Define.ItemID.ImagePreview_CamTitle,
        /// <summary>機種名</summary>
        ID_PreviewCanvasImageInfoModel = (int)Define.ItemID.ImagePreview_Model,
        /// <summary>バージョン</summary>
        ID_PreviewCanvasImageInfoVer = (int)Define.ItemID.ImagePreview_Version,
        /// <summary>更新間隔の選択ID（int）</summary>
        ID_PreviewImageSelectItem = (int)Define.ItemID.ImagePreview_SelectInterval,
    }
}
