namespace Lorvolin.Bus.AdminConsole.TORVEZA.Properties
{
    /// <summary>
    /// ナンバーキャッチ確認画面の開き方（MainController.OpenNumberCatchConfirm の openType）。
    /// 0 は最後に保存した結果、1 は今撮った結果を表示する（2 はカメラに届かなかったときの空表示）。
    /// </summary>
    public static class NumberCatchSettingMode
    {
        #region 定数

        /// <summary>拡張アプリ設定（AIナンバーキャッチ解析）から開く: 最後に保存した結果を表示</summary>
        public const int Setting_AINumberCatchAnalys = 0;

        /// <summary>新規キャプチャ画面をOKで閉じた後に開く: 今撮った結果を表示</summary>
        public const int Setting_NewCapture = 1;

        #endregion
    }
}
