using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.CustomChannel.WS_Security;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.DeviceService;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.MediaService;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Media2Service;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.PTZ;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

using System.IO;
using System.ServiceModel;
using ONVIFConfigurationTool;
using System.Net;
using System.Drawing;

namespace Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl
{
    /// <summary>
    /// 機能　：AcSettingCtrl.DevSettingData => Onvifの間で値の変更を行う。
    /// </summary>
    public class OnvifDeviceCtrl
    {
        /// <summary>
        /// Selects what ONVIFCameraReset sends: a plain reboot, or a factory default of type Soft
        /// or Hard. That method range-checks against Reboot and HWreset and dispatches on each
        /// member by name, so adding a member means widening both the check and the dispatch.
        /// </summary>
        public enum CameraResetType
        {
            Reboot = 0,
            SWreset = 1,
            HWreset = 2
        }

        //ONVIFインタフェース
        //============================================================
        private static Mutex _mutex = null;

        /// <summary>
        /// Copied from the TargetDeviceInfo at the start of each entry point. MakeBinding places
        /// the pair into the WS-Security username token, and both snapshot methods send the same
        /// pair as HTTP credentials.
        /// </summary>
        private String _AdminUser = "";                                //管理者ユーザー
        private String _AdminPass = "";                                //管理者パスワード
 
        /// <summary>
        /// Only GetOnvifInformation changes this after construction: a successful capabilities read
        /// clears it and a failed device information read sets it. It therefore keeps the outcome
        /// of the most recent information read on this instance until the next one.
        /// </summary>
        private bool _AuthenticationFailed = false;

        /// <summary>
        /// The single binding every SOAP client in this class is built from. Registration and reset
        /// replace it through MakeBinding, while the two network interface methods reuse whatever
        /// binding is already here and build one only when it is null.
        /// </summary>
        private ONVIFBinding m_Binding=null;
        /// <summary>
        /// The device service address taken from the TargetDeviceInfo. Its host also names the
        /// snapshot folder and file, is what ThreadOnvifSend pings, and is what MakeDevSettingData
        /// shows as the IP address.
        /// </summary>
        public String m_ServiceUri = "";

        /// <summary>
        /// Holds everything GetOnvifInformation read: capabilities, device strings, and the profile
        /// and configuration lists. The profile setup helpers index these lists without reading
        /// them again, so they work from the camera as it was at that moment.
        /// </summary>
        public DeviceInfo _OnvifDeviceInfo = null;
        /// <summary>
        /// Device service client used for the clock, scopes, NTP, gateway, network interfaces and
        /// reset requests. GetOnvifInformation and ONVIFCameraReset always rebuild it, while the
        /// network interface methods create it only when it is null.
        /// </summary>
        private DeviceClient _DeviceClient = null;
        /// <summary>
        /// Created only inside GetOnvifInformation from the media service address. Profile setup,
        /// the snapshot URI lookup and the encoder writes in ThreadOnvifSend all depend on that
        /// method having run first.
        /// </summary>
        private MediaClient _mediaclient = null;
        private Media2Client _media2client = null;

        /// <summary>
        /// Becomes true only after the PTZ configurations were read in the latest
        /// GetOnvifInformation call, and it gates the follow-up node read there.
        /// </summary>
        private bool _isOKPTZConfig;
        /// <summary>
        /// Built only when the capabilities report PTZ support and give a PTZ address, and left as
        /// it was otherwise.
        /// </summary>
        private PTZClient _ptzclient=null;

        /// <summary>
        /// 固有プロファイル名
        /// </summary>
        private const string IPRO_MEDIA_PROFILE_NAME_JPEG = "IPRO_MPROF_JPEG";
        /// <summary>
        /// Each fixed name is used as both the profile name and its token, and every helper below
        /// picks one of the two names from its bH264 flag. Changing a value means profiles created
        /// under the old name are no longer recognised and a new one is created beside them.
        /// </summary>
        private const string IPRO_MEDIA_PROFILE_NAME_H264 = "IPRO_MPROF_H264";

        /// <summary>
        /// プロファイル（JPEG）
        /// </summary>
        public Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile _targetProfJpeg=null;

        /// <summary>
        /// プロファイル（H264）
        /// </summary>
        public Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile _targetProfH264=null;

        /// <summary>
        /// JPEG　→　MP4のコールバック
        /// </summary>
        /// <param name="devInfo"></param>
        public delegate void UpdateIconStatusDisplayCBType(Lorvolin.Bus.AdminConsole.AcCommon.TargetDeviceInfo devInfo);
        /// <summary>
        /// Called at the end of SetDataSend and ThreadSetDataSend once devInfo holds its final
        /// Result and state. Neither method checks it for null before calling it, so it must be
        /// assigned before either one runs.
        /// </summary>
        public UpdateIconStatusDisplayCBType CallbackPointer;

        /// <summary>
        /// カメラ削除用コールバック
        /// </summary>
        /// <param name="devInfo"></param>
        /// <param name="message"></param>
        /// <param name="rtn"></param>
        public delegate void deleteCameraAndShowMessageCBType(AcCommon.TargetDeviceInfo devInfo, string message, int rtn);
        /// <summary>
        /// Called by ONVIFCameraReset with the device, the message text chosen for the result and
        /// the numeric result code. Like CallbackPointer, it is invoked without a null check.
        /// </summary>
        public deleteCameraAndShowMessageCBType deleteCameraCallbackPointer;

        //============================================================
        //ONVIFインタフェース

        public OnvifDeviceCtrl()
        {
            // The static mutex is created by the first instance and shared by every later one, so
            // all instances serialise their resets on it. An unnamed Mutex only orders threads
            // inside this process.
            if (_mutex == null)
            {
                _mutex = new Mutex();
            }
            _AuthenticationFailed = false;
        }

        //============================================================
        //ONVIF様インタフェース
        //============================================================
        /// <summary>
        /// ONVIFデバイス：ONVIFBindingメーカー
        /// </summary>
        /// <returns></returns>
        private ONVIFBinding MakeBinding()
        {
            // The field is cleared first and assigned only at the end, so if constructing the
            // binding throws, m_Binding stays null, which is the condition the callers test for.
            m_Binding = null;

            ONVIFBinding onvifBinding = new ONVIFBinding();

            //認証に USERNAME TOKEN を選択します.
            onvifBinding.SecurityMode |= ONVIF_SecurityMode.Use_USERNAME_TOKEN;
            // Both the security mode flag and the token type select the username token. The mode
            // is OR-ed in, so any flags the new binding already carries are kept.
            onvifBinding.WSSecurityInfomation.TokenType = WSSecurityTokenType.USERNAME_TOKEN;

            //WS-Security(USERNAME TOKEN) の 認証情報の許容オフセットを設定可能.
            onvifBinding.WSSecurityInfomation.UsernameToken = new WSUsernameToken(_AdminUser, _AdminPass);

            //通信時の動作はBindingのプロパティにより、設定する事ができます.
            onvifBinding.OpenTimeout = new TimeSpan(0, 0, 5);
            // Open, receive, send and close each get the same limit (hours 0, minutes 0, seconds
            // 5), so every SOAP step to a camera that does not answer gives up after about five
            // seconds.
            onvifBinding.ReceiveTimeout = new TimeSpan(0, 0, 5);
            onvifBinding.SendTimeout = new TimeSpan(0, 0, 5);
            onvifBinding.CloseTimeout = new TimeSpan(0, 0, 5);

            // The binding is both stored and returned: GetOnvifInformation and the clock sync read
            // m_Binding, while ONVIFCameraReset works with the returned reference.
            m_Binding = onvifBinding;
            return onvifBinding;
        }

        /// <summary>
        /// JPEG固有プロファイル名を取得
        /// </summary>
        /// <returns></returns>
        public string getMediaProfileName_jpeg()
        {
            // Lets callers outside this class recognise the JPEG profile by the same fixed name
            // this class creates and searches for.
            return IPRO_MEDIA_PROFILE_NAME_JPEG;
        }

        /// <summary>
        /// H264固有プロファイル名を取得
        /// </summary>
        /// <returns></returns>
        public string getMediaProfileName_h264()
        {
            return IPRO_MEDIA_PROFILE_NAME_H264;
        }

        /// <summary>
        /// プロファイル作成
        /// </summary>
        /// <returns></returns>
        private Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile Create_IPRO_MPROF(bool bH264)
        {
            Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile prof;
            String name = @"";

            name = bH264 ? IPRO_MEDIA_PROFILE_NAME_H264 : IPRO_MEDIA_PROFILE_NAME_JPEG;
            try
            {
                // Name and token are the same fixed string, which is what lets ifExists_IPRO_MPROF
                // find this profile again on the next run.
                prof = _mediaclient.CreateProfile(name, name);
            }
            catch (Exception e1)
            {
                // Any failure while creating the profile becomes null, and Setup_IPRO_MPROF turns
                // that null into the profile-add detail code.
                return null;
            }

            return prof;
        }

        /// <summary>
        /// プロファイル存在チェック
        /// </summary>
        /// <returns></returns>
        private Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile ifExists_IPRO_MPROF(bool bH264)
        {
            // Searches only the profile list cached by GetOnvifInformation. A profile created by
            // Create_IPRO_MPROF later in the same run is not added to that list, so it is only
            // found after a new information read.
            String name = bH264 ? IPRO_MEDIA_PROFILE_NAME_H264 : IPRO_MEDIA_PROFILE_NAME_JPEG;

            // SetupIproMediaProfile has already checked that ProfileList is not null before any
            // path reaches this loop.
            foreach (Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile child in _OnvifDeviceInfo.ProfileList)
            {
                // Both Name and token must equal the fixed name, because Create_IPRO_MPROF passes
                // the same string for both.
                if (child.Name == name && child.token == name)
                {
                    // 見つけた
                    return child;

                }
            }

            // 見つからなかった
            return null;
        }

