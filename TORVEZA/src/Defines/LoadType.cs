namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 機器一覧ファイルの読込結果（DeviceProperty.LOAD_TYPE。0 は正常に読めた行）
    /// </summary>
    public enum LoadType
    {
        /// <summary>読込エラー（機種名が無い行）</summary>
        ERROR_ = 1,
    }
}
