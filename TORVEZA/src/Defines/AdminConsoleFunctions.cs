namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフトインストール画面（ExtSoftInstallViewModel）が上げるイベントID
    /// </summary>
    public enum AdminConsoleFunctions
    {
        /// <summary>フォルダ選択でインストール開始（MessageEventID.DeviceImport_Start）</summary>
        TransferOpenFolderToExtensionEditView = 1095,
        /// <summary>ファイル選択で直接インストール（MessageEventID.DirectInstall_Start）</summary>
        TransferOpenFileToExtensionEditView = 1096,
        /// <summary>編集エリアの位置合わせ（MessageEventID.ExtRowInstallActive）</summary>
        ExtensionEditViewReLayout = 1122,
    }
}
