namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// メッセージ情報（処理結果番号とメッセージの文言ID）
    /// </summary>
    public static class MsgInfo
    {
        /// <summary>
        /// 処理結果番号
        /// </summary>
        public enum MsgNo
        {
            /// <summary>成功</summary>
            Success = 0,
        }

        /// <summary>
        /// 機器登録結果メッセージの文言ID
        /// </summary>
        public enum MsgSubNo
        {
            /// <summary>文言ID</summary>
            DEVICELIST_REGIST_RESULT_AUTH_NG = 13980801,
            /// <summary>文言ID</summary>
            DEVICELIST_REGIST_RESULT_IMAGE_CAPTURE_MODE_DISABLED_SET_IN_PROGRESS = 13980802,
            /// <summary>文言ID</summary>
            DEVICELIST_REGIST_RESULT_NOT_REGISTED = 13980803,
            /// <summary>文言ID</summary>
            DEVICELIST_REGIST_RESULT_REGISTED = 13980804,
            /// <summary>文言ID</summary>
            DEVICELIST_REGIST_RESULT_REREGIST_IN_PROGRESS = 13980805,
            /// <summary>文言ID</summary>
            MSGNO_SLOT_EXCESS = 13980806,
        }
    }
}
