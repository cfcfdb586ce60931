/*
 * Builds the data behind a camera settings screen and checks port and multicast address input.
 * MakeIDList turns a MenuTreeEvent page number into property IDs, which MakeDeviceTable hands with
 * the master device dictionary to DGDataManager before appending the dictionary itself. For a
 * selected row, DevListDataToEditArea splits the packed kind and channel, finds the master entry
 * and maps each page property to a header word ID; MakeControlData then builds one
 * SettingInputCtrl per property from the input type the device data reports. The Ch1 channel reads
 * device-wide ranges and values, other channels per-channel ones, and port checks run as
 * ValidatedValue handlers using messages loaded at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System.Windows;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Lorvolin.Bus.AdminConsole.AcForms.DeviceInfo;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Builds the input controls for the camera settings pages and checks the values users enter
    /// for ports and multicast addresses.
    /// </summary>
    public class CameraSettingManagerOnvif
    {
        /// <summary>
        /// Construction is the only place in this class that assigns _wordModel, so an instance has
        /// its messages loaded before MakeControlData can attach MultiUnicastPortCheck,
        /// NoticePortCheck or NtpPortCheck as handlers. Callers that invoke those public checks
        /// directly rely on the same setup, because each check reads the two message properties
        /// whenever it rejects a value.
        /// </summary>
        public CameraSettingManagerOnvif()
        {
            // The error wording is loaded once here, so the messages keep the language that was
            // active when this instance was created.
            _wordModel = new WordModel_CameraSettingManager();

            //文言セット
            _wordModel.SetWord();
        }

        #region メインメニューEnum

        /// <summary>
        /// メニューツリーで選択したメニューイベント
        /// </summary>
        public enum MenuTreeEvent
        {
            /// <summary> 基本 </summary>
            BaseSelected,

            /// <summary> SDメモリ </summary>
            SdMemory,

            /// <summary> 記録モード </summary>
            RecMode,

            /// <summary> JPEG </summary>
            JpegSelected,

            /// <summary> StreamⅠ </summary>
            Stream1,

            /// <summary> StreamⅡ </summary>
            Stream2,

            /// <summary> StreamⅢ </summary>
            Stream3,

            /// <summary> StreamⅣ </summary>
            Stream4,

            /// <summary> Stream共通の画質バランス </summary>
            ImgQual,

            /// <summary> 音声入力・音量 </summary>
            AudioInput,

            /// <summary> 音声出力 </summary>
            AudioOutput,

            /// <summary> モーション検知 </summary>
            MotionDtct,

            /// <summary> 自前のアラーム </summary>
            OwnAlarm,

            /// <summary> ユーザ認証 </summary>
            UserAuth,

            /// <summary> ネットワーク </summary>
            NetWork,

            /// <summary> QoS </summary>
            Qos,

            /// <summary> NTP </summary>
            Ntp,
        }

        #endregion メインメニューEnum

        #region メインメニュー表示用

        /// <summary>
        /// Shared by the three port checks, which read its two properties only when they reject
        /// input; an accepted value leaves errMsg empty and never touches this object. The nested
        /// class also exposes public setters, so text assigned from elsewhere replaces what SetWord
        /// loaded.
        /// </summary>
        private WordModel_CameraSettingManager _wordModel;

        /// <summary>
        /// Holds the error messages that the port checks return through errMsg.
        /// </summary>
        public class WordModel_CameraSettingManager
        {
            /// <summary> ポート番号範囲チェックエラーメッセージ取得 </summary>
            public string ErrMes_FormatErr { get; set; }

            /// <summary> ポート番号予約チェックエラーメッセージ取得 </summary>
            public string ErrMes_ReservePort { get; set; }

            /// <summary> 文言セット </summary>
            public void SetWord()
            {
                // GetWord receives the ERR_FORMAT word number as an int. The resulting text is
                // reused for three different rejections in the port checks: a value outside the
                // allowed range, an odd RTP port, and text that Convert.ToInt32 cannot turn into
                // an int, so the user sees one message for all three.
                ErrMes_FormatErr = SharedInstance.Wording.GetWord((int)WordNo.ERR_FORMAT);

                // This text is shown only when a port passes every earlier test and then matches a
                // reserved list. Because the range test runs first, a value such as 70000 gets the
                // format message even if a reserved list happened to contain it.
                ErrMes_ReservePort = SharedInstance.Wording.GetWord((int)WordNo.ERR_RESERVE_PORT);
            }
        }
        #endregion メインメニュー表示用

        /// <summary>
        /// ItemWordCtrlの作成
        /// </summary>
        public void MakeDeviceTable(int eventId,
            List<ViewItemData> itemDataList,
            Dictionary<int, DevSettingData> camMasterData,
            ItemWordCtrl objItemWordCtrl,
            bool getErrItem = false)
        {
            // The shared identity fields always come first in the list, followed by the fields of
            // the selected page.
            List<int> idList = MakeIDList(eventId);

            //ItemData作成
            DGDataManager manager = new DGDataManager(true);
            // The flag is set before MakeDgData_CamSetting runs, so that call builds its items
            // with multi mode on; the constructor argument true is a separate value passed to
            // DGDataManager.
            manager.IsMultiMode = true;
            // itemDataList is passed by reference, so the items this call adds land in the same
            // list that then receives the master-data entry. getErrItem is forwarded unchanged and
            // is false unless the caller asks otherwise; idList carries the property IDs chosen
            // for the page.
            manager.MakeDgData_CamSetting(objItemWordCtrl, idList, camMasterData, ref itemDataList, getErrItem);

            // The full master dictionary is appended as the last item, after all the per-item
            // data, so readers of the list can reach every device's settings alongside the page
            // items.
            ViewItemData data = new ViewItemData();
            data.ItemID = (int)eCtrlType.DeviceSettingData;
            // Value holds a reference to the caller's dictionary, not a copy, so code that later
            // takes this item from the list reaches the same DevSettingData objects that
            // camMasterData holds.
            data.Value = camMasterData;
            itemDataList.Add(data);
        }


        /// <summary>
        /// Returns the property IDs shown for a page. Event IDs that have no case here, such as
        /// SdMemory and Ntp, still get the row's device ID and select flag and the six common
        /// identity fields and nothing more. Base, JPEG, Stream1 and audio input also list the items that get-data
        /// fills and OnvifDeviceCtrl.ThreadOnvifSend sends, under the names OnvifDeviceDictionary types and labels
        /// (the edit area, DevListDataToEditArea, offers the same items).
        /// </summary>
        public List<int> MakeIDList(int eventId)
        {
            // A fresh list is created on every call, so callers may sort, extend or keep the
            // result without affecting any later page request.
            List<int> idList = new List<int>();
            // 行の機器ID（先頭列）と選択（ReflectDevListStatus が読む）
            idList.Add((int)DevSettingData.DeviceProperty.DevID);
            idList.Add((int)DevSettingData.DeviceProperty.IsSelect);
            // After DevID and IsSelect come the same six identity IDs for every page, so the first
            // eight entries never depend on eventId and a page's own IDs always start at index 8.
            idList.Add((int)DevSettingData.DeviceProperty.ProductName);
            idList.Add((int)DevSettingData.DeviceProperty.IpAddress);
            idList.Add((int)DevSettingData.DeviceProperty.PortNumber);
            idList.Add((int)DevSettingData.DeviceProperty.HttpsPortNumber);
            idList.Add((int)DevSettingData.DeviceProperty.ModelName);
            idList.Add((int)DevSettingData.DeviceProperty.SoftwareVersion);
            // MenuTreeEvent members carry the implicit values 0 to 16 in declaration order, and
            // each case compares eventId against those casts, so reordering or inserting enum
            // members changes which page an existing number selects. Any eventId outside the
            // listed cases, including negative or larger values, falls through with no extra IDs.
            switch (eventId)
            {
                #region メインメニュー表示用

                // The Base page adds eight IDs, four clock readings followed by display name, TM
                // type, TM method and NTP server address, giving a list of 16.
                case (int)MenuTreeEvent.BaseSelected:// 基本
                    idList.Add((int)DevSettingData.DeviceProperty.RealTimeClock);
                    idList.Add((int)DevSettingData.DeviceProperty.ReferenceTimeClock);
                    idList.Add((int)DevSettingData.DeviceProperty.ClockOffsetError);
                    idList.Add((int)DevSettingData.DeviceProperty.ReferenceTimeRms);
                    idList.Add((int)DevSettingData.DeviceProperty.DISPLAY_NAME);
                    idList.Add((int)DevSettingData.DeviceProperty.TM_TYPE);
                    idList.Add((int)DevSettingData.DeviceProperty.TM_METHOD);
                    idList.Add((int)DevSettingData.DeviceProperty.NTPSERVER_ADDR);
                    break;

                // Three IDs follow for the record mode page, for a total of 11; the RecMode case
                // of DevListDataToEditArea keys the same three properties.
                case (int)MenuTreeEvent.RecMode:// 記録モード
                    idList.Add((int)DevSettingData.DeviceProperty.SdMemory);
                    idList.Add((int)DevSettingData.DeviceProperty.SdMemoryRecordProhibited);
                    idList.Add((int)DevSettingData.DeviceProperty.NetworkSmtpAuthentication);
                    break;

                // Six IDs follow for the JPEG page, for a total of 14, and the edit area for this
                // page keys the same six properties in the same order.
                case (int)MenuTreeEvent.JpegSelected:// JPEG
                    idList.Add((int)DevSettingData.DeviceProperty.RecordingMode);
                    idList.Add((int)DevSettingData.DeviceProperty.PreAlarmTime);
                    idList.Add((int)DevSettingData.DeviceProperty.PostAlarmTime);
                    idList.Add((int)DevSettingData.DeviceProperty.OP_RESOLUTION);
                    idList.Add((int)DevSettingData.DeviceProperty.OP_FRAMEREATE);
                    idList.Add((int)DevSettingData.DeviceProperty.RC_RECORD_FRAMERATE);
                    break;

                // Stream 1 adds nine IDs, for 17 in total. Unlike Streams 2 to 4 it lists no
                // codec, profile, session, RTP port, multicast address or TTL entries, so those
                // Stream 1 properties do not appear as grid columns on this page.
                case (int)MenuTreeEvent.Stream1:// Stream1
                    idList.Add((int)DevSettingData.DeviceProperty.Stream1EncoderName);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream1CameraImageSizeVertical);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream1QualityFrameRate);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream1BitrateWithRateControlMode);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream1GovLength);
                    idList.Add((int)DevSettingData.DeviceProperty.ST_RESOLUTION);
                    idList.Add((int)DevSettingData.DeviceProperty.ST_MPEG4_BITRATE);
                    idList.Add((int)DevSettingData.DeviceProperty.ST_MPEG4_FRAMERATE);
                    idList.Add((int)DevSettingData.DeviceProperty.ST_MODE);
                    break;

                // Streams 2, 3 and 4 each add the same 17 properties in the same order, for 25 in
                // total: encoder and codec, image size, quality and rate, encoding interval and
                // GovLength, the two profiles, session timeout, then the RTP ports, multicast
                // address and TTL. Keeping the three cases parallel keeps the columns in the same
                // positions whichever stream is shown.
                case (int)MenuTreeEvent.Stream2:// Stream2
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2EncoderName);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2VideoCodec);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2CameraImageSizeHorizontal);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2CameraImageSizeVertical);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2Quality);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2QualityFrameRate);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2BitrateWithRateControlMode);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2EncodingInterval);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2GovLength);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2H264Profile);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2H265Profile);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2SessionTimeout);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2DataUnicastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2DataMultiCastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2DataRtpMultiCastIpAddress);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2AudioMultiCastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream2MultiCastTtl);
                    break;

                // A property added for one stream needs a matching entry here, in the other two
                // stream cases, and in the same stream's case of DevListDataToEditArea if it
                // should also get an edit control.
                case (int)MenuTreeEvent.Stream3:// Stream3
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3EncoderName);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3VideoCodec);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3CameraImageSizeHorizontal);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3CameraImageSizeVertical);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3Quality);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3QualityFrameRate);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3BitrateWithRateControlMode);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3EncodingInterval);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3GovLength);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3H264Profile);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3H265Profile);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3SessionTimeout);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3DataUnicastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3DataMultiCastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3DataRtpMultiCastIpAddress);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3AudioMultiCastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream3MultiCastTtl);
                    break;

                // Same layout as Streams 2 and 3, using the Stream4 property IDs.
                case (int)MenuTreeEvent.Stream4:// Stream4
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4EncoderName);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4VideoCodec);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4CameraImageSizeHorizontal);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4CameraImageSizeVertical);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4Quality);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4QualityFrameRate);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4BitrateWithRateControlMode);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4EncodingInterval);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4GovLength);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4H264Profile);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4H265Profile);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4SessionTimeout);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4DataUnicastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4DataMultiCastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4DataRtpMultiCastIpAddress);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4AudioMultiCastRtpPort);
                    idList.Add((int)DevSettingData.DeviceProperty.Stream4MultiCastTtl);
                    break;

                // The image quality page is shared by all streams and adds 21 imaging IDs, for 29
                // in total. Where a value has an auto or mode switch, the switch comes first, for
                // example ImagingExposureTimeAuto then ImagingExposureTime, and the four min and
                // max bounds come last.
                case (int)MenuTreeEvent.ImgQual:// Stream共通の画質バランス
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingBacklightCompensation);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingBrightness);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingColorMode);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingWhiteBalanceMode);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingContrast);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingExposureMode);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingWideDynamicRangeMode);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingWideDynamicRangeLevel);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingIrCutFilter);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingSharpness);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingExposurePriority);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingExposureTimeAuto);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingExposureTime);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingGainAuto);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingGain);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingIrisAuto);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingIris);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingMinExposureTime);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingMaxExposureTime);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingMinGain);
                    idList.Add((int)DevSettingData.DeviceProperty.ImagingMaxGain);
                    break;

                // Four IDs for audio input, for 12 in total: input and input volume, then the RC
                // record bitrate and audio codec.
                case (int)MenuTreeEvent.AudioInput:// 音声入力・音量
                    idList.Add((int)DevSettingData.DeviceProperty.AudioInput);
                    idList.Add((int)DevSettingData.DeviceProperty.AudioInVolume);
                    idList.Add((int)DevSettingData.DeviceProperty.RC_RECORD_BITRATE);
                    idList.Add((int)DevSettingData.DeviceProperty.RC_RECORD_AUDIOCODEC);
                    break;

                // Six audio output IDs, for 14 in total. AudioOutRtpPort is among them; in
                // MakeControlData it gets the general network port limit and no separate
                // reserved-port handler.
                case (int)MenuTreeEvent.AudioOutput:// 音声出力
                    idList.Add((int)DevSettingData.DeviceProperty.AudioOutput);
                    idList.Add((int)DevSettingData.DeviceProperty.AudioOutFormat);
                    idList.Add((int)DevSettingData.DeviceProperty.AudioOutVolume);
                    idList.Add((int)DevSettingData.DeviceProperty.AudioBackChannelMode);
                    idList.Add((int)DevSettingData.DeviceProperty.AudioOutEncoding);
                    idList.Add((int)DevSettingData.DeviceProperty.AudioOutRtpPort);
                    break;

                // Two IDs, sensitivity and area type, for 10 in total; only the sensitivity has an
                // input limit case in MakeControlData.
                case (int)MenuTreeEvent.MotionDtct:// モーション検知
                    idList.Add((int)DevSettingData.DeviceProperty.MotionDetectSensitivity);
                    idList.Add((int)DevSettingData.DeviceProperty.MotionDetectAreaType);
                    break;

                // Three notice ports come first, then eight destinations as address and enable
                // pairs, 19 IDs for 27 in total. Of the three ports, only
                // NetworkNoticeIPAddressPort2 gets both a limit and a reserved-port handler in
                // MakeControlData.
                case (int)MenuTreeEvent.OwnAlarm:// 自前のアラーム
                    idList.Add((int)DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort1);
                    idList.Add((int)DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort2);
                    idList.Add((int)DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort3);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination1Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination1Enable);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination2Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination2Enable);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination3Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination3Enable);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination4Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination4Enable);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination5Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination5Enable);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination6Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination6Enable);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination7Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination7Enable);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination8Address);
                    idList.Add((int)DevSettingData.DeviceProperty.NoticeDestination8Enable);
                    break;

                // User authentication adds an enable flag and a mode, then name, password and
                // level for each of 18 users, 56 IDs for 64 in total. Names get the USERNAME limit
                // in MakeControlData, while passwords and levels are handled by whatever input
                // type the device data reports for them.
                case (int)MenuTreeEvent.UserAuth:// ユーザ認証
                    idList.Add((int)DevSettingData.DeviceProperty.UserAuthEnable);
                    idList.Add((int)DevSettingData.DeviceProperty.UserAuthMode);
                    idList.Add((int)DevSettingData.DeviceProperty.User1Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User1Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User1Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User2Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User2Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User2Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User3Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User3Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User3Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User4Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User4Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User4Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User5Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User5Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User5Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User6Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User6Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User6Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User7Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User7Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User7Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User8Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User8Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User8Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User9Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User9Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User9Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User10Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User10Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User10Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User11Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User11Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User11Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User12Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User12Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User12Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User13Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User13Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User13Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User14Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User14Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User14Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User15Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User15Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User15Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User16Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User16Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User16Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User17Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User17Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User17Level);
                    idList.Add((int)DevSettingData.DeviceProperty.User18Name);
                    idList.Add((int)DevSettingData.DeviceProperty.User18Password);
                    idList.Add((int)DevSettingData.DeviceProperty.User18Level);
                    break;

                // Two network IDs, for 10 in total.
                case (int)MenuTreeEvent.NetWork:// ネットワーク
                    idList.Add((int)DevSettingData.DeviceProperty.IpAddressDirectCommunicationSetOption);
                    idList.Add((int)DevSettingData.DeviceProperty.HttpPortNumber);
                    break;

                // Four QoS IDs, for 12 in total; the three DSCP values share one limit in
                // MakeControlData, while Cos has no limit case there.
                case (int)MenuTreeEvent.Qos:// QoS
                    idList.Add((int)DevSettingData.DeviceProperty.DscpVideo);
                    idList.Add((int)DevSettingData.DeviceProperty.DscpAudio);
                    idList.Add((int)DevSettingData.DeviceProperty.DscpMetadata);
                    idList.Add((int)DevSettingData.DeviceProperty.Cos);
                    break;

                    #endregion メインメニュー表示用
            }
            return idList;
        }


        /// <summary>
        /// デバイスリストのフォーム表示用データを詰める
        /// </summary>
        /// <param name="devDataMaster"></param>
        /// <param name="objItemWordCtrl"></param>
        /// <param name="eventId"></param>
        /// <param name="drView"></param>
        /// <param name="itemDataList"></param>
        public void DevListDataToEditArea(Dictionary<int, DevSettingData> devDataMaster,
            ItemWordCtrl objItemWordCtrl,
            int eventId, DataRowView drView,
            ref List<ViewItemData> itemDataList)
        {
            // A null row means nothing is selected, so no items are added and itemDataList stays
            // as it was.
            if (drView == null)
            {
                return;
            }

            DevSettingData devData = new DevSettingData();
            // This column can pack a channel together with the kind number. Values of 10000 and
            // above carry the channel in the ten-thousands, for example 30005 gives chNo = 30005 /
            // 10000 - 1 = 2 and kindsNoChno = 5. Values below 10000 are the plain kind number and
            // use the Ch1 channel.
            int kindsNoChno = (int)drView.Row[DevSettingData.DeviceProperty.ProductName.ToString()];
            int chNo = (int)PatternNo.Ch1;
            if (kindsNoChno >= 10000)
            {
                chNo = kindsNoChno / 10000 - 1;
                // Values from 10000 to 19999 give channel 0, for example 10005 gives chNo 0 and
                // kind 5. Only the remainder takes part in the master lookup below.
                kindsNoChno %= 10000;
            }

            // The first master entry whose ProductName matches the kind number is used. If none
            // matches, devData stays a new empty DevSettingData, and the controls are built from
            // that.
            foreach (DevSettingData devDataMasterTemp in devDataMaster.Values)
            {
                object valueTemp = null;
                // GetItemValue writes through ref; its boolean result is not checked, only the
                // value it leaves in valueTemp.
                devDataMasterTemp.GetItemValue(DevSettingData.DeviceProperty.ProductName, ref valueTemp);
                // This cast assumes every master entry holds a boxed int ProductName; a null or
                // non-int value throws here.
                if ((int)valueTemp == kindsNoChno)
                {
                    // devData now points at the shared master object rather than a copy, so every
                    // control built below receives that same instance.
                    devData = devDataMasterTemp;
                    break;
                }
            }

            // Each page maps a property to the wording ID of its header label. Pages without a
            // case leave this null and produce no edit controls.
            Dictionary<DevSettingData.DeviceProperty, int> setElementIds = null;
            // eventId is matched against the same MenuTreeEvent values as MakeIDList. A page added
            // there needs a case here as well, or its grid gains columns while the edit area stays
            // empty; each case builds a new dictionary, so nothing carries over between calls.
            switch (eventId)
            {
                #region メインメニュー表示用
                // Each key maps to a header word ID that MakeControlData passes to
                // SharedInstance.Wording.GetWord. Word IDs may repeat across keys, as they do
                // here; only the keys must be distinct, and a repeated key would make this
                // collection initializer throw when the case runs.
                case (int)MenuTreeEvent.BaseSelected:// 基本
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.RealTimeClock, 11210001 },
                        {DevSettingData.DeviceProperty.ReferenceTimeClock, 11280001 },
                        {DevSettingData.DeviceProperty.ClockOffsetError, 11280002 },
                        {DevSettingData.DeviceProperty.ReferenceTimeRms, 11280003 },
                        {DevSettingData.DeviceProperty.DISPLAY_NAME, 11210001 },
                        {DevSettingData.DeviceProperty.TM_TYPE, 11280001 },
                        {DevSettingData.DeviceProperty.TM_METHOD, 11280002 },
                        {DevSettingData.DeviceProperty.NTPSERVER_ADDR, 11280003 },
                    };

                    break;
                // Three entries, matching the IDs MakeIDList adds for this page.
                case (int)MenuTreeEvent.RecMode:// 記録モード
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.SdMemory, 13100007 },
                        {DevSettingData.DeviceProperty.SdMemoryRecordProhibited, 11290001 },
                        {DevSettingData.DeviceProperty.NetworkSmtpAuthentication, 11290002 },
                    };
                    break;
                // The six JPEG keys follow MakeIDList's order for this page, so the grid columns
                // and the edit controls come in the same sequence.
                case (int)MenuTreeEvent.JpegSelected:// JPEG
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.RecordingMode, 11300001 },
                        {DevSettingData.DeviceProperty.PreAlarmTime, 11320001 },
                        {DevSettingData.DeviceProperty.PostAlarmTime, 11320002 },
                        {DevSettingData.DeviceProperty.OP_RESOLUTION, 11320001 },
                        {DevSettingData.DeviceProperty.OP_FRAMEREATE, 11300001 },
                        {DevSettingData.DeviceProperty.RC_RECORD_FRAMERATE, 11320002 },
                    };
                    break;
                // Seven Stream 1 entries. The vertical image size and ST_RESOLUTION share one
                // header word ID, as do the two bitrate keys and the two frame-rate keys, so each
                // pair of controls carries the same heading text.
                case (int)MenuTreeEvent.Stream1:// Stream1
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.Stream1CameraImageSizeVertical, 11330004 },
                        {DevSettingData.DeviceProperty.Stream1QualityFrameRate, 11330006 },
                        {DevSettingData.DeviceProperty.Stream1BitrateWithRateControlMode, 11330007 },
                        {DevSettingData.DeviceProperty.ST_RESOLUTION, 11330004 },
                        {DevSettingData.DeviceProperty.ST_MPEG4_BITRATE, 11330007 },
                        {DevSettingData.DeviceProperty.ST_MPEG4_FRAMERATE, 11330006 },
                        {DevSettingData.DeviceProperty.ST_MODE, 11330002 },
                    };
                    break;
                // The key order puts Stream2H265Profile straight after Stream2H264Profile, so the
                // two profile controls sit together on screen even though their word IDs are not
                // consecutive. Streams 3 and 4 repeat this layout with their own ID blocks.
                case (int)MenuTreeEvent.Stream2:// Stream2
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.Stream2EncoderName, 11331001 },
                        {DevSettingData.DeviceProperty.Stream2VideoCodec, 11331002 },
                        {DevSettingData.DeviceProperty.Stream2CameraImageSizeHorizontal, 11331003 },
                        {DevSettingData.DeviceProperty.Stream2CameraImageSizeVertical, 11331004 },
                        {DevSettingData.DeviceProperty.Stream2Quality, 11331005 },
                        {DevSettingData.DeviceProperty.Stream2QualityFrameRate, 11331006 },
                        {DevSettingData.DeviceProperty.Stream2BitrateWithRateControlMode, 11331007 },
                        {DevSettingData.DeviceProperty.Stream2EncodingInterval, 11331008 },
                        {DevSettingData.DeviceProperty.Stream2GovLength, 11331009 },
                        {DevSettingData.DeviceProperty.Stream2H264Profile, 11331010 },
                        {DevSettingData.DeviceProperty.Stream2H265Profile, 11331017 },
                        {DevSettingData.DeviceProperty.Stream2SessionTimeout, 11331011 },
                        {DevSettingData.DeviceProperty.Stream2DataUnicastRtpPort, 11331012 },
                        {DevSettingData.DeviceProperty.Stream2DataMultiCastRtpPort, 11331013 },
                        {DevSettingData.DeviceProperty.Stream2DataRtpMultiCastIpAddress, 11331014 },
                        {DevSettingData.DeviceProperty.Stream2AudioMultiCastRtpPort, 11331015 },
                        {DevSettingData.DeviceProperty.Stream2MultiCastTtl, 11331016 },
                    };
                    break;
                case (int)MenuTreeEvent.Stream3:// Stream3
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.Stream3EncoderName, 11332001 },
                        {DevSettingData.DeviceProperty.Stream3VideoCodec, 11332002 },
                        {DevSettingData.DeviceProperty.Stream3CameraImageSizeHorizontal, 11332003 },
                        {DevSettingData.DeviceProperty.Stream3CameraImageSizeVertical, 11332004 },
                        {DevSettingData.DeviceProperty.Stream3Quality, 11332005 },
                        {DevSettingData.DeviceProperty.Stream3QualityFrameRate, 11332006 },
                        {DevSettingData.DeviceProperty.Stream3BitrateWithRateControlMode, 11332007 },
                        {DevSettingData.DeviceProperty.Stream3EncodingInterval, 11332008 },
                        {DevSettingData.DeviceProperty.Stream3GovLength, 11332009 },
                        {DevSettingData.DeviceProperty.Stream3H264Profile, 11332010 },
                        {DevSettingData.DeviceProperty.Stream3H265Profile, 11332017 },
                        {DevSettingData.DeviceProperty.Stream3SessionTimeout, 11332011 },
                        {DevSettingData.DeviceProperty.Stream3DataUnicastRtpPort, 11332012 },
                        {DevSettingData.DeviceProperty.Stream3DataMultiCastRtpPort, 11332013 },
                        {DevSettingData.DeviceProperty.Stream3DataRtpMultiCastIpAddress, 11332014 },
                        {DevSettingData.DeviceProperty.Stream3AudioMultiCastRtpPort, 11332015 },
                        {DevSettingData.DeviceProperty.Stream3MultiCastTtl, 11332016 },
                    };
                    break;
                case (int)MenuTreeEvent.Stream4:// Stream4
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.Stream4EncoderName, 11333001 },
                        {DevSettingData.DeviceProperty.Stream4VideoCodec, 11333002 },
                        {DevSettingData.DeviceProperty.Stream4CameraImageSizeHorizontal, 11333003 },
                        {DevSettingData.DeviceProperty.Stream4CameraImageSizeVertical, 11333004 },
                        {DevSettingData.DeviceProperty.Stream4Quality, 11333005 },
                        {DevSettingData.DeviceProperty.Stream4QualityFrameRate, 11333006 },
                        {DevSettingData.DeviceProperty.Stream4BitrateWithRateControlMode, 11333007 },
                        {DevSettingData.DeviceProperty.Stream4EncodingInterval, 11333008 },
                        {DevSettingData.DeviceProperty.Stream4GovLength, 11333009 },
                        {DevSettingData.DeviceProperty.Stream4H264Profile, 11333010 },
                        {DevSettingData.DeviceProperty.Stream4H265Profile, 11333017 },
                        {DevSettingData.DeviceProperty.Stream4SessionTimeout, 11333011 },
                        {DevSettingData.DeviceProperty.Stream4DataUnicastRtpPort, 11333012 },
                        {DevSettingData.DeviceProperty.Stream4DataMultiCastRtpPort, 11333013 },
                        {DevSettingData.DeviceProperty.Stream4DataRtpMultiCastIpAddress, 11333014 },
                        {DevSettingData.DeviceProperty.Stream4AudioMultiCastRtpPort, 11333015 },
                        {DevSettingData.DeviceProperty.Stream4MultiCastTtl, 11333016 },
                    };
                    break;
                // ImagingExposureTimeAuto and ImagingExposureTime share one header word ID, so the
                // auto switch and the time value appear under the same heading text.
                case (int)MenuTreeEvent.ImgQual:// Stream共通の画質バランス
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.ImagingBacklightCompensation, 11230001 },
                        {DevSettingData.DeviceProperty.ImagingBrightness, 11230002 },
                        {DevSettingData.DeviceProperty.ImagingColorMode, 11230003 },
                        {DevSettingData.DeviceProperty.ImagingWhiteBalanceMode, 11230004 },
                        {DevSettingData.DeviceProperty.ImagingContrast, 11230005 },
                        {DevSettingData.DeviceProperty.ImagingExposureMode, 11230006 },
                        {DevSettingData.DeviceProperty.ImagingWideDynamicRangeMode, 11230007 },
                        {DevSettingData.DeviceProperty.ImagingWideDynamicRangeLevel, 11230008 },
                        {DevSettingData.DeviceProperty.ImagingIrCutFilter, 11230009 },
                        {DevSettingData.DeviceProperty.ImagingSharpness, 11230010 },
                        {DevSettingData.DeviceProperty.ImagingExposurePriority, 11230011 },
                        {DevSettingData.DeviceProperty.ImagingExposureTimeAuto, 11230012 },
                        {DevSettingData.DeviceProperty.ImagingExposureTime, 11230012 },
                        {DevSettingData.DeviceProperty.ImagingGainAuto, 11230013 },
                        {DevSettingData.DeviceProperty.ImagingGain, 11230014 },
                        {DevSettingData.DeviceProperty.ImagingIrisAuto, 11230015 },
                        {DevSettingData.DeviceProperty.ImagingIris, 11230016 },
                        {DevSettingData.DeviceProperty.ImagingMinExposureTime, 11230017 },
                        {DevSettingData.DeviceProperty.ImagingMaxExposureTime, 11230018 },
                        {DevSettingData.DeviceProperty.ImagingMinGain, 11230019 },
                        {DevSettingData.DeviceProperty.ImagingMaxGain, 11230020 },
                    };
                    break;

                // Audio input draws on two word-ID ranges; the order here, input and volume before
                // the record bitrate and codec, matches MakeIDList.
                case (int)MenuTreeEvent.AudioInput:// 音声入力・音量
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.AudioInput, 20000011 },
                        {DevSettingData.DeviceProperty.AudioInVolume, 20000012 },
                        {DevSettingData.DeviceProperty.RC_RECORD_BITRATE, 11130056 },
                        {DevSettingData.DeviceProperty.RC_RECORD_AUDIOCODEC, 11130055 },
                    };
                    break;
                case (int)MenuTreeEvent.AudioOutput:// 音声出力
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.AudioOutput, 11340008 },
                        {DevSettingData.DeviceProperty.AudioOutFormat, 11340009 },
                        {DevSettingData.DeviceProperty.AudioOutVolume, 11340010 },
                        {DevSettingData.DeviceProperty.AudioBackChannelMode, 11340011 },
                        {DevSettingData.DeviceProperty.AudioOutEncoding, 11340012 },
                        {DevSettingData.DeviceProperty.AudioOutRtpPort, 11340013 },
                    };
                    break;

                case (int)MenuTreeEvent.MotionDtct:// モーション検知
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.MotionDetectSensitivity, 11240001 },
                        {DevSettingData.DeviceProperty.MotionDetectAreaType, 13100015 },
                    };
                    break;
                    
                // Addresses and enable flags alternate in the key order, so each destination's
                // address is followed by its own switch on screen, while their word IDs come from
                // two separate runs, addresses first and enables after.
                case (int)MenuTreeEvent.OwnAlarm:// 自前のアラーム
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort1, 11250001 },
                        {DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort2, 11250002 },
                        {DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort3, 11250003 },
                        {DevSettingData.DeviceProperty.NoticeDestination1Address, 11250004 },
                        {DevSettingData.DeviceProperty.NoticeDestination1Enable, 11250012 },
                        {DevSettingData.DeviceProperty.NoticeDestination2Address, 11250005 },
                        {DevSettingData.DeviceProperty.NoticeDestination2Enable, 11250013 },
                        {DevSettingData.DeviceProperty.NoticeDestination3Address, 11250006 },
                        {DevSettingData.DeviceProperty.NoticeDestination3Enable, 11250014 },
                        {DevSettingData.DeviceProperty.NoticeDestination4Address, 11250007 },
                        {DevSettingData.DeviceProperty.NoticeDestination4Enable, 11250015 },
                        {DevSettingData.DeviceProperty.NoticeDestination5Address, 11250008 },
                        {DevSettingData.DeviceProperty.NoticeDestination5Enable, 11250016 },
                        {DevSettingData.DeviceProperty.NoticeDestination6Address, 11250009 },
                        {DevSettingData.DeviceProperty.NoticeDestination6Enable, 11250017 },
                        {DevSettingData.DeviceProperty.NoticeDestination7Address, 11250010 },
                        {DevSettingData.DeviceProperty.NoticeDestination7Enable, 11250018 },
                        {DevSettingData.DeviceProperty.NoticeDestination8Address, 11250011 },
                        {DevSettingData.DeviceProperty.NoticeDestination8Enable, 11250019 },
                    };
                    break;

                // Keys run name, password and level per user, so the 18 users appear as
                // consecutive triplets; a password field takes the password branch of
                // MakeControlData only when the device data reports the password input type for
                // it.
                case (int)MenuTreeEvent.UserAuth:// ユーザ認証
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.UserAuthEnable, 11260001 },
                        {DevSettingData.DeviceProperty.UserAuthMode, 11260002 },
                        {DevSettingData.DeviceProperty.User1Name, 11260003 },
                        {DevSettingData.DeviceProperty.User1Password, 11260021 },
                        {DevSettingData.DeviceProperty.User1Level, 11260039 },
                        {DevSettingData.DeviceProperty.User2Name, 11260004 },
                        {DevSettingData.DeviceProperty.User2Password, 11260022 },
                        {DevSettingData.DeviceProperty.User2Level, 11260040 },
                        {DevSettingData.DeviceProperty.User3Name, 11260005 },
                        {DevSettingData.DeviceProperty.User3Password, 11260023 },
                        {DevSettingData.DeviceProperty.User3Level, 11260041 },
                        {DevSettingData.DeviceProperty.User4Name, 11260006 },
                        {DevSettingData.DeviceProperty.User4Password, 11260024 },
                        {DevSettingData.DeviceProperty.User4Level, 11260042 },
                        {DevSettingData.DeviceProperty.User5Name, 11260007 },
                        {DevSettingData.DeviceProperty.User5Password, 11260025 },
                        {DevSettingData.DeviceProperty.User5Level, 11260043 },
                        {DevSettingData.DeviceProperty.User6Name, 11260008 },
                        {DevSettingData.DeviceProperty.User6Password, 11260026 },
                        {DevSettingData.DeviceProperty.User6Level, 11260044 },
                        {DevSettingData.DeviceProperty.User7Name, 11260009 },
                        {DevSettingData.DeviceProperty.User7Password, 11260027 },
                        {DevSettingData.DeviceProperty.User7Level, 11260045 },
                        {DevSettingData.DeviceProperty.User8Name, 11260010 },
                        {DevSettingData.DeviceProperty.User8Password, 11260028 },
                        {DevSettingData.DeviceProperty.User8Level, 11260046 },
                        {DevSettingData.DeviceProperty.User9Name, 11260011 },
                        {DevSettingData.DeviceProperty.User9Password, 11260029 },
                        {DevSettingData.DeviceProperty.User9Level, 11260047 },
                        {DevSettingData.DeviceProperty.User10Name, 11260012 },
                        {DevSettingData.DeviceProperty.User10Password, 11260030 },
                        {DevSettingData.DeviceProperty.User10Level, 11260048 },
                        {DevSettingData.DeviceProperty.User11Name, 11260013 },
                        {DevSettingData.DeviceProperty.User11Password, 11260031 },
                        {DevSettingData.DeviceProperty.User11Level, 11260049 },
                        {DevSettingData.DeviceProperty.User12Name, 11260014 },
                        {DevSettingData.DeviceProperty.User12Password, 11260032 },
                        {DevSettingData.DeviceProperty.User12Level, 11260050 },
                        {DevSettingData.DeviceProperty.User13Name, 11260015 },
                        {DevSettingData.DeviceProperty.User13Password, 11260033 },
                        {DevSettingData.DeviceProperty.User13Level, 11260051 },
                        {DevSettingData.DeviceProperty.User14Name, 11260016 },
                        {DevSettingData.DeviceProperty.User14Password, 11260034 },
                        {DevSettingData.DeviceProperty.User14Level, 11260052 },
                        {DevSettingData.DeviceProperty.User15Name, 11260017 },
                        {DevSettingData.DeviceProperty.User15Password, 11260035 },
                        {DevSettingData.DeviceProperty.User15Level, 11260053 },
                        {DevSettingData.DeviceProperty.User16Name, 11260018 },
                        {DevSettingData.DeviceProperty.User16Password, 11260036 },
                        {DevSettingData.DeviceProperty.User16Level, 11260054 },
                        {DevSettingData.DeviceProperty.User17Name, 11260019 },
                        {DevSettingData.DeviceProperty.User17Password, 11260037 },
                        {DevSettingData.DeviceProperty.User17Level, 11260055 },
                        {DevSettingData.DeviceProperty.User18Name, 11260020 },
                        {DevSettingData.DeviceProperty.User18Password, 11260038 },
                        {DevSettingData.DeviceProperty.User18Level, 11260056 },
                    };
                    break;
                #region ネットワーク
                case (int)MenuTreeEvent.NetWork:// ネットワーク
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.IpAddressDirectCommunicationSetOption, 11270001 },
                        {DevSettingData.DeviceProperty.HttpPortNumber, 11270002 },
                    };
                    break;
                #endregion
                #region QoS
                case (int)MenuTreeEvent.Qos:// QoS
                    setElementIds = new Dictionary<DevSettingData.DeviceProperty, int>
                    {
                        {DevSettingData.DeviceProperty.DscpVideo, 11270004 },
                        {DevSettingData.DeviceProperty.DscpAudio, 11270005 },
                        {DevSettingData.DeviceProperty.DscpMetadata, 11270006 },
                        {DevSettingData.DeviceProperty.Cos, 11270007 },
                    };
                    break;
                #endregion
                #endregion メインメニュー表示用
            }

            // Every control on the page is built with the same devData and chNo, so all of them
            // read from one master entry and one channel.
            if (setElementIds != null)
            {
                // Controls are added in the order the dictionary enumerates its keys, so the
                // initializer order sets the on-screen order for these add-only dictionaries.
                foreach (DevSettingData.DeviceProperty type in setElementIds.Keys)
                {
                    // アイテムデータ作成
                    MakeControlData(objItemWordCtrl,
                                      devData,
                                      type,
                                      setElementIds[type],
                                      ref itemDataList,
                                      chNo);
                }
            }
        }

        /// <summary>
        /// 入力項目ごとのインスタンス作成
        /// </summary>
        /// <param name="objItemWordCtrl">文言取得用</param>
        /// <param name="devData">デバイス情報</param>
        /// <param name="type">デバイスのプロパティ</param>
        /// <param name="headerNameID">項目名の文言ID</param>
        /// <param name="itemDataList">ビューデータリスト</param>
        /// <param name="chNo">チャンネル番号</param>
        private void MakeControlData(ItemWordCtrl objItemWordCtrl,
                                    DevSettingData devData,
                                    DevSettingData.DeviceProperty type,
                                    int headerNameID,
                                    ref List<ViewItemData> itemDataList,
                                    int chNo)
        {
            // 上側にある項目の文言
            string headerParam = SharedInstance.Wording.GetWord(headerNameID);
            // 各デバイスの据付情報を記録しているインスタンスのコントロール
            SettingInputCtrl settingInputCtrl = null;

            // 入力コントロールタイプ
            int inputType = -1;
            // inputType stays -1 when devData does not report a type, and then no case matches and
            // no control is added.
            devData.GetItemInputType(type, ref inputType);

            // 文言と入力制限取得
            InputLimitSettings inputLimitItem = null;

            object value = null;
            // objValue is a scratch slot reused by each later read in this method, from the model
            // name to the channel value.
            object objValue = null;
            // The ProductName value is passed to every control as its kind number, and each (int)
            // cast below expects it to be set.
            devData.GetItemValue(DevSettingData.DeviceProperty.ProductName, ref value);

            // The device data's input type picks the control family: combo list, numeric or IP
            // input, password, masking name or summer time. Only one branch runs, and each branch
            // either assigns settingInputCtrl or leaves it null.
            switch (inputType)
            {
                case InputTypeCtrl.ComboboxControlTyoe:

                    // The word list is built per property, device and channel; each entry becomes
                    // one combo item, with ValueStr as the shown text and Value as the stored
                    // value.
                    List<LanguageItemInfo> wordList = Utility.GetItemParamWordsList(devData, type, objItemWordCtrl, chNo);

                    // The inner switch compares the property as an int: bitrate fields, codec
                    // fields and all other list properties build their combos in slightly
                    // different ways.
                    switch ((int)type)
                    {
                        // Bitrate fields use the still-combo variant with a separate bitrate
                        // setter. All other list fields use the plain combo.
                        case (int)DevSettingData.DeviceProperty.Stream1BitrateWithRateControlMode:
                        case (int)DevSettingData.DeviceProperty.Stream2BitrateWithRateControlMode:
                        case (int)DevSettingData.DeviceProperty.Stream3BitrateWithRateControlMode:
                        case (int)DevSettingData.DeviceProperty.Stream4BitrateWithRateControlMode:
                        #region ビットレート

                        // An empty or null word list gives a plain combo with no items, built with
                        // the false flag.
                        if (wordList != null && wordList.Count > 0)
                        {
                            // The true argument sits where the numeric and password branches pass
                            // CheckTextControlEnabled's result; list-backed combos here pass true,
                            // and the empty-list fallbacks pass false.
                            settingInputCtrl = new SettingInputCtrl(
                                devData, objItemWordCtrl, (int)value, chNo,
                                SettingInputCtrl.CT_SETTING_STILL_COMBO, type,
                                headerParam, inputLimitItem, true, Visibility.Visible);

                            List<ComboItemInfo> comboItemsList = new List<ComboItemInfo>();
                            ComboItemInfo item = new ComboItemInfo();


                            // Items keep the order GetItemParamWordsList returned, so that order
                            // is the order of the choices in the control.
                            for (int index = 0; index < wordList.Count; index++)
                            {
                                item = new ComboItemInfo();
                                item.ValueString = wordList[index].ValueStr;
                                item.Value = wordList[index].Value;
                                comboItemsList.Add(item);
                            }

                            // The current value is read for this channel once the items are ready,
                            // because both are handed to the control together.
                            GetValueDevData(devData, type, chNo, ref objValue);

                            object adjustedValue = null;

                            // A stored value of 13 is shown as 0 in the bitrate list, so that
                            // value never reaches the combo as is.
                            if (objValue != null && (int)objValue == 13)
                            {
                                objValue = 0;
                            }

                            // Unlike the other combo branches, which call SetComboData and then
                            // assign Value, this one hands the items and the value over in a
                            // single call to SetBitrateComboData.
                            settingInputCtrl.SetBitrateComboData(comboItemsList, objValue, adjustedValue);


                        }
                        else
                        {
                            settingInputCtrl = new SettingInputCtrl(
                                                    devData, objItemWordCtrl, (int)value, chNo,
                                                    SettingInputCtrl.CT_SETTING_COMBO, type,
                                                    headerParam, inputLimitItem, false, Visibility.Visible);
                        }
                        #endregion
                        break;

                        #region プロキシ以外
                        // For codec fields the list is filled only when the word list has entries
                        // and, for models that pass IsModelEarlyUSeries, only when the extension
                        // check below succeeds.
                        case (int)DevSettingData.DeviceProperty.Stream1VideoCodec:  //  Stream1コーデック
                        case (int)DevSettingData.DeviceProperty.Stream2VideoCodec:  //  Stream2コーデック
                        case (int)DevSettingData.DeviceProperty.Stream3VideoCodec:  //  Stream3コーデック
                        case (int)DevSettingData.DeviceProperty.Stream4VideoCodec:  //  Stream4コーデック

                            if (wordList != null && wordList.Count > 0)
                            {
                                string modelName;
                                bool isUH264ActInst;
                                object objExtentionAppInfo;
                                ExtensionAppInfo[] appInfo;

                                // モデル名取得
                                devData.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref objValue);
                                // ModelName is read into the shared objValue slot and must be a
                                // string; the cast throws for any other type. ChangeModelNo turns
                                // that name into the model number that IsModelEarlyUSeries takes.
                                modelName = (string)objValue;

                                // Only early U-series models need the extension check below. Other
                                // models get a normal filled list.
                                if(DeviceInfoBasic.IsModelEarlyUSeries((ModelCamera)(DeviceInfoBasic.ChangeModelNo(eSaDeviceKinds.DEVICE_KINDS_CAMERA, modelName))) == true)
                                {
                                    // UHを選択できるモデルはUH264ActがInstallしているか？
                                    isUH264ActInst = false;
                                    objExtentionAppInfo = new object();
                                    devData.GetItemValue(DevSettingData.DeviceProperty.ExtensionAppInfo, ref objExtentionAppInfo);
                                    // ExtensionAppInfo must come back as an ExtensionAppInfo
                                    // array; the direct cast throws for any other type, and the
                                    // loop reads Length, so the property has to be set.
                                    appInfo = (ExtensionAppInfo[]) objExtentionAppInfo;
                                    // Only the first UH264ACT entry counts. It enables the codec
                                    // list only when its RegKeyState equals InstallationCompleted,
                                    // and any other state stops the search with the flag still
                                    // false.
                                    for (int updCnt = 0; updCnt < appInfo.Length; updCnt++)
                                    {
                                        // Examples: records [other, UH264ACT completed] give true;
                                        // [UH264ACT not completed, UH264ACT completed] give false,
                                        // since the search ends at the first UH264ACT record;
                                        // records with no UH264ACT leave the flag false.
                                        if(appInfo[updCnt].ExtKind == Define.ExtKinds.UH264ACT)
                                        {
                                            if (appInfo[updCnt].RegKeyState != (int) Define.UhAppInstallationStatus.InstallationCompleted) // Installed
                                            {
                                                break;
                                            }
                                            isUH264ActInst = true;
                                            break;
                                        }
                                    }

                                    // Without the installed extension, the codec field is built
                                    // with the false flag and no list items.
                                    if (isUH264ActInst)
                                    {
                                        // With the extension installed, the codec combo gets the
                                        // true flag, the full item list and, when present, the
                                        // channel's current value, just like the general combo
                                        // branch.
                                        settingInputCtrl = new SettingInputCtrl(
                                                                devData,
                                                                objItemWordCtrl,
                                                                (int)value,
                                                                chNo,
                                                                SettingInputCtrl.CT_SETTING_COMBO,
                                                                type,
                                                                headerParam,
                                                                inputLimitItem,
                                                                true,
                                                                Visibility.Visible);

                                        List<ComboItemInfo> comboItemsList = new List<ComboItemInfo>();
                                        ComboItemInfo item = new ComboItemInfo();

                                        for (int index = 0; index < wordList.Count; index++)
                                        {
                                            item = new ComboItemInfo();
                                            item.ValueString = wordList[index].ValueStr;
                                            item.Value = wordList[index].Value;
                                            comboItemsList.Add(item);
                                        }

                                        // SetComboData runs before Value is assigned, the same
                                        // order every combo branch that sets both uses.
                                        settingInputCtrl.SetComboData(comboItemsList);

                                        GetValueDevData(devData, type, chNo, ref objValue);
                                        if (objValue != null)
                                        {
                                            // Value is assigned only when a value was read, so a
                                            // missing value leaves the control as SetComboData
                                            // left it; a non-null value must be a boxed int for
                                            // this cast.
                                            settingInputCtrl.Value = (int)objValue;
                                        }
                                    }
                                    else
                                    {
                                        settingInputCtrl = new SettingInputCtrl(
                                                                devData,
                                                                objItemWordCtrl,
                                                                (int)value,
                                                                chNo,
                                                                SettingInputCtrl.CT_SETTING_COMBO,
                                                                type,
                                                                headerParam,
                                                                inputLimitItem,
                                                                false,
                                                                Visibility.Visible);

                                        wordList = new List<LanguageItemInfo>();
                                    }

                                }
                                else
                                {
                                    // SMTP authentication is always built with the false flag,
                                    // even when list items exist.
                                    if (type == DevSettingData.DeviceProperty.NetworkSmtpAuthentication)
                                    {
                                        settingInputCtrl = new SettingInputCtrl(
                                                                        devData,
                                                                        objItemWordCtrl,
                                                                        (int)value,
                                                                        chNo,
                                                                        SettingInputCtrl.CT_SETTING_COMBO,
                                                                        type,
                                                                        headerParam,
                                                                        inputLimitItem,
                                                                        false,
                                                                        Visibility.Visible);

                                    }
                                    else
                                    {
                                        settingInputCtrl = new SettingInputCtrl(
                                                                    devData,
                                                                    objItemWordCtrl,
                                                                    (int)value,
                                                                    chNo,
                                                                    SettingInputCtrl.CT_SETTING_COMBO,
                                                                    type,
                                                                    headerParam,
                                                                    inputLimitItem,
                                                                    true,
                                                                    Visibility.Visible);
                                    }

                                    List<ComboItemInfo> comboItemsList = new List<ComboItemInfo>();
                                    ComboItemInfo item = new ComboItemInfo();

                                    for (int index = 0; index < wordList.Count; index++)
                                    {
                                        item = new ComboItemInfo();
                                        item.ValueString = wordList[index].ValueStr;
                                        item.Value = wordList[index].Value;
                                        comboItemsList.Add(item);
                                    }

                                    settingInputCtrl.SetComboData(comboItemsList);

                                    // The channel value is read after the items are loaded, and a
                                    // null result leaves Value unassigned.
                                    GetValueDevData(devData, type, chNo, ref objValue);
                                    if (objValue != null)
                                    {
                                        settingInputCtrl.Value = (int)objValue;
                                    }
                                }
                            }
                            else
                            {
                                // With no word entries the codec combo is built with the false
                                // flag and no items, whatever the model, and no value is read.
                                settingInputCtrl = new SettingInputCtrl(
                                                            devData, objItemWordCtrl, (int)value, chNo,
                                                            SettingInputCtrl.CT_SETTING_COMBO, type,
                                                            headerParam, inputLimitItem, false, Visibility.Visible);

                            }

                            break;
                        #endregion
                        // All other combo properties land here; this branch differs from the codec
                        // one only in skipping the model and extension checks.
                        default:
                        #region 
                            if (wordList != null && wordList.Count > 0)
                            {
                                // NetworkSmtpAuthentication, keyed on the record-mode page,
                                // reaches this branch when its input type is combo; apart from the
                                // flag it gets the same items and current value as any other list
                                // property.
                                if (type == DevSettingData.DeviceProperty.NetworkSmtpAuthentication)
                                {
                                    settingInputCtrl = new SettingInputCtrl(
                                                                    devData,
                                                                    objItemWordCtrl,
                                                                    (int)value,
                                                                    chNo,
                                                                    SettingInputCtrl.CT_SETTING_COMBO,
                                                                    type,
                                                                    headerParam,
                                                                    inputLimitItem,
                                                                    false,
                                                                    Visibility.Visible);

                                }
                                else
                                {
                                    settingInputCtrl = new SettingInputCtrl(
                                                                devData,
                                                                objItemWordCtrl,
                                                                (int)value,
                                                                chNo,
                                                                SettingInputCtrl.CT_SETTING_COMBO,
                                                                type,
                                                                headerParam,
                                                                inputLimitItem,
                                                                true,
                                                                Visibility.Visible);
                                }

                                List<ComboItemInfo> comboItemsList = new List<ComboItemInfo>();
                                ComboItemInfo item = new ComboItemInfo();

                                for (int index = 0; index < wordList.Count; index++)
                                {
                                    item = new ComboItemInfo();
                                    item.ValueString = wordList[index].ValueStr;
                                    item.Value = wordList[index].Value;
                                    comboItemsList.Add(item);
                                }

                                settingInputCtrl.SetComboData(comboItemsList);

                                // As in the codec branch, a null read leaves Value unassigned and
                                // a non-null one must unbox to int.
                                GetValueDevData(devData, type, chNo, ref objValue);
                                if (objValue != null)
                                {
                                    settingInputCtrl.Value = (int)objValue;
                                }
                            }
                            else
                            {
                                // No word entries: a combo with the false flag, no items and no
                                // value.
                                settingInputCtrl = new SettingInputCtrl(
                                    devData, objItemWordCtrl, (int)value, chNo,
                                    SettingInputCtrl.CT_SETTING_COMBO, type,
                                    headerParam, inputLimitItem, false, Visibility.Visible);


                            }

                            break;

                        #endregion
                    }
                    break;
                // Numeric and IP text input runs in order: pick an input limit by property, work
                // out editability, create the control with the fitting kind, attach any extra
                // ValidatedValue checks, then load the current value.
                case InputTypeCtrl.InputControlType: //WPFNumInput

                    // Set only for the multicast address fields, which take dotted IP text instead
                    // of a ranged number and get no input limit.
                    bool dotFlag = false;

                    // Properties with no case here keep inputLimitItem null and get a control
                    // without a range limit. Only one case runs per property, so CreateInputLimit
                    // always receives null as its second argument in this switch.
                    switch (type)
                    {
                        #region 入力制限

                        case DevSettingData.DeviceProperty.User1Name:
                        case DevSettingData.DeviceProperty.User2Name:
                        case DevSettingData.DeviceProperty.User3Name:
                        case DevSettingData.DeviceProperty.User4Name:
                        case DevSettingData.DeviceProperty.User5Name:
                        case DevSettingData.DeviceProperty.User6Name:
                        case DevSettingData.DeviceProperty.User7Name:
                        case DevSettingData.DeviceProperty.User8Name:
                        case DevSettingData.DeviceProperty.User9Name:
                        case DevSettingData.DeviceProperty.User10Name:
                        case DevSettingData.DeviceProperty.User11Name:
                        case DevSettingData.DeviceProperty.User12Name:
                        case DevSettingData.DeviceProperty.User13Name:
                        case DevSettingData.DeviceProperty.User14Name:
                        case DevSettingData.DeviceProperty.User15Name:
                        case DevSettingData.DeviceProperty.User16Name:
                        case DevSettingData.DeviceProperty.User17Name:
                        case DevSettingData.DeviceProperty.User18Name:
                            // All 18 user name fields share the USERNAME limit.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.USERNAME, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.RealTimeClock:
                            // RealTimeClock, keyed on the Base page, is limited by DATE_TIME.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.DATE_TIME, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.VbrMinBitrate:
                            // H.265 models use a separate minimum bitrate limit.
                            if (!DeviceInfoBasic.IsModelH265((ModelCamera)devData.ModelNo))
                            {
                                // devData.ModelNo is cast to ModelCamera only for this test; any
                                // model for which IsModelH265 is false gets VBR_MIN_BITRATE.
                                inputLimitItem = Utility.CreateInputLimit(LimitNo.VBR_MIN_BITRATE, inputLimitItem);
                            }
                            else
                            {
                                inputLimitItem = Utility.CreateInputLimit(LimitNo.VBR_MIN_BITRATE_H265, inputLimitItem);
                            }
                            break;

                        // These ports share the general network port limit, and two of them also
                        // get their own reserved-port checks further down.
                        case DevSettingData.DeviceProperty.AudioOutRtpPort:
                        case DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort2:
                        case DevSettingData.DeviceProperty.ReferenceTimeServerPortNumber:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.NET_INFO_PORT, inputLimitItem);
                            break;

                        // Unicast, multicast and audio RTP ports all share one limit, and every
                        // one of them also gets MultiUnicastPortCheck.
                        case DevSettingData.DeviceProperty.Stream1DataUnicastRtpPort:        //データ(ユニキャスト)のRTPポート番号
                        case DevSettingData.DeviceProperty.Stream1DataMultiCastRtpPort:      //データ(マルチキャスト)のRTPポート番号
                        case DevSettingData.DeviceProperty.Stream1AudioMultiCastRtpPort:
                        case DevSettingData.DeviceProperty.Stream2DataUnicastRtpPort:
                        case DevSettingData.DeviceProperty.Stream2DataMultiCastRtpPort:
                        case DevSettingData.DeviceProperty.Stream2AudioMultiCastRtpPort:
                        case DevSettingData.DeviceProperty.Stream3DataUnicastRtpPort:
                        case DevSettingData.DeviceProperty.Stream3DataMultiCastRtpPort:
                        case DevSettingData.DeviceProperty.Stream3AudioMultiCastRtpPort:
                        case DevSettingData.DeviceProperty.Stream4DataUnicastRtpPort:
                        case DevSettingData.DeviceProperty.Stream4DataMultiCastRtpPort:
                        case DevSettingData.DeviceProperty.Stream4AudioMultiCastRtpPort:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.RTP_DATA_MULTICAST_PORT, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.Stream1DataRtpMultiCastIpAddress:
                        case DevSettingData.DeviceProperty.Stream2DataRtpMultiCastIpAddress:
                        case DevSettingData.DeviceProperty.Stream3DataRtpMultiCastIpAddress:
                        case DevSettingData.DeviceProperty.Stream4DataRtpMultiCastIpAddress:
                            dotFlag = true;
                            break;

                        case DevSettingData.DeviceProperty.Stream1MultiCastTtl:
                        case DevSettingData.DeviceProperty.Stream2MultiCastTtl:
                        case DevSettingData.DeviceProperty.Stream3MultiCastTtl:
                        case DevSettingData.DeviceProperty.Stream4MultiCastTtl:
                            // The four multicast TTL fields share one limit and get no extra
                            // handler.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.MULTICAST_TTL, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingBrightness:
                            // Each imaging field has its own limit number, and the min and max
                            // bound fields further down are each limited on their own.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_BRIGHTNESS, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingContrast:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_CONTRAST, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingWideDynamicRangeLevel:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_WDR_LEVEL, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingSharpness:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_SHARPNESS, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingMinExposureTime:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_MIN_EXPOSURE_TIME, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingMaxExposureTime:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_MAX_EXPOSURE_TIME, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingMinGain:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_MIN_GAIN, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingMaxGain:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_MAX_GAIN, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.MotionDetectSensitivity:
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.MOTION_SENSITIVITY, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.NoticeDestination1Address:
                        case DevSettingData.DeviceProperty.NoticeDestination2Address:
                        case DevSettingData.DeviceProperty.NoticeDestination3Address:
                        case DevSettingData.DeviceProperty.NoticeDestination4Address:
                        case DevSettingData.DeviceProperty.NoticeDestination5Address:
                        case DevSettingData.DeviceProperty.NoticeDestination6Address:
                        case DevSettingData.DeviceProperty.NoticeDestination7Address:
                        case DevSettingData.DeviceProperty.NoticeDestination8Address:
                            // All eight notice destination addresses share the NOTICE_ADDRESS
                            // limit; their enable flags have no case here.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.NOTICE_ADDRESS, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ReferenceTimeRms:
                            // ReferenceTimeRms, keyed on the Base page, uses its own limit.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.REFERENCE_TIME_RMS, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.DscpVideo:
                        case DevSettingData.DeviceProperty.DscpAudio:
                        case DevSettingData.DeviceProperty.DscpMetadata:
                            // The three DSCP values share one limit; Cos, on the same page, has no
                            // case and so no limit here.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.DSCP, inputLimitItem);
                            break;

                        case DevSettingData.DeviceProperty.ImagingExposureTime:
                            // ImagingExposureTime has its own limit, separate from the min and max
                            // exposure bounds.
                            inputLimitItem = Utility.CreateInputLimit(LimitNo.IMAGING_EXPOSURE_TIME, inputLimitItem);
                            break;
                        #endregion
                    }

                    // Computed once from the device's ranges for this channel and passed to
                    // whichever control is built below; a property without range data gets false.
                    bool isEditable = CheckTextControlEnabled(devData, type, chNo);

                    // Only the four multicast address properties set dotFlag, so this branch
                    // builds IP text controls and every other numeric property goes to the else
                    // branch.
                    if (dotFlag) // マルチキャストアドレス
                    {
                        switch (type)
                        {
                            // These controls receive the still-null inputLimitItem, since no limit
                            // case matched them, and MultiAddrCheck becomes their only value
                            // check.
                            case DevSettingData.DeviceProperty.Stream1DataRtpMultiCastIpAddress:
                            case DevSettingData.DeviceProperty.Stream2DataRtpMultiCastIpAddress:
                            case DevSettingData.DeviceProperty.Stream3DataRtpMultiCastIpAddress:
                            case DevSettingData.DeviceProperty.Stream4DataRtpMultiCastIpAddress:
                                // Multicast address fields are validated as class D addresses when
                                // the value is checked.
                                settingInputCtrl = new SettingInputCtrl(
                                                        devData, objItemWordCtrl, (int)value, chNo,
                                                        SettingInputCtrl.CT_SETTING_NUM_STRING_IP, type,
                                                        headerParam, inputLimitItem, isEditable, Visibility.Visible);

                                // マルチキャストアドレスチェック
                                settingInputCtrl.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(
                                                                                    MultiAddrCheck);
                                break;

                            default:
                                settingInputCtrl = new SettingInputCtrl(
                                                        devData, objItemWordCtrl, (int)value, chNo,
                                                        SettingInputCtrl.CT_SETTING_NUM_FLOAT, type,
                                                        headerParam, inputLimitItem, isEditable, Visibility.Visible);

                                // マルチキャストアドレスチェック
                                settingInputCtrl.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(
                                                                                    MultiAddrCheck);
                                break;
                        }
                    }

                    else  // 好きな入力 ホワイト
                    {
                        // Every non-IP numeric property gets the limited integer kind, with
                        // whatever limit the switch above chose, possibly none.
                        settingInputCtrl = new SettingInputCtrl(
                                                devData, objItemWordCtrl, (int)value, chNo,
                                                SettingInputCtrl.CT_SETTING_NUM_INT_LIMIT, type,
                                                headerParam, inputLimitItem, isEditable, Visibility.Visible);

                        // The handlers below run on top of the input limit, adding checks such as
                        // reserved ports and even numbers that a plain range cannot express.
                        switch (type)
                        {
                            // MultiUnicastPortCheck adds the 1024 to 50000 range, the even-number
                            // rule and the reserved list. For example 5004 passes when not
                            // reserved, 5005 fails as odd and 1000 fails the range.
                            case DevSettingData.DeviceProperty.Stream1DataUnicastRtpPort:
                            case DevSettingData.DeviceProperty.Stream1DataMultiCastRtpPort:
                            case DevSettingData.DeviceProperty.Stream1AudioMultiCastRtpPort:
                            case DevSettingData.DeviceProperty.Stream2DataUnicastRtpPort:
                            case DevSettingData.DeviceProperty.Stream2DataMultiCastRtpPort:
                            case DevSettingData.DeviceProperty.Stream2AudioMultiCastRtpPort:
                            case DevSettingData.DeviceProperty.Stream3DataUnicastRtpPort:
                            case DevSettingData.DeviceProperty.Stream3DataMultiCastRtpPort:
                            case DevSettingData.DeviceProperty.Stream3AudioMultiCastRtpPort:
                            case DevSettingData.DeviceProperty.Stream4DataUnicastRtpPort:
                            case DevSettingData.DeviceProperty.Stream4DataMultiCastRtpPort:
                            case DevSettingData.DeviceProperty.Stream4AudioMultiCastRtpPort:
                                // マルチキャストポートチェック,上限下限チェック
                                settingInputCtrl.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(
                                                                                    MultiUnicastPortCheck);
                                break;

                            // Port 2 of the notice settings also gets NoticePortCheck, which
                            // accepts 1 to 65535 and then tests the notice reserved list.
                            case DevSettingData.DeviceProperty.NetworkNoticeIPAddressPort2:
                                // Noticeの予約ポートチェック
                                settingInputCtrl.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(
                                                                                    NoticePortCheck);
                                break;

                            // ReferenceTimeServerPortNumber gets NtpPortCheck on top of the
                            // network port limit.
                            case DevSettingData.DeviceProperty.ReferenceTimeServerPortNumber:
                                // NTPの予約ポートチェック
                                settingInputCtrl.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(
                                                                                    NtpPortCheck);
                                break;

                            // Other numeric properties, such as AudioOutRtpPort, rely on the input
                            // limit alone.
                            default:
                                break;
                        }
                    }

                    // A missing value is shown as an empty string, so the control always has a
                    // value set.
                    GetValueDevData(devData, type, chNo, ref objValue);
                    if (objValue != null)
                    {
                        settingInputCtrl.Value = objValue;
                    }
                    else
                    {
                        settingInputCtrl.Value = string.Empty;
                    }
                    break;
                case InputTypeCtrl.PasswordControlType: // パスワード
                    // Passwords always use the password limit, whatever property they belong to.
                    inputLimitItem = Utility.CreateInputLimit(LimitNo.PASSWORD, inputLimitItem);

                    // Editability comes from CheckTextControlEnabled for this channel, the same
                    // rule the numeric inputs use.
                    settingInputCtrl = new SettingInputCtrl(   devData,
                                                               objItemWordCtrl,
                                                               (int)value,
                                                               chNo,
                                                               SettingInputCtrl.CT_SETTING_PASSWORD,
                                                               type,
                                                               headerParam,
                                                               inputLimitItem,
                                                               CheckTextControlEnabled(devData, type, chNo),
                                                               Visibility.Visible);

                    // The channel value is read first; the test that follows also looks into
                    // devData.PropertyValue by the device-wide property number, even when chNo is
                    // another channel.
                    GetValueDevData(devData, type, chNo, ref objValue);
                    // The raw device slot and the channel value must both be non-null before text
                    // is copied in. Otherwise the control gets an empty SecureString and is never
                    // left null.
                    if (((object[])devData.PropertyValue)[(int)type] != null && objValue != null)
                    {
                        // コントロールに取得した値をセット
                        SecureString pwd = new SecureString();

                        // objValue must be a string here; the cast throws on any other type.
                        SecureStringEx.AppendString(pwd, (string)objValue);

                        settingInputCtrl.Value = pwd;
                    }
                    else
                    {
                        settingInputCtrl.Value = new SecureString();
                    }
                    break;

                case InputTypeCtrl.TextControlType: // マスキング名
                    // Only the Ch1 masking name gets a control. Other text-type properties are
                    // skipped and add nothing.
                    if ((int)type == (int)DevSettingData.DeviceProperty.Ch1MaskingName)
                    {
                        settingInputCtrl = new SettingInputCtrl(
                                               devData, objItemWordCtrl, (int)value, chNo,
                                               SettingInputCtrl.CT_SETTING_MASKING_NAME, type,
                                               headerParam, inputLimitItem, CheckTextControlEnabled(devData, type, chNo), Visibility.Visible);
                    }
                    break;

                // Only SummerTimeSetMode1 gets a control; other properties of this input type add
                // nothing.
                case InputTypeCtrl.SummerTimeType:
                    if ((int)type == (int)DevSettingData.DeviceProperty.SummerTimeSetMode1)
                    {
                        settingInputCtrl = new SettingInputCtrl(
                                               devData, objItemWordCtrl, (int)value, chNo,
                                               SettingInputCtrl.CT_SETTING_SUMMERTIME, type,
                                               headerParam, inputLimitItem, CheckTextControlEnabled(devData, type, chNo), Visibility.Visible);

                        // The current and last summer-time modes are both passed in so the control
                        // can compare them, and CheckSummerTime runs only after both are set.
                        devData.GetItemValue(DevSettingData.DeviceProperty.SummerTimeSetMode1, ref objValue);
                        object lastValue = null;
                        devData.GetItemValue(DevSettingData.DeviceProperty.LastSummerTimeSetMode, ref lastValue);
                        settingInputCtrl.SetSummerTime(objValue, lastValue);

                        settingInputCtrl.CheckSummerTime();
                    }
                    break;
            }

            // Properties that ended up with no control, such as an unknown input type or a skipped
            // text or summer-time field, are left out of the list without any error.
            if (null != settingInputCtrl)
            {
                // Each control becomes one EditArea item appended to the end of the list, so items
                // appear in the order DevListDataToEditArea asks for them, after anything the list
                // already held.
                ViewItemData itemdata = new ViewItemData();
                itemdata.ItemID = (int)eCtrlType.EditArea;
                itemdata.Value = settingInputCtrl;
                itemDataList.Add(itemdata);
            }
        }

        /// <summary>
        /// 可変入力の項目かを判定
        /// </summary>
        /// <param name="targetDevData"></param>
        /// <param name="type"></param>
        /// <param name="chNo"></param>
        /// <returns></returns>
        private bool CheckTextControlEnabled(DevSettingData targetDevData,
            DevSettingData.DeviceProperty type,
            int chNo)
        {
            // Starts false and becomes true only when a range list is found and its first element
            // is -2. Examples: [-2, 0, 100] gives true, [0, 100] gives false, and an empty list
            // gives false.
            bool returnValue = false;

            List<int> rangeList = new List<int>();
            // Ch1 reads ranges that cover the whole device. Any other channel maps the property to
            // its per-channel form and reads that channel's ranges.
            if (chNo == (int)PatternNo.Ch1)
            {
                //デバイスすべて
                if (!targetDevData.ParamRange.ContainsKey((int)type))
                {
                    // A property with no device-wide range entry is not editable.
                    return false;
                }
                // The stored list is only read here, never changed.
                rangeList = targetDevData.ParamRange[(int)type];
            }
            else
            {
                //ch個別
                DevSettingData.DevicePropertyCh devType =
                            (DevSettingData.DevicePropertyCh)DevSettingData.DevicePropertyChChange(type);

                // Per-channel ranges are keyed first by channel number, then by the channel form
                // of the property; a missing entry at either level gives false.
                if (!targetDevData.ParamRange_Ch.ContainsKey(chNo))
                {
                    return false;
                }

                if (!targetDevData.ParamRange_Ch[chNo].ContainsKey((int)devType))
                {
                    return false;
                }
                rangeList = targetDevData.ParamRange_Ch[chNo][(int)devType];
            }

            //1個目が-2の場合は可変処理
            if ((rangeList.Count > 0) && (rangeList[0] == -2))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// device settingからデータ取得
        /// </summary>
        /// <param name="devData"></param>
        /// <param name="type"></param>
        /// <param name="chNo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool GetValueDevData(DevSettingData devData,
            DevSettingData.DeviceProperty type,
            int chNo,
            ref object value)
        {
            // For Ch1 the result is GetItemValue's own. Callers in this class ignore the boolean
            // and test value for null instead.
            if (chNo == (int)PatternNo.Ch1)
            {
                //デバイスすべて
                return devData.GetItemValue(type, ref value);
            }
            else
            {
                // For model WR_S21 any non-Ch1 read returns false at once, and value is left
                // exactly as the caller passed it.
                if (devData.ModelNo == (int)ModelCamera.WR_S21)
                {
                    return false;
                }

                //ch個別
                DevSettingData.DevicePropertyCh devType =
                            (DevSettingData.DevicePropertyCh)DevSettingData.DevicePropertyChChange(type);

                // A property without a per-channel form maps to Invalid and also returns false
                // with value untouched.
                if (devType == DevSettingData.DevicePropertyCh.Invalid)
                {
                    return false;
                }

                // The per-channel overload takes the converted property and the channel number.
                return devData.GetItemValue(devType, ref value, chNo);
            }
        }

        #region エラーチェック
        /// <summary>
        /// マルチキャストアドレスをチェック
        /// </summary>
        /// <param name="multiAddr">マルチキャストアドレス</param>
        /// <param name="errMsg">エラー文言</param>
        /// <returns>正常ならtrue</returns>
        private bool MultiAddrCheck(string multiAddr, ref string errMsg)
        {
            // IPアドレス形式チェック
            int ipStatus = CheckParam.IpFormat(multiAddr);
            // Text that fails the IP format check is rejected before any conversion. This check
            // reports only through its return value and does not write errMsg.
            if (CheckParam.IP_STATUS_OK != ipStatus)
            {
                return false;
            }
            // マルチキャストアドレスはクラスD
            ulong dUlongIp = (uint)ConvertIp.ToInt(multiAddr);
            if (CheckParam.CLASS_D == CheckParam.IpClassD(dUlongIp))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ユニキャスト、マルチキャストポートのチェック
        /// サブミットボタン押下後のメッセージエラー処理
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="errMsg">エラー文言</param>
        /// <returns>正常ならtrue</returns>
        public bool MultiUnicastPortCheck(string port, ref string errMsg)
        {
            // errMsg is cleared first, so every true result, including the one for empty input,
            // comes back with an empty message.
            errMsg = string.Empty;
            // Null or empty text passes without any check.
            if (!string.IsNullOrEmpty(port))
            {
                try
                {
                    // A non-numeric or out-of-int value throws here and is reported as a format
                    // error by the catch.
                    int convertPort = Convert.ToInt32(port, null);

                    // 1024未満、50000を超えている場合は設定を中止
                    if (convertPort < 1024 || 50000 < convertPort)
                    {
                        // Boundaries are inclusive: 1024 and 50000 pass this step, 1023 and 50001
                        // fail.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }

                    // 偶数以外の場合は設定を中止
                    if (convertPort % 2 != 0)
                    {
                        // Odd ports are rejected with the same format message; the range test
                        // above has already removed negatives.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }

                    // 値が、予約ポートと合致した場合はエラー
                    int reservedPort = CheckParam.ProtocolPortNum(convertPort, SaCommonDefine.GetReservedPort_UniMulchCast());
                    // ProtocolPortNum is given the port and the unicast and multicast reserved
                    // list; any non-zero result counts as a reserved match.
                    if (reservedPort != 0)
                    {
                        errMsg = _wordModel.ErrMes_ReservePort;
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Any exception from the conversion or the reserved lookup ends here as a
                    // format error, for example "80a" or "99999999999".
                    errMsg = _wordModel.ErrMes_FormatErr;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// NTPのポートのチェック
        /// サブミットボタン押下後のメッセージエラー処理
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="errMsg">エラー文言</param>
        /// <returns>正常ならtrue</returns>
        public bool NtpPortCheck(string port, ref string errMsg)
        {
            // Same flow as MultiUnicastPortCheck with a wider range, no even-number rule and the
            // NTP reserved list.
            errMsg = string.Empty;
            if (!string.IsNullOrEmpty(port))
            {
                try
                {
                    // Convert.ToInt32 with a null provider parses with the current culture and
                    // accepts surrounding spaces and a leading sign, so " 123 " becomes 123.
                    int convertPort = Convert.ToInt32(port, null);

                    // 1未満、65535を超えている場合は設定を中止
                    if (convertPort < 1 || 65535 < convertPort)
                    {
                        // 0 and 65536 fail here; 1 and 65535 go on to the reserved check.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }

                    // 値が、予約ポートと合致した場合はエラー
                    int reservedPort = CheckParam.ProtocolPortNum(convertPort, SaCommonDefine.GetReservedPort_NTP());
                    // A match in the NTP reserved list gives the reserved-port message.
                    if (reservedPort != 0)
                    {
                        errMsg = _wordModel.ErrMes_ReservePort;
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Letters, or a number beyond int range, give the format message.
                    errMsg = _wordModel.ErrMes_FormatErr;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// NoticeのIP_Addr_Port2のチェック
        /// サブミットボタン押下後のメッセージエラー処理
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="errMsg">エラー文言</param>
        /// <returns>正常ならtrue</returns>
        public bool NoticePortCheck(string port, ref string errMsg)
        {
            // Identical to NtpPortCheck except that the reserved list comes from
            // GetReservedPort_Notice.
            errMsg = string.Empty;
            if (!string.IsNullOrEmpty(port))
            {
                try
                {
                    // Parsing follows the same Convert.ToInt32 rules as the other checks, so
                    // spaces around the digits are accepted.
                    int convertPort = Convert.ToInt32(port, null);

                    // 1未満、65535を超えている場合は設定を中止
                    if (convertPort < 1 || 65535 < convertPort)
                    {
                        // The range is 1 to 65535 inclusive, as for NTP.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }

                    // 値が、予約ポートと合致した場合はエラー
                    int reservedPort = CheckParam.ProtocolPortNum(convertPort, SaCommonDefine.GetReservedPort_Notice());
                    // Only a non-zero ProtocolPortNum result for the notice list rejects the port.
                    if (reservedPort != 0)
                    {
                        errMsg = _wordModel.ErrMes_ReservePort;
                        return false;
                    }
                }
                catch (Exception)
                {
                    errMsg = _wordModel.ErrMes_FormatErr;
                    return false;
                }
            }
            // Empty input, and any value that passes both tests, returns true with errMsg empty.
            return true;
        }
        #endregion
    }
}
