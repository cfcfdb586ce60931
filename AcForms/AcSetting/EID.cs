namespace Lorvolin.Bus.AdminConsole.AcSetting
{
    #region enum宣言
    /// <summary>
    /// 初期化設定画面の項目ID・イベントID
    /// イベントの値は管理コンソールのイベント番号(TORVEZA_EventID.Initialize_*)と同じ。
    /// </summary>
    public enum EID
    {
        /// <summary>ボタン表示(メンテナンスモード)の表示項目ID(ViewItemData.ItemID、値は Visibility)</summary>
        BUTTON_DISPLAY = 10444,
        /// <summary>設定データの初期化</summary>
        INITIALIZE_SET_DATA = 1086,
        /// <summary>HTMLファイルの初期化</summary>
        INITIALIZE_HTML = 1087,
        /// <summary>設定データとHTMLファイルの初期化</summary>
        INITIALIZE_SET_DATA_HTML = 1088,
        /// <summary>オートフォーカス</summary>
        AUTO_FOCUS = 1089,
        /// <summary>位置補正(リフレッシュ)</summary>
        POSITION_REFLESH = 1090,
        /// <summary>カメラ再起動</summary>
        CAMERA_RESTART = 1091,
    }
    #endregion
}
