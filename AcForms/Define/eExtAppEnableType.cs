namespace Lorvolin.Bus.AdminConsole.AcForms.Define
{
    #region enum宣言
    /// <summary>
    /// 拡張ソフトの画面種別(その画面で選べる拡張ソフトを絞り込むのに使う)
    /// 値はナビメニューの画面ID(Define.CapNaviMenuIDs、利用統計のメニュー番号)と同じ。
    /// </summary>
    public enum eExtAppEnableType
    {
        /// <summary>ライセンスキー発行</summary>
        KeyIssue = 19,
        /// <summary>ライセンスキー登録</summary>
        KeyEntry = 20,
        /// <summary>拡張ソフトの設定</summary>
        Setting = 21,
        /// <summary>拡張ソフトのアンインストール</summary>
        UninstallAPP = 22,
        /// <summary>エッジコンテナの設定</summary>
        ContainerSetting = 24,
    }
    #endregion
}
