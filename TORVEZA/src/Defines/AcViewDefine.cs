namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 画面の共通定義
    /// </summary>
    public static class AcViewDefine
    {
        /// <summary>
        /// 入力制限の種類（Utility.CreateInputLimit の入力制限ID）
        /// </summary>
        public enum InputLimitKinds
        {
            /// <summary>拡張ソフトのMPR ID</summary>
            EXT_SOFT = (int)Define.ItemID.ExtMPRID_InpuLimit,
        }
    }
}
