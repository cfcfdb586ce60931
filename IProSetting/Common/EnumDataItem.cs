namespace Lorvolin.Bus.AdminConsole.IProSetting.Common
{
    #region enum宣言
    /// <summary>
    /// 拡大表示/iPro設定ツール起動用の表示項目ID(ViewItemData.ItemID)
    /// 値は拡大表示画面の項目IDと同じ番号。
    /// </summary>
    public enum EnumDataItem
    {
        /// <summary>カメラ画像(Image)</summary>
        Monitor = 10123,
        /// <summary>番号(チャンネル番号)</summary>
        Number = 10124,
        /// <summary>MACアドレス</summary>
        MacAddress = 10125,
        /// <summary>カメラタイトル(拡大表示の見出しに使う)</summary>
        Category = 10127,
        /// <summary>機種名</summary>
        Model = 10128,
        /// <summary>バージョン</summary>
        VersionData = 10129,
        /// <summary>ONVIF H.264 プロファイルトークン</summary>
        ProfileTokenH264 = 10439,
        /// <summary>ONVIF JPEG プロファイルトークン</summary>
        ProfileTokenJPEG = 10440,
        /// <summary>ONVIF PTZ サービスURI</summary>
        PTZServiceURI = 10441,
        /// <summary>ONVIF サービスURI</summary>
        ServiceURI = 10442,
    }
    #endregion
}
