using Lorvolin.Bus.AdminConsole.AcCommon.Const;
using Lorvolin.Bus.AdminConsole.AcSetting;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Lorvolin.Bus.AdminConsole.TORVEZA.Model;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Event wiring between the pages and the handlers that Mono can't run (view models and
    /// MainController hold WPF types): the id a page raises must be the id of the case that
    /// handles its meaning, and a case's argument must be the number its handler compares with.
    /// </summary>
    public class EventWiringTests
    {
        #region Page events

        [Fact]
        public void PageEventsReachTheCaseOfTheirMeaning()
        {
            // DetectResultViewModel's Next raises 1082; the device-list sub-window closes with OK
            // only on its WindowClose, so the detected devices are kept and fetched.
            Assert.Equal((int)TORVEZA_EventID.DetectResultView_Next, (int)AdminConsoleEventIDPublicDefine.WindowClose);

            // The progress window's flyout button (shown only after a firmware download) versions up
            // from the download confirm view's folder; the notice "firmware version-up" (shown at
            // start-up too, before any confirm view exists) takes the download folder itself.
            Assert.Equal((int)ViewModelBase.MessageEventID.FirmFolderPathUpdate2, (int)Define.eAdminConsoleEventID.FlyoutBtnCommandProcess);
            Assert.Equal((int)ViewModelBase.MessageEventID.OpenDownloadPathFirmUp, ViewData.FirmVerUp);

            // The extension setting page's confirm opens the chosen app's settings (ExtApp_OpenBrowser).
            Assert.Equal((int)ViewModelBase.MessageEventID.OpenExtensionSoftware_App, (int)Define.AdminConsoleEventType.ProAppConfirm);
        }

        #endregion

        #region Initialize page

        [Fact]
        public void InitializeButtonsStartTheMaintenanceModeOfTheirMeaning()
        {
            // Each button's id selects a dispatch case (MainController.2), which passes its
            // InitializeSetKind to StartInitializeSetting as the maintenance mode.
            Assert.Equal((int)EID.INITIALIZE_SET_DATA, (int)ViewModelBase.MessageEventID.InitializeCameraSettingsStart);
            Assert.Equal((int)AC.PSS.InitMode.INITIALIZE_SETTING, (int)AdReqSetMgr.InitializeSetKind.eInit_System);
            Assert.Equal((int)EID.INITIALIZE_HTML, (int)ViewModelBase.MessageEventID.InitializeFactoryDefaultStart);
            Assert.Equal((int)AC.PSS.InitMode.INITIALIZE_WEB_CACHE, (int)AdReqSetMgr.InitializeSetKind.eInit_FactoryDefault);
            Assert.Equal((int)EID.INITIALIZE_SET_DATA_HTML, (int)ViewModelBase.MessageEventID.InitializeDelAllAlarmLogsStart);
            Assert.Equal((int)AC.PSS.InitMode.INITIALIZE_ALL, (int)AdReqSetMgr.InitializeSetKind.eInit_AlarmLogs);
            Assert.Equal((int)EID.AUTO_FOCUS, (int)ViewModelBase.MessageEventID.DeleteAllLogsStart);
            Assert.Equal((int)AC.PSS.InitMode.NONE, (int)AdReqSetMgr.InitializeSetKind.eInit_AllLogs);
            Assert.Equal((int)EID.POSITION_REFLESH, (int)ViewModelBase.MessageEventID.DeleteAllByUsrLogsStart);
            Assert.Equal((int)AC.PSS.InitMode.INITIALIZE_RESET, (int)AdReqSetMgr.InitializeSetKind.eInit_ByUsrLogs);
            Assert.Equal((int)EID.CAMERA_RESTART, (int)ViewModelBase.MessageEventID.DeleteAllLayoutStart);
            Assert.Equal((int)AC.PSS.InitMode.INITIALIZE_RESTART, (int)AdReqSetMgr.InitializeSetKind.eInit_Layout);
        }

        #endregion
    }
}
