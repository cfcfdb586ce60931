namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフトの対象機器を絞り込む画面（MainModel.FilterTargetExtSoftInfoChangegd の currentMenuID、
    /// AcCommon.SelectExtFileType の値）
    /// </summary>
    public enum MainFormID
    {
        /// <summary>キー発行（仕様キーの登録）</summary>
        ExtSpecificationKeyRegister = (int)AcCommon.SelectExtFileType.keyFileType,
        /// <summary>キー入力（アクティベートキーの登録）</summary>
        ExtActivateKeyRegister = (int)AcCommon.SelectExtFileType.keyEntryFileType,
        /// <summary>拡張アプリ管理（アンインストール・キー削除）</summary>
        ExtAppManager = (int)AcCommon.SelectExtFileType.uninstallFileType,
    }
}
