namespace Lorvolin.Bus.AdminConsole.AcCommon.Const
{
    /// <summary>
    /// メッセージ・進捗表示の文言ID
    /// </summary>
    public static class MessageResourceID
    {
        /// <summary>文言ID</summary>
        public const int IDMG_ADMCON_00019 = 13980901;
        /// <summary>文言ID</summary>
        public const int IDMG_ADMCON_00036 = 13980902;
        /// <summary>文言ID</summary>
        public const int IDPG_ADMCON_00008 = 13980903;
        /// <summary>文言ID</summary>
        public const int IDPG_NUMCH_10050 = 13980904;
        /// <summary>文言ID</summary>
        public const int IDPG_NUMCH_10051 = 13980905;
        /// <summary>文言ID</summary>
        public const int IDSB_ADMCON_0000001 = 13980906;
    }
}
