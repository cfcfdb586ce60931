namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// リワークウィザード画面（ReworkWizardViewModel）の項目ID。値は MainModel.GetItemData_ReworkWizardView
    /// が使う <see cref="Define.ItemID"/> の ReworkWizard_*（10348-10351）と同じ。
    /// </summary>
    public enum RECEIVEDID : uint
    {
        /// <summary>ファームウェアフォルダ</summary>
        FIRM_DIR_SAVE_PATH = (uint)Define.ItemID.ReworkWizard_FirmPath,
        /// <summary>ファームウェアファイル</summary>
        FIRM_FILE_SAVE_PATH = (uint)Define.ItemID.ReworkWizard_FirmFilePath,
        /// <summary>フォルダを直接指定する（bool）</summary>
        FIRM_DIR_IS_CHECK = (uint)Define.ItemID.ReworkWizard_IsFirmDirect,
        /// <summary>サーバ接続方法（"DHCP" / "ADVANCED"）</summary>
        CONNECT_MODE = (uint)Define.ItemID.ReworkWizard_ConnectMode,
    }
}