        /// <summary>
        /// VideoSource チェック
        /// </summary>
        /// <param name="bCreated"></param>
        /// <returns></returns>
        private bool CheckVideoSource(bool bCreated, bool bH264)
        {
            String name = bH264 ? IPRO_MEDIA_PROFILE_NAME_H264 : IPRO_MEDIA_PROFILE_NAME_JPEG;

            // A missing video source list fails this step. This differs from the audio and PTZ
            // steps, which pass when their lists are missing.
            if(_OnvifDeviceInfo.VideoSourceConfigurationList == null)
            {
                return false;
            }

            // A newly created profile always gets the source added. An existing one is added to
            // again only when it has no video source.
            if (bCreated == false)
            {
                // 既存の場合は、ビデオソースが設定済みかチェックする
                Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile prof = ifExists_IPRO_MPROF(bH264);
                if(prof != null)
                {
                    if (prof.VideoSourceConfiguration != null)
                    {
                        return true;
                    }
                }
            }

            try
            {
                // The first video source configuration is always used. This is a list read earlier
                // by GetOnvifInformation, so it reflects the device at that time.
                _mediaclient.AddVideoSourceConfiguration(name, _OnvifDeviceInfo.VideoSourceConfigurationList[0].token);
            }
            catch (System.Exception e1)
            {
                // A refused add is reported as failure, and Setup_IPRO_MPROF then stops with the
                // video source detail code. An empty, non-null list also ends here, because
                // reading element 0 throws inside the try.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Videoエンコーダ チェック
        /// </summary>
        /// <param name="bH264"></param>
        /// <returns></returns>
        private Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration FindFirstVideoEncoder(bool bH264)
        {
            // Returns the first configuration, in the camera's list order, whose encoding already
            // matches the wanted one, or null when the list is missing or nothing matches.
            // CheckVideoEncoder uses this before falling back to a fixed position in the list.
            if (_OnvifDeviceInfo.VideoEncoderConfigurationList == null)
            {
                return null;
            }

            AcOnvifProtocol.ONVIF_Schema.VideoEncoding enc = bH264 ? AcOnvifProtocol.ONVIF_Schema.VideoEncoding.H264 : AcOnvifProtocol.ONVIF_Schema.VideoEncoding.JPEG;

            try
            {
                foreach (Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration child in _OnvifDeviceInfo.VideoEncoderConfigurationList)
                {
                    if (child.Encoding == enc)
                    {
                        // 見つけた
                        return child;

                    }
                }
            }
            catch (System.Exception e1)
            {
                // If reading an entry throws, the search ends with null, just as when nothing
                // matched.
                return null;
            }

            // 見つからなかった
            return null;
        }


        /// <summary>
        /// Picks a configuration by its position in the cached list. CheckVideoEncoder uses it when
        /// no configuration has the wanted encoding yet, asking for index 1 for H.264 and index 0
        /// for JPEG.
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration GetVideoEncoderByIndex(int index)
        {
            if (_OnvifDeviceInfo.VideoEncoderConfigurationList == null)
            {
                return null;
            }

            // This returns null when index is past the end. For example, index 1 needs a length of
            // at least 2.
            if(_OnvifDeviceInfo.VideoEncoderConfigurationList.Length < index+1)
            {
                return null;
            }

            return _OnvifDeviceInfo.VideoEncoderConfigurationList[index];
        }

        /// <summary>
        /// ビデオエンコード方式変更
        /// </summary>
        /// <returns></returns>
        private bool ChangeVideoEncodingMethod(Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration conf, bool bH264)
        {
            // Only the object in memory changes here; nothing is sent to the camera, and the
            // result is true for either encoding.
            if(bH264 == true)
            {
                // H264
                conf.Encoding = AcOnvifProtocol.ONVIF_Schema.VideoEncoding.H264;
            }
            else
            {
                // JPEG
                conf.Encoding = AcOnvifProtocol.ONVIF_Schema.VideoEncoding.JPEG;
            }

            return true;
        }

        /// <summary>
        /// 初期設定で設定できそうな値を取得
        /// </summary>
        /// <param name="bH264"></param>
        /// <param name="prof"></param>
        /// <param name="conf"></param>
        private void SetupDefaultEncoderParameter(bool bH264, Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile prof, Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration conf)
        {
            // The options are requested for this configuration within this profile, so the ranges
            // read below belong to that pair. If the request throws, the exception leaves this
            // method, and CheckVideoEncoder catches it on both of its paths.
            Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfigurationOptions options = _mediaclient.GetVideoEncoderConfigurationOptions(conf.token, prof.token);
            // These are candidate widths and heights, paired by index and ended by a 0 sentinel
            // that stops the loop. Only an exact width-and-height match is accepted.
            int[] valuesw = { 1920, 1280, 640, 320, 800, 640, 480, 320, 0};
            int[] valuesh = { 1080, 720, 360, 180, 600, 480, 360, 240, 0 };
            bool bFound = false;

            // Picks the H.264 or JPEG option block. If the camera leaves that block out, this
            // access throws and the method ends before any value has been changed.
            AcOnvifProtocol.ONVIF_Schema.VideoResolution[] reso = bH264 ? options.H264.ResolutionsAvailable : options.JPEG.ResolutionsAvailable;
            // The camera's list order decides which candidate wins: the first camera resolution
            // that matches any candidate is kept, and the loop stops there. If nothing matches,
            // the resolution is left unchanged.
            foreach (System.Object child in reso)
            {
                for (int i = 0; valuesw[i] != 0; i++)
                {
                    // The loop variable is typed as object, so each entry is tested and cast back
                    // before it is compared. A null entry fails the test and is skipped.
                    if (child is Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoResolution)
                    {
                        Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoResolution info = (Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoResolution)child;

                        // Example: if the camera lists 2560x1440 first and 1280x720 second, the
                        // first entry matches no pair, and the second matches the pair at i = 1,
                        // so 1280x720 is written.
                        if (info.Width == valuesw[i] && info.Height == valuesh[i])
                        {
                            // 固有のリゾースか？
                            conf.Resolution.Width = info.Width;
                            conf.Resolution.Height = info.Height;
                            // The inner loop keeps running after a match, but no width and height
                            // pair appears twice in the tables, so only one pair can match a given
                            // camera entry.
                            bFound = true;
                        }
                    }
                }

                // 固有のサイズが見つかったら抜ける
                if(bFound == true)
                {
                    break;
                }
            }

            if (bH264 == true)
            {
                // h264 なら
                // フレームレートは
                // 30/25/20/15/12/10/7/5/3/1 のうち、存在するものを入れる
                int[] values = { 1,3,5,7,10,12,15,20,30, 0 };

                // The candidates are scanned from 1 upward, so the lowest candidate inside the
                // camera's range wins. For example, a range of 1–30 sets the limit to 1, and a
                // range of 5–30 sets it to 5. If no candidate fits, the limit is left as it was.
                for (int i = 0; values[i] != 0; i++)
                {
                    if ((values[i] >= options.H264.FrameRateRange.Min) && (values[i] <= options.H264.FrameRateRange.Max))
                    {
                        conf.RateControl.FrameRateLimit = values[i];
                        break;
                    }

                }
            }
            else
            {
                // JPEG なら
                // フレームレートは
                // 30/25/20/15/12/10/7/5/3/1 のうち、存在するものを入れる
                int[] values = { 1, 3, 5, 7, 10, 12, 15, 20, 30, 0 };

                // The same lowest-fitting rule is applied here, using the JPEG frame rate range.
                for (int i = 0; values[i] != 0; i++)
                {
                    if ((values[i] >= options.JPEG.FrameRateRange.Min) && (values[i] <= options.JPEG.FrameRateRange.Max))
                    {
                        conf.RateControl.FrameRateLimit = values[i];
                        break;
                    }
                }
            }

            // Only H.264 gets a bitrate. The value 64000 is later shown by MakeDevSettingData as
            // 64 with flag 0, because it is a whole multiple of 1000.
            if(bH264 == true)
            {
                // ビットレート
                // Onvifカメラは種類によって関係ないが、とりあえず64を入れておく
                conf.RateControl.BitrateLimit = 64000;
            }
        }

        /// <summary>
        /// Videoエンコーダ チェック
        /// </summary>
        /// <param name="bCreated"></param>
        /// <returns></returns>
        private Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration CheckVideoEncoder(bool bCreated, bool bH264, Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile prof)
        {
            // Returns the configuration that ended up attached to the profile, or null on any
            // failure. Setup_IPRO_MPROF treats null as the video encoder error.
            String name = bH264 ? IPRO_MEDIA_PROFILE_NAME_H264 : IPRO_MEDIA_PROFILE_NAME_JPEG;
            Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration conf = null;

            try
            {
                // For an existing profile the encoder may be missing, which would throw here; the
                // empty catch then falls through to the search below.
                if (bCreated == false)
                {
                    // 既存の場合
                    // JPEG でH264 に定義されていたら参照不能になるため、
                    // try / catch で囲んでおく
                    AcOnvifProtocol.ONVIF_Schema.VideoEncoding enc = bH264 ? AcOnvifProtocol.ONVIF_Schema.VideoEncoding.H264 : AcOnvifProtocol.ONVIF_Schema.VideoEncoding.JPEG;

                    // An encoder that is already attached with the wanted encoding is reused
                    // without any changes being sent.
                    if (prof.VideoEncoderConfiguration.Encoding == enc)
                    {
                        // エンコード方式が設定済みなのでそのまま使わせて貰います
                        return prof.VideoEncoderConfiguration;
                    }
                }
            }
            catch(System.Exception e1)
            {
            }

            // 設定されていないので、カメラから使えそうなJPEG or H264情報を取得して、設定します
            conf = FindFirstVideoEncoder(bH264);
            // First path: some configuration already has the wanted encoding, so it is attached,
            // filled with default values and written back. If any of these calls throws, the empty
            // catch lets the method fall through to its final null.
            if(conf != null)
            {

                // プロファイルに設定を追加して、カメラに設定を反映する
                try
                {
                    // Here the configuration is attached to the profile first and then written
                    // with defaults. The fallback branch below does the reverse.
                    _mediaclient.AddVideoEncoderConfiguration(name, conf.token);
                    SetupDefaultEncoderParameter(bH264, prof, conf);
                    _mediaclient.SetVideoEncoderConfiguration(conf, true/* Persistent */);
                    return conf;
                }
                catch (System.Exception e1)
                {
                }
            }
            else
            {
                // 見つからないときは、カメラ固有のエンコード設定を利用する
                if (bH264 == true)
                {
                    // 2つ目にあり前提
                    conf = GetVideoEncoderByIndex(1);

                    // Second path: no configuration has the wanted encoding yet, so a slot chosen
                    // by position is repurposed. ThreadSetDataSend requires at least two
                    // configurations before setup; where the slot is missing, this method returns
                    // null.
                    if (conf == null)
                    {
                        return null;
                    }

                    // The encoding is switched on the chosen slot before it is written. The
                    // options lookup in SetupDefaultEncoderParameter follows bH264, not this
                    // field.
                    conf.Encoding = AcOnvifProtocol.ONVIF_Schema.VideoEncoding.H264;
                }
                else
                {
                    // 1つ目にあり前提
                    conf = GetVideoEncoderByIndex(0);

                    if (conf == null)
                    {
                        return null;
                    }

                    conf.Encoding = AcOnvifProtocol.ONVIF_Schema.VideoEncoding.JPEG;
                }

                // そのまま使うより、解像度は小さい値でセットしたほうがよい
                // ※起動が早くなるため
                try
                {
                    // Failing to pick defaults does not stop the configuration from being written
                    // with the encoding switched.
                    SetupDefaultEncoderParameter(bH264, prof, conf);
                }
                catch (System.Exception e1)
                {
                }
                try
                {
                    // Persistent true asks the camera to keep the setting across a reboot.
                    _mediaclient.SetVideoEncoderConfiguration(conf, true/* Persistent */);
                    _mediaclient.AddVideoEncoderConfiguration(name, conf.token);
                    return conf;
                }
                catch (System.Exception e1)
                {
                    // Either call failing returns null, even if the write had already reached the
                    // camera before the add failed.
                    return null;
                }
            }

            // Reached only when the first path's calls threw.
            return null;
        }
        
        /// <summary>
        /// Audioソース チェック
        /// </summary>
        /// <param name="bCreated"></param>
        /// <returns></returns>
        private bool CheckAudioSource(bool bCreated, bool bH264)
        {
            // A device with no or an empty audio source list is treated as success, so the profile is
            // still set up without audio.
            if (_OnvifDeviceInfo.AudioSourceConfigurationList == null || _OnvifDeviceInfo.AudioSourceConfigurationList.Length == 0)
            {
                return true;
            }

            String name = bH264 ? IPRO_MEDIA_PROFILE_NAME_H264 : IPRO_MEDIA_PROFILE_NAME_JPEG;

            try
            {
                // Attaches the first cached audio source configuration to the profile named by
                // bH264. If the camera refuses, the whole profile setup stops with the audio
                // source detail code.
                _mediaclient.AddAudioSourceConfiguration(name, _OnvifDeviceInfo.AudioSourceConfigurationList[0].token);
            }
            catch (System.Exception e1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Audioエンコーダ チェック
        /// </summary>
        /// <param name="bCreated"></param>
        /// <returns></returns>
        private bool CheckAudioEncoder(bool bCreated, bool bH264)
        {
            // No or an empty audio encoder list also counts as success.
            if (_OnvifDeviceInfo.AudioEncoderConfigurationList == null || _OnvifDeviceInfo.AudioEncoderConfigurationList.Length == 0)
            {
                return true;
            }
            String name = bH264 ? IPRO_MEDIA_PROFILE_NAME_H264 : IPRO_MEDIA_PROFILE_NAME_JPEG;

            try
            {
                // Follows the same pattern with the first audio encoder. After success,
                // Setup_IPRO_MPROF reads the profile again to pick up the encoder that was
                // attached.
                _mediaclient.AddAudioEncoderConfiguration(name, _OnvifDeviceInfo.AudioEncoderConfigurationList[0].token);
            }
            catch (System.Exception e1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// PTZ設定 チェック
        /// </summary>
        /// <param name="bCreated"></param>
        /// <returns></returns>
        private bool CheckPTZ(bool bCreated, bool bH264)
        {
            // A camera without PTZ configurations passes this step.
            if (_OnvifDeviceInfo.PTZConfigurationList == null)
            {
                return true;
            }

            String name = bH264 ? IPRO_MEDIA_PROFILE_NAME_H264 : IPRO_MEDIA_PROFILE_NAME_JPEG;

            try
            {
                // Attaches the first PTZ configuration. An empty but non-null list throws on index
                // 0 and fails the step, while a null list passes.
                _mediaclient.AddPTZConfiguration(name, _OnvifDeviceInfo.PTZConfigurationList[0].token);
            }
            catch (System.Exception e1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The steps run in this order: profile, video source, video encoder, re-read, audio
        /// source, audio encoder, PTZ. The first failure stops the sequence, with its own detail
        /// code. Earlier steps already sent to the camera are not undone.
        /// </summary>
        private bool Setup_IPRO_MPROF(bool bH264, ref AcCommon.RetValErr.eErrClasses errClasses, ref AcCommon.RetValErr.eErrDetails errDetails, out bool bCreated)
        {
            Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile prof;
            bool bSuccess = false;
            bCreated = false;

            // プロファイル存在チェック
            prof = ifExists_IPRO_MPROF(bH264);
            // A profile already in the cached list is reused. A new one is created only when none
            // matches, and bCreated records that, so the video source step adds a source without
            // checking the profile first.
            if (prof == null)
            {
                prof = Create_IPRO_MPROF(bH264);
                if (prof == null)
                {
                    // Only the detail code is set in this method. The caller sets the class, which
                    // tells whether the JPEG round or the H.264 round failed.
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_ADD;
                    return false;
                }
                else
                {
                    bCreated = true;
                }
            }

            // VideoSourceチェック
            if (CheckVideoSource(bCreated, bH264))
            {
            }
            else
            {
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_VIDEO_SOURCE;
                return false;
            }

            // Videoエンコーダチェック
            if (CheckVideoEncoder(bCreated, bH264, prof) != null)
            {
            }
            else
            {
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_VIDEO_ENCODER;
                return false;
            }

            // The profile is read back from the camera so that the _targetProf fields hold the
            // attached configurations. MakeDevSettingData and ThreadOnvifSend read their encoders
            // from these fields.
            if (bH264 == true)
            {
                prof = _mediaclient.GetProfile(prof.token);
                _targetProfH264 = prof;
            }
            else
            {
                prof = _mediaclient.GetProfile(prof.token);
                _targetProfJpeg = prof;
            }

            // Audioソースチェック
            if (CheckAudioSource(bCreated, bH264))
            {
            }
            else
            {
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_AUDIO_SOURCE;
                return false;
            }

            // Audioエンコーダチェック
            if (CheckAudioEncoder(bCreated, bH264))
            {
                // The profile was read back before audio was attached: the cached one gets the encoder too.
                prof.AudioEncoderConfiguration = _mediaclient.GetProfile(prof.token).AudioEncoderConfiguration;
            }
            else
            {
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_AUDIO_ENCODER;
                return false;
            }

            // PTZ設定チェック
            if (CheckPTZ(bCreated, bH264))
            {
            }
            else
            {
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_PTZ;
                return false;
            }

            // Reaching this point means every step passed. The profile cached in the matching
            // _targetProf field now has both its video and audio encoder data.
            return true;
        }

        /// <summary>
        /// 固有メディアプロファイル設定
        /// </summary>
        private bool SetupIproMediaProfile(out AcCommon.RetValErr.eErrClasses errClasses, out AcCommon.RetValErr.eErrDetails errDetails, out bool bCreated)
        {
            Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.Profile prof;
            bool bSuccess=false;
            bCreated = false;
            // On success these defaults are returned unchanged. The callers use the pair only when
            // this method returns false.
            errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
            errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

            // 固有のプロパティ情報
            if (_OnvifDeviceInfo == null || _OnvifDeviceInfo.ProfileList == null)
            {
                // The class code marks the stage: SET_1 when no profile list was read, SET_2 for
                // the JPEG round and SET_3 for the H.264 round. The detail code comes from the
                // step that failed.
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_1;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE;
                return false;
            }

            bool bCreatedJpeg = false;
            // JPEG is set up before H.264. A JPEG failure returns at once, so the H.264 profile is
            // not touched.
            if (!Setup_IPRO_MPROF(false, ref errClasses, ref errDetails, out bCreatedJpeg))
            {
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_2;
                return false;
            }
            // bCreated is true if either profile had to be created.
            bCreated |= bCreatedJpeg;

            bool bCreatedH264 = false;
            // A failure in this round leaves the JPEG profile already configured on the camera.
            if (!Setup_IPRO_MPROF(true, ref errClasses, ref errDetails, out bCreatedH264))
            {
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_3;
                return false;
            }
            bCreated |= bCreatedH264;

            return true;
        }

        private bool UpdateWSSecurity_OffsetUtcTime(Lorvolin.Bus.AdminConsole.AcOnvifProtocol.DeviceService.DeviceClient devclient)
        {
            string sAdminUser = null;

            // A binding is required because both the clock offset and the user name are stored on
            // its username token.
            if (m_Binding == null)
            {
                return false;
            }

            try
            {
                if (devclient == null)
                {
                    devclient = new Lorvolin.Bus.AdminConsole.AcOnvifProtocol.DeviceService.DeviceClient(m_Binding, new EndpointAddress(m_ServiceUri));

                    if (devclient == null)
                    {
                        return false;
                    }
                }



                // The user name is taken off the shared binding only while the camera clock is
                // read, and put back right after; the catch below restores it too, so a failed
                // read never leaves later calls without it.
                sAdminUser = m_Binding.WSSecurityInfomation.UsernameToken.UserName;
                // ONVIF devices answer GetSystemDateAndTime before authentication, so the clock
                // can be read while the name is cleared, before any offset is known.
                m_Binding.WSSecurityInfomation.UsernameToken.UserName = null;
                AcOnvifProtocol.ONVIF_Schema.SystemDateTime setdateTime = _DeviceClient.GetSystemDateAndTime();
                // The offset is camera UTC minus local UTC, to whole seconds. For example, a
                // camera at 12:00:10 and a local clock at 12:00:00 give +10 s, which the token
                // then applies to every later request on this binding.
                TimeSpan diffTime = new DateTime(setdateTime.UTCDateTime.Date.Year, setdateTime.UTCDateTime.Date.Month, setdateTime.UTCDateTime.Date.Day, setdateTime.UTCDateTime.Time.Hour, setdateTime.UTCDateTime.Time.Minute, setdateTime.UTCDateTime.Time.Second, DateTimeKind.Utc) - DateTime.UtcNow;
                // This is stored on the binding, so every client built from m_Binding (device,
                // media, PTZ) picks it up.
                m_Binding.WSSecurityInfomation.UsernameToken.OffsetUtcTime = diffTime;
                m_Binding.WSSecurityInfomation.UsernameToken.UserName = sAdminUser;

                // True tells the caller that timestamps on this binding's token now follow the
                // camera's clock.
                return true;
            }
            catch (System.Exception e1)
            {
                if(sAdminUser != null)
                {
                    m_Binding.WSSecurityInfomation.UsernameToken.UserName = sAdminUser;
                }
            }

            // False is returned on any failure, and OffsetUtcTime keeps whatever value it had
            // before, because it is only assigned after the clock was read and converted.
            return false;
        }

        /// <summary>
        /// ONVIF情報取得
        /// </summary>
        private bool GetOnvifInformation(out AcCommon.RetValErr.eErrClasses errClasses, 
                                        out AcCommon.RetValErr.eErrDetails errDetails)
        {
            // ONVIF情報を取得する
            errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
            errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

            // A binding and a service URI are required. MakeBinding must be called before this
            // method.
            if (m_Binding == null || m_ServiceUri == "")
            {
                return false;
            }

            // A new device client and a new DeviceInfo replace any from an earlier call on this
            // instance, so the lists filled below belong to this address only.
            _DeviceClient = new AcOnvifProtocol.DeviceService.DeviceClient(m_Binding, new EndpointAddress(m_ServiceUri));
            _OnvifDeviceInfo = new ONVIFConfigurationTool.DeviceInfo(m_ServiceUri);

            Uri serviceUri1 = new Uri(m_ServiceUri);
            // HTTPS service addresses are refused here, before any request is sent.
            if (serviceUri1.Scheme == "https")
            {
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_HTTPS;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_HTTPS_MAKE_DEVICE;
                return false;
            }


            // HTTPSのときはセキュリティ上の都合で通信方式がここで決まる
            if (_OnvifDeviceInfo.IsHTTPS == true)
            {
                // httpsのSSLのリダイレクト
                m_Binding.SecurityMode |= ONVIF_SecurityMode.Use_HTTPS;
            }

            // A failed clock sync is recorded but does not stop the method; later steps still run.
            if (!UpdateWSSecurity_OffsetUtcTime(_DeviceClient) && errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
            {
                // Because a code is recorded here, the method will return false at its final check
                // even if every later read succeeds. It also stops the capabilities catch below
                // from returning early.
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_HTTPS_MAKE_DEVICE;
            }
            // カメラサービス取得
            try
            {
                // 1.08で、GetCapabilities(引数なし)はdeprecatedになった
                AcOnvifProtocol.ONVIF_Schema.CapabilityCategory[] category = { new AcOnvifProtocol.ONVIF_Schema.CapabilityCategory() };

                // Requests every capability category in one call; the element built in the
                // initialiser above is replaced at once.
                category[0] = AcOnvifProtocol.ONVIF_Schema.CapabilityCategory.All;

                _OnvifDeviceInfo.Capabilities = _DeviceClient.GetCapabilities(category);

                // A successful capabilities read clears any authentication failure left from an
                // earlier call on this instance.
                _AuthenticationFailed = false;
            }
            catch (System.Exception e1)
            {
                // Only the first recorded error is kept. Throughout this method, CODE_ERR serves
                // as the "nothing recorded yet" value, and each catch sets codes only while it is
                // still CODE_ERR.
                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                {
                    // When the clock sync has already recorded its code, a failed capabilities
                    // read does not return here. The method continues with the remaining reads and
                    // still returns false at the end.
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_AUTHENTICATION_FAILED;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_AUTHENTICATION_FAILED;
                    return false;
                }
            }

            _OnvifDeviceInfo.UpdateCapabilities();

            // The service addresses and support flags are copied out once, right after
            // UpdateCapabilities. The media and PTZ steps further down use these copies.
            String PTZServiceURI = _OnvifDeviceInfo.PTZServiceURI;
            Boolean IsSupportPTZ = _OnvifDeviceInfo.IsSupportPTZ;
            String MediaServiceURI = _OnvifDeviceInfo.MediaServiceURI;
            Boolean IsSupportABC = _OnvifDeviceInfo.IsSupportABC;

            //Device情報取得
            try
            {
                String ret_val = String.Empty;
                String model = String.Empty;
                String hardwareId=  String.Empty;
                String firmwareVersion = String.Empty;
                String serialNumber = String.Empty;

                // The manufacturer comes back as the return value, and the model, firmware
                // version, serial number and hardware id come back through the ref parameters.
                ret_val = _DeviceClient.GetDeviceInformation(ref model,
                                                             ref firmwareVersion,
                                                             ref serialNumber,
                                                             ref hardwareId);

                _OnvifDeviceInfo.Manufacturer = ret_val;
                _OnvifDeviceInfo.Model = model;
                _OnvifDeviceInfo.FirmwareVersion = firmwareVersion;
                _OnvifDeviceInfo.SerialNumber = serialNumber;
                _OnvifDeviceInfo.HardwareId = hardwareId;
            }
            catch (System.Exception e1)
            {
                // Any failure to read the device information counts as an authentication failure.
                // This flag also blocks MakeDevSettingData and ThreadOnvifSend later on.
                _AuthenticationFailed = true;
            }

            if (_AuthenticationFailed)
            {
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_AUTHENTICATION_FAILED;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_AUTHENTICATION_FAILED;
                return false;
            }
            // This stays false, so the Media2 calls below are never made and only the Media (v1)
            // lists are filled.
            bool isMediaV2Support = false;
            if (_OnvifDeviceInfo.ServiceList != null)
            {
                for (int i = 0; i < _OnvifDeviceInfo.ServiceList.Length; i++)
                {
                    // MediaV2対応？
                    if (_OnvifDeviceInfo.ServiceList[i].Namespace == "http://www.onvif.org/ver20/media/wsdl")
                    {
                        // 対応してるっぽいが、やっぱ信じられないので False のまま
                    }
                }
            }

            //ネットワーク情報取得
            try
            {
                // SetDataSend later reads element 0 of this list to fill in a missing MAC address.
                _OnvifDeviceInfo.NetworkInterfaceList = _DeviceClient.GetNetworkInterfaces();
            }
            catch (System.Exception e1)
            {
                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_INTERFACE;
                }
            }

            // Without a media service address no media client can be built, so the method stops
            // here.
            if (string.IsNullOrEmpty(MediaServiceURI))
            {
                // These codes are written even when an earlier step already recorded one, so a
                // missing media address always determines the reported error.
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_INTERFACE;
                return false;
            }
            // The media client is rebuilt on every call. Profile setup, the snapshot URI lookup
            // and the encoder writes all go through it.
            _mediaclient = new AcOnvifProtocol.MediaService.MediaClient(m_Binding, new EndpointAddress(MediaServiceURI));
            // Both media clients share one address and the binding with the clock offset.
            _media2client = new AcOnvifProtocol.Media2Service.Media2Client(m_Binding, new EndpointAddress(MediaServiceURI));

            //メディアプロファイル情報
            try
            {
                // Profile setup searches this list. Callers run that setup only when this whole
                // method returns true, so a failed read here stops registration before any profile
                // work.
                _OnvifDeviceInfo.ProfileList = _mediaclient.GetProfiles();

                if (isMediaV2Support)
                {
                    string[] profileType = { "All" };
                    _OnvifDeviceInfo.MediaProfileList = _media2client.GetProfiles(null, profileType);
                }

            }
            catch (System.Exception e1)
            {
                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_PROFILE;
                }
            }

            bool isOK_VideoSourceConfigurationList = false;

            try
            {
                // CheckVideoSource attaches element 0 of this list to each fixed profile.
                _OnvifDeviceInfo.VideoSourceConfigurationList = _mediaclient.GetVideoSourceConfigurations();

                if (isMediaV2Support)
                {
                    _OnvifDeviceInfo.VideoSourceConfigurationListT = _media2client.GetVideoSourceConfigurations(null, null);
                }

                isOK_VideoSourceConfigurationList = true;
            }
            catch (System.Exception e1)
            {

                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_VIDEO_SOURCE_CONFIG;
                }
            }

            // Video sources are read only when the configuration list was read successfully.
            if (isOK_VideoSourceConfigurationList)
            {
                try
                {
                    _OnvifDeviceInfo.VideoSourceList = _mediaclient.GetVideoSources();
                }
                catch (System.Exception e1)
                {
                    if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                    {
                        errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                        errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_VIDEO_SOURCES;
                    }
                }
            }

            try
            {
                // FindFirstVideoEncoder and GetVideoEncoderByIndex read this list, and
                // ThreadSetDataSend requires it to hold at least two entries before it sets up
                // profiles.
                _OnvifDeviceInfo.VideoEncoderConfigurationList = _mediaclient.GetVideoEncoderConfigurations();
                if (isMediaV2Support)
                {
                    _OnvifDeviceInfo.VideoEncoderConfigurationListT = _media2client.GetVideoEncoderConfigurations(null, null);
                }
            }
            catch (System.Exception e1)
            {
                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_VIDEO_ENCODER;
                }
            }

            try
            {
                // The options are requested with neither a configuration nor a profile token, so
                // they are not tied to one configuration. MakeDevSettingData and ThreadOnvifSend
                // take the JPEG quality range from them.
                _OnvifDeviceInfo.VideoEncoderConfigurationOptions = _mediaclient.GetVideoEncoderConfigurationOptions(null, null);
            }
            catch (System.Exception e1)
            {
                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_VIDEO_ENCODER_OPT;
                }
            }

            //Audio情報取得
            bool isOK_AudioSourceConfigurationList = false;
           

            try
            {
                _OnvifDeviceInfo.AudioSourceConfigurationList = _mediaclient.GetAudioSourceConfigurations();
                if (isMediaV2Support)
                {
                    _OnvifDeviceInfo.AudioSourceConfigurationListT = _media2client.GetAudioSourceConfigurations(null, null);
                }
                // If the audio source configurations cannot be read, the device is treated as
                // having no audio, and no error is recorded.
                isOK_AudioSourceConfigurationList = true;
            }
            catch (System.Exception e1)
            {
            }

            bool isSupportAudio = false;

            // Audio support here means only that the configuration list could be read; an empty
            // list still counts. MakeDevSettingData passes this flag to ModifyPropertyDataType.
            _OnvifDeviceInfo.IsSupportAudio = false;
            if (isOK_AudioSourceConfigurationList)
            {
                isSupportAudio = true;
                _OnvifDeviceInfo.IsSupportAudio = isSupportAudio;
                try
                {
                    _OnvifDeviceInfo.AudioSourceList = _mediaclient.GetAudioSources();
                }
                catch (System.Exception e1)
                {
                    if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                    {
                        errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                        errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_AUDIO_SOURCES;
                    }
                }
            }

            // Without audio support the encoder list is not read in this call, and any value it
            // already had is left as it was.
            if (isSupportAudio)
            {
                try
                {
                    _OnvifDeviceInfo.AudioEncoderConfigurationList = _mediaclient.GetAudioEncoderConfigurations();
                    if (isMediaV2Support)
                    {
                        _OnvifDeviceInfo.AudioEncoderConfigurationListT = _media2client.GetAudioEncoderConfigurations(null, null);
                    }
                }
                catch (System.Exception e1)
                {
                    if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                    {
                        errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                        errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_AUDIO_ENCODERS;
                    }
                }
            }

            //PTZ情報取得
            _isOKPTZConfig = false;
            if (IsSupportPTZ)
            {
                // PTZ support with no PTZ address throws. This is not caught inside this method.
                if (string.IsNullOrEmpty(PTZServiceURI))
                {
                    throw new ArgumentNullException();
                }
                _ptzclient = new AcOnvifProtocol.PTZ.PTZClient(m_Binding, new EndpointAddress(PTZServiceURI));

                try
                {
                    // CheckPTZ attaches element 0 of this list to each fixed profile.
                    _OnvifDeviceInfo.PTZConfigurationList = _ptzclient.GetConfigurations();
                    if (isMediaV2Support)
                    {
                        _OnvifDeviceInfo.PTZConfigurationListT = _ptzclient.GetConfigurations();
                    }
                    _isOKPTZConfig = true;
                }
                catch (System.Exception e1)
                {
                    if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                    {
                        errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                        errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_PTZ_CONFIG;
                    }
                }
                if (_isOKPTZConfig)
                {
                    try
                    {
                        // Nodes are read only after the configurations were read successfully, and
                        // a failure records its own detail code.
                        _OnvifDeviceInfo.PTZNodeList = _ptzclient.GetNodes();
                    }
                    catch (System.Exception e1)
                    {
                        if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                        {
                            errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                            errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_PTZ_GET_NODE;
                        }
                    }
                }
            }

            // True is returned only when no step recorded an error. Optional steps that failed
            // still make this return false.
            if (errClasses != AcCommon.RetValErr.eErrClasses.CODE_ERR)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// スナップショット情報取得
        /// </summary>
        private bool GetSnapshot(string targetprofileToken, out AcCommon.RetValErr.eErrClasses errClasses, out AcCommon.RetValErr.eErrDetails errDetails)
        {
            // targetprofileTokenに対するスナップショット情報を取得する
            errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
            errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

            // The timeout is in milliseconds (5 s) and covers the snapshot HTTP request.
            int timeout = 5000;
            // The snapshot URI is requested for the given profile token. Both registration paths
            // pass the JPEG profile's token.
            try
            {
                //スナップショットのURIを取得
                _OnvifDeviceInfo.SnapshotUri = _mediaclient.GetSnapshotUri(targetprofileToken);

                if (_OnvifDeviceInfo.SnapshotUri != null)
                {
                    if (string.IsNullOrEmpty(_OnvifDeviceInfo.SnapshotUri.Uri) == false)
                    {
                        HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(_OnvifDeviceInfo.SnapshotUri.Uri);
                        webReq.Timeout = timeout;
                        // The snapshot request uses the same administrator credentials as the SOAP
                        // calls, over plain HTTP authentication.
                        webReq.Credentials = new NetworkCredential(_AdminUser, _AdminPass);
                        // An HTTP error status makes GetResponse throw. The outer catch absorbs
                        // that, so a failed download still returns true and simply leaves no file
                        // behind.
                        HttpWebResponse webRes = (HttpWebResponse)webReq.GetResponse();
                        Stream stream = webRes.GetResponseStream();
                        Image img = null;
                        img = Image.FromStream(stream);
                        stream.Close();
                        webRes.Close();
                        string snapshot_file_name = "";
                        string snapshot_save_path = "";
                        Uri serviceUri1 = new Uri(m_ServiceUri);

                        // The host part of the service URI keys the folder and file names, so one
                        // camera overwrites its own earlier snapshot.
                        string snapshot_folder_name = serviceUri1.Host;

                        string folder_name, devname;
                        // Example: model M1, host cam01 and firmware F give the folder M1_cam01_vF
                        // and the file M1_cam01.jpg inside it.
                        folder_name = devname = string.Format("{0}_{1}_v{2}",
                                                            _OnvifDeviceInfo.Model,
                                                            snapshot_folder_name,
                                                            _OnvifDeviceInfo.FirmwareVersion);

                        string folder_path = "";
                        snapshot_file_name = string.Format("{0}_{1}.jpg",
                                                        _OnvifDeviceInfo.Model,
                                                        snapshot_folder_name
                                                        );


                        // All snapshots share one parent folder under the application data path,
                        // and IsPathUnder below measures both names against it.
                        folder_path = Path.Combine(SharedInstance.AppDataPath, "ThumbnailTmp");//parent path

                        if ((folder_path != "") && (folder_name != ""))
                        {
                            string snapshot_dir = Path.Combine(folder_path, folder_name);
                            snapshot_save_path = Path.Combine(snapshot_dir, snapshot_file_name);
                            // The folder and file names are built from values the device reports.
                            // The snapshot is written only when both stay under the thumbnail
                            // folder; otherwise a parameter error is recorded.
                            if (snapshot_save_path != "" &&
                                IsPathUnder(folder_path, snapshot_dir) &&
                                IsPathUnder(snapshot_dir, snapshot_save_path))
                            {
                                // CreateDirectory does nothing when the folder already exists, so
                                // repeated registrations of the same camera reuse its folder.
                                Directory.CreateDirectory(snapshot_dir);
                                img.Save(snapshot_save_path, System.Drawing.Imaging.ImageFormat.Jpeg);
                            }
                            else
                            {
                                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                                {
                                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_PARAM_NG;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e1)
            {
            }
            // Returns true on every path, so errors show only in the out codes. SetDataSend and
            // ThreadSetDataSend do not read those codes afterwards.
            return true;
        }

        /// <summary>
        /// スナップショット情報取得
        /// </summary>
        private bool GetSnapshot2(out AcCommon.RetValErr.eErrClasses errClasses, out AcCommon.RetValErr.eErrDetails errDetails, AcCommon.TargetDeviceInfo devInfo)
        {
            // 登録済みのスナップショットURIから取得する
            errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
            errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

            int timeout = 5000;

                // The snapshot URI stored on the device record is used, so this method makes no
                // SOAP call and needs no clock sync; it sends only the HTTP request with the
                // stored credentials.
                var snapshotUri = devInfo.Onvif_snapshotUri;

                // A missing registered URI is reported as a snapshot error, yet the method still
                // returns true.
                if (snapshotUri == null || string.IsNullOrEmpty(snapshotUri))
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_SNAPSHOT;
                    return true;
                }

                try
                {
                    HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(snapshotUri);
                    webReq.Timeout = timeout;
                    webReq.Credentials = new NetworkCredential(_AdminUser, _AdminPass);
                    HttpWebResponse webRes = (HttpWebResponse)webReq.GetResponse();
                    Stream stream = webRes.GetResponseStream();
                    Image img = null;
                    img = Image.FromStream(stream);
                    stream.Close();
                    webRes.Close();
                    string snapshot_file_name = "";
                    string snapshot_save_path = "";
                    Uri serviceUri1 = new Uri(m_ServiceUri);
                    // The host comes from m_ServiceUri, which ThreadGetOnvifSnapshot copies from
                    // the same record just before calling this method.
                    string snapshot_folder_name = serviceUri1.Host;
                    string folder_name, devname;
                    // Here the names come from the stored device record rather than a fresh device
                    // query, so they match what GetSnapshot produced at registration.
                    folder_name = devname = string.Format("{0}_{1}_v{2}",
                                                        devInfo.ModelName,
                                                        snapshot_folder_name,
                                                        devInfo.Version);

                    string folder_path = "";
                    snapshot_file_name = string.Format("{0}_{1}.jpg",
                                                    devInfo.ModelName,
                                                    snapshot_folder_name
                                                    );

                    folder_path = Path.Combine(SharedInstance.AppDataPath, "ThumbnailTmp");//parent path

                    if ((folder_path != "") && (folder_name != ""))
                    {
                        string snapshot_dir = Path.Combine(folder_path, folder_name);
                        snapshot_save_path = Path.Combine(snapshot_dir, snapshot_file_name);
                        if (snapshot_save_path != "" &&
                            IsPathUnder(folder_path, snapshot_dir) &&
                            IsPathUnder(snapshot_dir, snapshot_save_path))
                        {
                            Directory.CreateDirectory(snapshot_dir);
                            img.Save(snapshot_save_path, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        else
                        {
                            if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                            {
                                errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE;
                                errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_PARAM_NG;
                            }
                        }
                    }
                }
                catch (Exception e1)
                {
                }
            
            // True is returned on every path. ThreadGetOnvifSnapshot reports the out codes through
            // devInfo.Result instead of through this value.
            return true;
        }

        /// <summary>
        /// pathがbasePath配下にあるか判定
        /// </summary>
        private static bool IsPathUnder(string basePath, string path)
        {
            // A separator is appended to the base path so that a sibling such as "ThumbnailTmpX"
            // does not pass as being under "ThumbnailTmp". The comparison ignores case, as Windows
            // paths do.
            string baseFull = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments, so a model or host string containing them is
            // judged by where it really points.
            string full = Path.GetFullPath(path);
            // Example on Windows: a base of C:\A\ThumbnailTmp becomes C:\A\ThumbnailTmp\. A path
            // that resolves to C:\A\ThumbnailTmp\M1_cam01_vF passes, while C:\A\Other fails. A
            // path equal to the base itself also fails, because it lacks the trailing separator.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 起動時 Onvif 情報 登録専用
        /// An item the record knows under several names (the page's OP_/ST_/RC_RECORD_/TM_ names, the list's
        /// address, MAC and version) is stored with SetItemValue, so every name gives what the camera holds.
        /// </summary>
        private void MakeDevSettingData(AcSettingCtrl.DevSettingData devData, byte[] MacAddr,
                                                                            out AcCommon.RetValErr.eErrClasses errClasses,
                                                                            out AcCommon.RetValErr.eErrDetails errDetails)
        {
            // On success the codes stay at CODE_ERR and CODE_DUMMY, which the callers read as
            // "nothing recorded" before deciding whether to copy them.
            errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
            errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

            // After an authentication failure nothing is filled in, and the error codes stay at
            // their defaults.
            if (_AuthenticationFailed)
            {
                return;
            }

            try
            {
                ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.MP_ID] = _OnvifDeviceInfo.Model;
                // 読んだ機種名から機種番号を求める（CGI機器と同じく機種表から）
                devData.ModelNo = DeviceInfoBasic.ChangeModelNo(SystemAdmin.eSaDeviceKinds.Camera, _OnvifDeviceInfo.Model);

                ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.PRODUCT_NO] = _OnvifDeviceInfo.SerialNumber;
                devData.SetItemValue(DevSettingData.DeviceProperty.VERSION, _OnvifDeviceInfo.FirmwareVersion);
            }
            catch (System.Exception e1)
            {
                // Each try block covers one group of items. A failure sets that group's codes and
                // the method carries on, so a later failing group overwrites the codes of an
                // earlier one.
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_MP_ID_PRODUCT_NO_VERSION;
            }

            // MacAddr は Productリストから取得することにした

            // Macアドレスと IPアドレスを取得
           try
            {
                String sIPAddress;
                // The MAC address comes from the caller's byte array, formatted with '-'
                // separators, not from a request to the camera.
                String macAddr = AcCommon.ConvertMAC.ToString(MacAddr, "-");

               // Uriからドメインを取り出すように変更
                Uri serviceUri1 = new Uri(m_ServiceUri);
                // The IP address shown is the host part of the service URI, not an address read
                // from the device.
                sIPAddress = serviceUri1.Host;
                devData.SetItemValue(DevSettingData.DeviceProperty.IP_ADDR, sIPAddress);
                devData.SetItemValue(DevSettingData.DeviceProperty.MAC_ADDR, macAddr);

                // This makes a live request to the camera. If it throws, the IP and MAC items
                // written above are kept, and only this group's error codes are recorded.
                Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.NetworkGateway ggw = _DeviceClient.GetNetworkDefaultGateway();

                String deflWay = "";
                if (ggw != null && ggw.IPv4Address != null)
                {
                    // Only the first IPv4 gateway is used. With none, the value is an empty
                    // string.
                    if (ggw.IPv4Address.Count() > 0)
                    {
                        deflWay = ggw.IPv4Address[0].ToString();
                    }
                }
                ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.DEFAULT_ROUTER] = deflWay;
            }
            catch (System.Exception e1)
            {
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_IPADDR_MAC_GATEWAY;
            }

            //NTPでのサーバー時間との同期
            try
            {
                // NTP_SERVER_USE is 1 for NTP and 0 for manual time. DHCP_OR_MANUAL is 0 for DHCP
                // and 1 for manual.
                if (_DeviceClient.GetSystemDateAndTime().DateTimeType == SetDateTimeType.NTP)
                {
                    devData.SetItemValue(DevSettingData.DeviceProperty.NTP_SERVER_USE, 1);  //0: は表示上のTYPE
                    NTPInformation ntpInfo = _DeviceClient.GetNTP();
                    // Both branches set the mode and the address together, so the record never
                    // keeps a server address from earlier data. In the manual branch, an empty but
                    // non-null NTPManual array throws on index 0 and records the time and NTP
                    // error.
                    if (ntpInfo.FromDHCP == true)
                    {
                        devData.SetItemValue(DevSettingData.DeviceProperty.NTP_SERVER_DHCP_OR_MANUAL, 0);  //0: DHCP
                        ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.NTPSERVER_ADDR] = "";           //この場合使用しないので空にしておく
                    }
                    else
                    {
                        //上段でhttpsは排除しているため：ここに来る時点でhttpである保証がある。
                        devData.SetItemValue(DevSettingData.DeviceProperty.NTP_SERVER_DHCP_OR_MANUAL, 1);  //1: manual

                        // Only the first manual NTP host is shown.
                        if ((ntpInfo.NTPManual != null) && (ntpInfo.NTPManual[0] != null))
                        {
                            ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.NTPSERVER_ADDR] = ntpInfo.NTPManual[0].GetString();  //入っている値を入力する
                        }
                        else
                        {
                            ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.NTPSERVER_ADDR] = "";
                        }
                    }
                }
                else
                {
                    //Manual　=> 以下の3つ常時初期値で良しとする。
                    devData.SetItemValue(DevSettingData.DeviceProperty.NTP_SERVER_USE, 0);
                    devData.SetItemValue(DevSettingData.DeviceProperty.NTP_SERVER_DHCP_OR_MANUAL, 0);      //DHCP　扱い（１つ１つに記載しないとnullが反映されてしまう）
                    ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.NTPSERVER_ADDR] = "";              //ローカルの値を引き継がないように空欄で登録する	 
                }
            }
            catch (System.Exception e1)
            {
                errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_TIME_NTP_DHCP;
            }

            // This must run before the combo values below, because it sets the property types they
            // depend on, based on audio support.
            OnvifDeviceDictionary.ModifyPropertyDataType(devData, _OnvifDeviceInfo.IsSupportAudio);

            //videoエンコード設定情報（JPEG＝＞MP 2種類もエンコードの情報を持っているプロファイルはない)
            {
                // This reads from _targetProfJpeg, so SetupIproMediaProfile must have succeeded
                // first.
                AcOnvifProtocol.ONVIF_Schema.Profile prof = _targetProfJpeg;
                // These reads are not inside a try. The callers reach this method only after
                // SetupIproMediaProfile succeeded, which leaves both profiles cached.
                AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration setvEnc = prof.VideoEncoderConfiguration;

                // 現在展開されているジャストした値がリストの項目になければ、リストからEnum値を取得できずにAssertで落ちてしまうため、
                // 近くにある解像度に補正する
                int index = 0;
                try
                {
                    // Index 0 is set before each lookup, so a value that is not in the table shows
                    // the first entry.
                    index = 0;                  // 全く対応表にない場合は、0 を入力(Out値が信用できないため)
                    // The camera's width and height are matched to an entry of the size list, and
                    // the entry's position comes back through index. That position is what gets
                    // stored.
                    string getinf = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM, setvEnc.Resolution.Width, setvEnc.Resolution.Height, out index);
                    devData.SetItemValue(DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM, index);
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_JPEG_IMAGE_SIZE_NUM;
                }

                int qualityMin, qualityMax;
                try
                {
                    // A copy is rescaled: the cached profile keeps the camera's quality, which the JPEG send
                    // returns unchanged when only the size or frame rate is edited.
                    float quality = setvEnc.Quality;

                    if (_OnvifDeviceInfo.VideoEncoderConfigurationOptions != null)
                    {
                        if (_OnvifDeviceInfo.VideoEncoderConfigurationOptions.QualityRange != null)
                        {
                            qualityMax = _OnvifDeviceInfo.VideoEncoderConfigurationOptions.QualityRange.Max;
                            qualityMin = _OnvifDeviceInfo.VideoEncoderConfigurationOptions.QualityRange.Min;
                            // When Min equals Max, the scaling below would divide by zero, so a
                            // fixed 10 is used instead.
                            if (qualityMax == qualityMin)
                            {
                                quality = 10;    //ここは、洗練条件がよくわからないが、、見なかった事にする。
                            }
                            else if ((qualityMax == 10) && (qualityMin == 1))
                            {
                                // 無補正
                            }
                            else
                            {
                                // This maps the camera's quality range onto the 1–10 scale used by
                                // the form. Quality is a float, so the division is not truncated.
                                // For example, with a range of 0–100 and a quality of 50: 50/100*9
                                // = 4.5, which rounds away from zero to 5, then +1 gives 6.
                                quality = (float)Math.Round(((quality - qualityMin) / (qualityMax - qualityMin)) * 9, MidpointRounding.AwayFromZero);
                                quality += 1.0f;
                            }
                        }
                    }

                    // Clamping keeps the value inside 1–10 even when the camera reports a quality
                    // outside its own range.
                    if (quality > 10)
                    {
                        quality = 10;
                    }
                    if (quality < 1)
                    {
                        quality = 1;
                    }

                    index = 0;                  // 全く対応表にない場合は、0 を入力(Out値が信用できないため)
                    // The second argument is 0 for single-value items such as quality and frame
                    // rate. The cast truncates: an unscaled quality of 7.5 in a 1–10 range becomes
                    // 7.
                    string combodat = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.JPEG_QUALITY, (int)quality, 0, out index);
                    devData.SetItemValue(DevSettingData.DeviceProperty.JPEG_QUALITY, index);
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_JPEG_QUALITY;
                }

                try
                {
                    // The camera's frame rate limit is looked up as a single value, and the
                    // matching entry's position is stored.
                    string frameRateText = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM, setvEnc.RateControl.FrameRateLimit, 0, out index);
                    devData.SetItemValue(DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM, index);
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_JPEG_FRAME_RATE_NUM;
                }
            
                // The H.264 values and the audio values come from the H.264 profile.
                prof = _targetProfH264;
                // From here on, prof and setvEnc refer to the H.264 profile, including the audio
                // encoder read further down.
                setvEnc = prof.VideoEncoderConfiguration;

                //H264
                try
                {
                    //H264	
                    int H264 = (int)DevSettingData.DeviceProperty.H264_USE;
                    ((object[])devData.PropertyValue)[H264] = 1;
                    // H264_USE is always set to 1, and the codec entry is looked up from the
                    // numeric value of the encoding enum.
                    string CompositeData = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.H264_CODEC_NUM,
                                        (int)setvEnc.Encoding, 0, out index);
                    devData.SetItemValue(DevSettingData.DeviceProperty.H264_CODEC_NUM, index);
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_CODEC_NUM;
                }

                try
                {
                    //H264_Size
                    index = 0;                  // 全く対応表にない場合は、0 を入力(Out値が信用できないため)
                    string type1 = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM, setvEnc.Resolution.Width,
                                        setvEnc.Resolution.Height, out index);
                    devData.SetItemValue(DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM, index);
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_IMAGE_SIZE_NUM;
                }

                int intval;
                try
                {
                    //h264ビットレート設定（上限）=> bps =>kbps
                    intval = setvEnc.RateControl.BitrateLimit;

                    // Whole multiples of 1000 are shown in thousands with flag 0; anything else
                    // stays raw with flag 1. For example, 64000 gives flag 0 and 64, and 1500
                    // gives flag 1 and 1500. The write side undoes this using the same flag.
                    if ((intval >= 1000) && ((intval % 1000) == 0))
                    {
                        ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.FLAG_H264_BITRATE] = 0;//H264 Bitrate 単位
                        // Bpsに抜く
                        intval /= 1000;
                    }
                    else
                    {
                        ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.FLAG_H264_BITRATE] = 1;//H264 Bitrate 単位
                    }

                    string bitrateText = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.H264_BITRATE, intval, 0, out index);
                    devData.SetItemValue(DevSettingData.DeviceProperty.H264_BITRATE, index);

