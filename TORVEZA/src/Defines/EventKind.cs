namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 録画機設定画面（RecorderSettingsViewModel）が上げるイベントID
    /// </summary>
    public enum EventKind : uint
    {
        /// <summary>オフラインエディタ起動（MessageEventID.OpenPropEditor）</summary>
        StartOfflineEditor = 1056,
        /// <summary>データ変換ツール起動（MessageEventID.OpenBinaryConvert）</summary>
        StartDataConvertTool = 1057,
    }
}
