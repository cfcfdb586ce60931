namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    public partial class DevSettingData
    {
        #region 設定項目

        /// <summary>
        /// Per-channel setting items (channels 2 and up of a multi-channel device). Values are read
        /// from the DB words ("DevicePropertyCh::Name"); a name that also exists in DeviceProperty
        /// is the per-channel form of that property.
        /// </summary>
        public enum DevicePropertyCh
        {
            /// <summary>No per-channel form (result of DevicePropertyChChange).</summary>
            Invalid = -1,
            /// <summary>Placeholder for "no property"; nothing is stored under it.</summary>
            None = -2,
            /// <summary>Channel selected / sent (bool, the per-channel column 2).</summary>
            IsSelect = 0,
            AppInfoARLM = 1,
            CGIAplInfo = 2,
            CH0_EXT_APP_INFO_BASICS = 3,
            CH_EXTAPP = 4,
            DepthStreamTypeCh = 5,
            DispOne = 6,
            ExtAppInfoList = 7,
            ExtensionApplicationInformation = 8,
            IrStreamTypeCh = 9,
            MulticastAddrAuto1_3chModel = 10,
            MulticastAddrAuto2_3chModel = 11,
            RecConnect = 12,
            /// <summary>Per-channel camera extension apps (ExtensionAppInfo[]), fixed at 43.</summary>
            EXTENSION_APP_INFO_LIST = 43,
        }

        /// <summary>
        /// Summer-time (date and time) items of the words table.
        /// </summary>
        public enum DateTimeProperty
        {
            DateTime_Month,
            DateTime_Week,
            DateTime_Weekday,
            DateTime_Hour,
            DateTime_Ampm,
            Month,
            Week,
            Weekday,
            Hour,
            AmPm,
        }

        /// <summary>
        /// Image capture modes stored in DeviceProperty.CAMERA.
        /// </summary>
        public enum CameraValue
        {
            D_4K16_9,
            D_4K16_9_E,
            D_4K4_3,
            D_5M16_9,
            D_5M4_3,
            D_8M16_9,
            D_8M4_3,
            FU_16_9,
            FU_4_3,
            HD,
            HD_E,
            O_16_9,
            O_16_9_E,
            O_4_3,
            SXGA,
            UXGA,
            WUXGA,
            WUXGA_E,
            WXGA,
            XGA,
        }

        /// <summary>
        /// Input type of a setting item (the DB itemtype held in PropertyDataType).
        /// </summary>
        public enum DevicePropertyInputType
        {
            /// <summary>List item: the value is an int mapped to display text by the words table.</summary>
            COMBO_BOX = 0,
            TEXT_BOX = 1,
            TEXT_BOX_PASSWORD = 2,
            DATE_TIME = 3,
            SUMMER_TIME = 4,
        }

        #endregion

        #region 機器状態

        /// <summary>
        /// DeviceError values set by the setting and diff checks.
        /// </summary>
        public enum DeviceErrorValue
        {
            ERROR_TYPE_NONE = 0,
            /// <summary>Update (set value) error; shown as "get error (N/A)" while no diff is known.</summary>
            ERROR_TYPE_SET_VALUE = 4,
            /// <summary>The normalised setting data could not be read.</summary>
            ERROR_TYPE_NOT_FOUND = 5,
            ERROR_TYPE_ANOTHER = 6,
        }

        /// <summary>
        /// DeviceError values set by the device list.
        /// </summary>
        public enum DeviceErr
        {
            NONE = 0,
            IP_ADDR_DUPLI_ERR = 1,
            MODEL_ERR = 3,
        }

        /// <summary>
        /// DeviceError value of an IP address overlap.
        /// </summary>
        public enum DeviceErrorState
        {
            IPDuplication = 1,
        }

        /// <summary>
        /// DeviceError value of an ID overlap.
        /// </summary>
        public enum eDeviceError
        {
            IDDuplication = 2,
        }

        /// <summary>
        /// Machine state shown in the device list.
        /// </summary>
        public enum DisplayMachineState
        {
            Set = 0,
            Error = 1,
        }

        /// <summary>
        /// UserAuthState values: 0 ONVIF device, 1 (Skip) no administrator yet: the administrator initial setup
        /// sends one without asking the device first, 2 (STATE_ERROR) login refused, or the setup refused because
        /// an administrator exists, 3 (Success) an administrator is registered: the setup asks the device first,
        /// 4 added by hand, not to be modified (ConstSetCommon.UserAuthState names 2-4). Detection takes the BOOTP
        /// answer's Skip or Success; a camera or recorder read from a device-list file and one whose administrator
        /// was just registered are in state Success; the administrator initial setup takes Success and Skip devices.
        /// </summary>
        public enum eUserAuthState
        {
            Skip = 1,
            Success = 3,
        }

        /// <summary>
        /// UserAuthState error value.
        /// </summary>
        public enum UserAuthStateValue
        {
            STATE_ERROR = 2,
        }

        #endregion

        #region 設定値

        /// <summary>
        /// Network setting mode (DeviceProperty.NWConnectMode).
        /// </summary>
        public enum eNWSettingMode
        {
            Manual = 0,
            MacIp = 1,
        }

        /// <summary>
        /// Connect mode of a device's address (DeviceProperty.SET_IP_MODE, the item ChkNetwork that get-data reads):
        /// the values of its words in the DB, which the IP-setting grid shows and ReflectIPSetting reads back.
        /// </summary>
        public enum eIpConnectMode
        {
            Static = 0,
            Dhcp = 1,
        }

        /// <summary>
        /// DeviceProperty.NET_CAM_US_DEVICE values.
        /// </summary>
        public enum NetCamus
        {
            DISABLED = 0,
        }

        /// <summary>
        /// Authentication use of an ONVIF user (Onvif_USE_AUTH_n).
        /// </summary>
        public enum PassAuthMode
        {
            AUTHMODE_ENABLE_SET_PASS = 1,
        }

        /// <summary>
        /// Bitrate control mode.
        /// </summary>
        public enum BitrateMode
        {
            Fixed = 0,
        }

        /// <summary>
        /// Edge container mode (IotExtContainerMode; -1 means no edge container).
        /// </summary>
        public enum eIotExtContainerMode
        {
            Common = 0,
            Individual = 1,
        }

        /// <summary>
        /// IoT extension status (IotExtStatus; an unknown status reads as 2).
        /// </summary>
        public enum eIotExtStatus
        {
            Stop = 0,
            Run = 1,
            Unknown = 2,
        }

        #endregion
    }
}
