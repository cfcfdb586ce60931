namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 文言ID（GetWord にそのまま渡す定数）
    /// </summary>
    public static class WordID
    {
        #region 文言ID（番号つき）

        /// <summary>文言 11160009</summary>
        public const int W11160009 = 11160009;
        /// <summary>文言 11150055</summary>
        public const int W11150055 = 11150055;
        /// <summary>文言 13161001</summary>
        public const int W13161001 = 13161001;
        /// <summary>文言 13161002</summary>
        public const int W13161002 = 13161002;
        /// <summary>文言 11140015</summary>
        public const int W11140015 = 11140015;
        /// <summary>文言 11140014</summary>
        public const int W11140014 = 11140014;
        /// <summary>文言 11150056</summary>
        public const int msgfd_11150056 = 11150056;
        /// <summary>文言 11150127</summary>
        public const int msgfd_11150127 = 11150127;
        /// <summary>文言 11000000</summary>
        public const int sys_11000000 = 11000000;
        /// <summary>文言 11000001</summary>
        public const int sys_11000001 = 11000001;
        /// <summary>文言 11140025</summary>
        public const int WD_MODEL = 11140025;
        /// <summary>文言 11130031</summary>
        public const int WD_DS_COL_IP_ADDR = 11130031;
        /// <summary>文言 11140026</summary>
        public const int WD_MAC_ADDRESS = 11140026;
        /// <summary>文言 11130038</summary>
        public const int WD_DS_COL_SERIAL_NO = 11130038;
        /// <summary>文言 11210001</summary>
        public const int WD_CAMERA_TITLE = 11210001;
        /// <summary>文言 11130039</summary>
        public const int WD_DS_COL_VERSION = 11130039;
        /// <summary>文言 13600024</summary>
        public const int WD_EXT_INFO_01 = 13600024;
        /// <summary>文言 13600008</summary>
        public const int WD_EXT_INFO_02 = 13600008;
        /// <summary>文言 13600009</summary>
        public const int WD_EXT_INFO_03 = 13600009;

        #endregion

        #region 拡張ソフトのアンインストール画面

        /// <summary>アンインストール画面の文言</summary>
        public const int WD_HAND_OVER_KEY = 13980101;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_LACK_EMMC = 13980102;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_SELECT_APP_ID = 13980103;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_SELECT_APP_EXP = 13980104;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_EXT_APP_ID = 13980105;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_DAMAGED_APP_ID = 13980106;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_CURE_APP_KEY = 13980107;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_DEV_APP_KEY = 13980108;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_UNINSTALL = 13980109;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_UNINSTALL_DESC = 13980110;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_DEL_DESC = 13980111;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_CHECK_VALUE_ERRORMSG_09 = 13980112;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_SELECTED_KMS_CAM = 13980113;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_SELECTED_AI_CAM = 13980114;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_ALL_APP_ID = 13980115;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_APP_ONLY_UNINST_MODULE = 13980116;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_ALL_UNINSTALL_DESC = 13980117;
        /// <summary>アンインストール画面の文言</summary>
        public const int WD_APP_MODULE = 13980118;

        #endregion

        #region CGI一括送信画面

        /// <summary>CGI一括送信画面の文言</summary>
        public const int SelectSendCgiListText = 13980201;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int HttpRequestMethodText = 13980202;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int SaveCgiResponceData = 13980203;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int OpenFile = 13980204;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int Start = 13980205;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int FilterName = 13980206;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int TbCgiListFileHint = 13980207;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int ErrMesNotExistsFile = 13980208;
        /// <summary>CGI一括送信画面の文言</summary>
        public const int CgiSendStartTooltip = 13980209;

        #endregion
    }
}
