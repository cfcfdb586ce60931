namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 文言ID（画面用）。名前の数字がそのまま文言IDのものと、名前付きのものがある。
    /// </summary>
    public static class WID
    {
        #region 文言ID

        /// <summary>文言 11140003</summary>
        public const int W11140003 = 11140003;
        /// <summary>文言 13040002</summary>
        public const int W13040002 = 13040002;
        /// <summary>文言 13040003</summary>
        public const int W13040003 = 13040003;
        /// <summary>文言 13040004</summary>
        public const int W13040004 = 13040004;
        /// <summary>文言 13040005</summary>
        public const int W13040005 = 13040005;
        /// <summary>文言 13040006</summary>
        public const int W13040006 = 13040006;
        /// <summary>文言 13040007</summary>
        public const int W13040007 = 13040007;
        /// <summary>文言 13040009</summary>
        public const int W13040009 = 13040009;
        /// <summary>文言 13040010</summary>
        public const int W13040010 = 13040010;
        /// <summary>文言 13040011</summary>
        public const int W13040011 = 13040011;
        /// <summary>文言 13040012</summary>
        public const int W13040012 = 13040012;
        /// <summary>文言 13040013</summary>
        public const int W13040013 = 13040013;
        /// <summary>文言 13040014</summary>
        public const int W13040014 = 13040014;
        /// <summary>文言 13050008</summary>
        public const int W13050008 = 13050008;
        /// <summary>文言 13050009</summary>
        public const int W13050009 = 13050009;
        /// <summary>文言 13050010</summary>
        public const int W13050010 = 13050010;
        /// <summary>文言 13050011</summary>
        public const int W13050011 = 13050011;
        /// <summary>文言 13050012</summary>
        public const int W13050012 = 13050012;
        /// <summary>文言 13050013</summary>
        public const int W13050013 = 13050013;
        /// <summary>文言 13050014</summary>
        public const int W13050014 = 13050014;
        /// <summary>文言 13050015</summary>
        public const int W13050015 = 13050015;
        /// <summary>文言 13050016</summary>
        public const int W13050016 = 13050016;
        /// <summary>文言 13050017</summary>
        public const int W13050017 = 13050017;
        /// <summary>文言 13050029</summary>
        public const int W13050029 = 13050029;
        /// <summary>文言 13070001</summary>
        public const int W13070001 = 13070001;
        /// <summary>文言 13080001</summary>
        public const int W13080001 = 13080001;
        /// <summary>文言 13100001</summary>
        public const int W13100001 = 13100001;
        /// <summary>文言 13110001</summary>
        public const int W13110001 = 13110001;
        /// <summary>文言 13120001</summary>
        public const int W13120001 = 13120001;
        /// <summary>文言 13130001</summary>
        public const int W13130001 = 13130001;
        /// <summary>文言 13140001</summary>
        public const int W13140001 = 13140001;
        /// <summary>文言 13150001</summary>
        public const int W13150001 = 13150001;
        /// <summary>文言 13160001</summary>
        public const int W13160001 = 13160001;
        /// <summary>文言 13170002</summary>
        public const int W13170002 = 13170002;
        /// <summary>文言 13170011</summary>
        public const int W13170011 = 13170011;
        /// <summary>文言 13200034</summary>
        public const int W13200034 = 13200034;
        /// <summary>文言 13600001</summary>
        public const int W13600001 = 13600001;
        /// <summary>文言 13600002</summary>
        public const int W13600002 = 13600002;
        /// <summary>文言 13700001</summary>
        public const int W13700001 = 13700001;
        /// <summary>文言 13700002</summary>
        public const int W13700002 = 13700002;

        /// <summary>進捗画面のタイトル（文言 11140036）</summary>
        public const int Win11140036 = 11140036;

        #endregion

        #region 初期化設定画面

        /// <summary>初期化設定画面の文言</summary>
        public const int EXECUTE = 13990001;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_DESCRIPTION = 13990002;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_INITSETDATA = 13990003;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_INITSETDATA_TOOLTIP = 13990004;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_INITHTML = 13990005;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_INITHTML_TOOLTIP = 13990006;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_INITSETDATAHTML = 13990007;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_INITSETDATAHTML_TOOLTIP = 13990008;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_AUTOFOCUS = 13990009;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_AUTOFOCUS_TOOLTIP = 13990010;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_POSITIONREFLESH = 13990011;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_POSITIONREFLESH_TOOLTIP = 13990012;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_CAMERARESTART = 13990013;
        /// <summary>初期化設定画面の文言</summary>
        public const int INITSETTING_CAMERARESTART_TOOLTIP = 13990014;

        #endregion
    }
}
