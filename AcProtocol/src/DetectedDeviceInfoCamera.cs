using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 検出した装置のネットワーク情報と装置が通知する状態
    /// </summary>
    public class DetectedDeviceInfoCamera : InfoIpAddr
    {
        #region 列挙型

        /// <summary>
        /// 装置が通知するエラー情報
        /// </summary>
        public enum eErrorInformation
        {
            /// <summary>エラーなし</summary>
            NoError = 0,
        }

        #endregion

        #region プロパティ

        /// <summary>HTTPS通信を使う装置か</summary>
        public bool HttpsState { get; set; }

        /// <summary>装置の機能ビット</summary>
        public int FunctionBits { get; set; }

        /// <summary>装置のソフトウェアバージョン（上位バイト:メジャー 下位バイト:マイナー。0x0123 は 1.23）</summary>
        public int CamVersion { get; set; }

        /// <summary>ユーザー認証状態（1:管理者未登録 3:管理者登録済み・要確認。DevSettingData.UserAuthState の値）</summary>
        public int UserAuthState { get; set; }

        /// <summary>装置が通知するエラー情報</summary>
        public eErrorInformation ErrorInformation { get; set; } = eErrorInformation.NoError;

        #endregion
    }
}
