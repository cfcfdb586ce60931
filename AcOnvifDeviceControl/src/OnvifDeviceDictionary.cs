/*
 * Converts camera setting values between the numeric form stored for a device and the combo-box
 * position shown for it, and sets up the option lists and allowed ranges those combo boxes use.
 * ComboToValue turns a selected index into a value, giving a width and height pair for
 * resolutions. ValueToCombo goes the other way by formatting the value as text and finding it in a
 * label list. For each property group, the tables in both methods, the ranges
 * ModifyPropertyDataType writes into DevSettingData and the labels ModifyItemwordCtrl writes into
 * ItemWordCtrl list options in the same order, so changing an option means editing all of them
 * together.
 */
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl
{
    /// <summary>
    /// Holds only static methods and no fields, so each call works solely on the arguments passed
    /// in.
    /// </summary>
    public class OnvifDeviceDictionary
    {
        /// <summary>
        /// Linear search that returns the position of the first element equal to s, or dic.Length
        /// when nothing matches (also for an empty array); callers test for &gt;= Length and fall
        /// back to 0. String == is ordinal and case-sensitive, so "1280x720" does not match "1280 x
        /// 720".
        /// </summary>
        private static int SearchStringList(string[] dic, string s)
        {
            // i is declared outside the loop so its final value, dic.Length after a full pass, can
            // be returned as the not-found marker.
            int i = 0;

            for (i = 0; i < dic.Length; i++)
            {
                if (s == dic[i])
                {
                    return i;
                }
            }

            return i;
        }


        /// <summary>
        /// Maps a combo-box index to the device value for the property's group. The result is that
        /// value, and optValue stays 0 except for resolutions, where the return is the width and
        /// optValue the height. An index outside a table throws IndexOutOfRangeException, and a
        /// property not listed returns 0 with optValue 0.
        /// </summary>
        public static int ComboToValue(DevSettingData.DeviceProperty id, int comboIndex, out int optValue)
        {
            // As an out parameter optValue must be assigned on every path; 0 is what the
            // non-resolution groups leave in it.
            optValue = 0;

            switch (id)
            {
                case DevSettingData.DeviceProperty.OP_RESOLUTION:
                case DevSettingData.DeviceProperty.ST_RESOLUTION:
                case DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM:
                case DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM:
                    // w and h are parallel: index 1 gives width 1280 and, through optValue, height
                    // 720, and index 5 gives 640 by 480. The final 0 entries make index 8, one
                    // past the eight labelled sizes, return 0 by 0.
                    int[] w = { 1920, 1280, 640, 320, 800, 640, 480, 320, 0 };
                    int[] h = { 1080, 720, 360, 180, 600, 480, 360, 240, 0 };
                    optValue = h[comboIndex];
                    return w[comboIndex];
                case DevSettingData.DeviceProperty.ST_MPEG4_BITRATE:
                case DevSettingData.DeviceProperty.H264_BITRATE:
                    // Index 6 returns 1024; index 13, one past the last label, returns 0.
                    int[] mxbr1 = { 64, 128, 256, 384, 512, 768, 1024, 1536, 2048, 3072, 4096, 6144, 8192, 0 };
                    return mxbr1[comboIndex];
                case DevSettingData.DeviceProperty.OP_FRAMEREATE:
                case DevSettingData.DeviceProperty.ST_MPEG4_FRAMERATE:
                case DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM:
                case DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM:
                    // Index 8 returns 30, and index 9 returns 0.
                    int[] frameRates = { 1, 3, 5, 7, 10, 12, 15, 20, 30, 0 };
                    return frameRates[comboIndex];
                case DevSettingData.DeviceProperty.RC_RECORD_BITRATE:
                case DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM:
                    // Five entries with no trailing 0, so index 5 throws instead of returning 0.
                    int[] mp4rt = { 16, 32, 64, 128, 256 };
                    return mp4rt[comboIndex];
                case DevSettingData.DeviceProperty.RC_RECORD_AUDIOCODEC:
                case DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM:
                    // Identity table: the index itself is returned, 0 to 2, in the order G711,
                    // G726, AAC used by ValueToCombo.
                    int[] acodec = { 0, 1, 2 };
                    return acodec[comboIndex];
                case DevSettingData.DeviceProperty.ST_MODE:
                case DevSettingData.DeviceProperty.H264_CODEC_NUM:
                    // Identity table again, in the order JPEG, MPEG4, H.264 used by ValueToCombo.
                    int[] mode = { 0, 1, 2 };
                    return mode[comboIndex];
                case DevSettingData.DeviceProperty.RC_RECORD_FRAMERATE:
                case DevSettingData.DeviceProperty.JPEG_QUALITY:
                    // Identity for 0 to 10, so the number passed in comes back unchanged; 11 or
                    // more throws.
                    int[] fr = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                    return fr[comboIndex];
            }

            return 0;
        }


        /// <summary>
        /// Reverse of ComboToValue: formats value1, and value2 for resolutions, as label text,
        /// returns that text and sets comboIndex to its position in the label list. A value with no
        /// matching label still returns its formatted text but leaves comboIndex at 0, the first
        /// option. Unlisted properties return an empty string with index 0.
        /// </summary>
        public static string ValueToCombo(DevSettingData.DeviceProperty id, int value1, int value2, out int comboIndex)
        {
            comboIndex = 0;

            switch (id)
            {
                case DevSettingData.DeviceProperty.OP_RESOLUTION:
                case DevSettingData.DeviceProperty.ST_RESOLUTION:
                case DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM:
                case DevSettingData.DeviceProperty.H264_IMAGE_SIZE_NUM:
                    string[] r = { "1920x1080", "1280x720", "640x360", "320x180", "800x600", "640x480", "480x360", "320x240" };
                    // Example: value1 1280 and value2 720 give "1280x720", found at index 1. 1024
                    // and 768 give "1024x768", which is not in the list, so comboIndex falls back
                    // to 0 while the returned text stays "1024x768".
                    string res = value1.ToString() + "x" + value2.ToString();
                    comboIndex = SearchStringList(r, res);
                    // SearchStringList returns r.Length on no match, which is not a valid combo
                    // position.
                    if (comboIndex >= r.Length)
                    {
                        comboIndex = 0;
                    }
                    return res;

                case DevSettingData.DeviceProperty.ST_MPEG4_BITRATE:
                case DevSettingData.DeviceProperty.H264_BITRATE:
                    string[] br1 = { "64 kbps", "128 kbps", "256 kbps", "384 kbps", "512 kbps", "768 kbps", "1024 kbps", "1536 kbps", "2048 kbps", "3072 kbps", "4096 kbps", "6144 kbps", "8192 kbps" };
                    // Example: 1024 becomes "1024 kbps" at index 6, while 1000 becomes "1000
                    // kbps", which has no match, so the index is 0 and the text is still returned.
                    string bps1 = value1.ToString() + " kbps";
                    comboIndex = SearchStringList(br1, bps1);
                    if (comboIndex >= br1.Length)
                    {
                        comboIndex = 0;
                    }
                    return bps1;

                case DevSettingData.DeviceProperty.OP_FRAMEREATE:
                case DevSettingData.DeviceProperty.ST_MPEG4_FRAMERATE:
                case DevSettingData.DeviceProperty.JPEG_FRAME_RATE_NUM:
                case DevSettingData.DeviceProperty.H264_FRAME_RATE_NUM:
                    string[] fr = { "1 fps", "3 fps", "5 fps", "7 fps", "10 fps", "12 fps", "15 fps", "20 fps", "30 fps" };
                    // Example: 25 gives "25 fps", which has no match, so the index is 0 ("1 fps")
                    // while "25 fps" is returned.
                    string fps = value1.ToString() + " fps";
                    comboIndex = SearchStringList(fr, fps);
                    if (comboIndex >= fr.Length)
                    {
                        comboIndex = 0;
                    }
                    return fps;

                case DevSettingData.DeviceProperty.RC_RECORD_BITRATE:
                case DevSettingData.DeviceProperty.H264_AUDIO_BITRATE_NUM:
                    string[] rc_rt = { "16 kbps", "32 kbps", "64 kbps", "128 kbps", "256 kbps" };
                    // Same label style as the video bitrate case but over the five audio rates, so
                    // 64 maps to index 2 here rather than index 0 as in br1.
                    string rc_rt_bps = value1.ToString() + " kbps";
                    comboIndex = SearchStringList(rc_rt, rc_rt_bps);
                    if (comboIndex >= rc_rt.Length)
                    {
                        comboIndex = 0;
                    }
                    return rc_rt_bps;

                case DevSettingData.DeviceProperty.RC_RECORD_AUDIOCODEC:
                case DevSettingData.DeviceProperty.H264_AUDIO_SAMPLE_RATE_NUM:
                    string[] acodec = { "G711", "G726", "AAC" };
                    // Here value1 is itself the index and picks the label directly. The search
                    // then finds that label at value1, so the fallback below cannot trigger, and a
                    // value1 outside 0 to 2 throws before the search.
                    string codecText = acodec[value1];
                    comboIndex = SearchStringList(acodec, codecText);
                    if (comboIndex >= acodec.Length)
                    {
                        comboIndex = 0;
                    }
                    return codecText;

                case DevSettingData.DeviceProperty.ST_MODE:
                case DevSettingData.DeviceProperty.H264_CODEC_NUM:
                    string[] mode = { "JPEG", "MPEG4", "H.264" };
                    // As with the codecs, value1 selects the label, so 2 returns "H.264" with
                    // comboIndex 2; values outside 0 to 2 throw.
                    string st_mode = mode[value1];
                    comboIndex = SearchStringList(mode, st_mode);
                    if (comboIndex >= mode.Length)
                    {
                        comboIndex = 0;
                    }
                    return st_mode;

                case DevSettingData.DeviceProperty.RC_RECORD_FRAMERATE:
                case DevSettingData.DeviceProperty.JPEG_QUALITY:
                    string[] rec = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
                    // A value1 from 0 to 10 returns its own digits, such as "7" at index 7; any
                    // other value throws.
                    string rc_rfr = rec[value1];
                    comboIndex = SearchStringList(rec, rc_rfr);
                    if (comboIndex >= rec.Length)
                    {
                        comboIndex = 0;
                    }
                    return rc_rfr;

                // Unlisted properties give an empty string and leave comboIndex at 0.
                default:
                    return "";
            }
        }
            

        /// <summary>
        /// Gives each listed property data type 0 and replaces its range with the list of values it
        /// may take, sized to match the option tables in this class. The audio bitrate and codec
        /// are changed only when bSupportAudio is true.
        /// </summary>
        public static void ModifyPropertyDataType(DevSettingData devData, bool bSupportAudio)
        {
            int id = (int)(DevSettingData.DeviceProperty.TM_METHOD);
            // Each block assigns a new List<int> instead of clearing the old one, so a list
            // obtained from m_ParamRange before the call keeps its old contents.
            devData.m_PropertyDataType[id] = 0;
            List<int> rList = new List<int>();
            // Range 0 to 1, matching the two TM_METHOD labels set in ModifyItemwordCtrl.
            for (int i = 0; i <= 1; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;

            id = (int)(DevSettingData.DeviceProperty.TM_TYPE);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            for (int i = 0; i <= 1; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;

            // Only the first element of the existing TM_GMT range is overwritten, so m_ParamRange
            // must already hold a list with at least one element for TM_GMT.
            id = (int)(DevSettingData.DeviceProperty.TM_GMT);
            devData.m_ParamRange[id][0] = -3;

            //Video Format
            id = (int)(DevSettingData.DeviceProperty.OP_RESOLUTION);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            // 0 to 7 covers the eight resolutions; index 8 in ComboToValue, which yields 0 by 0,
            // stays outside the range.
            for (int i = 0; i <= 7; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;

            id = (int)(DevSettingData.DeviceProperty.ST_RESOLUTION);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            for (int i = 0; i <= 7; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;

            id = (int)(DevSettingData.DeviceProperty.ST_MPEG4_BITRATE);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            // 0 to 12 covers the thirteen bitrate labels, from 64 to 8192 kbps.
            for (int i = 0; i <= 12; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;

            id = (int)(DevSettingData.DeviceProperty.OP_FRAMEREATE);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            // 0 to 8 covers the nine frame-rate labels, from 1 to 30 fps.
            for (int i = 0; i <= 8; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;

            id = (int)(DevSettingData.DeviceProperty.ST_MPEG4_FRAMERATE);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            for (int i = 0; i <= 8; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;

            // Without audio support, the audio bitrate and codec ranges keep whatever they already
            // held.
            if (bSupportAudio)
            {
                id = (int)(DevSettingData.DeviceProperty.RC_RECORD_BITRATE);
                devData.m_PropertyDataType[id] = 0;
                rList = new List<int>();
                for (int i = 0; i <= 4; i++)
                {
                    rList.Add(i);
                }
                devData.m_ParamRange[id] = rList;

                id = (int)(DevSettingData.DeviceProperty.RC_RECORD_AUDIOCODEC);
                devData.m_PropertyDataType[id] = 0;
                rList = new List<int>();
                // 0 to 2 for G711, G726 and AAC.
                for (int i = 0; i <= 2; i++)
                {
                    rList.Add(i);
                }
                devData.m_ParamRange[id] = rList;
            }


            id = (int)(DevSettingData.DeviceProperty.ST_MODE);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            // The range allows 0 to 2, while the ST_MODE labels set in ModifyItemwordCtrl offer
            // only the values 0 and 2.
            for (int i = 0; i <= 2; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;


            id = (int)(DevSettingData.DeviceProperty.RC_RECORD_FRAMERATE);
            devData.m_PropertyDataType[id] = 0;
            rList = new List<int>();
            // Starts at 1, unlike the other ranges, matching the RC_RECORD_FRAMERATE labels whose
            // values run from 1 to 10.
            for (int i = 1; i <= 10; i++)
            {
                rList.Add(i);
            }
            devData.m_ParamRange[id] = rList;
        }



        /// <summary>
        /// Replaces the label list for each listed property in ctl.PropertyString; each
        /// LanguageItemInfo pairs display text with the value that entry stands for. The dictionary
        /// indexer adds a missing key or overwrites an existing list, so a second call leaves the
        /// same result.
        /// </summary>
        public static void ModifyItemwordCtrl(ItemWordCtrl ctl)
        {
            // All writes below go through the dictionary object this property returns.
            Dictionary<DevSettingData.DeviceProperty, List<LanguageItemInfo>> dic = ctl.PropertyString;

            //ntp type
            List<LanguageItemInfo> ntplist = new List<LanguageItemInfo>();
            ntplist.Add(new LanguageItemInfo("Manual", 0));
            ntplist.Add(new LanguageItemInfo("NTP", 1));
            // "Manual" and "NTP" take the values 0 and 1, the range set for TM_TYPE in
            // ModifyPropertyDataType.
            DevSettingData.DeviceProperty id = DevSettingData.DeviceProperty.TM_TYPE;
            dic[id] = ntplist;

            //ntp manual select
            List<LanguageItemInfo> smlist = new List<LanguageItemInfo>();
            smlist.Add(new LanguageItemInfo("NTP from DHCP", 0));
            smlist.Add(new LanguageItemInfo("NTP Server Manual", 1));
            id = DevSettingData.DeviceProperty.TM_METHOD;
            dic[id] = smlist;

            //op setting resolution
            List<LanguageItemInfo> oplist = new List<LanguageItemInfo>();
            // Values 0 to 7 follow the order of the w and h tables in ComboToValue, so the label
            // "640x480" with value 5 maps back to 640 by 480.
            oplist.Add(new LanguageItemInfo("1920x1080",  0));
            oplist.Add(new LanguageItemInfo("1280x720",   1));
            oplist.Add(new LanguageItemInfo("640x360",    2));
            oplist.Add(new LanguageItemInfo("320x180",    3));
            oplist.Add(new LanguageItemInfo("800x600",    4));
            oplist.Add(new LanguageItemInfo("640x480",    5));
            oplist.Add(new LanguageItemInfo("480x360",    6));
            oplist.Add(new LanguageItemInfo("320x240",    7));
            id = DevSettingData.DeviceProperty.OP_RESOLUTION;
            dic[id] = oplist;

            //st setting stream 1 resolution
            List<LanguageItemInfo> stlist1 = new List<LanguageItemInfo>();
            stlist1.Add(new LanguageItemInfo("1920x1080", 0));
            stlist1.Add(new LanguageItemInfo("1280x720",  1));
            stlist1.Add(new LanguageItemInfo("640x360",   2));
            stlist1.Add(new LanguageItemInfo("320x180",   3));
            stlist1.Add(new LanguageItemInfo("800x600",   4));
            stlist1.Add(new LanguageItemInfo("640x480",   5));
            stlist1.Add(new LanguageItemInfo("480x360",   6));
            stlist1.Add(new LanguageItemInfo("320x240",   7));
            id = DevSettingData.DeviceProperty.ST_RESOLUTION;
            dic[id] = stlist1;

            //mxbr
            List<LanguageItemInfo> mxbrlist = new List<LanguageItemInfo>();
            // Values 0 to 12 line up with mxbr1 in ComboToValue, so "1024 kbps" is value 6.
            mxbrlist.Add(new LanguageItemInfo("64 kbps", 0));
            mxbrlist.Add(new LanguageItemInfo("128 kbps", 1));
            mxbrlist.Add(new LanguageItemInfo("256 kbps", 2));
            mxbrlist.Add(new LanguageItemInfo("384 kbps", 3));
            mxbrlist.Add(new LanguageItemInfo("512 kbps", 4));
            mxbrlist.Add(new LanguageItemInfo("768 kbps", 5));
            mxbrlist.Add(new LanguageItemInfo("1024 kbps", 6));
            mxbrlist.Add(new LanguageItemInfo("1536 kbps", 7));
            mxbrlist.Add(new LanguageItemInfo("2048 kbps", 8));
            mxbrlist.Add(new LanguageItemInfo("3072 kbps", 9));
            mxbrlist.Add(new LanguageItemInfo("4096 kbps", 10));
            mxbrlist.Add(new LanguageItemInfo("6144 kbps", 11));
            mxbrlist.Add(new LanguageItemInfo("8192 kbps", 12));
            id = DevSettingData.DeviceProperty.ST_MPEG4_BITRATE;
            dic[id] = mxbrlist;

            List<LanguageItemInfo> ptzFrList = new List<LanguageItemInfo>();
            // The same nine rates as the frame-rate tables, with the indexes 0 to 8 as values.
            ptzFrList.Add(new LanguageItemInfo("1 fps", 0));
            ptzFrList.Add(new LanguageItemInfo("3 fps", 1));
            ptzFrList.Add(new LanguageItemInfo("5 fps", 2));
            ptzFrList.Add(new LanguageItemInfo("7 fps", 3));
            ptzFrList.Add(new LanguageItemInfo("10 fps", 4));
            ptzFrList.Add(new LanguageItemInfo("12 fps", 5));
            ptzFrList.Add(new LanguageItemInfo("15 fps", 6));
            ptzFrList.Add(new LanguageItemInfo("20 fps", 7));
            ptzFrList.Add(new LanguageItemInfo("30 fps", 8));
            id = DevSettingData.DeviceProperty.OP_FRAMEREATE;
            dic[id] = ptzFrList;

            List<LanguageItemInfo> megFrList = new List<LanguageItemInfo>();
            megFrList.Add(new LanguageItemInfo("1 fps", 0));
            megFrList.Add(new LanguageItemInfo("3 fps", 1));
            megFrList.Add(new LanguageItemInfo("5 fps", 2));
            megFrList.Add(new LanguageItemInfo("7 fps", 3));
            megFrList.Add(new LanguageItemInfo("10 fps", 4));
            megFrList.Add(new LanguageItemInfo("12 fps", 5));
            megFrList.Add(new LanguageItemInfo("15 fps", 6));
            megFrList.Add(new LanguageItemInfo("20 fps", 7));
            megFrList.Add(new LanguageItemInfo("30 fps", 8));
            id = DevSettingData.DeviceProperty.ST_MPEG4_FRAMERATE;
            dic[id] = megFrList;

            //mxbr
            List<LanguageItemInfo> mxbr2list = new List<LanguageItemInfo>();
            // Unlike the video bitrate list, value 2 here is "64 kbps" because this list starts at
            // 16 kbps.
            mxbr2list.Add(new LanguageItemInfo("16 kbps", 0));
            mxbr2list.Add(new LanguageItemInfo("32 kbps", 1));
            mxbr2list.Add(new LanguageItemInfo("64 kbps", 2));
            mxbr2list.Add(new LanguageItemInfo("128 kbps", 3));
            mxbr2list.Add(new LanguageItemInfo("256 kbps", 4));
            // Set whether or not the device supports audio, unlike the matching ranges in
            // ModifyPropertyDataType.
            id = DevSettingData.DeviceProperty.RC_RECORD_BITRATE;
            dic[id] = mxbr2list;

            List<LanguageItemInfo> acodecList = new List<LanguageItemInfo>();
            acodecList.Add(new LanguageItemInfo("G711", 0));
            acodecList.Add(new LanguageItemInfo("G726", 1));
            acodecList.Add(new LanguageItemInfo("AAC", 2));
            id = DevSettingData.DeviceProperty.RC_RECORD_AUDIOCODEC;
            dic[id] = acodecList;

            //framerate
            List<LanguageItemInfo> recFrList = new List<LanguageItemInfo>();
            // Values start at 1 and equal the number shown, so each entry's value is the number
            // itself rather than a 0-based position.
            recFrList.Add(new LanguageItemInfo("1", 1));
            recFrList.Add(new LanguageItemInfo("2", 2));
            recFrList.Add(new LanguageItemInfo("3", 3));
            recFrList.Add(new LanguageItemInfo("4", 4));
            recFrList.Add(new LanguageItemInfo("5", 5));
            recFrList.Add(new LanguageItemInfo("6", 6));
            recFrList.Add(new LanguageItemInfo("7", 7));
            recFrList.Add(new LanguageItemInfo("8", 8));
            recFrList.Add(new LanguageItemInfo("9", 9));
            recFrList.Add(new LanguageItemInfo("10", 10));
            id = DevSettingData.DeviceProperty.RC_RECORD_FRAMERATE;
            dic[id] = recFrList;

            List<LanguageItemInfo> mode = new List<LanguageItemInfo>();
            // Only two labels are offered. Their values 0 and 2 match the positions of "JPEG" and
            // "H.264" in ValueToCombo's mode list, and value 1 has no label here.
            mode.Add(new LanguageItemInfo("JPEG", 0));
            mode.Add(new LanguageItemInfo("H.264", 2));
            id = DevSettingData.DeviceProperty.ST_MODE;
            dic[id] = mode;
        }
    }
}
