using System;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// iPro設定ツールの起動情報。
    /// The start data handed to the camera configuration tool: it is serialized with
    /// SerializeHelper.SerializeToBinary and passed on the tool's command line, so the class and
    /// everything it holds must stay [Serializable].
    /// </summary>
    [Serializable]
    public class IProConfigurationToolStartUpClass
    {
        #region 定数

        /// <summary>カメラ種別：次世代マルチカメラ</summary>
        public const string CAMERA_TYPE_NEXT_MULTI_CAMERA = "NextMulti";

        /// <summary>カメラ種別：High Sシリーズカメラ</summary>
        public const string CAMERA_TYPE_HIGH_S_CAMERA = "HighS";

        /// <summary>カメラ種別：Middle/Low Uシリーズカメラ</summary>
        public const string CAMERA_TYPE_MIDDLE_LOW_U_CAMERA = "MiddleLowU";

        /// <summary>カメラ種別：次世代Xカメラ</summary>
        public const string CAMERA_TYPE_NEXT_X_CAMERA = "NextX";

        #endregion

        #region プロパティ（機器情報）

        /// <summary>No</summary>
        public string No { get; set; } = string.Empty;

        /// <summary>IPアドレス</summary>
        public string IpAddress { get; set; } = string.Empty;

        /// <summary>品番</summary>
        public string Model { get; set; } = string.Empty;

        /// <summary>MACアドレス</summary>
        public string MacAddress { get; set; } = string.Empty;

        /// <summary>タイトル</summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>バージョン（"v1.20" の形）</summary>
        public string Version { get; set; } = string.Empty;

        /// <summary>ユーザー名</summary>
        public string UserName { get; set; } = string.Empty;

        /// <summary>パスワード</summary>
        public string Password { get; set; } = string.Empty;

        #endregion

        #region プロパティ（表示）

        /// <summary>フォント名</summary>
        public string FontName { get; set; } = string.Empty;

        /// <summary>フォントサイズ</summary>
        public float FontSize { get; set; }

        /// <summary>画像</summary>
        public string Image { get; set; } = string.Empty;

        /// <summary>ツールチップ表示時間（ミリ秒）</summary>
        public int ToolTipDisplayTime { get; set; }

        /// <summary>エラーメッセージ</summary>
        public string ErrorMessage { get; set; } = string.Empty;

        /// <summary>画像なしの時の再確認文言</summary>
        public string ReconfirmWhenNoImage { get; set; } = string.Empty;

        #endregion

        #region プロパティ（接続）

        /// <summary>ツールのオプション設定</summary>
        public OptionDataClass OptionDataClass { get; set; }

        /// <summary>暗号化状態（DeviceInfoBasic.eEncryptState）</summary>
        public int EncryptState { get; set; }

        /// <summary>HTTPポート番号</summary>
        public int HttpPort { get; set; } = 80;

        /// <summary>HTTPS接続か</summary>
        public bool HttpsState { get; set; }

        #endregion

        #region プロパティ（ツール起動）

        /// <summary>カメラ種別（CAMERA_TYPE_*、該当なしは空文字）</summary>
        public string CameraType { get; set; } = string.Empty;

        /// <summary>チャンネル番号</summary>
        public int ChannelNo { get; set; }

        /// <summary>拡張ソフト種別（機能ID）</summary>
        public string ExtKind { get; set; } = string.Empty;

        /// <summary>機能の起動パラメータ</summary>
        public string ExtFunStartParameter { get; set; } = string.Empty;

        #endregion

        #region プロパティ（ONVIF）

        /// <summary>ONVIF プロファイルトークン（H.264）</summary>
        public string OnvifProfileTokenH264 { get; set; } = string.Empty;

        /// <summary>ONVIF プロファイルトークン（JPEG）</summary>
        public string OnvifProfileTokenJPEG { get; set; } = string.Empty;

        /// <summary>ONVIF PTZ サービスURI</summary>
        public string OnvifPTZServiceURI { get; set; } = string.Empty;

        /// <summary>ONVIF サービスURI</summary>
        public string OnvifServiceURI { get; set; } = string.Empty;

        #endregion

        #region プロパティ（親ウィンドウ）

        /// <summary>親ウィンドウが最大化されているか</summary>
        public bool IsOwnerWindowMaximized { get; set; }

        /// <summary>親ウィンドウの上端</summary>
        public double OwnerWindowTop { get; set; }

        /// <summary>親ウィンドウの左端</summary>
        public double OwnerWindowLeft { get; set; }

        /// <summary>親ウィンドウの幅</summary>
        public double OwnerWindowWidth { get; set; }

        /// <summary>親ウィンドウの高さ</summary>
        public double OwnerWindowHeight { get; set; }

        #endregion
    }
}
