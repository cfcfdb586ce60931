using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    public partial class DevSettingData
    {
        #region 同一項目

        /// <summary>
        /// Names under which the program writes and reads one and the same item of a device record.
        /// DeviceProperty keeps one value per name (no aliases); a name is in a group only where the
        /// program writes the item under one name and reads it under another (evidence beside each
        /// group: "write → read", MainModel.X = TORVEZA/src/MainModel.X.cs). A value stored under one name
        /// of a group is stored under all of them. Not the same item: HTTPPort (the MAC-IP import's new port, an int,
        /// written and read only as HTTPPort), DG_GATEWAY_AFTER_CHANGE (its new gateway, as DGDataManagerOnvif's
        /// after-change column reads it) and DEVICE_IP (the certificate check's own record).
        /// </summary>
        private static readonly DeviceProperty[][] SameItemNames = new[]
        {
            // ID: SetDetectData (MainModel.DeviceDetect) writes ID → SetIPRangeDetectData (MainModel.DeviceRegistration) reads DeviceIndex;
            // ConnectDeviceProc (MainModel.ConnectDevice) writes Id on a rebuilt record → MakeTargetDeviceInfo (MainModel.ReworkAndTargetDevices) reads ID,
            // the camera settings' error icons (CameraSettingMainViewModelOnvif.IsErrDispClass) DevID, the ONVIF camera
            // settings' edit area (CameraSettingManagerOnvif.DevListDataToEditArea/MakeControlData) ProductName: the int its
            // list row carries, matched against each record and handed to the edit controls as the camera's key (DevID).
            new[] { DeviceProperty.ID, DeviceProperty.DeviceIndex, DeviceProperty.Id, DeviceProperty.DevID, DeviceProperty.ProductName },
            // IP address: SetDetectData writes IPAddress → MakeTargetDeviceInfo reads IP, FindDeviceData (MainModel.DeviceData)
            // IP_ADDRESS, LoadCameraList (MainModel.CameraListRead) IPAddr, UpdateDevListAndCamBase (CameraSettingMainViewModelOnvif)
            // IpAddress, CamSettingCanExecute (MainController.SettingAndFileJobs) ip_address, ReflectIPSetting (MainModel.IpAssign) SET_IPADDR;
            // IPRangeSearchModel writes IP_ADDRESS → SetIPRangeDetectData (MainModel.DeviceRegistration) reads IpAddr; ManualAddDevice
            // (MainModel.DeviceRegistration) writes IpAddr, ConnectDeviceProc DeviceIpAddress, OnvifDeviceCtrl.MakeDevSettingData IP_ADDR (the
            // service URI host, as SetDetectOnvifData writes IPAddress) → MakeTargetDeviceInfo reads IP; ReflectIPSetting
            // flags SET_IPADDR → IPAddrSettingModel.IsTargetDataIPSend reads the flag of InfoIP.
            new[] { DeviceProperty.IPAddress, DeviceProperty.IP, DeviceProperty.IP_ADDRESS, DeviceProperty.IpAddr, DeviceProperty.IPAddr,
                    DeviceProperty.IP_ADDR, DeviceProperty.IpAddress, DeviceProperty.DeviceIpAddress, DeviceProperty.ip_address,
                    DeviceProperty.SET_IPADDR, DeviceProperty.InfoIP },
            // Model: SetDetectData writes ModelName → MakeTargetDeviceInfo reads MODEL_NAME, SetKazoolTargetDataToTmp
            // (MainModel.KazoolAndExtSoftManagement) MODELNAME; IPRangeSearchModel writes MODEL_NAME → ConnectDeviceProc reads ModelName.
            // The extension pages' edit area of the selected camera (GetItemData_ExtSoftDevData, MainModel.CertInstallAndExtAppList) reads Model.
            new[] { DeviceProperty.ModelName, DeviceProperty.MODEL_NAME, DeviceProperty.MODELNAME,
                    DeviceProperty.Model },
            // MAC: SetDetectData writes MacAddress → MakeTargetDeviceInfo reads MAC, FindDeviceData MAC_ADDRESS,
            // SetKazoolTargetDataToTmp ETH_MAC_ADDRESS, the list's MAC column (DGDataManagerCGI) MAC_ADDR;
            // IPRangeSearchModel writes MAC_ADDRESS → SetIPRangeDetectData reads MacAddr.
            new[] { DeviceProperty.MacAddress, DeviceProperty.MAC, DeviceProperty.MAC_ADDRESS, DeviceProperty.MacAddr, DeviceProperty.MAC_ADDR,
                    DeviceProperty.ETH_MAC_ADDRESS },
            // HTTP port: SetDetectData writes HttpPort → MakeTargetDeviceInfo reads HTTP, ReMakeIPDupliData (MainModel.DeviceData)
            // HTTP_PORT_1, IPAddrAutoSetModel.ApplyAutoIpAddress HttpPortNo, ReflectIPSetting SET_HTTP_PORT;
            // IPRangeSearchModel writes HTTP_PORT → MakeTargetDeviceInfo reads HTTP. LoadCameraList (MainModel.CameraListRead) stores the
            // file's port (SaveCameraList's 13) and reads PortNum for _ipDuplicateMgr.AddIpAndPortData with the IP, as
            // ReMakeIPDupliData reads HTTP_PORT_1.
            new[] { DeviceProperty.HttpPort, DeviceProperty.HTTP, DeviceProperty.HTTP_PORT, DeviceProperty.HTTP_PORT_1, DeviceProperty.HttpPortNo,
                    DeviceProperty.SET_HTTP_PORT, DeviceProperty.PortNum },
            // Login: SetItemData_DetectResultView (MainModel.SnapshotsAndDeviceAdd) writes BasicUser/BasicPass, ManualAddDevice
            // SettingUserId/SettingPassword, SetDetectData UserName/Password → MakeTargetDeviceInfo reads USERNAME/PASSWORD.
            new[] { DeviceProperty.UserName, DeviceProperty.USERNAME, DeviceProperty.BasicUser, DeviceProperty.SettingUserId },
            new[] { DeviceProperty.Password, DeviceProperty.PASSWORD, DeviceProperty.BasicPass, DeviceProperty.SettingPassword },
            // Flag 2: SetDetectData (MainModel.DeviceDetect) writes 2 for a new device, ManualAddDevice (MainModel.DeviceRegistration) SupportFlg →
            // SaveCameraList (MainModel.CameraListSave) casts 2 to bool.
            new[] { DeviceProperty.IsSend, DeviceProperty.SupportFlg },
            // Version: SetDetectData writes Version, IPRangeSearchModel FIRMWARE, ConnectDeviceProc Firmware →
            // MakeTargetDeviceInfo reads VERSION; FirmUpComplete (MainModel.FirmwareUpdate) writes the new version as
            // BeforeUpgradeFirmVer → the new-firmware notice and download list (MakeFirmDownloadDevList) read it.
            new[] { DeviceProperty.Version, DeviceProperty.VERSION, DeviceProperty.FIRMWARE, DeviceProperty.Firmware,
                    DeviceProperty.BeforeUpgradeFirmVer },
            // Serial: SetDetectData writes SerialNo, IPRangeSearchModel SERIAL_NO → MakeTargetDeviceInfo reads SERIAL_NUMBER.
            new[] { DeviceProperty.SerialNo, DeviceProperty.SERIAL_NUMBER, DeviceProperty.SERIAL_NO },
            // Camera title: SetDetectData writes CamTitle → the list's title column (DGDataManagerCGI) reads CAM_TITLE.
            // The extension pages' edit area (GetItemData_ExtSoftDevData) reads Title. Get-data's and the IP-range
            // search's setdata conversion write the camera's display_name as DISPLAY_NAME, which the CGI send and the
            // ONVIF send (the name scope, which ONVIF detection reads back as the title) read. The IP-range search's ONVIF
            // branch (IPRangeSearchModel.VerifyOnvifDevice) writes that name scope (ProbeMatchInfo.Name, which SetDetectOnvifData
            // compares with the title) as MODEL.
            new[] { DeviceProperty.CamTitle, DeviceProperty.CAM_TITLE,
                    DeviceProperty.Title, DeviceProperty.DISPLAY_NAME, DeviceProperty.MODEL },
            // Function bits: SetDetectData and ConnectDeviceProc write FunctionBits (the device's TargetDeviceInfo.FunctionBits)
            // → MakeTargetDeviceInfo reads FUNCTION_BITes into TargetDeviceInfo.FunctionBits.
            new[] { DeviceProperty.FunctionBits, DeviceProperty.FUNCTION_BITes },
            // ONVIF access URI: IPRangeSearchModel.VerifyOnvifDevice writes it as SCHEME (GetONVIFAccessURI(), which
            // SetDetectOnvifData writes as ONVIF_SERVICE_URI) → MakeTargetDeviceInfo reads ONVIF_SERVICE_URI.
            new[] { DeviceProperty.ONVIF_SERVICE_URI, DeviceProperty.SCHEME },
            // The list's check box: ReflectDevListStatus (MainModel.DeviceData) writes CHECKED → MakeTargetDeviceList (MainModel.ReworkAndTargetDevices)
            // reads LBFLAG, SetIPSetTargetDataToTmp (MainModel.IpAssign) DEV_CHECK, MakeAdminInitialSetDevList (MainModel.MacIpAndAdminInitialSet)
            // CheckBox, ReadSetCGIList (MainModel.RecorderEditorAndCgiList) GlobalLoad, SetKazoolTargetDataToTmp CheckDg, the camera settings' list
            // (DGDataManagerOnvif's select column; its ReflectDevListStatus writes it back) IsSelect; ReflectIPSetting writes
            // DEV_CHECK → IPAddrSettingModel.IsTargetDataIPSend reads IsChecked.
            // The extension page's list (SetExtensionSoftwareTargetDataToTmp, MainModel.CertInstallAndExtAppList) reads CameraState, a bool that a
            // given id list bypasses, as SetKazoolTargetDataToTmp's list bypasses CheckDg and SetIPSetTargetDataToTmp's DEV_CHECK.
            new[] { DeviceProperty.CHECKED, DeviceProperty.LBFLAG, DeviceProperty.DEV_CHECK, DeviceProperty.IsChecked, DeviceProperty.CheckBox, DeviceProperty.GlobalLoad,
                    DeviceProperty.CameraState,
                    DeviceProperty.CheckDg, DeviceProperty.IsSelect },
            // Network of the IP setting: GetIpAddressInfo (MainModel.DeviceRegistration) writes SubnetMask/DefaultGateway → ReflectIPSetting
            // reads SET_SUBNET/SET_GATEWAY, IPAddrAutoSetModel.ApplyAutoIpAddress and the list's gateway column
            // (DGDataManagerCGI) Gateway; ReflectIPSetting flags SET_SUBNET/SET_GATEWAY/SET_IP_MODE, ApplyAutoIpAddress
            // Gateway/ChkNetwork → IsTargetDataIPSend reads the flags of InfoSubnet/InfoGateway/InfoDHCP.
            new[] { DeviceProperty.SubnetMask, DeviceProperty.SET_SUBNET, DeviceProperty.InfoSubnet },
            new[] { DeviceProperty.DefaultGateway, DeviceProperty.SET_GATEWAY, DeviceProperty.InfoGateway, DeviceProperty.Gateway },
            // Connect mode (0 fixed address, 1 DHCP): get-data's setdata conversion writes ChkNetwork (the setdata key
            // dhcp) → ReflectIPSetting reads SET_IP_MODE (0 Manual), ApplyAutoIpAddress ChkNetwork (0 = DHCP flags
            // off, as SET_IP_MODE 0), MacIpCheckError (MainModel.MacIpAndAdminInitialSet) NWConnectMode (Manual = 0); ReflectMacIpSetting
            // fills the connect-mode column from NWConnectMode's words, ReflectIPSetting reads it with SET_IP_MODE's.
            new[] { DeviceProperty.SET_IP_MODE, DeviceProperty.InfoDHCP, DeviceProperty.ChkNetwork, DeviceProperty.NWConnectMode },
            // Login state (1 OK, 2 refused): GetProgressMessage (MainModel.ProgressMessages) writes CERTIFICATION_STATUS from the
            // device's answer to get-data, IpSendCompletedWork (MainModel.IpAssign) AUTH_STATE (2 認証不可, 1 認証OKに戻す) →
            // SetIPSetTargetDataToTmp (MainModel.IpAssign) reads DEV_AUTH_STATE (1 認証完了).
            new[] { DeviceProperty.CERTIFICATION_STATUS, DeviceProperty.AUTH_STATE, DeviceProperty.DEV_AUTH_STATE },
            // Last error: GetProgressMessage (MainModel.ProgressMessages) writes DETAIL_ERROR_ID/DETAIL_ERROR_MESSAGE → SetDevDataState
            // (MainModel.DeviceRegistration) reads ErrorDetailNo (the word id) and ErrorDetailNoBefore (the text); after a camera settings send
            // (0, or 11150025/11150026 when the image could not be read) SendCameraCGIDiffCheck (MainModel.LprResultAndCameraSetting) reads
            // EXISTS_WARNING_DIFFERENCES_SETTINGS (diff-checks only those), the error icons (IsErrDispClass) DiffErrorWordID.
            new[] { DeviceProperty.ErrorDetailNo, DeviceProperty.DETAIL_ERROR_ID, DeviceProperty.EXISTS_WARNING_DIFFERENCES_SETTINGS,
                    DeviceProperty.DiffErrorWordID },
            new[] { DeviceProperty.ErrorDetailNoBefore, DeviceProperty.DETAIL_ERROR_MESSAGE },
            // Extension apps: SetExtAppDataToDevSetting (MainModel.ExtAppDeviceInfo) writes EXTENSION_APP_INFO_LIST →
            // SetKazoolTargetDataToTmp reads EXTAPP, GetExtSet_IProConfiglStartUpClass (MainModel.NumberCatchConfirmView)
            // ExtAppInfoList, GetIntstallIdAndIotMode (MainModel.ExtSoftViews; plate capture) and LprResultModel CH0_EXT_APP_INFO_BASICS,
            // or CH0_EXT_APP_INFO_BASICS_SP_ENV_ON when the camera's edge container is on (the same app list of the device),
            // ExtEdgeContainer_ExtModuleExtSoftwareSetting (MainController.ExtEdgeContainer) ExtPageDispFlg; the extension refresh
            // (DeviceCtrl.ThreadExtensionApiInfo) writes EXTENSION_APP_INFO_LIST.
            // The extension pages' edit area (GetItemData_ExtSoftDevData) reads the list (ExtensionAppInfo[]) as AppLicenseInfo.
            new[] { DeviceProperty.EXTENSION_APP_INFO_LIST, DeviceProperty.EXTAPP, DeviceProperty.ExtAppInfoList,
                    DeviceProperty.AppLicenseInfo,
                    DeviceProperty.CH0_EXT_APP_INFO_BASICS, DeviceProperty.CH0_EXT_APP_INFO_BASICS_SP_ENV_ON, DeviceProperty.ExtPageDispFlg },
            // The device's app list as read: the extension refresh (DeviceCtrl.RefreshAppList) writes EXTENSION_APP_INFO →
            // the AI on-site page's one-camera start (SetAiOnsiteStartParameter, MainController.DeviceDetect) reads ExtInfo.
            new[] { DeviceProperty.EXTENSION_APP_INFO, DeviceProperty.ExtInfo },
            // Recorder PC port: GetIpAddressInfo (MainModel.DeviceRegistration) writes the recorder's IpAddr_Rec_Pc/SubnetIpAddr_Rec_Pc as
            // IpAddrRecPc/SubnetMaskRecPc, and the new-device path 0.0.0.0 for NX recorders and decoders → LoadCameraList reads
            // PcPortIPAddr/PcPortSubnetMask, required for those same models (SaveCameraList's 10/11, labels IP address /
            // subnet mask (PC port)).
            new[] { DeviceProperty.PcPortIPAddr, DeviceProperty.IpAddrRecPc },
            new[] { DeviceProperty.PcPortSubnetMask, DeviceProperty.SubnetMaskRecPc },
            // List state: SetDevDataState (MainModel.DeviceRegistration) writes State → the ONVIF camera settings' error table
            // (DGDataManagerOnvif.PackDataTable) reads DG_STATE, its list's state column DG_STATE into the "State" column
            // that the device list (DGDataManagerCGI) fills from State.
            new[] { DeviceProperty.State, DeviceProperty.DG_STATE },
            // ONVIF video, audio and NTP use: get-data (OnvifDeviceCtrl.MakeDevSettingData) stores the dropdown positions
            // under JPEG_*, H264_*, H264_AUDIO_* and NTP_SERVER_* → the ONVIF send (ThreadOnvifSend) reads them there, while
            // OnvifDeviceDictionary.ModifyPropertyDataType types and ModifyItemwordCtrl labels the item under the other name,
            // by which the camera settings' Start (CheckChangeItem) finds an edit. ComboToValue/ValueToCombo take each pair
            // alike (JPEG = OP_, H.264 = ST_, audio = RC_RECORD_, in their case order; RC_RECORD_FRAMERATE's 1..10 is the JPEG
            // quality get-data clamps to 1..10); TM_TYPE's Manual 0 / NTP 1 is NTP_SERVER_USE's, TM_METHOD's DHCP 0 /
            // manual 1 NTP_SERVER_DHCP_OR_MANUAL's.
            new[] { DeviceProperty.JPEG_IMAGE_SIZE_NUM, DeviceProperty.OP_RESOLUTION },
            new[] { DeviceProperty.JPEG_FRAME_RATE_NUM, DeviceProperty.OP_FRAMEREATE },
            new[] { DeviceProperty.JPEG_QUALITY, DeviceProperty.RC_RECORD_FRAMERATE },
            new[] { DeviceProperty.H264_IMAGE_SIZE_NUM, DeviceProperty.ST_RESOLUTION },
            new[] { DeviceProperty.H264_BITRATE, DeviceProperty.ST_MPEG4_BITRATE },
            new[] { DeviceProperty.H264_FRAME_RATE_NUM, DeviceProperty.ST_MPEG4_FRAMERATE },
            new[] { DeviceProperty.H264_CODEC_NUM, DeviceProperty.ST_MODE },
            new[] { DeviceProperty.H264_AUDIO_BITRATE_NUM, DeviceProperty.RC_RECORD_BITRATE },
            new[] { DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM, DeviceProperty.RC_RECORD_AUDIOCODEC },
            new[] { DeviceProperty.NTP_SERVER_USE, DeviceProperty.TM_TYPE },
            new[] { DeviceProperty.NTP_SERVER_DHCP_OR_MANUAL, DeviceProperty.TM_METHOD },
        }.Concat(UserAccountItems()).ToArray();

        /// <summary>
        /// User accounts: the camera-settings page (CameraSettingManagerCGI, menu UserAuth) writes and reads them as AE_METHOD,
        /// AE_WIDTH, AE_DISTANCE/AE_HEIGHT/AE_POSITION and _1.._17, labelled 11260001, 11260002, 11260003+n, 11260021+n,
        /// 11260039+n → the device-list file's label switch (DGDataManagerCGI.DevPropWords) gives those words, in that order, to
        /// SaveCameraList's 212..267, which LoadCameraList reads as UserAuth, User01Name/User01Password/User01Level …
        /// User18Level.
        /// </summary>
        private static IEnumerable<DeviceProperty[]> UserAccountItems()
        {
            yield return new[] { DeviceProperty.UserAuth, DeviceProperty.AE_METHOD };
            yield return new[] { DeviceProperty.UserAuthMode, DeviceProperty.AE_WIDTH };
            string[][] parts = { new[] { "Name", "AE_DISTANCE" }, new[] { "Password", "AE_HEIGHT" }, new[] { "Level", "AE_POSITION" } };
            for (int n = 0; n < 18; n++)
            {
                foreach (string[] part in parts)
                {
                    yield return new[] { (DeviceProperty)Enum.Parse(typeof(DeviceProperty), string.Format("User{0:00}{1}", n + 1, part[0])),
                                         (DeviceProperty)Enum.Parse(typeof(DeviceProperty), n == 0 ? part[1] : part[1] + "_" + n) };
                }
            }
        }

        /// <summary>For each name of a group, the slots of every name of the group (its own first).</summary>
        private static readonly Dictionary<int, int[]> SameItemSlots = SameItemNames
            .SelectMany(group => group.Select(name => new { Name = (int)name, Group = group.Select(g => (int)g).ToArray() }))
            .ToDictionary(e => e.Name, e => new[] { e.Name }.Concat(e.Group.Where(g => g != e.Name)).ToArray());

        /// <summary>
        /// The slots that hold the item of a property: its own and those of its other names.
        /// </summary>
        private static int[] ItemSlots(int index)
        {
            int[] slots;
            return SameItemSlots.TryGetValue(index, out slots) ? slots : new[] { index };
        }

        /// <summary>
        /// A value of the item held under another of its names (written straight into
        /// PropertyValue), or null.
        /// </summary>
        private object SameItemValue(int index)
        {
            int[] slots;
            if (!SameItemSlots.TryGetValue(index, out slots))
            {
                return null;
            }
            return slots.Select(s => _propertyValue[s]).FirstOrDefault(v => v != null);
        }

        #endregion
    }
}
