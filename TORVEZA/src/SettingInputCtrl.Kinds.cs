namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 設定入力コントロールの種類の別名（コンストラクタの ctrlKind に渡す <see cref="ControlKind"/> の値）
    /// </summary>
    public partial class SettingInputCtrl
    {
        #region 定数（CameraSettingManagerOnvif）

        /// <summary>コンボボックス</summary>
        public const int CT_SETTING_COMBO = (int)ControlKind.combo;
        /// <summary>選択肢を呼出し側で作るコンボボックス（ビットレート等）</summary>
        public const int CT_SETTING_STILL_COMBO = (int)ControlKind.combo;
        /// <summary>IPアドレス入力</summary>
        public const int CT_SETTING_NUM_STRING_IP = (int)ControlKind.ipInput;
        /// <summary>数値（小数）のテキスト入力</summary>
        public const int CT_SETTING_NUM_FLOAT = (int)ControlKind.textbox;
        /// <summary>範囲付き整数のテキスト入力</summary>
        public const int CT_SETTING_NUM_INT_LIMIT = (int)ControlKind.textbox;
        /// <summary>パスワード入力</summary>
        public const int CT_SETTING_PASSWORD = (int)ControlKind.passwordbox;
        /// <summary>マスキング名のテキスト入力</summary>
        public const int CT_SETTING_MASKING_NAME = (int)ControlKind.textbox;
        /// <summary>サマータイム設定</summary>
        public const int CT_SETTING_SUMMERTIME = (int)ControlKind.summerTime;

        #endregion

        #region 入力条件（CameraSettingManagerCGI）

        /// <summary>
        /// 入力を受け付ける条件ごとのコントロールの種類（値は <see cref="ControlKind"/>）
        /// </summary>
        public enum PermissibleInputConditions
        {
            /// <summary>候補から選ぶ（コンボボックス）</summary>
            ComboAvaitableCand = (int)ControlKind.combo,
            /// <summary>1行のテキスト</summary>
            InputSingleLine = (int)ControlKind.textbox,
            /// <summary>秘匿文字（パスワード）</summary>
            InputSecret = (int)ControlKind.passwordbox,
            /// <summary>IPアドレス</summary>
            InputIpAddress = (int)ControlKind.ipInput,
            /// <summary>固定値（チェックのみ）</summary>
            CheckFix = (int)ControlKind.button,
            /// <summary>日時</summary>
            InputDateTime = (int)ControlKind.DateTime,
            /// <summary>ビットレート</summary>
            ComboBitrate = (int)ControlKind.bitrate,
        }

        #endregion
    }
}
