using System;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 機器の検出・登録結果の共通定数（MainModel の検出結果反映と機器状態表示）
    /// </summary>
    public static class ConstSetCommon
    {
        #region 有効/無効

        /// <summary>無効（TargetDeviceInfo.FailOverState、InfoIpAddr.IntegrateModel）</summary>
        public const int Disable = 0;
        /// <summary>有効</summary>
        public const int Enable = 1;

        #endregion

        #region DHCP警告の種類（DeviceProperty.DhcpMode）

        /// <summary>警告なし</summary>
        public const int SettingDhcpMesNothing = 0;
        /// <summary>DHCPが無効</summary>
        public const int SettingDhcpMesAllDisable = 1;
        /// <summary>IPアドレス自動設定が有効</summary>
        public const int SettingDhcpMesIPAutoEnable = 2;
        /// <summary>リンクローカルアドレスが有効</summary>
        public const int SettingDhcpMesLinkLocalAddEnable = 3;
        /// <summary>DHCPのみだが機器のネットワーク設定で外部を探索した</summary>
        public const int SettingDhcpMesDevNwSetting = 4;

        #endregion

        #region 機器種別

        /// <summary>
        /// 機器種別（DeviceInfoBasic.ChangeModelNo が返す SystemAdmin.eSaDeviceKinds の値）
        /// </summary>
        public static class DeviceKind
        {
            /// <summary>レコーダー</summary>
            public const int DEVICE_RECORDER = (int)AcCommon.SystemAdmin.eSaDeviceKinds.Recorder;
            /// <summary>カメラ</summary>
            public const int DEVICE_CAMERA = (int)AcCommon.SystemAdmin.eSaDeviceKinds.Camera;
        }

        #endregion

        #region 機器エラー（DevSettingData.DeviceError）

        /// <summary>
        /// 機器エラーの種類（DevSettingData.DeviceError の値）
        /// </summary>
        public static class DeviceErrKind
        {
            /// <summary>機器属性エラー（登録失敗）＝ DeviceErr.MODEL_ERR</summary>
            public const int E_DEVATTR = (int)AcSettingCtrl.DevSettingData.DeviceErr.MODEL_ERR;
            /// <summary>登録スロット数の超過</summary>
            public const int E_SLOTNOMAX = 4;
            /// <summary>登録前</summary>
            public const int E_REGIST_UNKNOWN = 5;
            /// <summary>証明書の有効期限切れ（SystemAdmin.ERROR_EXPIRATION）</summary>
            public const int E_NG_Certification = AcCommon.SystemAdmin.ERROR_EXPIRATION;
            /// <summary>証明書の有効期限が近い（SystemAdmin.ERROR_EXPIRATION_CV）</summary>
            public const int E_Certification = AcCommon.SystemAdmin.ERROR_EXPIRATION_CV;
        }

        /// <summary>
        /// 機器の検索状態（DeviceProperty.State。0 以外は見つかった機器）
        /// </summary>
        public static class DeviceSearchStatus
        {
            /// <summary>見つからない</summary>
            public const int NotFound = 0;
            /// <summary>見つかった</summary>
            public const int Found = 1;
        }

        #endregion

        #region ユーザー認証と機器状態

        /// <summary>
        /// ユーザー認証状態（DevSettingData.UserAuthState: 2 エラー、3 済、4 変更不要。1 管理者未登録は eUserAuthState.Skip）
        /// </summary>
        public enum UserAuthState
        {
            /// <summary>認証済み</summary>
            AuthOk = (int)AcSettingCtrl.DevSettingData.eUserAuthState.Success,
            /// <summary>認証エラー</summary>
            AuthNg = (int)AcSettingCtrl.DevSettingData.UserAuthStateValue.STATE_ERROR,
            /// <summary>認証済み（変更不要。手動で追加した機器）</summary>
            AuthOkNotModify = 4,
        }

        /// <summary>
        /// 機器状態のビット（DeviceProperty.DeviceState に OR で重ねる）
        /// </summary>
        [Flags]
        public enum DevStateKind
        {
            /// <summary>認証済み</summary>
            AccessOk = 0x01,
            /// <summary>認証エラー</summary>
            AccessNg = 0x02,
            /// <summary>認証済み（変更不要）</summary>
            AccessNotMod = 0x04,
            /// <summary>メイン/サブ切替（フェイルオーバー）無効</summary>
            MainsSubs = 0x08,
            /// <summary>HTTPで接続</summary>
            HTTP = 0x10,
            /// <summary>HTTPSで接続</summary>
            HTTPs = 0x20,
        }

        #endregion

        #region 起動モード

        /// <summary>
        /// 起動時の動作モード（OptionData.ActionMode）
        /// </summary>
        public static class StartUpActionKind
        {
            /// <summary>レコーダー組み込みモード（AcForms.OptionMainWindow.ACTION_MODE.EMBEDED_RECODER）</summary>
            public const int ApolloMode = (int)AcForms.OptionMainWindow.ACTION_MODE.EMBEDED_RECODER;
        }

        #endregion
    }
}
