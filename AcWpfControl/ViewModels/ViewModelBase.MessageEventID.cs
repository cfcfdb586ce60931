namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    public abstract partial class ViewModelBase
    {
        #region MessageEventID

        /// <summary>
        /// Event IDs that the console dispatches (AdminConsoleEventArgs.EventID, compared as int).
        /// The numbers follow the console's 1000-based event numbering, so a view model that raises
        /// a plain number reaches the case of the same meaning.
        /// </summary>
        public enum MessageEventID
        {
            #region Progress window / main window (1001-1010)

            /// <summary>Progress window OK: the main view is enabled again and the device list tab is shown.</summary>
            OpenCancel = 1001,
            /// <summary>Progress window Cancel: the running process is cancelled.</summary>
            OpenExecute = 1002,
            /// <summary>Home load and refresh (start-up checks, list and thumbnails).</summary>
            OpenHomeOrRefresh = 1003,
            /// <summary>New (empty) device list.</summary>
            OpenRefresh = 1004,
            /// <summary>Load a device-list file.</summary>
            OpenCameraSetFile = 1005,
            /// <summary>Save the device list to a file.</summary>
            OpenSaveCameraSetFile = 1006,
            /// <summary>Open the manual.</summary>
            OpenManual = 1007,
            /// <summary>Open the options.</summary>
            OpenOption = 1008,
            /// <summary>Exit the application (the handler may set Result_Bool to false).</summary>
            Exit = 1009,
            /// <summary>Navigation menu page changed.</summary>
            ChangeMenuPage = 1010,

            #endregion

            #region Command bar (1011-1019)

            /// <summary>Device list filter.</summary>
            OpenFilter = 1011,
            /// <summary>Start device detection.</summary>
            OpenStartDetect = 1012,
            /// <summary>IP address range search.</summary>
            OpenIpAddrRangeSearch = 1013,
            /// <summary>Add devices manually.</summary>
            OpenManualAdd = 1014,
            /// <summary>Get device data.</summary>
            OpenSetData_Request = 1015,
            /// <summary>Fetch current thumbnails.</summary>
            OpenThumbnailViewer = 1016,
            /// <summary>Detection result window (user names and passwords).</summary>
            OpenSearchResult = 1017,
            /// <summary>Remove selected devices from the list.</summary>
            DeleteDLData = 1018,
            /// <summary>Notification panel.</summary>
            OpenResultNotice = 1019,

            #endregion

            #region Device list (1020-1034)

            /// <summary>Device list selection changed.</summary>
            ThumbSelectedChange = 1020,
            /// <summary>Open the device's web page.</summary>
            OpenGUI_Web = 1021,
            /// <summary>Open the image check (Result_Int = device id).</summary>
            OpenThumbnailPreview = 1022,
            /// <summary>Open the image check from the AI on-site learning page.</summary>
            OpenAiLearnPreview = 1023,
            /// <summary>Upload a learned file.</summary>
            OpenImageUpload = 1024,
            /// <summary>Stop the learned-file upload.</summary>
            StopAiOnsiteUpload = 1025,
            /// <summary>Stop the additional learning.</summary>
            OpenLearnExecute = 1026,
            /// <summary>Save the learned file (model dependent).</summary>
            OpenDownloadWeight = 1027,
            /// <summary>Save the learned file (model independent).</summary>
            OpenDownloadLearnModel = 1028,
            /// <summary>Stop the learned-file save.</summary>
            StopAiOnsiteDownload = 1029,
            /// <summary>Learned-file analysis demo.</summary>
            AiOnsiteShowDemoProcess = 1030,
            /// <summary>Fix the selected devices flagged in error.</summary>
            OpenRedErrorCellReset_ChageMenu = 1031,
            /// <summary>Fix all devices flagged in error.</summary>
            OpenRedErrorCellReset_Refresh = 1032,
            /// <summary>Checked device count changed (Result_Int = count).</summary>
            UpdateCheckNum = 1033,
            /// <summary>Extension software button of the device list.</summary>
            OpenExtensionSoftware = 1034,

            #endregion

            #region Thumbnails and download page (1035-1042)

            /// <summary>Thumbnail zoom (Result_Int = device id).</summary>
            OpenThumbnailUpdate = 1035,
            /// <summary>Thumbnail selection changed.</summary>
            ThumbSelectedChangeToDeviceList = 1036,
            /// <summary>Thumbnail list update.</summary>
            DevlistIndexInitiallyNotUpdated = 1037,
            /// <summary>Show a cached JPEG (Result_Int = device id).</summary>
            OpenReadJpeg = 1038,
            /// <summary>Download page input data.</summary>
            DownloadLog_ViewData = 1039,
            /// <summary>Start the log download.</summary>
            Download_Log = 1040,
            /// <summary>Start reporting.</summary>
            StartReporting = 1041,
            /// <summary>Open the report cover view.</summary>
            OpenReportCoverView = 1042,

            #endregion

            #region Upload page (1043-1045)

            /// <summary>Start the file upload.</summary>
            RecorderFileTransfer = 1043,
            /// <summary>Group recording notice before the file dialog.</summary>
            RecorderGroupRecording = 1044,
            /// <summary>Group upload warning before the file dialog (the handler may set Result_Bool to false).</summary>
            UploadFile_GrpUploadWarning = 1045,

            #endregion

            #region Tabs, IP setting, confirm, settings pages (1047-1058)

            /// <summary>Back to the device list tab (tab page change).</summary>
            ChangeTabDeviceList = 1047,
            /// <summary>IP setting: automatic.</summary>
            OpenIpSetApply = 1049,
            /// <summary>IP setting: edit individually.</summary>
            OpenIpAddrEdit = 1050,
            /// <summary>IP setting: MAC-IP file.</summary>
            OpenMacIpSelect = 1051,
            /// <summary>Confirm view: no device selected.</summary>
            DeviceNone = 1053,
            /// <summary>Camera batch settings: start (the handler may set Result_Bool to false).</summary>
            OpenCameraSet = 1055,
            /// <summary>Recorder settings: offline editor.</summary>
            OpenPropEditor = 1056,
            /// <summary>Recorder settings: data conversion.</summary>
            OpenBinaryConvert = 1057,
            /// <summary>Send a CGI list.</summary>
            OpenSendCGIListSetting = 1058,

            #endregion

            #region Certificates (1059-1068)

            /// <summary>Certificate management: start.</summary>
            OpenCertificateMng = 1059,
            /// <summary>Create a certificate key.</summary>
            CreateCrtKeyByHttps = 1060,
            /// <summary>Create a CSR.</summary>
            CreateCaByHttps = 1061,
            /// <summary>Install a CA certificate.</summary>
            InstallCaByHttps = 1062,
            /// <summary>Delete a CA certificate.</summary>
            DeleteCaByHttps = 1063,
            /// <summary>Confirm the certificate.</summary>
            CheckCertificateByHttps = 1064,
            /// <summary>Turn HTTPS on.</summary>
            SetCertificateByHttps = 1065,
            /// <summary>IEEE 802.1X: install the CA certificate.</summary>
            InstallCaByIEEE802 = 1066,
            /// <summary>IEEE 802.1X: install the private key.</summary>
            InstallPriKeyByIEEE802 = 1067,
            /// <summary>IEEE 802.1X: install the signed certificate.</summary>
            InstallSignedByIEEE802 = 1068,

            #endregion

            #region Firmware and notices (1069-1085)

            /// <summary>Firmware version-up: confirm.</summary>
            OpenUpdateConfirm = 1069,
            /// <summary>Firmware version-up with the folder of the download confirm view (progress window flyout after the download).</summary>
            FirmFolderPathUpdate2 = 1070,
            /// <summary>CU980 firmware version-up.</summary>
            OpenBatchFirmVersionSet = 1071,
            /// <summary>Firmware version-up number limit check (the handler sets Result_Bool).</summary>
            FirmvUpNumLimit = 1072,
            /// <summary>Notice: download new firmware.</summary>
            OpenDownloadFirm = 1073,
            /// <summary>Notice: firmware version-up from the download folder.</summary>
            OpenDownloadPathFirmUp = 1074,
            /// <summary>Notice: download the new tool version.</summary>
            OpenDownload = 1075,
            /// <summary>Notice: notification shown (stores the display time).</summary>
            OpenNotificate = 1077,
            /// <summary>Notice: advertisement clicked.</summary>
            OpenAdvertiseBrowser = 1078,
            /// <summary>Notice: user information agreed.</summary>
            OpenIctuxContract = 1079,
            /// <summary>Notice: user information not agreed.</summary>
            OpenIctuxNotice = 1080,
            /// <summary>Notice: confirm the user information.</summary>
            OpenIctuxConfirm = 1081,
            /// <summary>IP range search: before start (the handler may set Result_Bool to false).</summary>
            RangeSearchStart = 1083,
            /// <summary>Detection retry: target selection changed.</summary>
            ReDetectRowSelectChange = 1084,
            /// <summary>Image preview: update the selected image.</summary>
            OpenAllThumbnailUpdate = 1085,

            #endregion

            #region Initialise (1086-1091)

            /// <summary>Initialise page: settings data (maintenance mode 1, see AdReqSetMgr.InitializeSetKind).</summary>
            InitializeCameraSettingsStart = 1086,
            /// <summary>Initialise page: HTML files / web cache (mode 2).</summary>
            InitializeFactoryDefaultStart = 1087,
            /// <summary>Initialise page: settings data and HTML (mode 3).</summary>
            InitializeDelAllAlarmLogsStart = 1088,
            /// <summary>Initialise page: auto focus (mode 0, back focus).</summary>
            DeleteAllLogsStart = 1089,
            /// <summary>Initialise page: position refresh (mode 6, reset).</summary>
            DeleteAllByUsrLogsStart = 1090,
            /// <summary>Initialise page: camera restart (mode 5).</summary>
            DeleteAllLayoutStart = 1091,

            #endregion

            #region Extension software (1092-1103)

            /// <summary>Extension app: open its log in the browser.</summary>
            OpenExtensionSoftware_App = 1092,
            /// <summary>Extension app: install.</summary>
            DeviceImport_Start = 1095,
            /// <summary>Extension app: install again (direct).</summary>
            DirectInstall_Start = 1096,
            /// <summary>Extension app: uninstall.</summary>
            Uninstall_Start = 1097,
            /// <summary>Extension app: delete the licence key.</summary>
            KeyUnRegistStart = 1098,
            /// <summary>Extension app: key issue (login window).</summary>
            ReleaseNoticestart = 1099,
            /// <summary>Extension app: key entry.</summary>
            KeyEntry_Start = 1100,
            /// <summary>Camera status display.</summary>
            OpenCamStatusDisp = 1101,
            /// <summary>Offline log analysis (recorder).</summary>
            LogAnalysisStartOffline_REC = 1102,
            /// <summary>Offline log analysis (camera).</summary>
            LogAnalysisStartOffline_CAM = 1103,

            #endregion

            #region Number catch (1104-1121)

            /// <summary>Number catch: open a new capture.</summary>
            NumberCatchOpenNewCapture = 1104,
            /// <summary>Number catch: start the capture.</summary>
            NumberCatchCapture = 1105,
            /// <summary>Number catch: stop the capture.</summary>
            NumberCatchStopCapture = 1106,
            /// <summary>Number catch: reset the capture.</summary>
            NumberCatchCaptureImageCancel = 1107,
            /// <summary>Number catch: open the confirm view.</summary>
            NumberCathcOpenConfirm = 1108,
            /// <summary>Number catch: open the browser.</summary>
            NumberCatcOpentBrowser = 1109,
            /// <summary>Number catch: analyse again.</summary>
            NumberCatchReanalyze = 1110,
            /// <summary>Number catch: open the result file.</summary>
            NumberCatchExportResult = 1111,
            /// <summary>Number catch: selected advice item changed.</summary>
            NumberCatchAdvSelected = 1112,
            /// <summary>Number catch: open the plate position confirmation.</summary>
            NumberCatchOpenPlatePosition = 1113,
            /// <summary>Number catch: judgement conditions changed.</summary>
            NumberCatchJudge = 1114,
            /// <summary>Number catch: reset the camera.</summary>
            NumberCatchCameraReset = 1115,
            /// <summary>Number catch: confirm with a snapshot.</summary>
            NumberCatchConfirmingSnapshot = 1116,
            /// <summary>Number catch: open the manual.</summary>
            NumberCatchShowManual = 1117,
            /// <summary>Kazool settings.</summary>
            OpenKazoolSetting = 1118,
            /// <summary>Number catch option: value check failed.</summary>
            NumberCatchDanger = 1120,
            /// <summary>Number catch option: project file read failed.</summary>
            NumberCatchCsvReadWarning = 1121,

            #endregion

            #region Extension pages (1122-1133)

            /// <summary>Extension page: scroll to install.</summary>
            ExtRowInstallActive = 1122,
            /// <summary>Extension page: scroll to key issue.</summary>
            ExtRowKeyIssueActive = 1123,
            /// <summary>Extension page: scroll to key entry.</summary>
            ExtRowKeyEntryActive = 1124,
            /// <summary>Extension page: scroll to uninstall.</summary>
            ExtRowKeyUninstallActive = 1125,
            /// <summary>Extension page: scroll to settings.</summary>
            ExtRowKeySettingActive = 1126,
            /// <summary>Edge container: start-use setting.</summary>
            IotEdgeContainer_ExtModuleSet = 1128,
            /// <summary>Edge container: install.</summary>
            IotEdgeContainer_ExtModuleInstall = 1129,
            /// <summary>Edge container: app specific setting.</summary>
            IotEdgeContainer_ExtModuleSpecificSetting = 1130,
            /// <summary>Edge container: setting.</summary>
            IotEdgeContainer_ExtModuleExtSoftwareSetting = 1131,
            /// <summary>Edge container: key entry.</summary>
            IotEdgeContainer_ExtModuleKeyEntry = 1132,
            /// <summary>Edge container: uninstall.</summary>
            IotEdgeContainer_ExtModuleUninstall = 1133,

            #endregion

            #region Wizards

            /// <summary>Rework wizard closed: back to the device list tab.</summary>
            ReWorkWizardClose = 1134,

            #endregion
        }

        #endregion
    }
}