                    // From index 13 on, the returned text is also stored in the separate bitrate
                    // property.
                    if (index >= 13)
                    {
                        ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.H264_BITRATE_NUM] = bitrateText;
                    }
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_BITRATE;
                }

                // フレームレート
                try
                {
                    int intTblData = setvEnc.RateControl.FrameRateLimit;
                    string retstr = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM, intTblData, 0, out index);
                    devData.SetItemValue(DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM, index);
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_FRAME_RATE;
                }

                // This is null when the H.264 profile has no audio encoder. The two audio items
                // then keep their previous values, but AUDIO_USE below is still set to 1.
                AcOnvifProtocol.ONVIF_Schema.AudioEncoderConfiguration encfg = prof.AudioEncoderConfiguration;

                //オーディオ
                if (encfg != null)
                {
                    intval = encfg.Bitrate;
                    // The audio bitrate uses the same thousands rule as the video bitrate, with
                    // its own flag.
                    if ((intval >= 1000) && ((intval % 1000) == 0))
                    {
                        ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.FLAG_H264_AUDIO_BITRATE] = 0;
                        // Bpsに抜く
                        intval /= 1000;
                    }
                    else
                    {
                        ((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.FLAG_H264_AUDIO_BITRATE] = 1;
                    }

                    try
                    {
                        string h264AudioSampleBittRate = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM,
                                            intval, 0, out index);

                        devData.SetItemValue(DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM, index);
                    }
                    catch (System.Exception e1)
                    {
                        errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                        errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_AUDIO_BITRATE_NUM;
                    }
                    try
                    {
                        //エンコード方式
                        string h264AudioSampleRate = OnvifDeviceDictionary.ValueToCombo(DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM,
                                            (int)encfg.Encoding, 0, out index);
                        // This item is filled from the numeric value of the audio encoding enum,
                        // not from a sample rate reported by the camera.
                        devData.SetItemValue(DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM, index);
                    }
                    catch (System.Exception e1)
                    {
                        errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                        errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_AUDIO_SAMPLE_RATE_NUM;
                    }
                }

                try
                {
                    // Set to 1 on every run, whether or not an audio encoder was found.
                    int AUDIO_USE = (int)DevSettingData.DeviceProperty.AUDIO_USE;
                    ((object[])devData.PropertyValue)[AUDIO_USE] = 1;
                }
                catch (System.Exception e1)
                {
                    errClasses = AcCommon.RetValErr.eErrClasses.CODE_ONVIF_SERVICE_NETWORK;
                    errDetails = AcCommon.RetValErr.eErrDetails.CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_AUDIO_USE;
                }
            }
            // 機器から読んだ値は編集ではない: 今の値を変更前の値とし、変更フラグを消す（CGI機器の正規化と同じ）
            devData.SetItemBeforeValue();
            return;
        }


        /// <summary>
        /// 新規作成時のスナップショット取得専用のスレッド
        /// </summary>
        public void ThreadGetOnvifSnapshot(object[] threadParm)
        {
            // Slot 1 of the parameter array is not read. Slots 0, 2 and 3 are devInfo, the
            // settings and the state callback.
            AcCommon.TargetDeviceInfo devInfo = (AcCommon.TargetDeviceInfo)threadParm[0];
            AcSettingCtrl.DevSettingData devData = (AcSettingCtrl.DevSettingData)threadParm[2];
            DeviceCtrl.DelegateCallbackChangedExecuteState delegateExecuteStateHandlerCallback = (DeviceCtrl.DelegateCallbackChangedExecuteState)threadParm[3];

            if (threadParm != null && devInfo != null)
            {
                // The credentials and address are copied into the fields that GetSnapshot2 reads
                // for the HTTP request and the folder name.
                _AdminUser = devInfo.UserName;
                _AdminPass = devInfo.Password;
                m_ServiceUri = devInfo.Onvif_ServiceUri;

                var snapshotUri = devInfo.Onvif_snapshotUri;

                // With no service URI, the method returns without calling the callback.
                if (m_ServiceUri == null)
                {
                    return;
                }

                AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                // Only the stored snapshot URI is fetched. No binding or SOAP client is built on
                // this path.
                GetSnapshot2(out errClasses, out errDetails, devInfo);
                // The snapshot codes become the result, so a missing stored URI reports the
                // snapshot error even though GetSnapshot2 returned true.
                devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.DEFINED_STATES;
                delegateExecuteStateHandlerCallback(devInfo);
            }
        }

        /// <summary>
        /// SetDataSendを別スレッドにして実行するときはこの関数経由で実行する
        /// （引数配列）
        /// AcCommon.TargetDeviceInfo       devInfo,
        /// ToolStripMenuItem               tsmi,
        /// AcSettingCtrl.DevSettingData    devSettingData
        /// DeviceCtrl.DelegateCallbackChangedExecuteState      delegateExecuteStateHandlerCallback
        /// </summary>
        public void ThreadSetDataSend(object[] threadParm)
        {
            // Completion is reported through CallbackPointer, not through a delegate taken from
            // the parameter array.
            AcCommon.TargetDeviceInfo devInfo = (AcCommon.TargetDeviceInfo)threadParm[0];
            AcSettingCtrl.DevSettingData devData = (AcSettingCtrl.DevSettingData)threadParm[2];

            if (threadParm != null && devInfo != null)
            {
                _AdminUser = devInfo.UserName;
                _AdminPass = devInfo.Password;
                m_ServiceUri = devInfo.Onvif_ServiceUri;

                // A new binding is built on every threaded registration, so the credentials just
                // copied replace the token of any earlier device.
                MakeBinding();
                if (m_Binding == null)
                {
                    // ONVIFデバイス初期化失敗（通信なし）
                }
                else
                {
                    // There are three code pairs: the main pair from the information read, the _TV
                    // pair from profile setup and the _SP pair from MakeDevSettingData. A later
                    // pair is copied into the main pair only while the main class is still
                    // CODE_ERR.
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    AcCommon.RetValErr.eErrClasses errClasses_TV = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails_TV = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    AcCommon.RetValErr.eErrClasses errClasses_SP = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails_SP = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

                    if (GetOnvifInformation(out errClasses,
                                            out errDetails))
                    {
                        //情報取得成功

                        if (_OnvifDeviceInfo.VideoEncoderConfigurationList == null || _OnvifDeviceInfo.VideoEncoderConfigurationList.Length < 2)
                        {
                            // This path requires at least two encoder configurations, because
                            // CheckVideoEncoder may fall back to index 1 for the H.264 profile.
                            if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                            {
                                errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_NEED_DEVICE;
                                errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_NEED_DEVICE_H264_SENCOND_STREAM;
                            }
                        }
                        else
                        {
                            // 固有のメディアプロファイルを追加
                            bool bCreated = false;
                            if (SetupIproMediaProfile(out errClasses_TV, out errDetails_TV, out bCreated))
                            {
                                {
                                    // 作成されたらスナップショットを取得
                                    bool bExe = true;

                                    if (bExe == true)
                                    {
                                        AcCommon.RetValErr.eErrClasses errClassesSnap = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                                        AcCommon.RetValErr.eErrDetails errDetailsSnap = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

                                        // Snapshots are always taken from the JPEG profile, so its
                                        // token must be known before this point.
                                        string token = _targetProfJpeg.token;
                                        GetSnapshot(token, out errClassesSnap, out errDetailsSnap);
                                    }
                                }

                                // The device record takes the strings read from the camera before
                                // MakeDevSettingData runs, and GetSnapshot2 later uses ModelName
                                // and Version to find the same folder.
                                devInfo.ModelName = _OnvifDeviceInfo.Model;
                                devInfo.SerialNo = _OnvifDeviceInfo.SerialNumber;
                                devInfo.Version = _OnvifDeviceInfo.FirmwareVersion;

                                // MakeDevSettingData's codes are used only when nothing earlier
                                // was recorded.
                                MakeDevSettingData(devData, devInfo.MacAddr, out errClasses_SP, out errDetails_SP);

                                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                                {
                                    errClasses = errClasses_SP;
                                    errDetails = errDetails_SP;
                                }
                            }
                            else
                            {
                                if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                                {
                                    errClasses = errClasses_TV;
                                    errDetails = errDetails_TV;
                                }
                            }
                        }
                    }

                    // When GetOnvifInformation returned false, its codes go straight into the
                    // result and no profile work is done.
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }

                // The state is set to defined whether the registration succeeded or not, just
                // before the callback is called.
                devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.DEFINED_STATES;
                // The callback runs even when binding fails. In that case Result is left as it was
                // before the call.
                CallbackPointer(devInfo);   //要は JPEG=> MP4作成用
            }
        }

        // ONVIFでのデバイス登録動作に位置する。
        //
        public int SetDataSend(ref AcCommon.TargetDeviceInfo devInfo, ref AcSettingCtrl.DevSettingData devData)
        {
            // This is the synchronous counterpart of ThreadSetDataSend, taking its inputs by ref.
            // Unlike that method, it does not check the encoder count first, and it fills in a
            // missing MAC address.
            if (devInfo != null && devData != null)
            {
                _AdminUser = devInfo.UserName;
                _AdminPass = devInfo.Password;
                m_ServiceUri = devInfo.Onvif_ServiceUri;

                MakeBinding();
                if (m_Binding != null)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    AcCommon.RetValErr.eErrClasses errClasses_TV = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails_TV = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    AcCommon.RetValErr.eErrClasses errClasses_SP = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails_SP = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

                    if (GetOnvifInformation(out errClasses,//メディア、
                                                                     out errDetails
                                                                     ))
                    {
                        //情報取得成功
                        String macAddr1;
                        macAddr1 = AcCommon.ConvertMAC.ToString(devInfo.MacAddr, "-");
                        // When the record has no MAC address, the first network interface's
                        // hardware address fills it in, and the settings are updated too.
                        if (macAddr1 == "" && _OnvifDeviceInfo.NetworkInterfaceList[0] != null)
                        {
                            // The camera's hardware address string is parsed into bytes for the
                            // record and then formatted again, so the record and the settings item
                            // hold the same '-' separated form.
                            devInfo.MacAddr = AcCommon.ConvertMAC.ToByteArry(_OnvifDeviceInfo.NetworkInterfaceList[0].Info.HwAddress);
                            macAddr1 = AcCommon.ConvertMAC.ToString(devInfo.MacAddr, "-");
                            devData.SetItemValue(DevSettingData.DeviceProperty.MAC_ADDR, macAddr1);
                        }

                        // 固有のメディアプロファイルを追加
                        bool bCreated = false;
                        if (SetupIproMediaProfile(out errClasses_TV, out errDetails_TV, out bCreated))
                        {
                            // 作成されたらスナップショットを取得
                            {
                                AcCommon.RetValErr.eErrClasses errClassesSnap = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                                AcCommon.RetValErr.eErrDetails errDetailsSnap = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;

                                //とにかく、jpegのプロファイルからスナップショットを取得（これしかONVIFには無いかも）
                                string token = _targetProfJpeg.token;

                                // The snapshot is taken whether the profiles were created now or
                                // already existed, and its codes do not affect devInfo.Result.
                                GetSnapshot(token, out errClassesSnap, out errDetailsSnap);
                            }

                            devInfo.ModelName = _OnvifDeviceInfo.Model;
                            devInfo.SerialNo = _OnvifDeviceInfo.SerialNumber;
                            devInfo.Version = _OnvifDeviceInfo.FirmwareVersion;

                            MakeDevSettingData(devData, devInfo.MacAddr, out errClasses_SP, out errDetails_SP);

                            if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                            {
                                errClasses = errClasses_SP;
                                errDetails = errDetails_SP;
                            }
                        }
                        else
                        {
                            if (errClasses == AcCommon.RetValErr.eErrClasses.CODE_ERR)
                            {
                                errClasses = errClasses_TV;
                                errDetails = errDetails_TV;
                            }
                        }
                    }
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }
                else
                {
                    // ONVIFデバイス初期化失敗（通信なし）
                    int ret = DeviceCtrl.MakeDllRetCode((int)AcCommon.RetValErr.eErrClasses.CODE_ONVIF_INIT,
                                                            (int)AcCommon.RetValErr.eErrDetails.CODE_ONVIF_DEVICE_INIT_NG);

                    // Used only when no binding exists after MakeBinding; no network request is
                    // made on this path.
                    devInfo.Result = ret;
                }
                devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.DEFINED_STATES;
                CallbackPointer(devInfo);   //要は JPEG=> MP4作成用
            }
            // devInfo.Result is read even when devInfo or devData was null at entry.
            return devInfo.Result;
        }


        /// <summary>
        /// ONVIFのパラメータ値発信専用
        /// HTTPのバイナリから ONVIF形式にデータを変換する。
        /// SendCamDevice関数に位置する。
        /// </summary>
        public void ThreadOnvifSend(object[] threadParm)
        {
            // 認証に失敗しているので送信しない
            if (_AuthenticationFailed)
            {
                // Returns without setting devInfo or calling the state callback, so the caller
                // gets no result from this send.
                return;
            }

            if (threadParm == null)
            {
                return;
            }


            // The array slots used are 0 for devInfo, 2 for the form settings and 4 for the state
            // callback.
            AcCommon.TargetDeviceInfo devInfo = (AcCommon.TargetDeviceInfo)threadParm[0];

            if (devInfo == null)
            {
                return;
            }

            AcSettingCtrl.DevSettingData devData = (AcSettingCtrl.DevSettingData)threadParm[2]; //フォームの値
            DeviceCtrl.DelegateCallbackChangedExecuteState delegateCallback_cbChg = (DeviceCtrl.DelegateCallbackChangedExecuteState)threadParm[4];

            if (devData == null)
            {
                return;
            }

            bool bIsCameraConnect = false;
            try
            {
                // Reachability is tested with an ICMP ping of the service URI's host, and only a
                // result of 200 counts. A host name fails TryParse and is treated as not
                // connected, without any ping.
                AcProtocol.ProtocolIcmp cmp = new ProtocolIcmp();
                Uri serviceUri1 = new Uri(m_ServiceUri);
                System.Net.IPAddress chk;
                // Uri の中のドメインが正しいかチェックする。
                if ((IPAddress.TryParse(serviceUri1.Host, out chk) == true) && (cmp.Ping(chk, 5000) == 200))
                {
                    // Pingで疎通を確認
                    bIsCameraConnect = true;
                }
            }
            catch (System.Exception e1)
            {
            }

            if (bIsCameraConnect == false)
            {
                // エラー
                AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ACCESS;
                AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_ACCESS_FAILED_SEND;

                // An unreachable camera ends the method before any SOAP request, with the access
                // error in the result.
                devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.DEFINED_STATES;

                if (delegateCallback_cbChg != null)
                {
                    delegateCallback_cbChg(devInfo);
                }
                return;
            }

            // 処理結果醸造用フラグ
            bool[] flags = (bool[])devData.ValueChangeFlag;
            // A section that fails keeps its code: a later section that succeeds does not report success over it.
            bool bSendFailed = false;

            // Each section below runs only when one of its items is flagged as changed, and each
            // sends its own requests to the camera.
            if (flags[(int)DevSettingData.DeviceProperty.DISPLAY_NAME] == true)
            {
                int sendError = 0;
                // 機器名設定
                try
                {
                   // SetScopes replaces the camera's configurable scopes with the list sent, so
                   // every configurable scope is read and copied back, and only the name scope is
                   // rewritten.
                   Scope[]getScope  =_DeviceClient.GetScopes();

                   List<string> configurableScope = new List<string>();

                    foreach (Scope scope in getScope)
                    {
                        // Only configurable scopes are sent back, so fixed scopes are left as the
                        // camera keeps them.
                        if (ScopeDefinition.Configurable == scope.ScopeDef )
                        {
                            int indexOf = 0;
                            if ((indexOf = scope.ScopeItem.IndexOf("name")) == -1)
                            {
                                configurableScope.Add(scope.ScopeItem);
                            }
                            else
                            {
                                // IndexOf("name") + 5 keeps the text up to and including "name/".
                                // For example, ".../name/Old Cam" becomes ".../name/" plus the new
                                // name.
                                string replaceScope = scope.ScopeItem.Substring(0, indexOf + 5) + (string)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.DISPLAY_NAME];
                                // Spaces are escaped as %20 because a scope is a URI.
                                replaceScope = replaceScope.Replace(" ", "%20");
                                configurableScope.Add(replaceScope);
                            }
                        }
                    }
                    String[] configurableScopeArray = configurableScope.ToArray();
                    _DeviceClient.SetScopes(configurableScopeArray);
                }
                catch (System.Exception e1)
                {
                    sendError = 1;
                }

                if (sendError != 0)
                {
                    // Each section reuses MEDIA_SET_1 as its class and marks itself with its own
                    // detail code.
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_1;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_NG_NAME_SET;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                    bSendFailed = true;
                }
                else if (bSendFailed == false)
                {
                    // Success is written as the same CODE_ERR and CODE_DUMMY pair that means
                    // "nothing recorded" elsewhere, and only while no earlier section has failed.
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }
            }
            // NTP / アドレスの確定用
            if (flags[(int)DevSettingData.DeviceProperty.NTP_SERVER_USE] ||
                flags[(int)DevSettingData.DeviceProperty.NTP_SERVER_DHCP_OR_MANUAL] ||
                flags[(int)DevSettingData.DeviceProperty.NTPSERVER_ADDR])
            {
                int sendError = 0;
                // NTPサーバー使用有無
                try
                {
                    // The current date and time settings are read first, so the request below
                    // changes only the time mode.
                    AcOnvifProtocol.ONVIF_Schema.SystemDateTime systemDateTime = _DeviceClient.GetSystemDateAndTime();
                    // A value of 0 selects manual time; any other value selects NTP. The time
                    // zone, daylight saving and UTC values are sent back as read.
                    systemDateTime.DateTimeType = ((int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.NTP_SERVER_USE]) == 0 ? SetDateTimeType.Manual : SetDateTimeType.NTP;

                    _DeviceClient.SetSystemDateAndTime(systemDateTime.DateTimeType, systemDateTime.DaylightSavings, systemDateTime.TimeZone, systemDateTime.UTCDateTime);
                }
                catch (System.ArgumentNullException e1)
                {
                    // The three values only record which exception type was caught; all of them
                    // lead to the same result code below.
                    sendError = 1;
                }
                catch (System.ArgumentOutOfRangeException e1)
                {
                    sendError = 2;
                }
                catch (System.Exception e1)
                {
                    sendError = 3;
                }

                if (sendError != 0)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_1;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_NG_SERVER_TIME_SET;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                    bSendFailed = true;
                }
                else if (bSendFailed == false)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }

                // NTPサーバー設定
                // IPアドレスの取得戻り値＝1（手動時のみ）
                sendError = 0;
                try
                {
                    // The current NTP settings are read first, and only the DHCP flag and the
                    // first manual server are changed before they are sent back.
                    AcOnvifProtocol.ONVIF_Schema.NTPInformation ntpInfo = _DeviceClient.GetNTP();

                    // The NTP settings are sent right after the time mode, with their own error
                    // code.
                    if (((int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.NTP_SERVER_DHCP_OR_MANUAL]) == 0)
                    {
                        //DHCP
                        ntpInfo.FromDHCP = true;
                    }
                    else
                    {
                        ntpInfo.FromDHCP = false;
                    }

                    // デバイスHost型でセットすることで、Onvifオブジェクト用に変換される
                    AcOnvifProtocol.ONVIF_Schema.NetworkHost networkHost = new AcOnvifProtocol.ONVIF_Schema.NetworkHost();

                    // The address from the record goes first in the manual server list (a list is
                    // built when the camera returned none).
                    if (ntpInfo.FromDHCP == false)
                    {
                        networkHost.SetAddress((string)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.NTPSERVER_ADDR]);

                        // ntpInfo.NTPManual　により、Host型の型を登録させて戻さないとエラーとなる。
                        if (ntpInfo.NTPManual == null)
                        {
                            ntpInfo.NTPManual = new AcOnvifProtocol.ONVIF_Schema.NetworkHost[1];
                        }
                        // Any manual servers after the first are sent back as read. An empty but
                        // non-null array throws on index 0 and reports the NTP error.
                        ntpInfo.NTPManual[0] = networkHost;
                    }

                    // In DHCP mode, NTPManual is sent back exactly as the camera returned it,
                    // which may be null.
                    _DeviceClient.SetNTP(ntpInfo.FromDHCP, ntpInfo.NTPManual);
                }
                catch (System.ArgumentNullException e1)
                {
                    sendError = 1;
                }
                catch (System.ArgumentOutOfRangeException e1)
                {
                    sendError = 2;
                }
                catch (System.Exception e1)
                {
                    sendError = 3;
                }
                if (sendError != 0)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_1;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_NG_NTP_SET;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                    bSendFailed = true;
                }
                else if (bSendFailed == false)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }
            }

            //ＪＰＥＧ設定
            if (flags[(int)DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM] ||
                flags[(int)DevSettingData.DeviceProperty.JPEG_QUALITY] ||
                flags[(int)DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM])
            {
                int sendError = 0;

                // _targetProf を使用して書き込むと不具合有り（GetProfile）をするとなぜか書き込めた。。。。▲▲
                try
                {               			
                    // This changes the encoder inside the cached JPEG profile and sends it back
                    // whole. Fields that were not flagged keep their cached values.
                    AcOnvifProtocol.ONVIF_Schema.Profile prof = _targetProfJpeg;

                    // CEConfig is the same object that the cached JPEG profile holds, so the edits
                    // below also stay in _targetProfJpeg and are the starting point for the next
                    // send.
                    AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration CEConfig = prof.VideoEncoderConfiguration;
                    int setData;
                    int num;
                    if (flags[(int)DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM] == true)
                    {
                        // For image size, ComboToValue returns the width, and the height comes
                        // back through out.
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM], out num);
                        // Example: if the chosen entry is 1280x720, ComboToValue returns 1280 and
                        // sets num to 720.
                        CEConfig.Resolution.Width = setData;
                        CEConfig.Resolution.Height = num;
                    }
                    if (flags[(int)DevSettingData.DeviceProperty.JPEG_QUALITY] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.JPEG_QUALITY, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.JPEG_QUALITY], out num);

                        int cellMax = 10;
                        int cellMin = 1;
                        if (_OnvifDeviceInfo.VideoEncoderConfigurationOptions != null)
                        {
                            if (_OnvifDeviceInfo.VideoEncoderConfigurationOptions.QualityRange != null)
                            {
                                float dDat;
                                dDat = setData;

                                cellMax = _OnvifDeviceInfo.VideoEncoderConfigurationOptions.QualityRange.Max;
                                cellMin = _OnvifDeviceInfo.VideoEncoderConfigurationOptions.QualityRange.Min;
                                // When Min equals Max, only that single value can be sent, and the
                                // formula below would not change it anyway.
                                if (cellMax == cellMin)
                                {
                                    dDat = cellMin;
                                }
                                else if ((cellMax == 10) && (cellMin == 1))
                                {
                                }
                                else
                                {
                                    // This is the inverse of the read-side scaling: a form value
                                    // of 1–10 becomes the camera range. For example, form 6 with a
                                    // range of 0–100 gives (6-1)/9*100 + 0 = 55.56, which rounds
                                    // to 56.
                                    dDat = (float)((dDat - 1) / 9.0f) * (cellMax - cellMin) + cellMin;
                                }
                                // Examples: with a 1–10 range, form value 7 is sent as 7. With a
                                // range of 20–20, any form value is sent as 20.
                                setData = (int)Math.Round(dDat, MidpointRounding.AwayFromZero);
                            }
                        }
                        // The final clamp uses the camera range, or 1–10 when the camera reports
                        // no range.
                        if (setData < cellMin)
                        {
                            setData = cellMin;
                        }
                        if (setData > cellMax)
                        {
                            setData = cellMax;

                        }
                        CEConfig.Quality = setData;
                    }
                    if (flags[(int)DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM], out num);
                        // The frame rate from the table is sent as it is, without checking the
                        // camera's range.
                        CEConfig.RateControl.FrameRateLimit = setData;
                    }
                    // One persistent write carries every flagged JPEG change together with the
                    // untouched cached fields.
                    _mediaclient.SetVideoEncoderConfiguration(CEConfig, true);
                }
                catch (System.ArgumentNullException e1)
                {
                    sendError = 1;
                }
                catch (System.ArgumentOutOfRangeException e1)
                {
                    sendError = 2;
                }
                catch (System.Exception e1)
                {
                    sendError = 3;
                }
                if (sendError != 0)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_1;
                    // A JPEG write failure reports the same video encoder detail code that profile
                    // setup uses.
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_VIDEO_ENCODER;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                    bSendFailed = true;
                }
                else if (bSendFailed == false)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }

            }

            if(
                flags[(int)DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM] ||
                flags[(int)DevSettingData.DeviceProperty.H264_BITRATE] ||
                flags[(int)DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM] ||
                flags[(int)DevSettingData.DeviceProperty.H264_CODEC_NUM]
                )
            {

                int sendError = 0;

                // _targetProf を使用して書き込むと不具合有り（GetProfile）をするとなぜか書き込めた。。。。▲▲
                try
                {
                    AcOnvifProtocol.ONVIF_Schema.Profile prof = _targetProfH264;

                    AcOnvifProtocol.ONVIF_Schema.H264Configuration h264 = prof.VideoEncoderConfiguration.H264;

                    // The encoder inside the cached H.264 profile is edited in place, as in the
                    // JPEG section.
                    AcOnvifProtocol.ONVIF_Schema.VideoEncoderConfiguration CEConfig = prof.VideoEncoderConfiguration;

                    int setData;
                    int num;

                    // The codec is cast straight from the table value to VideoEncoding, so the
                    // table must hold enum values.
                    if (flags[(int)DevSettingData.DeviceProperty.H264_CODEC_NUM] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.H264_CODEC_NUM, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.H264_CODEC_NUM], out num);
                        //h264 codec
                        CEConfig.Encoding = (AcOnvifProtocol.ONVIF_Schema.VideoEncoding)setData;
                    }

                    if (flags[(int)DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM], out num);
                        CEConfig.Resolution.Width = setData;
                        CEConfig.Resolution.Height = num;
                    }

                    if (flags[(int)DevSettingData.DeviceProperty.H264_BITRATE] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.H264_BITRATE, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.H264_BITRATE], out num);

                        // 表示上 Bps の場合は新規のルールで変換する
                        int bps = (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.FLAG_H264_BITRATE];
                        // Flag 0 means the form value was divided by 1000 when read, so it is
                        // multiplied back. For example, 64 becomes 64000.
                        if (bps == 0)
                        {
                            // 新Kbps　=>　Mbps
                            setData *= 1000;
                        }
                        // With flag 1 the chosen value is sent as it is; for example, 1500 stays
                        // 1500.
                        CEConfig.RateControl.BitrateLimit = setData;
                    }

                    if (flags[(int)DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM], out num);
                        CEConfig.RateControl.FrameRateLimit = setData;
                    }

                    // A single persistent write sends the codec, size, bitrate and frame rate
                    // changes together.
                    _mediaclient.SetVideoEncoderConfiguration(CEConfig, true);
                }
                catch (System.ArgumentNullException e1)
                {
                    sendError = 1;
                }
                catch (System.ArgumentOutOfRangeException e1)
                {
                    sendError = 2;
                }
                catch (System.Exception e1)
                {
                    sendError = 3;
                }

                if (sendError != 0)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_1;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_VIDEO_ENCODER;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                    bSendFailed = true;
                }
                else if (bSendFailed == false)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }
            }


            if (flags[(int)DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM] ||
                flags[(int)DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM])
            {

                int sendError = 0;

                // _targetProf を使用して書き込むと不具合有り（GetProfile）をするとなぜか書き込めた。。。。▲▲
                try
                {
                    AcOnvifProtocol.ONVIF_Schema.Profile prof = _targetProfH264;

                    // The audio encoder comes from the H.264 profile. A profile without audio
                    // makes the assignment below throw, which is reported as an audio encoder
                    // error.
                    AcOnvifProtocol.ONVIF_Schema.AudioEncoderConfiguration encfg = prof.AudioEncoderConfiguration;

                    int setData;
                    int num;

                    if (flags[(int)DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM], out num);

                        // 表示上 Bps の場合は新規のルールで変換する
                        int bps = (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.FLAG_H264_AUDIO_BITRATE];
                        // This uses the same flag-0 rule as the video bitrate: the value is
                        // multiplied by 1000 to undo the division done when reading.
                        if (bps == 0)
                        {
                            // 新Kbps　=>　Mbps
                            setData *= 1000;
                        }
                        // An audio bitrate shown as 16 with flag 0 is sent as 16000.
                        encfg.Bitrate = setData;
                    }

                    if (flags[(int)DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM] == true)
                    {
                        setData = OnvifDeviceDictionary.ComboToValue(DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM, (int)((object[])devData.PropertyValue)[(int)DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM], out num);
                        // Like the codec, the audio encoding is cast directly from the table
                        // value.
                        encfg.Encoding = (AcOnvifProtocol.ONVIF_Schema.AudioEncoding)setData;
                    }

                    // The audio encoder is written as persistent, in the same way as the video
                    // writes.
                    _mediaclient.SetAudioEncoderConfiguration(encfg, true);
                }
                catch (System.ArgumentNullException e1)
                {
                    sendError = 1;
                }
                catch (System.ArgumentOutOfRangeException e1)
                {
                    sendError = 2;
                }
                catch (System.Exception e1)
                {
                    sendError = 3;
                }

                if (sendError != 0)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_EXECUTESETING_FAILE_MEDIA_SET_1;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_EXECUTESETING_FAILE_PROFILE_CHECK_AUDIO_ENCODER;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                    bSendFailed = true;
                }
                else if (bSendFailed == false)
                {
                    AcCommon.RetValErr.eErrClasses errClasses = AcCommon.RetValErr.eErrClasses.CODE_ERR;
                    AcCommon.RetValErr.eErrDetails errDetails = AcCommon.RetValErr.eErrDetails.CODE_DUMMY;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errClasses, (int)errDetails);
                }
            }

            // The state becomes defined even when one or more sections failed; the result holds
            // the code of the first failing section.
            devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.DEFINED_STATES;

            if (delegateCallback_cbChg != null)
            {
                delegateCallback_cbChg(devInfo);
            }
            return;

        }

        public int ONVIFCameraReset(CameraResetType resetType, AcCommon.TargetDeviceInfo devInfo, ref string message)
        {           
            // ret starts at 0, meaning success, and keeps that value only if every step passes.
            // WaitOne with no timeout blocks until the mutex is free and returns true once it has
            // it.
            int ret = 0;
            // _mutex is static, so resets from every instance run one at a time. It is released
            // before the message lookup and callback.
            if (_mutex.WaitOne()) //mutex
            {
                try
                {
                    // Ret codes: 0 success, 1 no device, 2 bad input or request failure, 3 clock
                    // sync failure. Each maps to a message below.
                    if (resetType < CameraResetType.Reboot || resetType > CameraResetType.HWreset)
                    {
                        ret = 2;
                    }
                    else if (devInfo == null)
                    {
                        ret = 1;
                    }
                    else
                    {
                        // All three values are required; an empty one gives code 2 before any
                        // binding or network request.
                        m_ServiceUri = devInfo.Onvif_ServiceUri;
                        _AdminUser = devInfo.UserName;
                        _AdminPass = devInfo.Password;
                        if (string.IsNullOrEmpty(m_ServiceUri) ||
                            string.IsNullOrEmpty(_AdminUser) ||
                            string.IsNullOrEmpty(_AdminPass))
                        {
                            ret = 2;
                        }
                        else
                        {
                            ONVIFBinding bind = MakeBinding();
                            if (bind == null)
                            {
                                ret = 2;
                            }
                            else
                            {
                                // The device client and the device info are rebuilt for this
                                // reset, replacing any left from a registration on this instance.
                                _DeviceClient = new AcOnvifProtocol.DeviceService.DeviceClient(m_Binding, new EndpointAddress(m_ServiceUri));
                                _OnvifDeviceInfo = new DeviceInfo(m_ServiceUri);

                                if (_DeviceClient == null || _OnvifDeviceInfo == null)
                                {
                                    ret = 2;
                                }
                                else
                                {
                                    if (_OnvifDeviceInfo.IsHTTPS == true)
                                    {
                                        // httpsのSSLのリダイレクト
                                        bind.SecurityMode |= ONVIF_SecurityMode.Use_HTTPS;
                                    }

                                    // The clock offset is fixed before the reset command so that
                                    // the token is accepted.
                                    if (UpdateWSSecurity_OffsetUtcTime(_DeviceClient) == false)
                                    {
                                        ret = 3;
                                    }
                                    else
                                    {
                                        if (resetType == CameraResetType.Reboot)
                                        {
                                            // A fault from any of the three reset requests lands
                                            // in the catch below as code 2.
                                            _DeviceClient.SystemReboot();
                                        }
                                        else if (resetType == CameraResetType.SWreset)
                                        {
                                            // Soft keeps what the camera treats as network
                                            // settings; Hard resets everything. The exact scope is
                                            // up to the camera.
                                            _DeviceClient.SetSystemFactoryDefault(AcOnvifProtocol.ONVIF_Schema.FactoryDefaultType.Soft);
                                        }
                                        else if (resetType == CameraResetType.HWreset)
                                        {
                                            _DeviceClient.SetSystemFactoryDefault(AcOnvifProtocol.ONVIF_Schema.FactoryDefaultType.Hard);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ret = 2;
                }
                // The mutex is released on every path through the try, because the catch absorbs
                // every exception.
                _mutex.ReleaseMutex();
                string s = "";
                switch (ret)
                {
                    case 0:
                        s = "";
                        break;
                    case 1:
                        // Each error code selects a wording entry by its fixed id, while code 0
                        // leaves the message empty.
                        s = AcCommon.SharedInstance.Wording.GetWord(20000023);
                        break;
                    case 2:
                        s = AcCommon.SharedInstance.Wording.GetWord(20000025);
                        break;
                    case 3:
                        s = AcCommon.SharedInstance.Wording.GetWord(20000024);
                        break;
                    default:
                        break;
                }
                // The callback runs with any ret value, including errors, along with the matching
                // message.
                deleteCameraCallbackPointer(devInfo, s, ret);
            }
            return ret;
        }

        public int ONVIFGetInterfacesAndGateway(List<AcCommon.TargetDeviceInfo> devInfos, ref string message, ref Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.NetworkGateway defaultGateway)
        {
            // The message is cleared first, so a success returns an empty string.
            message = "";


            // Only the first entry is used. A null first entry returns 1, and an empty list falls
            // through with the current fields unchanged.
            foreach (var checkInfos in devInfos)
            {
                if (checkInfos == null)
                {
                    message = AcCommon.SharedInstance.Wording.GetWord(20000023);
                    return 1;
                }
                m_ServiceUri = checkInfos.Onvif_ServiceUri;
                _AdminUser = checkInfos.UserName;
                _AdminPass = checkInfos.Password;
                break;
            }

            // When the list is empty, these checks run on the values left from an earlier call.
            if (string.IsNullOrEmpty(m_ServiceUri) ||
                string.IsNullOrEmpty(_AdminUser) ||
                string.IsNullOrEmpty(_AdminPass))
            {
                message = AcCommon.SharedInstance.Wording.GetWord(20000025);
                return 2;
            }

            // An existing binding is reused, so the credentials read above apply only when no
            // binding exists yet.
            if (m_Binding == null)
            {
                MakeBinding();
            }

            if (m_Binding == null)
            {
                message = AcCommon.SharedInstance.Wording.GetWord(20000025);
                return 2;
            }

            try 
            { 
                // The clients are created only when missing, so they may still point at the
                // address of an earlier call.
                if(_DeviceClient == null)
                {
                    _DeviceClient = new AcOnvifProtocol.DeviceService.DeviceClient(m_Binding, new EndpointAddress(m_ServiceUri));
                }
                // A device info kept from an earlier call also keeps that call's IsHTTPS answer,
                // which the check below uses.
                if (_OnvifDeviceInfo == null)
                {
                    _OnvifDeviceInfo = new DeviceInfo(m_ServiceUri);
                }

                if (_DeviceClient == null || _OnvifDeviceInfo == null)
                {
                    message = AcCommon.SharedInstance.Wording.GetWord(20000025);
                    return 2;
                }

                if (_OnvifDeviceInfo.IsHTTPS == true)
                {
                    // httpsのSSLのリダイレクト
                    m_Binding.SecurityMode |= ONVIF_SecurityMode.Use_HTTPS;
                }

                // Returns 3 when the camera clock cannot be read, before any network query.
                if (UpdateWSSecurity_OffsetUtcTime(_DeviceClient) == false)
                {
                    message = AcCommon.SharedInstance.Wording.GetWord(20000019);
                    return 3;
                }

                // The interfaces and protocols are stored on the cached device info, and the
                // gateway goes out through the ref parameter. ONVIFSetInterfaces takes values of
                // these same types as its arguments.
                _OnvifDeviceInfo.NetworkInterfaceList = _DeviceClient.GetNetworkInterfaces();

                defaultGateway = _DeviceClient.GetNetworkDefaultGateway();
                _OnvifDeviceInfo.NetworkProtocolList = _DeviceClient.GetNetworkProtocols();       
                // 0 means all three reads succeeded; if any of them throws, the catch returns 2.
                return 0;
            }
            catch (Exception e1)
            {
                message = AcCommon.SharedInstance.Wording.GetWord(20000019);
                return 2;
            }
        }

        public int ONVIFSetInterfaces(List<AcCommon.TargetDeviceInfo> devInfos, ref string message, string interfaceToken, Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.NetworkInterfaceSetConfiguration NetIfSetConf, Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.NetworkGateway defaultGateway, Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.NetworkProtocol[] networkProtocolList)
        {
            // The same first-entry rule, credential checks and reuse of the existing binding and
            // client apply here as in ONVIFGetInterfacesAndGateway.
            message = "";


            foreach (var checkInfos in devInfos)
            {
                if (checkInfos == null)
                {
                    message = AcCommon.SharedInstance.Wording.GetWord(20000023);
                    return 1;
                }
                m_ServiceUri = checkInfos.Onvif_ServiceUri;
                _AdminUser = checkInfos.UserName;
                _AdminPass = checkInfos.Password;
                break;
            }

            if (string.IsNullOrEmpty(m_ServiceUri) ||
                string.IsNullOrEmpty(_AdminUser) ||
                string.IsNullOrEmpty(_AdminPass))
            {
                message = AcCommon.SharedInstance.Wording.GetWord(20000025);
                return 2;
            }

            if (m_Binding == null)
            {
                MakeBinding();
            }

            if (m_Binding == null)
            {
                message = AcCommon.SharedInstance.Wording.GetWord(20000025);
                return 2;
            }

            try
            {
                if (_DeviceClient == null)
                {
                    _DeviceClient = new AcOnvifProtocol.DeviceService.DeviceClient(m_Binding, new EndpointAddress(m_ServiceUri));
                }
                if (_OnvifDeviceInfo == null)
                {
                    _OnvifDeviceInfo = new DeviceInfo(m_ServiceUri);
                }

                if (_DeviceClient == null || _OnvifDeviceInfo == null)
                {
                    message = AcCommon.SharedInstance.Wording.GetWord(20000025);
                    return 2;
                }

                if (_OnvifDeviceInfo.IsHTTPS == true)
                {
                    // httpsのSSLのリダイレクト
                    m_Binding.SecurityMode |= ONVIF_SecurityMode.Use_HTTPS;
                }

                // Code 3 again means the camera clock could not be read, but the message uses a
                // different wording id than the read method does.
                if (UpdateWSSecurity_OffsetUtcTime(_DeviceClient) == false)
                {
                    message = AcCommon.SharedInstance.Wording.GetWord(20000024);
                    return 3;
                }


                // Only IPv4 gateways are sent; the IPv6 argument is null.
                if (defaultGateway != null && defaultGateway.IPv4Address != null && defaultGateway.IPv4Address[0] != null)
                {
                    _DeviceClient.SetNetworkDefaultGateway(defaultGateway.IPv4Address,null);
                }
                // When protocols are given, the camera is rebooted and the method returns.
                // NetIfSetConf is then not applied in this call.
                if (networkProtocolList != null)
                {
                    _DeviceClient.SetNetworkProtocols(networkProtocolList);
                    // A failed reboot is ignored, because the protocols were already sent.
                    try
                    {
                        _DeviceClient.SystemReboot();//network変更のためリブート
                    }
                    catch
                    {

                    }
                    
                    // Returns 0 even when the reboot request failed, because the protocol change
                    // was already accepted.
                    return 0;
                }
                // The reboot happens only when the device answers true to SetNetworkInterfaces.
                if (NetIfSetConf != null && _DeviceClient.SetNetworkInterfaces(interfaceToken, NetIfSetConf))
                {
                    // A false answer skips the reboot, and the method still returns 0.
                    _DeviceClient.SystemReboot();//network変更のためリブート
                }

                return 0;
            }
            catch (Exception e1)
            {
                // Any fault from the gateway, protocol or interface requests returns 2, even if an
                // earlier request in this block already changed the camera.
                message = AcCommon.SharedInstance.Wording.GetWord(20000024);
                return 2;
            }
        }
    }
}//end
