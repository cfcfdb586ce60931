namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 手動追加画面（ManualAddViewModel）の項目ID。値は MainModel.GetItemData_ManualAddView /
    /// SetItemData_ManualAddView が使う <see cref="Define.ItemID"/> の ManualAddView_* と同じ。
    /// USER_AUTH_COMMON_* は入力制限ID。
    /// </summary>
    public static class Defines
    {
        #region 手動追加

        /// <summary>機種の選択肢（入力: List&lt;ComboItemInfo&gt;、出力: 機種名）</summary>
        public const int MANUALADD_CMB_MODEL = (int)Define.ItemID.ManualAddView_ModelName;
        /// <summary>選択中の機種ID（int）</summary>
        public const int MANUALADD_CMB_MODEL_SEL = (int)Define.ItemID.ManualAddView_ModelId;
        /// <summary>開始IPアドレス</summary>
        public const int MANUALADD_TXT_STARTIPADDR = (int)Define.ItemID.ManualAddView_StartIpAddr;
        /// <summary>終了IPアドレス</summary>
        public const int MANUALADD_TXT_ENDIPADDR = (int)Define.ItemID.ManualAddView_EndIpAddr;
        /// <summary>HTTPSで接続する（bool）</summary>
        public const int MANUALADD_CMB_PORTNUMHTTPS_SEL = (int)Define.ItemID.ManualAddView_HTTPConnect;
        /// <summary>HTTPポート番号</summary>
        public const int MANUALADD_CMB_PORTNUMHTTP = (int)Define.ItemID.ManualAddView_PortNumHttp;
        /// <summary>HTTPSポート番号</summary>
        public const int MANUALADD_CMB_PORTNUMHTTPS = (int)Define.ItemID.ManualAddView_PortNumHttps;
        /// <summary>カメラのユーザー名</summary>
        public const int MANUALADD_TXT_USERNAME = (int)Define.ItemID.ManualAddView_CamUserName;
        /// <summary>カメラのパスワード（SecureString）</summary>
        public const int MANUALADD_TXT_PASSWORD = (int)Define.ItemID.ManualAddView_CamPassword;
        /// <summary>レコーダーのユーザー名</summary>
        public const int MANUALADD_TXT_REC_USERNAME = (int)Define.ItemID.ManualAddView_RecUserName;
        /// <summary>レコーダーのパスワード（SecureString）</summary>
        public const int MANUALADD_TXT_REC_PASSWORD = (int)Define.ItemID.ManualAddView_RecPassword;
        /// <summary>コンテンツダウンロード対象（bool）</summary>
        public const int MANUALADD_CHK_USECONTENT = (int)Define.ItemID.ManualAddView_UseContent;
        /// <summary>IP重複管理（IPDuplicateManager）</summary>
        public const int MANUALADD_IPDUPLICATE = (int)Define.ItemID.ManualAddView_IpDuplicate;
        /// <summary>HTTPのみの機器か（bool、MainModel の IsHttpOnly 項目）</summary>
        public const int MANUALADD_DEVICE_TYPE = (int)Define.ItemID.IsHttpOnly;

        #endregion

        #region 入力制限

        /// <summary>ポート番号の入力制限</summary>
        public const int USER_AUTH_COMMON_CMB_PORTNUM = (int)Define.ItemID.PortNumber_InputLimit;
        /// <summary>ユーザー名の入力制限</summary>
        public const int USER_AUTH_COMMON_TXT_USERNAME = (int)Define.ItemID.CameraUserName_InputLimit;
        /// <summary>パスワードの入力制限</summary>
        public const int USER_AUTH_COMMON_TXT_PASSWORD = (int)Define.ItemID.CameraPassword_InputLimit;

        #endregion
    }
}
