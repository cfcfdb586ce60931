namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 拡張ソフト画面の文言ID（タブの見出し文言IDを含む）
    /// </summary>
    public enum AcConsoleWordIdList
    {
        /// <summary>文言ID</summary>
        Comm_BtnConfirm = 13980601,
        /// <summary>文言ID</summary>
        Comm_SystemInformation = 13980602,
        /// <summary>文言ID</summary>
        DevAddition_CamTitle = 13980603,
        /// <summary>文言ID</summary>
        DevAddition_LblIpAddr = 13980604,
        /// <summary>文言ID</summary>
        DevAddition_LblMacAddr = 13980605,
        /// <summary>文言ID</summary>
        DevAddition_LblMdl = 13980606,
        /// <summary>文言ID</summary>
        DevAddition_LblRegisterFolder = 13980607,
        /// <summary>文言ID</summary>
        DevAddition_LblSerialnum = 13980608,
        /// <summary>文言ID</summary>
        DevAddition_LblVersion = 13980609,
        /// <summary>文言ID</summary>
        DevCamera_Camera = 13980610,
        /// <summary>文言ID</summary>
        ExtSoft_BtnStart = 13980611,
        /// <summary>文言ID</summary>
        ExtSoft_IProExeTooltip = 13980612,
        /// <summary>文言ID</summary>
        ExtSoft_LablPartnerAppContract = 13980613,
        /// <summary>文言ID</summary>
        ExtSoft_LblAplCheck = 13980614,
        /// <summary>文言ID</summary>
        ExtSoft_LblBack = 13980615,
        /// <summary>文言ID</summary>
        ExtSoft_LblBackTooltip = 13980616,
        /// <summary>文言ID</summary>
        ExtSoft_LblContinue = 13980617,
        /// <summary>文言ID</summary>
        ExtSoft_LblContinueTooltip = 13980618,
        /// <summary>文言ID</summary>
        ExtSoft_LblExtDesc = 13980619,
        /// <summary>文言ID</summary>
        ExtSoft_LblFilePathSelected = 13980620,
        /// <summary>文言ID</summary>
        ExtSoft_LblFilePathSelectedDisp = 13980621,
        /// <summary>文言ID</summary>
        ExtSoft_LblPartnerAppExtDesc = 13980622,
        /// <summary>文言ID</summary>
        ExtSoft_LblRamErrorMsg = 13980623,
        /// <summary>文言ID</summary>
        ExtSoft_LblSelectAiRelayCamNo = 13980624,
        /// <summary>文言ID</summary>
        ExtSoft_LblSelectAiRelayCamNoDisp = 13980625,
        /// <summary>文言ID</summary>
        ExtSoft_LblSelectAplCamera = 13980626,
        /// <summary>文言ID</summary>
        ExtSoft_SelectFolder = 13980627,
        /// <summary>文言ID</summary>
        ExtSoft_TORVEZAMprId = 13980628,
        /// <summary>文言ID</summary>
        ExtSoft_TabAiRelayLauncherExt = 13600252,
        /// <summary>文言ID</summary>
        ExtSoft_TabEditLayout = 13980629,
        /// <summary>文言ID</summary>
        ExtSoft_TabMonitoringAIEngine = 13980630,
        /// <summary>文言ID</summary>
        ExtSoft_TabOutput = 13600214,
        /// <summary>文言ID</summary>
        ExtSoft_TabOutput_V3 = 13980631,
        /// <summary>文言ID</summary>
        ExtSoft_TabPartnerAppExt = 13600247,
        /// <summary>文言ID</summary>
        ExtSoft_TermRAM = 13980632,
        /// <summary>文言ID</summary>
        ExtSoft_TermROM = 13980633,
        /// <summary>文言ID</summary>
        ExtSoft_TermSDK = 13980634,
        /// <summary>文言ID</summary>
        ExtSoft_UseContractText = 13980635,
        /// <summary>文言ID</summary>
        ExtSoft_cmbExtKind = 13980636,
        /// <summary>文言ID</summary>
        IpSetting_ErrMsg_NoMatchType = 13980637,
        /// <summary>文言ID</summary>
        UiSetting_FolderSelect = 13980638,
        /// <summary>文言ID</summary>
        WinSoft_SelectFile = 13980639,
        /// <summary>文言ID</summary>
        WinSoft_rGstrF_lbl = 13980640,
        /// <summary>文言ID</summary>
        WinSoft_slctFn = 13980641,
    }
}
