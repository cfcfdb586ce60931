namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 再検出画面（DetectReChallengeViewModel）が上げるイベントID
    /// </summary>
    public static class EvRecChallenge
    {
        /// <summary>「対象外」選択の変更（MessageEventID.ReDetectRowSelectChange）</summary>
        public const int eChangeNoFindTarget = 1084;
    }
}
