namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 画面項目IDのグループ
    /// </summary>
    public static class Itemdefine
    {
        /// <summary>
        /// 管理者初期設定画面（MainModel.GetItemData_AdminInitialSetView、AdminInitialSetViewModel と
        /// それを載せる DeviceListSubWindowViewModel）の項目ID（値は <see cref="Define.ItemID"/>）
        /// </summary>
        public enum IDGROUP_ADMIN_INITIAL_SET_VIEW
        {
            /// <summary>上部の説明文（DevListSubWindow_TopText）</summary>
            VISIBLE_STATE = (int)Define.ItemID.DevListSubWindow_TopText,
            /// <summary>管理者変更列（上下ボタン）の表示状態（DevListSubWindow_UpDownVisible）</summary>
            DG_ADMIN_CHANGE_VISIBLE_STATE = (int)Define.ItemID.DevListSubWindow_UpDownVisible,
            /// <summary>カメラの管理者ユーザー名</summary>
            AdminInitCamUser = (int)Define.ItemID.AdminInitSet_CamUser,
            /// <summary>カメラの管理者パスワード</summary>
            AdminInitCamPass = (int)Define.ItemID.AdminInitSet_CamPass,
            /// <summary>レコーダーの管理者ユーザー名</summary>
            AdminInitRecUser = (int)Define.ItemID.AdminInitSet_RecUser,
            /// <summary>レコーダーの管理者パスワード</summary>
            AdminInitRecPass = (int)Define.ItemID.AdminInitSet_RecPass,
        }
    }
}
