namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// IPアドレス設定画面の文言
    /// </summary>
    public static class WordingParser
    {
        /// <summary>
        /// 文言ID
        /// </summary>
        public static class WordID
        {
            /// <summary>文言ID</summary>
            public const int BtnFileSelectToolTip = 13980701;
            /// <summary>文言ID</summary>
            public const int ButtonConfirm = 13980702;
            /// <summary>文言ID</summary>
            public const int ButtonEdit = 13980703;
            /// <summary>文言ID</summary>
            public const int DevIpIndiviEdit = 13980704;
            /// <summary>文言ID</summary>
            public const int ErrMes_TextBoxPort_ReservedPortNg = 13980705;
            /// <summary>文言ID</summary>
            public const int FileFilter = 13980706;
            /// <summary>文言ID</summary>
            public const int GatewayTitle = 13980707;
            /// <summary>文言ID</summary>
            public const int GoToEditTooltip = 13980708;
            /// <summary>文言ID</summary>
            public const int IpAutoAnnot = 13980709;
            /// <summary>文言ID</summary>
            public const int IpAutoMsg = 13980710;
            /// <summary>文言ID</summary>
            public const int IpEditMsg = 13980711;
            /// <summary>文言ID</summary>
            public const int LblPortNum = 13980712;
            /// <summary>文言ID</summary>
            public const int MacIpAssignMsg = 13980713;
            /// <summary>文言ID</summary>
            public const int MacIpAssignTitle = 13980714;
            /// <summary>文言ID</summary>
            public const int MacIpAssignTooltip = 13980715;
            /// <summary>文言ID</summary>
            public const int MessageFileFormatError = 13980716;
            /// <summary>文言ID</summary>
            public const int MessageFileOpenError = 13980717;
            /// <summary>文言ID</summary>
            public const int MessageIllegalValue = 13980718;
            /// <summary>文言ID</summary>
            public const int MessageNoMacDeviceError = 13980719;
            /// <summary>文言ID</summary>
            public const int MessageTitleError = 13980720;
            /// <summary>文言ID</summary>
            public const int PortNumHttpHint = 13980721;
            /// <summary>文言ID</summary>
            public const int PortNumHttpsHint = 13980722;
            /// <summary>文言ID</summary>
            public const int SearchIPTooltip = 13980723;
            /// <summary>文言ID</summary>
            public const int SearchIpStartIPAddr = 13980724;
            /// <summary>文言ID</summary>
            public const int SubnetMaskTitle = 13980725;
            /// <summary>文言ID</summary>
            public const int TxtFilePathHint = 13980726;
        }
    }
}
