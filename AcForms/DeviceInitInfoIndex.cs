namespace Lorvolin.Bus.AdminConsole.AcForms
{
    #region enum宣言
    /// <summary>
    /// 機器検索(IPレンジ検索)の初期設定の表示項目ID(ViewItemData.ItemID)
    /// </summary>
    public enum DeviceInitInfoIndex
    {
        /// <summary>認証設定の構造体</summary>
        SettingAuthCtlStruct = 1,
        /// <summary>HTTP/HTTPS 接続</summary>
        SearchIpHttpConnect,
        /// <summary>HTTP ポート番号</summary>
        SearchIpPortNoHttp,
        /// <summary>HTTPS ポート番号</summary>
        SearchIpPortNoHttps,
        /// <summary>認証情報を使う</summary>
        UseAuthContents,
        /// <summary>カメラのユーザー名</summary>
        SearchIpCameraID,
        /// <summary>カメラのパスワード</summary>
        SearchIpCameraPW,
        /// <summary>レコーダーのユーザー名</summary>
        SearchIpNVR_ID,
        /// <summary>レコーダーのパスワード</summary>
        SearchIpNVR_PW,
        /// <summary>見つからなかった機器も一覧に出す</summary>
        NoFindTargetOutPutList,
        /// <summary>HTTP のみで検出する</summary>
        DetectHttpOnly,
    }
    #endregion
}
