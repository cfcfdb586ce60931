/*
 * Turns a menu section and a selected camera row into the rows of a settings grid. MakeDeviceTable
 * gets the section's property IDs from MakeIDList, lets DGDataManager fill the grid list from the
 * camera master, and appends the master itself as a last row. DevListDataToEditArea splits the
 * row's camera ID into a device ID and a channel, picks a property-to-header map for the section,
 * and calls MakeControlData for each property. MakeControlData chooses a control from the
 * property's input type and reads values and edit rights through GetValueDevData and
 * CheckTextControlEnabled, both keyed by that channel. The port validators it hooks report with
 * messages the constructor loads once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security;
using System.Windows;

using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// カメラ設定CGIクラス
    /// </summary>
    public class CameraSettingManagerCGI
    {
        /// <summary>
        /// Holds the two messages the port validators copy into errMsg. Both are plain
        /// auto-properties that stay null until SetWord runs, so a validator working from a model
        /// that never had SetWord called would hand back a null message on failure instead of text.
        /// </summary>
        public class WordModel_CameraSettingManager
        {
            // -------------------------------------------------------
            // エラーメッセージ
            // -------------------------------------------------------
            /// <summary>
            /// エラーメッセージ：入力値フォーマットエラー
            /// </summary>
            public String ErrMes_FormatErr { get; set; }
            /// <summary>
            /// エラーメッセージ：予約番号エラー
            /// </summary>
            public String ErrMes_ReservePort { get; set; }

            /// <summary>
            /// フォーム文言をDBから取得してモデルに設定します。
            /// </summary>
            public void SetWord()
            {
                // The messages are loaded once, in the constructor, so all the port checks of this
                // instance use the wording current at that time.
                ErrMes_FormatErr = SharedInstance.Wording.GetWord(11150055);
                // ErrMes_ReservePort is reported only when a port parses and lies in range but the
                // reserved-port check returns non-zero. ErrMes_FormatErr covers every other
                // failure, including parse errors caught as exceptions. Both are read from the
                // shared wording service by word ID, so the text is whatever that service holds
                // for each ID.
                ErrMes_ReservePort = SharedInstance.Wording.GetWord(11150054);
            }
        }

        /// <summary>
        /// Set once in the constructor and read by every validator that reports a message.
        /// </summary>
        private WordModel_CameraSettingManager _wordModel = null;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraSettingManagerCGI()
        {
            // 各文言を取得
            _wordModel = new WordModel_CameraSettingManager();
            // The word model must be filled before any port check runs, because those checks copy
            // its messages into errMsg.
            _wordModel.SetWord();
        }

        /// <summary>
        /// カメラ設定データの作成
        /// </summary>
        /// <param name="eventId">切替イベントID</param>
        /// <param name="itemDataList">対象アイテムのリスト</param>
        /// <param name="camMasterData">カメラマスター情報</param>
        /// <param name="objItemWordCtrl">アイテム値/文言変換管理</param>
        /// <param name="getErrItem">初期化対象以外の再取得アイテムかのフラグ。前回データと比較してエラーだった場合のアイテムはここに含まれる</param>
        public void MakeDeviceTable(int eventId, List<ViewItemData> itemDataList, Dictionary<int, DevSettingData> camMasterData, ItemWordCtrl objItemWordCtrl, bool getErrItem = false)
        {
            // 表示アイテム決定
            List<int> idList = MakeIDList(eventId);

            // カメラデータからDG表示用データに変換
            DGDataManager dgDataManager = new DGDataManager(false);
            // Multi mode is set before MakeDgData_CamSetting runs, so the grid data is built with
            // it in effect.
            dgDataManager.IsMultiMode = true;
            // itemDataList is passed by reference and filled in place; the master row below is
            // added to that same list.
            dgDataManager.MakeDgData_CamSetting(objItemWordCtrl, idList, camMasterData, ref itemDataList, getErrItem);

            // 取得済みのカメラ情報をListView側の編集コントロールのところで利用できるように、リストにしておく
            ViewItemData oneData = new ViewItemData();
            // The camera master is appended as an extra row with ItemID 10001, so the list-view
            // edit controls can reach the camera data. This row is added after the grid data is
            // made and sits after every property row.
            oneData.ItemID = 10001;
            // The whole dictionary is stored as the row's value. Dictionary is a reference type,
            // so this row refers to the same master object the grid data was built from, not to a
            // separate copy of it.
            oneData.Value = camMasterData;
            // The master row is added after MakeDgData_CamSetting returns, so whatever list that
            // call leaves in itemDataList receives it at the end. Because that call takes the list
            // by ref, this holds even if it replaced the list.
            itemDataList.Add(oneData);
        }

        /// <summary>
        /// カメラ設定のツリーイベントで使用するIDリスト作成
        /// </summary>
        /// <param name="eventId">イベントID</param>
        public List<int> MakeIDList(int eventId)
        {
            // The six common identity columns always come first, in this order, for every menu
            // section. Sections without a case here, such as SdMemory and Ntp, show only these
            // six.
            List<int> devPropertyDisplayChangeIdList = new List<int>();

            //共通表示
            devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.CameraId));
            // SoftwareVersion follows CameraId, and the six common IDs always fill positions zero
            // to five of the returned list. For Stream1 the list is those six followed by
            // seventeen stream IDs, twenty-three entries in all. For Mqtt it is six plus
            // thirty-six, forty-two in all.
            devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SoftwareVersion));
            devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SerialNumber));
            devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MacAddress));
            devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.ProductName));
            // DeviceName closes the common block. None of these six properties appears in any
            // per-section map of DevListDataToEditArea, so the grid shows them, but they never get
            // an edit control.
            devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DeviceName));
            // Each section's IDs are appended after the common ones, in the order the grid will
            // show them. An unknown eventId simply adds nothing.
            switch (eventId)
            {
                // BaseSelected appends twenty IDs, twenty-six with the common ones, in the same
                // order as the base map in DevListDataToEditArea. For every section, this list and
                // that map hold the same properties in the same order, so an ID added only here
                // has no edit control until it is also added there.
                case (int)MenuTreeEvent.BaseSelected:
                    //本体
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Language));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.TimeZone));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DeviceOverlayText));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.TimeSync));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.TimeSetting));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DeviceOverlayInfo));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DeviceOverlayTimeInfo));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DeviceOverlayTimeFormat));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Position));
                        // DateTime is listed here as an ordinary ID. On the edit side it becomes a
                        // control only through the date and time input type, with the
                        // InputDateTime condition and no value assigned.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DateTime));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SdCardFormat));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NTP_Server));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SummerTime));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SummerTimeEnd));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.HWWdtMode));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.mirror_mode));
                        // PanTiltFixTime sits in the base section, although the other pan-tilt
                        // settings are under ImgQual. As a text box it gets the Pan_Tilt_Fix_Time
                        // input limit and no validator.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PanTiltFixTime));
                        // NTP_Port is shown here in the base section, because the Ntp menu value
                        // has no case. Its text control is the one MakeControlData hooks to
                        // NtpPortCheck, which accepts 1 to 65535 unless the NTP reserved-port
                        // check matches.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NTP_Port));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AutoPanTiltFixTime));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DtctStatusNotifyFlg));
                    }
                    break;

                // The recording section lists the record mode and the two SD backup settings.
                case (int)MenuTreeEvent.RecMode:
                    {
                        devPropertyDisplayChangeIdList.Add((int)DevSettingData.DeviceProperty.RecMode);
                        devPropertyDisplayChangeIdList.Add((int)DevSettingData.DeviceProperty.SdCardBackup);
                        // SdCardBackupAutoDelete ends the recording block. Listing it here is what
                        // puts its combo row on screen, and MakeControlData builds that row
                        // read-only.
                        devPropertyDisplayChangeIdList.Add((int)DevSettingData.DeviceProperty.SdCardBackupAutoDelete);
                    }
                    break;

                // The JPEG section adds seven IDs: the overlay setting, then size, frame rate and
                // quality, first without a suffix and then with _2. None has a special case in
                // MakeControlData, so as combo boxes they follow the default rule.
                case (int)MenuTreeEvent.JpegSelected:
                    //JPEG
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MjpegOverlay));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MjpegSize));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MjpegFps));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MjpegQuality));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MjpegSize_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MjpegFps_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MjpegQuality_2));
                    }
                    break;

                // Stream sections 1 to 4 list the same seventeen settings, each with its own
                // stream suffix.
                case (int)MenuTreeEvent.Stream1:
                    //ストリーム1
                    {
                        // Stream1 uses the unsuffixed names. MakeControlData keys its bitrate and
                        // H.264 level handling on these names and on their _Stream2 to _Stream4
                        // forms, so the same rules cover all four streams.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Rtsp));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.H264LevelIdc));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Size));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.FrameRate));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Quality));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Gop));
                        // When Bitrate has candidates it is built through SetBitrateComboData. A
                        // current value of 22 also brings in Video_Encoder_Setting_Format for the
                        // same stream.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Bitrate));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodePriority));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PictureOverlay));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodeVersion));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.UnicastAuto));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MulticastEnabled));
                        // The three port IDs of each stream each get the Multi_Unicast_Port limit
                        // and MultiUnicastPortCheck. That check takes only even numbers from 1024
                        // to 50000 that are not on the reserved list.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastVideoPort));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastAudioPort));
                        // The multicast address is the one stream entry built with the IP-address
                        // input mode and MultiAddrCheck, and it is given no input limit.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastIPAddress));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastVideoPort));
                        // TTL closes each stream block and takes the Multicast_TTL limit, with no
                        // validator hooked.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastTTL));
                    }
                    break;

                // Stream2 repeats Stream1 with the _Stream2 suffix on every name and keeps the
                // same order, so row positions match between streams.
                case (int)MenuTreeEvent.Stream2:
                    //ストリーム2
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Rtsp_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.H264LevelIdc_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Size_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.FrameRate_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Quality_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Gop_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Bitrate_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodePriority_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PictureOverlay_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodeVersion_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.UnicastAuto_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MulticastEnabled_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastTTL_Stream2));
                    }
                    break;

                // Stream3 follows the same seventeen-entry pattern with the _Stream3 suffix. In
                // MakeControlData its bitrate entry pairs with
                // Video_Encoder_Setting_Format_Stream3.
                case (int)MenuTreeEvent.Stream3:
                    //ストリーム3
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Rtsp_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.H264LevelIdc_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Size_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.FrameRate_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Quality_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Gop_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Bitrate_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodePriority_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PictureOverlay_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodeVersion_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.UnicastAuto_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MulticastEnabled_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastTTL_Stream3));
                    }
                    break;

                // Stream4 completes the set with _Stream4. Its three ports are among the twelve
                // that MakeControlData hooks to MultiUnicastPortCheck.
                case (int)MenuTreeEvent.Stream4:
                    //ストリーム4
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Rtsp_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.H264LevelIdc_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Size_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.FrameRate_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Quality_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Gop_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Bitrate_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodePriority_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PictureOverlay_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.VideoEncodeVersion_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.UnicastAuto_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MulticastEnabled_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MultiMulticastTTL_Stream4));
                    }
                    break;

                // ImgQual appends twenty-one IDs, twenty-seven with the common ones. In
                // MakeControlData, visibility_enhancer, WbWbalColorTempera, PanTiltMode,
                // PanTiltLimitX, the two white-balance gains, Brightness and Sharpness each have
                // an input limit of their own when they are text boxes.
                case (int)MenuTreeEvent.ImgQual:
                    //画質設定
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.ImageMode));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.visibility_enhancer));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.visibility_enhancer_mode));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.ShootingMode));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.WbWbalColorTempera));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.BackLightCorrection));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.visibility_enhancer_manual_blc));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PanTiltMode));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PanTiltRange));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PanTiltLimitX));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.PanTiltLimitY));
                        // The three AF_Reset entries stay together. Of these, only
                        // AF_Reset_Threshold has an input limit case in MakeControlData.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AF_Reset_Motion_Detection));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AF_Reset_Threshold));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AF_Reset_Time));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DigitalZoomMode));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.ISR_MODE));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.ISR_LEVEL));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.WbRedGain));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.WbBlueGain));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Brightness));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Sharpness));
                    }
                    break;

                // AudioInput adds five IDs. None has an input limit case in MakeControlData, so
                // any of them that is a text box is built with a null limit.
                case (int)MenuTreeEvent.AudioInput:
                    //音声入力
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MicLevelP1));//MIC+入力レベル
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MicLevelC));//MIC入力レベル
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.LineInputFormat));//ライン入力フォーマット
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.LineInputLevel));//ライン入力レベル
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.LineInputBoost));//ライン入力ブースト
                    }
                    break;

                // AudioOutput adds six IDs, and the playback-delay entry closes the list.
                case (int)MenuTreeEvent.AudioOutput:
                    //音声出力
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AlarmAudioSlient));//アラーム音量
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.OperationAudioSlient));//操作音量
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.LineOutBoost));//ラインアウトブースト
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SpAudioCodecType));//再生アプリへの音声送信形式
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SP_AudioChannel));//再生アプリへの音声送信チャンネル
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.SpAudioSyncPlaybackDelay));//再生アプリへの音声送信遅延設定
                    }
                    break;

                // Motion detection lists two IDs. As a text box, Threshold gets the
                // Motion_Threshold limit, while DetectionTime has no case and keeps a null limit.
                case (int)MenuTreeEvent.MotionDtct:
                    //モーション検知
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Threshold));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.DetectionTime));
                    }
                    break;

                // OwnAlarm lists enable, port and protocol, then eight destinations, each address
                // followed by its enabled flag: nineteen IDs in all.
                case (int)MenuTreeEvent.OwnAlarm:
                    //独自アラーム
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeEnabled));
                        // NoticePort is the row MakeControlData hooks to NoticePortCheck, which
                        // accepts 1 to 65535 unless the notice reserved-port check matches.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticePort));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeProtocol));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp7));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled7));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestIp8));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.NoticeDestEnabled8));
                    }
                    break;

                // The user-authentication section lists the width and method, then distance,
                // height and position for the base entry and for entries 1 to 17.
                case (int)MenuTreeEvent.UserAuth:
                    //ユーザー認証
                    {
                        // With the six common IDs, this section's fifty-six entries give sixty-two
                        // in all, the longest list MakeIDList returns.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_METHOD));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_WIDTH));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_7));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_7));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_7));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_8));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_8));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_8));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_9));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_9));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_9));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_10));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_10));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_10));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_11));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_11));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_11));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_12));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_12));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_12));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_13));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_13));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_13));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_14));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_14));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_14));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_15));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_15));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_15));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_16));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_16));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_16));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_DISTANCE_17));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_HEIGHT_17));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.AE_POSITION_17));
                    }
                    break;

                // NetWork lists only Auth and CommonEnabled. The account names and passwords are
                // under Qos.
                case (int)MenuTreeEvent.NetWork:
                    //ネットワーク
                    {
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Auth));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.CommonEnabled));
                    }
                    break;

                // This section lists the common account and the first permitted account, each with
                // user name and password.
                case (int)MenuTreeEvent.Qos:
                    //ネットワーク Qos
                    {
                        // Each user name comes before its password. As text boxes, CommonUser,
                        // CommonPassword and Permit1User share the Auth_User limit. A password of
                        // the TEXT_BOX_PASSWORD type gets Device_Pwd instead.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.CommonUser));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.CommonPassword));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Permit1User));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.Permit1Password));
                    }
                    break;

                // The MQTT section lists the client connection settings, then frame rate, GOP,
                // bitrate and size for streams 1 to 6.
                case (int)MenuTreeEvent.Mqtt:
                    {
                        // This gives thirty-six IDs: six connection entries, then a five-entry
                        // block for each of streams 1 to 6. MQTTPort is hooked to MqttPortCheck,
                        // and MQTTPassword takes the Mqtt_Password limit.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTClient));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTAddress));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTPort));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTUser));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTKeepalive));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTPassword));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSetting_1));
                        // For each MQTT stream, frame rate and GOP get limits built from the
                        // camera's current value. Every other limit in MakeControlData is built
                        // with null as its second argument.
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingGOP_1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingSize_1));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSetting_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingGOP_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingSize_2));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSetting_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingGOP_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingSize_3));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSetting_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingGOP_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingSize_4));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSetting_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingGOP_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingSize_5));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSetting_6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingGOP_6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_6));
                        devPropertyDisplayChangeIdList.Add((int)(DevSettingData.DeviceProperty.MQTTStreamSettingSize_6));
                    }
                    break;
            }

            // Each call builds a new list, so callers can add to or reorder the result without
            // affecting later calls.
            return devPropertyDisplayChangeIdList;
        }

        /// <summary>
        /// エディットエリアに一覧の値をセット
        /// </summary>
        /// <param name="devDataMaster">カメラ情報（マスタ）</param>
        /// <param name="objItemWordCtrl">アイテム値/文言変換管理</param>
        /// <param name="eventId">イベントID</param>
        /// <param name="drView">一覧選択データ</param>
        /// <param name="itemDataList">DataGridに表示するアイテムデータ</param>
        public void DevListDataToEditArea(Dictionary<int, DevSettingData> devDataMaster, ItemWordCtrl objItemWordCtrl, int eventId, DataRowView drView, ref List<ViewItemData> itemDataList)
        {
            // With no row selected, nothing is added to the list.
            if (drView == null)
            {//未選択時
                // Returning here also skips the camera lookup, so devDataMaster is not read while
                // no row is selected.
                return;
            }

            // The placeholder is made before the ID is read, so the lookup loop can simply replace
            // it on a match.
            DevSettingData devData = new DevSettingData();

            //ビューのカメラIDから、カメラ情報を特定
            int camId = (int)drView.Row[DevSettingData.DeviceProperty.CameraId.ToString()];
            // Three is the value that GetValueDevData and CheckTextControlEnabled treat as "no
            // stream channel", so a row whose ID is below 10000 reads and checks properties
            // through the plain per-device tables.
            int chNo = 3;

            // DBから引くCAMIDが10000を超える場合はチャンネルを表している。
            if (camId >= 10000)
            {
                // IDs of 10000 and above carry the channel in their ten-thousands digit. For
                // example, 30005 gives chNo 30005 / 10000 - 1 = 2 and camId 30005 % 10000 = 5, and
                // 10005 gives chNo 0 and camId 5. The channel must be taken before camId is
                // reduced, because the reduction drops it.
                chNo = camId / 10000 - 1;
                // IDs of 10000 and above are reduced into 0 to 9999 here, the range compared with
                // each master entry's CameraId.
                camId %= 10000;
            }

            // Finds the master entry whose CameraId matches the reduced ID. If none matches,
            // devData stays a fresh empty DevSettingData, and the controls are built against that
            // empty entry.
            foreach (DevSettingData oneDevData in devDataMaster.Values)
            {
                object val = null;
                // GetItemValue fills val by reference. The unboxing cast below needs CameraId
                // stored as a boxed int in every entry it visits; null or another type throws.
                oneDevData.GetItemValue(DevSettingData.DeviceProperty.CameraId, ref val);
                if ((int)val == camId)
                {
                    devData = oneDevData;
                    // The first match ends the loop. If two entries share a CameraId, whichever
                    // the dictionary yields first is used.
                    break;
                }
            }

            // Each map pairs a property with the word ID of its row header. The key order of each
            // initializer is the order the rows are added, and a section with no case leaves the
            // map null, so no controls are built.
            Dictionary<DevSettingData.DeviceProperty, int> controlProperties = null;
            // This switch has the same cases as MakeIDList, and each map lists the section's
            // properties in the same order as that method's list.
            switch (eventId)
            {
                // A dictionary initializer throws on a repeated key, so listing a property twice
                // in any of these maps makes opening that section fail with an exception. The
                // twenty base properties follow, matching MakeIDList.
                case (int)MenuTreeEvent.BaseSelected:
                    //本体
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.Language,11210001},
                            {DevSettingData.DeviceProperty.TimeZone,11210002},
                            {DevSettingData.DeviceProperty.DeviceOverlayText,11210003},
                            {DevSettingData.DeviceProperty.TimeSync,11210004},
                            {DevSettingData.DeviceProperty.TimeSetting,11210005},
                            {DevSettingData.DeviceProperty.DeviceOverlayInfo,11210006},
                            {DevSettingData.DeviceProperty.DeviceOverlayTimeInfo,11210007},
                            {DevSettingData.DeviceProperty.DeviceOverlayTimeFormat,11210017},
                            {DevSettingData.DeviceProperty.Position,11210008},
                            {DevSettingData.DeviceProperty.DateTime,11210009},
                            {DevSettingData.DeviceProperty.SdCardFormat,11210012},
                            {DevSettingData.DeviceProperty.NTP_Server,11210014},
                            {DevSettingData.DeviceProperty.SummerTime,11210015},
                            {DevSettingData.DeviceProperty.SummerTimeEnd,11210016},
                            {DevSettingData.DeviceProperty.HWWdtMode,11280001},
                            {DevSettingData.DeviceProperty.mirror_mode,11280002},
                            {DevSettingData.DeviceProperty.PanTiltFixTime,11280003},
                            {DevSettingData.DeviceProperty.NTP_Port,11280004},
                            {DevSettingData.DeviceProperty.AutoPanTiltFixTime,11280005},
                            {DevSettingData.DeviceProperty.DtctStatusNotifyFlg,11280006}
                        };
                    break;
                // RecMode maps three properties. SdCardBackupAutoDelete is later built read-only,
                // whatever its header.
                case (int)MenuTreeEvent.RecMode:
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            { DevSettingData.DeviceProperty.RecMode,13100007 },
                            { DevSettingData.DeviceProperty.SdCardBackup,11290001 },
                            { DevSettingData.DeviceProperty.SdCardBackupAutoDelete,11290002 },
                        };
                    break;
                // Seven JPEG properties, keyed in MakeIDList order.
                case (int)MenuTreeEvent.JpegSelected:
                    //JPEG
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.MjpegOverlay,11300001},
                            {DevSettingData.DeviceProperty.MjpegSize,11320001},
                            {DevSettingData.DeviceProperty.MjpegFps,11320002},
                            {DevSettingData.DeviceProperty.MjpegQuality,11320004},
                            {DevSettingData.DeviceProperty.MjpegSize_2,11320005},
                            {DevSettingData.DeviceProperty.MjpegFps_2,11320007},
                            {DevSettingData.DeviceProperty.MjpegQuality_2,11320008},
                        };
                    break;
                // Stream1 maps the unsuffixed stream properties. chNo comes from the selected row,
                // not from the section, so these properties are read through whichever channel
                // table the row points at.
                case (int)MenuTreeEvent.Stream1:
                    //ストリーム1
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.Rtsp,11330001},
                            {DevSettingData.DeviceProperty.H264LevelIdc,11330002},
                            {DevSettingData.DeviceProperty.Size,11330003},
                            {DevSettingData.DeviceProperty.FrameRate,11330004},
                            {DevSettingData.DeviceProperty.Quality,11330005},
                            {DevSettingData.DeviceProperty.Gop,11330006},
                            {DevSettingData.DeviceProperty.Bitrate,11330007},
                            {DevSettingData.DeviceProperty.VideoEncodePriority,11330008},
                            {DevSettingData.DeviceProperty.PictureOverlay,11330009},
                            {DevSettingData.DeviceProperty.VideoEncodeVersion,11330010},
                            {DevSettingData.DeviceProperty.UnicastAuto,11330017},
                            {DevSettingData.DeviceProperty.MulticastEnabled,11330011},
                            {DevSettingData.DeviceProperty.MultiUnicastVideoPort,11330012},
                            {DevSettingData.DeviceProperty.MultiUnicastAudioPort,11330013},
                            {DevSettingData.DeviceProperty.MultiMulticastIPAddress,11330014},
                            {DevSettingData.DeviceProperty.MultiMulticastVideoPort,11330015},
                            {DevSettingData.DeviceProperty.MultiMulticastTTL,11330016},
                        };
                    break;
                // Each _Stream2 name goes through DevicePropertyChChange before a channel read. A
                // name with no channel form therefore shows no value whenever chNo is not 3.
                case (int)MenuTreeEvent.Stream2:
                    //ストリーム2
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.Rtsp_Stream2,11331001},
                            {DevSettingData.DeviceProperty.H264LevelIdc_Stream2,11331002},
                            {DevSettingData.DeviceProperty.Size_Stream2,11331003},
                            {DevSettingData.DeviceProperty.FrameRate_Stream2,11331004},
                            {DevSettingData.DeviceProperty.Quality_Stream2,11331005},
                            {DevSettingData.DeviceProperty.Gop_Stream2,11331006},
                            {DevSettingData.DeviceProperty.Bitrate_Stream2,11331007},
                            {DevSettingData.DeviceProperty.VideoEncodePriority_Stream2,11331008},
                            {DevSettingData.DeviceProperty.PictureOverlay_Stream2,11331009},
                            {DevSettingData.DeviceProperty.VideoEncodeVersion_Stream2,11331010},
                            {DevSettingData.DeviceProperty.UnicastAuto_Stream2,11331017},
                            {DevSettingData.DeviceProperty.MulticastEnabled_Stream2,11331011},
                            {DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream2,11331012},
                            {DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream2,11331013},
                            {DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream2,11331014},
                            {DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream2,11331015},
                            {DevSettingData.DeviceProperty.MultiMulticastTTL_Stream2,11331016},
                        };
                    break;
                // Stream3 repeats the Stream2 layout with _Stream3 names and its own header IDs.
                case (int)MenuTreeEvent.Stream3:
                    //ストリーム3
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.Rtsp_Stream3,11332001},
                            {DevSettingData.DeviceProperty.H264LevelIdc_Stream3,11332002},
                            {DevSettingData.DeviceProperty.Size_Stream3,11332003},
                            {DevSettingData.DeviceProperty.FrameRate_Stream3,11332004},
                            {DevSettingData.DeviceProperty.Quality_Stream3,11332005},
                            {DevSettingData.DeviceProperty.Gop_Stream3,11332006},
                            {DevSettingData.DeviceProperty.Bitrate_Stream3,11332007},
                            {DevSettingData.DeviceProperty.VideoEncodePriority_Stream3,11332008},
                            {DevSettingData.DeviceProperty.PictureOverlay_Stream3,11332009},
                            {DevSettingData.DeviceProperty.VideoEncodeVersion_Stream3,11332010},
                            {DevSettingData.DeviceProperty.UnicastAuto_Stream3,11332017},
                            {DevSettingData.DeviceProperty.MulticastEnabled_Stream3,11332011},
                            {DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream3,11332012},
                            {DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream3,11332013},
                            {DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream3,11332014},
                            {DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream3,11332015},
                            {DevSettingData.DeviceProperty.MultiMulticastTTL_Stream3,11332016},
                        };
                    break;
                // Stream4 completes the four stream maps, each holding seventeen entries.
                case (int)MenuTreeEvent.Stream4:
                    //ストリーム4
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                         {
                            {DevSettingData.DeviceProperty.Rtsp_Stream4,11333001},
                            {DevSettingData.DeviceProperty.H264LevelIdc_Stream4,11333002},
                            {DevSettingData.DeviceProperty.Size_Stream4,11333003},
                            {DevSettingData.DeviceProperty.FrameRate_Stream4,11333004},
                            {DevSettingData.DeviceProperty.Quality_Stream4,11333005},
                            {DevSettingData.DeviceProperty.Gop_Stream4,11333006},
                            {DevSettingData.DeviceProperty.Bitrate_Stream4,11333007},
                            {DevSettingData.DeviceProperty.VideoEncodePriority_Stream4,11333008},
                            {DevSettingData.DeviceProperty.PictureOverlay_Stream4,11333009},
                            {DevSettingData.DeviceProperty.VideoEncodeVersion_Stream4,11333010},
                            {DevSettingData.DeviceProperty.UnicastAuto_Stream4,11333017},
                            {DevSettingData.DeviceProperty.MulticastEnabled_Stream4,11333011},
                            {DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream4,11333012},
                            {DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream4,11333013},
                            {DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream4,11333014},
                            {DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream4,11333015},
                            {DevSettingData.DeviceProperty.MultiMulticastTTL_Stream4,11333016},
                         };
                    break;

                // Twenty-one image-quality properties, in MakeIDList order. Every key is a
                // distinct enum member, so the initializer does not throw.
                case (int)MenuTreeEvent.ImgQual:
                    //画質設定
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.ImageMode,11230001},
                            {DevSettingData.DeviceProperty.visibility_enhancer,11230002},
                            {DevSettingData.DeviceProperty.visibility_enhancer_mode,11230003},
                            {DevSettingData.DeviceProperty.ShootingMode,11230004},
                            {DevSettingData.DeviceProperty.WbWbalColorTempera,11230005},
                            {DevSettingData.DeviceProperty.BackLightCorrection,11230006},
                            {DevSettingData.DeviceProperty.visibility_enhancer_manual_blc,11230007},
                            {DevSettingData.DeviceProperty.PanTiltMode,11230008},
                            {DevSettingData.DeviceProperty.PanTiltRange,11230009},
                            {DevSettingData.DeviceProperty.PanTiltLimitX,11230010},
                            {DevSettingData.DeviceProperty.PanTiltLimitY,11230011},
                            {DevSettingData.DeviceProperty.AF_Reset_Motion_Detection,11230012},
                            {DevSettingData.DeviceProperty.AF_Reset_Threshold,11230012},
                            {DevSettingData.DeviceProperty.AF_Reset_Time,11230013},
                            {DevSettingData.DeviceProperty.DigitalZoomMode,11230014},
                            {DevSettingData.DeviceProperty.ISR_MODE,11230015},
                            {DevSettingData.DeviceProperty.ISR_LEVEL,11230016},
                            {DevSettingData.DeviceProperty.WbRedGain,11230017},
                            {DevSettingData.DeviceProperty.WbBlueGain,11230018},
                            {DevSettingData.DeviceProperty.Brightness,11230019},
                            {DevSettingData.DeviceProperty.Sharpness,11230020}
                        };
                    break;

                // Five audio input properties.
                case (int)MenuTreeEvent.AudioInput:
                    //音声入力
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.MicLevelP1,  11340002},//MIC+入力レベル
                            {DevSettingData.DeviceProperty.MicLevelC,   11340003},//MIC入力レベル
                            {DevSettingData.DeviceProperty.LineInputFormat,     11340004},//ライン入力フォーマット
                            {DevSettingData.DeviceProperty.LineInputLevel,      11340005},//ライン入力レベル
                            {DevSettingData.DeviceProperty.LineInputBoost,      11340006},//ライン入力ブースト
                        };
                    break;

                // Six audio output properties. SpAudioSyncPlaybackDelay, the last one, is the only
                // one given an input limit later.
                case (int)MenuTreeEvent.AudioOutput:
                    //音声出力
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.AlarmAudioSlient,    11340008},//イベント音量
                            {DevSettingData.DeviceProperty.OperationAudioSlient,    11340009},//操作音量
                            {DevSettingData.DeviceProperty.LineOutBoost,    11340010},//ラインアウトブースト
                            {DevSettingData.DeviceProperty.SpAudioCodecType,    11340011},//再生アプリへの音声送信形式
                            {DevSettingData.DeviceProperty.SP_AudioChannel,11340012},//再生アプリへの音声送信チャンネル
                            {DevSettingData.DeviceProperty.SpAudioSyncPlaybackDelay,    11340013},//再生アプリへの音声送信遅延設定
                        };
                    break;

                // Two motion-detection properties, each with its own header ID.
                case (int)MenuTreeEvent.MotionDtct:
                    //モーション検知
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.Threshold,11240001},
                            {DevSettingData.DeviceProperty.DetectionTime,13100015},
                        };
                    break;
                // Nineteen alarm properties. Each destination address is followed at once by its
                // enabled flag, so the two rows sit next to each other.
                case (int)MenuTreeEvent.OwnAlarm:
                    //独自アラーム
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.NoticeEnabled,11250001},
                            {DevSettingData.DeviceProperty.NoticePort,11250002},
                            {DevSettingData.DeviceProperty.NoticeProtocol,11250003},
                            {DevSettingData.DeviceProperty.NoticeDestIp1,11250004},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled1,11250012},
                            {DevSettingData.DeviceProperty.NoticeDestIp2,11250005},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled2,11250013},
                            {DevSettingData.DeviceProperty.NoticeDestIp3,11250006},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled3,11250014},
                            {DevSettingData.DeviceProperty.NoticeDestIp4,11250007},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled4,11250015},
                            {DevSettingData.DeviceProperty.NoticeDestIp5,11250008},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled5,11250016},
                            {DevSettingData.DeviceProperty.NoticeDestIp6,11250009},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled6,11250017},
                            {DevSettingData.DeviceProperty.NoticeDestIp7,11250010},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled7,11250018},
                            {DevSettingData.DeviceProperty.NoticeDestIp8,11250011},
                            {DevSettingData.DeviceProperty.NoticeDestEnabled8,11250019},
                        };
                    break;
                // Fifty-six user-authentication properties. As text boxes, the eighteen distance
                // entries share the AE_Distance limit, while the height and position entries have
                // no limit case.
                case (int)MenuTreeEvent.UserAuth:
                    //ユーザー認証
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.AE_METHOD,11260001},
                            {DevSettingData.DeviceProperty.AE_WIDTH,11260002},
                            {DevSettingData.DeviceProperty.AE_DISTANCE,11260003},
                            {DevSettingData.DeviceProperty.AE_HEIGHT,11260021},
                            {DevSettingData.DeviceProperty.AE_POSITION,11260039},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_1,11260004},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_1,11260022},
                            {DevSettingData.DeviceProperty.AE_POSITION_1,11260040},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_2,11260005},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_2,11260023},
                            {DevSettingData.DeviceProperty.AE_POSITION_2,11260041},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_3,11260006},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_3,11260024},
                            {DevSettingData.DeviceProperty.AE_POSITION_3,11260042},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_4,11260007},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_4,11260025},
                            {DevSettingData.DeviceProperty.AE_POSITION_4,11260043},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_5,11260008},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_5,11260026},
                            {DevSettingData.DeviceProperty.AE_POSITION_5,11260044},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_6,11260009},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_6,11260027},
                            {DevSettingData.DeviceProperty.AE_POSITION_6,11260045},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_7,11260010},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_7,11260028},
                            {DevSettingData.DeviceProperty.AE_POSITION_7,11260046},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_8,11260011},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_8,11260029},
                            {DevSettingData.DeviceProperty.AE_POSITION_8,11260047},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_9,11260012},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_9,11260030},
                            {DevSettingData.DeviceProperty.AE_POSITION_9,11260048},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_10,11260013},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_10,11260031},
                            {DevSettingData.DeviceProperty.AE_POSITION_10,11260049},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_11,11260014},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_11,11260032},
                            {DevSettingData.DeviceProperty.AE_POSITION_11,11260050},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_12,11260015},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_12,11260033},
                            {DevSettingData.DeviceProperty.AE_POSITION_12,11260051},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_13,11260016},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_13,11260034},
                            {DevSettingData.DeviceProperty.AE_POSITION_13,11260052},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_14,11260017},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_14,11260035},
                            {DevSettingData.DeviceProperty.AE_POSITION_14,11260053},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_15,11260018},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_15,11260036},
                            {DevSettingData.DeviceProperty.AE_POSITION_15,11260054},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_16,11260019},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_16,11260037},
                            {DevSettingData.DeviceProperty.AE_POSITION_16,11260055},
                            {DevSettingData.DeviceProperty.AE_DISTANCE_17,11260020},
                            {DevSettingData.DeviceProperty.AE_HEIGHT_17,11260038},
                            {DevSettingData.DeviceProperty.AE_POSITION_17,11260056},
                        };
                    break;
                // Two network properties.
                case (int)MenuTreeEvent.NetWork:
                    //ネットワーク
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.Auth,11270001},
                            {DevSettingData.DeviceProperty.CommonEnabled,11270002},
                        };
                    break;

                // Four account properties, each user name before its password.
                case (int)MenuTreeEvent.Qos:
                    //ネットワーク Qos
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                     {
                        {DevSettingData.DeviceProperty.CommonUser,11270004},
                        {DevSettingData.DeviceProperty.CommonPassword,11270005},
                        {DevSettingData.DeviceProperty.Permit1User,11270006},
                        {DevSettingData.DeviceProperty.Permit1Password,11270007},
                     };
                    break;

                case (int)MenuTreeEvent.Mqtt:
                    // Thirty-six MQTT properties: six connection entries, then five per stream for
                    // streams 1 to 6.
                    controlProperties = new Dictionary<DevSettingData.DeviceProperty, int>()
                        {
                            {DevSettingData.DeviceProperty.MQTTClient,11270009},
                            {DevSettingData.DeviceProperty.MQTTAddress,11270010},
                            {DevSettingData.DeviceProperty.MQTTPort,11270011},
                            {DevSettingData.DeviceProperty.MQTTUser,11270012},
                            {DevSettingData.DeviceProperty.MQTTKeepalive,11270013},
                            {DevSettingData.DeviceProperty.MQTTPassword,11270014},
                            {DevSettingData.DeviceProperty.MQTTStreamSetting_1,11270015},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_1,11270016},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingGOP_1,11270017},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_1,11270018},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingSize_1,11270019},
                            {DevSettingData.DeviceProperty.MQTTStreamSetting_2,11270020},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_2,11270021},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingGOP_2,11270022},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_2,11270023},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingSize_2,11270024},
                            {DevSettingData.DeviceProperty.MQTTStreamSetting_3,11270025},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_3,11270026},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingGOP_3,11270027},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_3,11270028},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingSize_3,11270029},
                            {DevSettingData.DeviceProperty.MQTTStreamSetting_4,11270030},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_4,11270031},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingGOP_4,11270032},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_4,11270033},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingSize_4,11270034},
                            {DevSettingData.DeviceProperty.MQTTStreamSetting_5,11270035},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_5,11270036},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingGOP_5,11270037},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_5,11270038},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingSize_5,11270039},
                            {DevSettingData.DeviceProperty.MQTTStreamSetting_6,11270040},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_6,11270041},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingGOP_6,11270042},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingBitRate_6,11270043},
                            {DevSettingData.DeviceProperty.MQTTStreamSettingSize_6,11270044},
                        };
                    break;
            }

            // Controls are built one per property, all using the channel decoded from the selected
            // row.
            if (controlProperties != null)
            {
                // controlProperties[itemType] reads the header ID for the key being visited. The
                // map is not changed inside the loop, so enumerating it does not throw. devData
                // and chNo are the same for every call.
                foreach (DevSettingData.DeviceProperty itemType in controlProperties.Keys)
                {
                    // MakeControlData appends to itemDataList, so rows land after whatever the
                    // list already holds.
                    MakeControlData(objItemWordCtrl, devData, itemType, controlProperties[itemType], ref itemDataList, chNo);
                }
            }
        }

        /// <summary>
        /// コントロールを作成し、ビューデータリストに格納
        /// </summary>
        /// <param name="objItemWordCtrl">アイテム値/文言変換管理</param>
        /// <param name="devData">カメラ情報</param>
        /// <param name="type">デバイスプロパティ</param>
        /// <param name="headerNameID">項目名文言ID</param>
        /// <param name="itemDataList">ビューデータリスト</param>
        /// <param name="chNo">チャンネル番号(ストリーム選択時に使われる)</param>
        private void MakeControlData(ItemWordCtrl objItemWordCtrl, DevSettingData devData, DevSettingData.DeviceProperty type, int headerNameID, ref List<ViewItemData> itemDataList, int chNo)
        {
            // The header text is looked up on each call, so every row shows the current wording.
            String headerName = SharedInstance.Wording.GetWord(headerNameID);

            // ssc is the only control this call can add. Each branch below either assigns it once
            // or leaves it null.
            SettingInputCtrl ssc = null;

            // GetItemInputType writes its result into inputType by reference, and the switch below
            // reads that variable, not the return value.
            int inputType = -1;
            // inputType stays -1 if the device has no input type for the property. That falls
            // through to the default branch, and no control is made.
            devData.GetItemInputType(type, ref inputType);
            // inputLimit stays null for combo, date-time and summer-time controls. Only the
            // text-box and password branches assign it, and always before the control is made.
            InputLimitSettings inputLimit = null;

            object modelNo = null;
            // value starts null and each branch fills it through GetValueDevData. A failed read
            // leaves it untouched, so null afterwards means nothing was read.
            object value = null;
            // The CameraId value is passed to every control as its model-number argument, cast to
            // int. It must therefore be present and boxed as int for every device.
            devData.GetItemValue(DevSettingData.DeviceProperty.CameraId, ref modelNo);
            // The branch is chosen by the device's input type for the property. The property
            // itself only refines the choice inside a branch, so two devices reporting different
            // input types for one property get different controls.
            switch (inputType)
            {
                // Candidate words are fetched once for every combo property, before its kind is
                // checked.
                case (int)DevSettingData.DevicePropertyInputType.COMBO_BOX:
                    // chNo is passed so that the candidate words can follow the row's channel, the
                    // same channel GetValueDevData uses when reading the value.
                    List<LanguageItemInfo> _languageList = Utility.GetItemParamWordsList(devData, type, objItemWordCtrl, chNo);
                    // Only the four bitrate properties and the four H.264 level properties have
                    // cases of their own. Every other combo property goes to the default case.
                    switch (type)
                    {
                        case DevSettingData.DeviceProperty.Bitrate:
                        case DevSettingData.DeviceProperty.Bitrate_Stream2:
                        case DevSettingData.DeviceProperty.Bitrate_Stream3:
                        case DevSettingData.DeviceProperty.Bitrate_Stream4:
                            {
                                // With no candidate words the control is built read-only and
                                // without a list or value, so the device value is never shown for
                                // it.
                                if (_languageList != null && _languageList.Count > 0)
                                {
                                    // Bitrate controls use the ComboBitrate condition, so the
                                    // candidates, the current value and the optional stream format
                                    // all go through SetBitrateComboData instead of SetComboData
                                    // and Value.
                                    ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboBitrate, type, headerName, inputLimit, true, Visibility.Visible);
                                    // Candidates are rebuilt as ComboItemInfo objects in word-list
                                    // order, each pairing the display text with its numeric value.
                                    // The same loop appears in every combo branch that has
                                    // candidates.
                                    List<ComboItemInfo> valueCands = new List<ComboItemInfo>();
                                    ComboItemInfo oneItemInfo = new ComboItemInfo();
                                    for (int idx = 0; idx < _languageList.Count; ++idx)
                                    {
                                        oneItemInfo = new ComboItemInfo();
                                        oneItemInfo.ValueString = _languageList[idx].ValueStr;
                                        oneItemInfo.Value = _languageList[idx].Value;
                                        valueCands.Add(oneItemInfo);
                                    }
                                    // The value is read before the format lookup because that
                                    // lookup depends on it. A boxed value that is not an int would
                                    // throw in the check below.
                                    GetValueDevData(devData, type, chNo, ref value);
                                    object streamFormat = null;
                                    // The stream format is fetched only when the current bitrate
                                    // value is exactly 22. Otherwise SetBitrateComboData receives
                                    // a null format.
                                    if (value != null && (int)value == 22)
                                    {
                                        // Each bitrate property is paired with the encoder-format
                                        // property of the same stream. The starting value of type
                                        // is only a placeholder, and every case listed above
                                        // overwrites it.
                                        DevSettingData.DeviceProperty streamFormatProperty = type;
                                        switch (type)
                                        {
                                            case DevSettingData.DeviceProperty.Bitrate: streamFormatProperty = DevSettingData.DeviceProperty.Video_Encoder_Setting_Format; break;
                                            case DevSettingData.DeviceProperty.Bitrate_Stream2: streamFormatProperty = DevSettingData.DeviceProperty.Video_Encoder_Setting_Format_Stream2; break;
                                            case DevSettingData.DeviceProperty.Bitrate_Stream3: streamFormatProperty = DevSettingData.DeviceProperty.Video_Encoder_Setting_Format_Stream3; break;
                                            case DevSettingData.DeviceProperty.Bitrate_Stream4: streamFormatProperty = DevSettingData.DeviceProperty.Video_Encoder_Setting_Format_Stream4; break;
                                        }
                                        // The format is read from the device table without chNo,
                                        // so, unlike the bitrate value, it does not follow the
                                        // row's channel.
                                        devData.GetItemValue(streamFormatProperty, ref streamFormat);
                                    }
                                    // For example, a value of 22 on Bitrate_Stream3 passes the
                                    // value of Video_Encoder_Setting_Format_Stream3 as
                                    // streamFormat, while a value of 21, or no value at all,
                                    // passes null.
                                    ssc.SetBitrateComboData(valueCands, value, streamFormat);
                                }
                                else
                                {
                                    // The fallback uses ComboAvaitableCand rather than
                                    // ComboBitrate, and sets neither candidates nor a value.
                                    ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, false, Visibility.Visible);
                                }
                            }
                            break;

                        //H.264
                        case DevSettingData.DeviceProperty.H264LevelIdc:
                        case DevSettingData.DeviceProperty.H264LevelIdc_Stream2:
                        case DevSettingData.DeviceProperty.H264LevelIdc_Stream3:
                        case DevSettingData.DeviceProperty.H264LevelIdc_Stream4:
                            {
                                // H.264 level controls follow the same rule as other combo boxes
                                // when no candidates exist: the control is read-only with no list.
                                if (_languageList != null && _languageList.Count > 0)
                                {
                                    object modelName = null;
                                    // ProductName is cast to string, so a null product name goes
                                    // on to ChangeModelNo as null, together with the device's
                                    // AltName.
                                    devData.GetItemValue(DevSettingData.DeviceProperty.ProductName, ref modelName);
                                    // For models in this series, the H.264 level list is editable
                                    // only when the extension-app list holds a UH264ACT entry with
                                    // RegKeyState 1. The scan stops at the first UH264ACT entry,
                                    // whatever its state, so a later duplicate is never looked at.
                                    if (DeviceInfoBasic.IsModelEarlyUSeries((ModelCamera)DeviceInfoBasic.ChangeModelNo(eSaDeviceKinds.Camera, (string)modelName, devData.AltName)))
                                    {
                                        // Starts false, so a model in the series whose list has no
                                        // UH264ACT entry, or is empty, gets a read-only control.
                                        bool isSupportH264 = false;
                                        object target = new object();
                                        // The placeholder is passed by reference. The array cast
                                        // below succeeds only if GetItemValue leaves target
                                        // holding an ExtensionAppInfo array or null.
                                        devData.GetItemValue(DevSettingData.DeviceProperty.ExtensionAppInfo, ref target);
                                        // The cast assumes ExtensionAppInfo holds an
                                        // ExtensionAppInfo array. If the property were unset, the
                                        // cast would leave null and the Length read below would
                                        // throw.
                                        ExtensionAppInfo[] appInfo = (ExtensionAppInfo[])target;
                                        for (int iCnt = 0; iCnt < appInfo.Length; iCnt++)
                                        {
                                            if (appInfo[iCnt].ExtKind == Define.ExtKinds.UH264ACT)
                                            {
                                                // RegKeyState must be exactly 1. An entry with 0 or
                                                // 2, for example, ends the scan with isSupportH264
                                                // still false.
                                                if (appInfo[iCnt].RegKeyState != 1)
                                                {
                                                    break;
                                                }
                                                isSupportH264 = true;
                                                break;
                                            }
                                        }

                                        // With support, the row is built just like the one for
                                        // models outside the series. Without it, the row is
                                        // read-only and has neither candidates nor a value.
                                        if (isSupportH264)
                                        {
                                            ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, true, Visibility.Visible);
                                            List<ComboItemInfo> valueCands = new List<ComboItemInfo>();
                                            ComboItemInfo oneItemInfo = new ComboItemInfo();
                                            for (int idx = 0; idx < _languageList.Count; ++idx)
                                            {
                                                oneItemInfo = new ComboItemInfo();
                                                oneItemInfo.ValueString = _languageList[idx].ValueStr;
                                                oneItemInfo.Value = _languageList[idx].Value;
                                                valueCands.Add(oneItemInfo);
                                            }
                                            // The list is set before the value, so the control can
                                            // match the value against the candidates.
                                            ssc.SetComboData(valueCands);

                                            GetValueDevData(devData, type, chNo, ref value);
                                            // Only a non-null value is unboxed, so when nothing
                                            // was read, Value is left unset.
                                            if (value != null)
                                            {
                                                // The value must be a boxed int; any other boxed
                                                // type throws here.
                                                ssc.Value = (int)value;
                                            }
                                        }
                                        else
                                        {
                                            ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, false, Visibility.Visible);
                                        }
                                    }
                                    else
                                    {
                                        // Models outside the series skip the extension-app check
                                        // and always get an editable H.264 level list when
                                        // candidates exist.
                                        ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, true, Visibility.Visible);
                                        List<ComboItemInfo> valueCands = new List<ComboItemInfo>();
                                        ComboItemInfo oneItemInfo = new ComboItemInfo();
                                        for (int idx = 0; idx < _languageList.Count; ++idx)
                                        {
                                            oneItemInfo = new ComboItemInfo();
                                            oneItemInfo.ValueString = _languageList[idx].ValueStr;
                                            oneItemInfo.Value = _languageList[idx].Value;
                                            valueCands.Add(oneItemInfo);
                                        }
                                        ssc.SetComboData(valueCands);

                                        GetValueDevData(devData, type, chNo, ref value);
                                        if (value != null)
                                        {
                                            ssc.Value = (int)value;
                                        }
                                    }
                                }
                                else
                                {
                                    ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, false, Visibility.Visible);
                                }
                            }
                            break;

                        default:
                            {
                                // The same rule applies to every combo box: an empty or null
                                // candidate list gives a read-only, empty control.
                                if (_languageList != null && _languageList.Count > 0)
                                {
                                    // Automatic deletion of the SD backup is always shown
                                    // read-only, even when candidates exist. Its list is still
                                    // filled and its value is still set.
                                    if (DevSettingData.DeviceProperty.SdCardBackupAutoDelete == type)
                                    {
                                        ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, false, Visibility.Visible);
                                    }
                                    else
                                    {
                                        // Every other combo with candidates is editable. No combo
                                        // branch calls CheckTextControlEnabled, so ParamRange
                                        // plays no part in whether a combo can be edited.
                                        ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, true, Visibility.Visible);
                                    }
                                    List<ComboItemInfo> valueCands = new List<ComboItemInfo>();
                                    ComboItemInfo oneItemInfo = new ComboItemInfo();
                                    for (int idx = 0; idx < _languageList.Count; ++idx)
                                    {
                                        oneItemInfo = new ComboItemInfo();
                                        oneItemInfo.ValueString = _languageList[idx].ValueStr;
                                        oneItemInfo.Value = _languageList[idx].Value;
                                        valueCands.Add(oneItemInfo);

                                    }
                                    ssc.SetComboData(valueCands);

                                    // As in the other branches, Value is set only after
                                    // SetComboData, and only when a value was read.
                                    GetValueDevData(devData, type, chNo, ref value);
                                    if (value != null)
                                    {
                                        ssc.Value = (int)value;
                                    }
                                }
                                else
                                {
                                    ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.ComboAvaitableCand, type, headerName, inputLimit, false, Visibility.Visible);
                                }
                            }
                            break;
                    }
                    // This break ends the COMBO_BOX case. The breaks above only leave the inner
                    // switch on type.
                    break;

                case (int)DevSettingData.DevicePropertyInputType.TEXT_BOX:
                    // Set only for the four multicast address properties, which take no input
                    // limit.
                    bool isMultiCast = false;

                    // This switch only picks inputLimit or sets isMultiCast. A property with no
                    // case keeps the null limit set at the start of the method.
                    switch (type)
                    {
                        case DevSettingData.DeviceProperty.AE_DISTANCE:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_1:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_2:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_3:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_4:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_5:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_6:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_7:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_8:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_9:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_10:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_11:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_12:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_13:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_14:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_15:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_16:
                        case DevSettingData.DeviceProperty.AE_DISTANCE_17:
                            // All eighteen distance entries share one limit.
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.AE_Distance, null);
                            break;
                        // If Language arrives as a text box, it is bounded by the Device_Language
                        // limit.
                        case DevSettingData.DeviceProperty.Language:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Device_Language, null);
                            break;
                        case DevSettingData.DeviceProperty.DeviceOverlayText:
                            // Overlay text gets a separate limit on H.265 models. The model is
                            // taken from devData.ModelNo here, not from the ProductName lookup
                            // used for H.264.
                            if (!DeviceInfoBasic.IsModelH265((ModelCamera)devData.ModelNo))
                            {
                                inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Overlay_Text, null);
                            }
                            else
                            {
                                inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Overlay_Text_H265, null);
                            }
                            break;
                        // The playback delay uses the port-number limit, the same as the NTP,
                        // notice and MQTT ports.
                        case DevSettingData.DeviceProperty.SpAudioSyncPlaybackDelay:
                        case DevSettingData.DeviceProperty.NoticePort:
                        case DevSettingData.DeviceProperty.MQTTPort:
                        case DevSettingData.DeviceProperty.NTP_Port:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Port_Number, null);
                            break;
                        // Twelve port properties, three per stream, share the Multi_Unicast_Port
                        // limit. The same twelve are hooked to MultiUnicastPortCheck further down.
                        case DevSettingData.DeviceProperty.MultiUnicastVideoPort:
                        case DevSettingData.DeviceProperty.MultiUnicastAudioPort:
                        case DevSettingData.DeviceProperty.MultiMulticastVideoPort:
                        case DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream2:
                        case DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream2:
                        case DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream2:
                        case DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream3:
                        case DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream3:
                        case DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream3:
                        case DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream4:
                        case DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream4:
                        case DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream4:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Multi_Unicast_Port, null);
                            break;
                        case DevSettingData.DeviceProperty.MultiMulticastIPAddress:
                        case DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream2:
                        case DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream3:
                        case DevSettingData.DeviceProperty.MultiMulticastIPAddress_Stream4:
                            isMultiCast = true;
                            break;
                        // TTL for all four streams shares the Multicast_TTL limit, and no
                        // validator is hooked for it.
                        case DevSettingData.DeviceProperty.MultiMulticastTTL:
                        case DevSettingData.DeviceProperty.MultiMulticastTTL_Stream2:
                        case DevSettingData.DeviceProperty.MultiMulticastTTL_Stream3:
                        case DevSettingData.DeviceProperty.MultiMulticastTTL_Stream4:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Multicast_TTL, null);
                            break;
                        // The image-quality limits below are one per property, each built with
                        // null as its second argument.
                        case DevSettingData.DeviceProperty.visibility_enhancer:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Visibility_Enhancer, null);
                            break;
                        case DevSettingData.DeviceProperty.WbWbalColorTempera:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Wb_Color_Tempera, null);
                            break;
                        case DevSettingData.DeviceProperty.PanTiltMode:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Pan_Tilt_Mode, null);
                            break;
                        case DevSettingData.DeviceProperty.PanTiltLimitX:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Pan_Tilt_Limit_X, null);
                            break;
                        case DevSettingData.DeviceProperty.WbRedGain:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Wb_Red_Gain, null);
                            break;
                        case DevSettingData.DeviceProperty.WbBlueGain:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Wb_Blue_Gain, null);
                            break;
                        case DevSettingData.DeviceProperty.Brightness:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Brightness, null);
                            break;
                        case DevSettingData.DeviceProperty.Sharpness:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Sharpness, null);
                            break;
                        case DevSettingData.DeviceProperty.Threshold:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Motion_Threshold, null);
                            break;
                        // All eight destination addresses share Notice_Dest_Ip. Unlike the
                        // multicast address, they use single-line mode and get no validator.
                        case DevSettingData.DeviceProperty.NoticeDestIp1:
                        case DevSettingData.DeviceProperty.NoticeDestIp2:
                        case DevSettingData.DeviceProperty.NoticeDestIp3:
                        case DevSettingData.DeviceProperty.NoticeDestIp4:
                        case DevSettingData.DeviceProperty.NoticeDestIp5:
                        case DevSettingData.DeviceProperty.NoticeDestIp6:
                        case DevSettingData.DeviceProperty.NoticeDestIp7:
                        case DevSettingData.DeviceProperty.NoticeDestIp8:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Notice_Dest_Ip, null);
                            break;
                        case DevSettingData.DeviceProperty.PanTiltFixTime:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Pan_Tilt_Fix_Time, null);
                            break;
                        // User names and the common password share the user-name limit.
                        // Permit1Password has no case here and keeps a null limit if it is a plain
                        // text box.
                        case DevSettingData.DeviceProperty.CommonUser:
                        case DevSettingData.DeviceProperty.CommonPassword:
                        case DevSettingData.DeviceProperty.Permit1User:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Auth_User, null);
                            break;
                        case DevSettingData.DeviceProperty.AF_Reset_Threshold:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.AF_Reset_Threshold, null);
                            break;
                        case DevSettingData.DeviceProperty.MQTTAddress:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Mqtt_Address, null);
                            break;
                        case DevSettingData.DeviceProperty.MQTTKeepalive:
                            inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Mqtt_Keepalive, null);
                            break;
                        case DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_1:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_2:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_3:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_4:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_5:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingFrameRate_6:
                            {
                                // Frame-rate and GOP limits for each MQTT stream are built from
                                // the property's current device value, so the allowed range can
                                // depend on what the camera reports now.
                                object currentFrameRate = null;
                                devData.GetItemValue(type, ref currentFrameRate);
                                // The current value is read straight from the device table, so
                                // chNo does not change the limit. A missing value reaches
                                // CreateInputLimit as null.
                                inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Mqtt_FrameRate, currentFrameRate);
                            }
                            break;
                        case DevSettingData.DeviceProperty.MQTTStreamSettingGOP_1:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingGOP_2:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingGOP_3:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingGOP_4:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingGOP_5:
                        case DevSettingData.DeviceProperty.MQTTStreamSettingGOP_6:
                            {
                                object currentGop = null;
                                devData.GetItemValue(type, ref currentGop);
                                // GOP limits follow the same pattern as frame rate and are built
                                // from the current GOP value.
                                inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Mqtt_Gop, currentGop);
                            }
                            break;
                    }

                    // Editability is decided once from the parameter range for the property and
                    // channel, and is shared by every text-box branch below.
                    bool isEditable = CheckTextControlEnabled(devData, type, chNo);
                    // Multicast address fields use the IP-address input mode and get
                    // MultiAddrCheck. All other text fields are single-line, and only the port
                    // properties listed below get a validator.
                    if (isMultiCast)
                    {//マルチキャストアドレス入力
                        // The address field takes the same isEditable result as every other text
                        // box.
                        ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.InputIpAddress, type, headerName, inputLimit, isEditable, Visibility.Visible);
                        // The handler is added after the control is built. The control raises it
                        // when a value is checked, so the rule in MultiAddrCheck decides whether
                        // the entered address is accepted.
                        ssc.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(MultiAddrCheck);
                    }
                    else
                    {
                        ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.InputSingleLine, type, headerName, inputLimit, isEditable, Visibility.Visible);

                        // Only the base-stream and Stream2 to Stream4 port properties are hooked
                        // here. The input limit set earlier for the same properties bounds the
                        // typing, while these handlers apply the range, parity and reserved-port
                        // rules.
                        switch (type)
                        {
                            case DevSettingData.DeviceProperty.MultiUnicastVideoPort:
                            case DevSettingData.DeviceProperty.MultiUnicastAudioPort:
                            case DevSettingData.DeviceProperty.MultiMulticastVideoPort:
                            case DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream2:
                            case DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream2:
                            case DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream2:
                            case DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream3:
                            case DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream3:
                            case DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream3:
                            case DevSettingData.DeviceProperty.MultiUnicastVideoPort_Stream4:
                            case DevSettingData.DeviceProperty.MultiUnicastAudioPort_Stream4:
                            case DevSettingData.DeviceProperty.MultiMulticastVideoPort_Stream4:
                                //マルチキャストポート番号入力
                                ssc.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(MultiUnicastPortCheck);
                                break;
                            // NoticePort, NTP_Port and MQTTPort each get their own check. All
                            // three accept 1 to 65535 and differ only in the reserved-port list
                            // they test.
                            case DevSettingData.DeviceProperty.NoticePort:
                                //ポート番号入力
                                ssc.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(NoticePortCheck);
                                break;
                            case DevSettingData.DeviceProperty.NTP_Port:
                                //ポート番号入力
                                ssc.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(NtpPortCheck);
                                break;
                            case DevSettingData.DeviceProperty.MQTTPort:
                                //ポート番号入力
                                ssc.ValidatedValue += new SettingInputCtrl.ValidatedValueEvent(MqttPortCheck);
                                break;
                        }
                    }

                    // A missing value is shown as an empty string, so the text box never receives
                    // null.
                    GetValueDevData(devData, type, chNo, ref value);
                    if (value != null)
                    {
                        // The object read from the device is passed on without conversion.
                        ssc.Value = value;
                    }
                    else
                    {
                        ssc.Value = string.Empty;
                    }

                    break;

                // MQTT has its own password limit, and every other secret field uses the
                // device-password limit.
                case (int)DevSettingData.DevicePropertyInputType.TEXT_BOX_PASSWORD:
                    if (type == DevSettingData.DeviceProperty.MQTTPassword)
                    {
                        inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Mqtt_Password, null);
                    }
                    else
                    {
                        inputLimit = Utility.CreateInputLimit(Utility.InputLimitType.Device_Pwd, null);
                    }

                    // Secret fields are editable only under the same -2 range rule as text boxes.
                    ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.InputSecret, type, headerName, inputLimit, CheckTextControlEnabled(devData, type, chNo), Visibility.Visible);

                    // value is read through GetValueDevData with chNo, but the null test below
                    // checks the PropertyValue slot indexed by the property itself, so both must
                    // be filled for the password to appear.
                    GetValueDevData(devData, type, chNo, ref value);
                    // The password is copied into a new SecureString only when both the raw
                    // property slot and the value read are non-null. Otherwise the control
                    // receives an empty SecureString, so Value is never null for secret fields.
                    if (devData.PropertyValue[(int)type] != null && value != null)
                    {
                        // A new SecureString is made for each control, so no two controls share
                        // one.
                        System.Security.SecureString pwd = new SecureString();
                        // The cast assumes a password property always holds a string.
                        SecureStringEx.AppendString(pwd, (string)value);
                        ssc.Value = pwd;
                    }
                    else
                    {
                        ssc.Value = new SecureString();
                    }

                    break;
                // For the date and time input type, a control is built only for the DateTime
                // property. Any other property of this input type adds no row.
                case (int)DevSettingData.DevicePropertyInputType.DATE_TIME:
                    if (type == DevSettingData.DeviceProperty.DateTime)
                    {
                        // DateTime controls take editability from the same range rule as text
                        // boxes, and no value is assigned to them here.
                        ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.InputDateTime, type, headerName, inputLimit, CheckTextControlEnabled(devData, type, chNo), Visibility.Visible);
                    }
                    break;
                // The summer-time row is built from SummerTime alone. Its end value is read here
                // for the label beside the check box, which is why SummerTimeEnd needs no control
                // of its own.
                case (int)DevSettingData.DevicePropertyInputType.SUMMER_TIME:
                    if (type == DevSettingData.DeviceProperty.SummerTime)
                    {
                        // The summer-time check box takes its editability from the range rule,
                        // like the text controls.
                        ssc = new SettingInputCtrl(devData, objItemWordCtrl, (int)modelNo, chNo, (int)SettingInputCtrl.PermissibleInputConditions.CheckFix, type, headerName, inputLimit, CheckTextControlEnabled(devData, type, chNo), Visibility.Visible);
                        //日付、時刻データをチェックボックス横の文字列に設定する
                        object unitSummerTimeStart = null;
                        // Start and end are read straight from the device table, not through
                        // GetValueDevData, so the channel number plays no part in them.
                        devData.GetItemValue(DevSettingData.DeviceProperty.SummerTime, ref unitSummerTimeStart);
                        object unitSummerTimeEnd = null;
                        devData.GetItemValue(DevSettingData.DeviceProperty.SummerTimeEnd, ref unitSummerTimeEnd);

                        //夏時間設定文字列取得
                        ssc.SetSummerTime(unitSummerTimeStart, unitSummerTimeEnd);
                        // CheckSummerTime runs after SetSummerTime so that the check box state
                        // reflects the start and end values just set.
                        ssc.CheckSummerTime();
                    }
                    break;
                default:
                    break;

            }

            // Input types with no branch above, or date and summer-time types on other properties,
            // leave ssc null and add nothing. Every added row uses ItemID 0, unlike the ItemID
            // 10001 row that carries the camera master.
            if (ssc != null)
            {
                // itemDataList is passed by ref, so the row lands in whatever list the caller
                // holds.
                ViewItemData data = new ViewItemData();
                data.ItemID = 0;
                data.Value = ssc;
                itemDataList.Add(data);
            }
        }

        /// <summary>
        /// コントロールを編集可能かどうか
        /// </summary>
        /// <param name="targetDevData">対象機種</param>
        /// <param name="type">デバイスプロパティ</param>
        /// <param name="chNo">ストリームチャンネル番号</param>
        private bool CheckTextControlEnabled(DevSettingData targetDevData, DevSettingData.DeviceProperty type, int chNo)
        {
            // Read-only is the default when no range gives a reason to allow editing.
            bool retEnable = false;
            // Both lookups replace this list before the final test, and a stored empty list still
            // leaves the control read-only.
            List<int> propertyParamRange = new List<int>();

            // With chNo 3 the editable range comes from the per-device ParamRange. Any other value
            // goes through the per-channel table, keyed by channel and then by the channel form of
            // the property. A missing key at any level means the control is read-only.
            if (chNo == 3)
            {
                // ParamRange is keyed by the property's int value, and a property with no entry is
                // read-only.
                if (!targetDevData.ParamRange.ContainsKey((int)type))
                {
                    return false;
                }
                propertyParamRange = targetDevData.ParamRange[(int)type];

            }
            else
            {
                // The property is mapped to its channel form before the lookup, because the
                // per-channel tables are keyed by that form, not by the plain property.
                DevSettingData.DevicePropertyCh devPropertyCh = (DevSettingData.DevicePropertyCh)(DevSettingData.DevicePropertyChChange(type));
                // For example, chNo 5 with no table of its own returns false before the property
                // is looked up.
                if (!targetDevData.ParamRange_Ch.ContainsKey(chNo))
                {
                    return false;
                }
                if (!targetDevData.ParamRange_Ch[chNo].ContainsKey((int)devPropertyCh))
                {
                    return false;
                }
                propertyParamRange = targetDevData.ParamRange_Ch[chNo][(int)devPropertyCh];
            }

            // A control is editable only when its range list is non-empty and its first entry is
            // -2. An empty list, or any other first value, leaves the control read-only.
            if (propertyParamRange.Count > 0 && propertyParamRange[0] == -2)
            {
                // For example, a range of [-2, 0, 100] makes the control editable, while [0, 100]
                // or an empty list leaves it read-only.
                retEnable = true;
            }
            return retEnable;
        }

        /// <summary>
        /// カメラ情報を取得
        /// </summary>
        /// <param name="devData">対象機種</param>
        /// <param name="type">デバイスプロパティ</param>
        /// <param name="chNo">ストリームチャンネル番号</param>
        /// <param name="value">取得した情報</param>
        private bool GetValueDevData(DevSettingData devData, DevSettingData.DeviceProperty type, int chNo, ref object value)
        {
            // Reads a value the same way CheckTextControlEnabled reads a range: from the device
            // tables for chNo 3, and from the per-channel tables otherwise. The return value is
            // false whenever nothing was read, and value is then left as the caller passed it.
            if (chNo == 3)
            {
                // For chNo 3 the result is GetItemValue's own return value, with value filled by
                // reference.
                return devData.GetItemValue(type, ref value);
            }
            else
            {
                // On any stream channel, model number 86 never yields a value, so its controls
                // show an empty or default value.
                if (devData.ModelNo == 86)
                {
                    return false;
                }

                // The channel form is worked out on each call, and only after the model check has
                // not returned.
                DevSettingData.DevicePropertyCh devPropertyCh = (DevSettingData.DevicePropertyCh)(DevSettingData.DevicePropertyChChange(type));

                // A property with no channel form maps to -1 and is reported as not found rather
                // than read from the wrong table.
                if ((int)devPropertyCh == -1)
                {
                    return false;
                }
                // The channel number picks which stream's table the value is read from.
                return devData.GetItemValue(devPropertyCh, ref value, chNo);
            }
        }

        /// <summary>
        /// マルチキャストアドレスが正しい形で入力されているかチェック
        /// </summary>
        /// <param name="multiAddr">マルチキャストアドレス</param>
        /// <param name="errMsg">エラーメッセージ</param>
        private bool MultiAddrCheck(string multiAddr, ref string errMsg)
        {
            // The address must first pass the format check with result 5. Only then is it tested
            // for class D with result 16, and any other combination is rejected.
            Int32 ret = CheckParam.IpFormat(multiAddr);
            // errMsg is never set in this method, so a rejected address carries whatever message
            // the caller passed in.
            if (ret != 5) return false;

            //クラスDかどうかのチェック
            if (CheckParam.IpClassD(ConvertIp.ToInt(multiAddr)) == 16) return true;

            // An address that passes the format check but fails the class test also ends here, as
            // false.
            return false;
        }

        /// <summary>
        /// マルチキャスト ポート番号の有効性チェック
        /// </summary>
        public bool MultiUnicastPortCheck(string port, ref string errMsg)
        {
            // An empty or null port passes every port check, so clearing the field is accepted and
            // left to later handling.
            errMsg = string.Empty;
            // For example, "5000" passes the range and parity tests and is then checked against
            // the reserved list. "5001" fails parity, "1022" is even but below 1024, "50002" is
            // above 50000, and "abc" throws and becomes the format error.
            if (!string.IsNullOrEmpty(port))
            {
                // 文字列の数字変換に失敗したらエラー
                try
                {
                    // A non-numeric value, or one beyond the Int32 range, makes Convert throw. The
                    // catch turns that into the format error, so no exception escapes.
                    Int32 iPort = Convert.ToInt32(port, null);

                    // ドメイン外数値は入力不可でエラー
                    if (1024 > iPort || 50000 < iPort)
                    {
                        // Both bounds are inclusive: 1024 and 50000 pass this test, while 1023 and
                        // 50001 fail it.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }
                    //偶数かどうかの確認
                    if ((iPort % 2) != 0)
                    {
                        // Parity is tested after the range, so "1023" is reported for its range
                        // and never reaches this test.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }
                    //予約番号と同じかどうかのチェック
                    if (CheckParam.ProtocolPortNum(iPort, SaCommonDefine.GetReservedPort_UniMulchCast()) != 0)
                    {
                        // The reserved-port test runs only for even numbers inside the range, and
                        // it is the one failure reported with ErrMes_ReservePort.
                        errMsg = _wordModel.ErrMes_ReservePort;
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Any exception raised in the try, including one from the reserved-port
                    // lookup, is reported as a format error.
                    errMsg = _wordModel.ErrMes_FormatErr;
                    return false;
                }
            }
            // An empty string, null, or a number that clears all three tests returns true with
            // errMsg empty.
            return true;
        }
        /// <summary>
        /// NTP ポート番号の有効性チェック
        /// </summary>
        public bool NtpPortCheck(string port, ref string errMsg)
        {
            // All four port checks clear errMsg first, so a value that passes returns an empty
            // message.
            errMsg = string.Empty;
            // For example, "0" and "65536" fail the range with the format message. "123" passes
            // the range and is then tested against the NTP reserved list. Unlike the multicast
            // check, odd numbers are allowed.
            if (!string.IsNullOrEmpty(port))
            {
                // 文字列の数字変換に失敗したらエラー
                try
                {
                    Int32 iPort = Convert.ToInt32(port, null);

                    // ドメイン外数値は入力不可でエラー
                    if (1 > iPort || 65535 < iPort)
                    {
                        // Both bounds are inclusive: 1 and 65535 pass, 0 and 65536 fail.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }
                    //予約番号と同じかどうかのチェック
                    if (CheckParam.ProtocolPortNum(iPort, SaCommonDefine.GetReservedPort_NTP()) != 0)
                    {
                        // Only a number inside the range reaches the NTP reserved-list test.
                        errMsg = _wordModel.ErrMes_ReservePort;
                        return false;
                    }
                }
                catch (Exception)
                {
                    // A value that does not parse, or one beyond the Int32 range, ends here with
                    // the format message.
                    errMsg = _wordModel.ErrMes_FormatErr;
                    return false;
                }
            }
            // Empty input returns true without any test being run.
            return true;
        }

        /// <summary>
        /// SNMP ポート番号の有効性チェック
        /// </summary>
        public bool NoticePortCheck(string port, ref string errMsg)
        {
            errMsg = string.Empty;
            // This has the same structure as NtpPortCheck, with only the reserved list changed to
            // the notice list.
            if (!string.IsNullOrEmpty(port))
            {
                // 文字列の数字変換に失敗したらエラー
                try
                {
                    Int32 iPort = Convert.ToInt32(port, null);

                    // ドメイン外数値は入力不可でエラー
                    if (1 > iPort || 65535 < iPort)
                    {
                        // Both bounds are inclusive, as in NtpPortCheck.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }
                    //予約番号と同じかどうかのチェック
                    if (CheckParam.ProtocolPortNum(iPort, SaCommonDefine.GetReservedPort_Notice()) != 0)
                    {
                        // A match on the notice reserved list gives ErrMes_ReservePort.
                        errMsg = _wordModel.ErrMes_ReservePort;
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Any exception in the try becomes the format message.
                    errMsg = _wordModel.ErrMes_FormatErr;
                    return false;
                }
            }
            // Empty or null input, or a number that passes both tests, returns true.
            return true;
        }
        /// <summary>
        /// MQTTポート番号の有効性チェック
        /// </summary>
        public bool MqttPortCheck(string port, ref string errMsg)
        {
            errMsg = string.Empty;
            // This has the same structure as the NTP and notice checks, testing the MQTT reserved
            // list.
            if (!string.IsNullOrEmpty(port))
            {
                // 文字列の数字変換に失敗したらエラー
                try
                {
                    Int32 iPort = Convert.ToInt32(port, null);

                    // ドメイン外数値は入力不可でエラー
                    if (1 > iPort || 65535 < iPort)
                    {
                        // For example, "0" fails here, while "1" and "65535" go on to the
                        // reserved-list test.
                        errMsg = _wordModel.ErrMes_FormatErr;
                        return false;
                    }
                    //予約番号と同じかどうかのチェック
                    if (CheckParam.ProtocolPortNum(iPort, SaCommonDefine.GetReservedPort_MQTT()) != 0)
                    {
                        // A match on the MQTT reserved list gives ErrMes_ReservePort.
                        errMsg = _wordModel.ErrMes_ReservePort;
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Parse failures and any other exception in the try are reported with the
                    // format message.
                    errMsg = _wordModel.ErrMes_FormatErr;
                    return false;
                }
            }
            // Empty input, or a number that passes both tests, returns true with errMsg empty.
            return true;
        }

        /// <summary>
        /// メニューツリーイベント
        /// </summary>
        public enum MenuTreeEvent
        {
            /// <summary>
            /// eventId arrives as an int, and both switches compare it against these members cast
            /// to int, so renumbering a member changes which section an incoming value selects.
            /// </summary>
            BaseSelected = 0,   //本体
            /// <summary>
            /// SdMemory has no case in either switch. The grid gets only the six common IDs, and
            /// DevListDataToEditArea builds no controls for it.
            /// </summary>
            SdMemory = 1,       //SDカード
            RecMode = 2,        //録画
            JpegSelected = 3,   //JPEG
            Stream1 = 4,        //ストリーム1
            Stream2 = 5,        //ストリーム2
            Stream3 = 6,        //ストリーム3
            Stream4 = 7,        //ストリーム4
            ImgQual = 8,        //画質設定
            AudioInput = 9,     //音声入力
            AudioOutput = 10,   //音声出力
            MotionDtct = 11,    //モーション検知
            OwnAlarm = 12,      //独自アラーム
            UserAuth = 13,      //ユーザー認証
            NetWork = 14,       //ネットワーク
            Qos = 15,
            Mqtt = 16,          //MQTT
            /// <summary>
            /// The values run from 0 to 17 without gaps. Any eventId outside that range matches no
            /// member and behaves like a section with no case.
            /// </summary>
            Ntp = 17,           //NTP
        }
    }
}
