namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class FirstViewModel
    {
        /// <summary>
        /// 基本モードのメニューパネル。FirstView が各パネルの Tag とトグルボタン表のキーに使う。
        /// 値はそのメニューのメニューID（MenuId）。
        /// </summary>
        public enum MenuItemPanel
        {
            /// <summary>IP設定</summary>
            IpSetting = MenuId.IpSetting,
            /// <summary>管理者ユーザー作成</summary>
            AdminUser = MenuId.AdminUser,
            /// <summary>ダウンロード</summary>
            Download = MenuId.Download,
            /// <summary>アップロード</summary>
            Upload = MenuId.Upload,
            /// <summary>ファームウェア更新</summary>
            FirmVerUp = MenuId.FirmVerUp,
            /// <summary>初期化・再起動</summary>
            CamRestart = MenuId.Initialize,
        }
    }
}
