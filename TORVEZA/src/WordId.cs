/*
 * Holds the integer word ids the console looks up for display text, in two groups: main-controller
 * ids and AI on-site learning ids. Each one is a compile-time const, so its value is copied into
 * every caller when that caller is built, and changing a value here only takes effect in callers
 * that are rebuilt. Main-controller ids have eight digits and learning ids have seven, so the two
 * groups can never share a value.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Word ids named after their number, passed to GetWord and to the window and tab titles.
    /// Each constant holds the number in its name: _11130050 is 11130050 and WID_90001_46 is
    /// 9000146 (the AI on-site learning words 90001-01 to 90001-75).
    /// </summary>
    public static class WordId
    {
        #region Main controller

        /// <summary>エラー</summary>
        public const int _11130050 = 11130050;

        /// <summary>
        /// Ids in this region are listed in ascending numeric order, from 11130050 up to 13800002,
        /// so a new id goes where its number falls.
        /// </summary>
        public const int _11150004 = 11150004;

        /// <summary>ファイルから設定を正常に読み込みできませんでした</summary>
        public const int _11150065 = 11150065;

        /// <summary>NICが検出できなかった場合のメッセージ</summary>
        public const int _11150090 = 11150090;

        /// <summary>存在しないフォルダ指定</summary>
        public const int _11150093 = 11150093;

        /// <summary>警告</summary>
        public const int _13020007 = 13020007;

        /// <summary>ナンバーキャッチが実行されている場合、本ツールは起動できません</summary>
        public const int _13020008 = 13020008;

        public const int _13040001 = 13040001;

        /// <summary>全機器タブ</summary>
        public const int _13050003 = 13050003;

        /// <summary>ポート競合の確認</summary>
        public const int _13800001 = 13800001;

        /// <summary>
        /// 13800002 is the largest main-controller id, and it sits directly after the port-conflict
        /// word 13800001.
        /// </summary>
        public const int _13800002 = 13800002;

        #endregion

        #region AI on-site learning

        /// <summary>
        /// A learning id is 90001 × 100 plus its two-digit suffix; for example, 90001 × 100 + 1 =
        /// 9000101. A suffix must stay below 100, or the id would run into the next prefix.
        /// </summary>
        public const int WID_90001_01 = 9000101;

        public const int WID_90001_02 = 9000102;

        public const int WID_90001_03 = 9000103;

        public const int WID_90001_04 = 9000104;

        public const int WID_90001_05 = 9000105;

        /// <summary>
        /// Suffixes 06 to 09 have no constant, so the ids jump from 9000105 to 9000110.
        /// </summary>
        public const int WID_90001_10 = 9000110;

        public const int WID_90001_11 = 9000111;

        public const int WID_90001_12 = 9000112;

        public const int WID_90001_13 = 9000113;

        public const int WID_90001_14 = 9000114;

        public const int WID_90001_15 = 9000115;

        public const int WID_90001_16 = 9000116;

        public const int WID_90001_17 = 9000117;

        /// <summary>
        /// Suffix 18 has no constant, so 9000117 is followed directly by 9000119.
        /// </summary>
        public const int WID_90001_19 = 9000119;

        public const int WID_90001_20 = 9000120;

        public const int WID_90001_21 = 9000121;

        public const int WID_90001_22 = 9000122;

        public const int WID_90001_23 = 9000123;

        public const int WID_90001_24 = 9000124;

        public const int WID_90001_25 = 9000125;

        public const int WID_90001_26 = 9000126;

        public const int WID_90001_27 = 9000127;

        public const int WID_90001_28 = 9000128;

        public const int WID_90001_29 = 9000129;

        public const int WID_90001_30 = 9000130;

        public const int WID_90001_31 = 9000131;

        public const int WID_90001_32 = 9000132;

        public const int WID_90001_33 = 9000133;

        public const int WID_90001_34 = 9000134;

        /// <summary>
        /// Suffixes 35, 38, 40, 42, 44, 45, 47 and 48 have no constant in the run from here down to
        /// 9000149.
        /// </summary>
        public const int WID_90001_36 = 9000136;

        public const int WID_90001_37 = 9000137;

        public const int WID_90001_39 = 9000139;

        public const int WID_90001_41 = 9000141;

        public const int WID_90001_43 = 9000143;

        public const int WID_90001_46 = 9000146;

        public const int WID_90001_49 = 9000149;

        public const int WID_90001_50 = 9000150;

        public const int WID_90001_51 = 9000151;

        public const int WID_90001_52 = 9000152;

        public const int WID_90001_53 = 9000153;

        public const int WID_90001_54 = 9000154;

        public const int WID_90001_55 = 9000155;

        public const int WID_90001_56 = 9000156;

        public const int WID_90001_57 = 9000157;

        public const int WID_90001_58 = 9000158;

        public const int WID_90001_59 = 9000159;

        public const int WID_90001_60 = 9000160;

        public const int WID_90001_61 = 9000161;

        public const int WID_90001_62 = 9000162;

        public const int WID_90001_63 = 9000163;

        public const int WID_90001_64 = 9000164;

        public const int WID_90001_65 = 9000165;

        public const int WID_90001_66 = 9000166;

        public const int WID_90001_67 = 9000167;

        public const int WID_90001_68 = 9000168;

        public const int WID_90001_69 = 9000169;

        public const int WID_90001_70 = 9000170;

        public const int WID_90001_71 = 9000171;

        public const int WID_90001_72 = 9000172;

        public const int WID_90001_73 = 9000173;

        public const int WID_90001_74 = 9000174;

        /// <summary>
        /// 9000175 is the largest learning id, so every learning id falls between 9000101 and
        /// 9000175.
        /// </summary>
        public const int WID_90001_75 = 9000175;

        #endregion
    }
}
