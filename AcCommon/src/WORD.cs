namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// オプション画面の文言（WO_&lt;前半&gt;_&lt;後半&gt; は文言ID 前半×1000＋後半）
    /// </summary>
    public static class WORD
    {
        /// <summary>
        /// 文言ID
        /// </summary>
        public static class ID
        {
            /// <summary>文言 11130016</summary>
            public const int WO_11130_016 = 11130016;
            /// <summary>文言 11130050</summary>
            public const int WO_11130_050 = 11130050;
            /// <summary>文言 11140001</summary>
            public const int WO_11140_001 = 11140001;
            /// <summary>文言 11140019</summary>
            public const int WO_11140_019 = 11140019;
            /// <summary>文言 13040001</summary>
            public const int WO_13040_001 = 13040001;
            /// <summary>文言 13200003</summary>
            public const int WO_13200_003 = 13200003;
            /// <summary>文言 13200016</summary>
            public const int WO_13200_016 = 13200016;
            /// <summary>文言 13200019</summary>
            public const int WO_13200_019 = 13200019;
            /// <summary>文言 13200021</summary>
            public const int WO_13200_021 = 13200021;
            /// <summary>文言 13200022</summary>
            public const int WO_13200_022 = 13200022;
            /// <summary>文言 13200023</summary>
            public const int WO_13200_023 = 13200023;
            /// <summary>文言 13200028</summary>
            public const int WO_13200_028 = 13200028;
            /// <summary>文言 13200029</summary>
            public const int WO_13200_029 = 13200029;
            /// <summary>文言 13200035</summary>
            public const int WO_13200_035 = 13200035;
            /// <summary>文言 5012001</summary>
            public const int WO_5012_1 = 5012001;
        }
    }
}
