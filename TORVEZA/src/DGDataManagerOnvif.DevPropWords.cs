/*
 * Turns a device property identifier into its display string. One switch picks a numeric word key
 * for the identifier and passes it to SharedInstance.Wording.GetWord, and the method returns
 * whatever that call yields. The method is static and keeps no state of its own, so each call
 * reads the shared wording object at that moment and makes at most one lookup. Many identifiers
 * are stacked onto one key, so different properties can return identical text. Identifiers with no
 * case, and those whose case only breaks, come back as an empty string rather than a looked-up
 * word.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerOnvif
    {
        /// <summary>
        /// Returns the text for propID in two steps: the switch maps the enum value to a fixed
        /// integer key, then GetWord turns that key into text. The first step never varies, so the
        /// same identifier always selects the same key; only the second step reads shared data. The
        /// method needs no instance of DGDataManagerOnvif and touches no field of this class, so
        /// static code can call it. The result is string.Empty whenever no case assigns the
        /// variable below.
        /// </summary>
        public static string GetWordDevProp(DevSettingData.DeviceProperty propID)
        {
            // Starting at string.Empty, not null, gives a defined result to every path that leaves
            // the switch without an assignment: default, the cases at the end that only break, and
            // any DeviceProperty value that has no label at all. Without an initial value the
            // compiler would reject the return statement, because the variable would not be
            // definitely assigned on those paths.
            string wordPropName = string.Empty;

            // C# rejects the same enum member in two case labels, so each identifier maps to at
            // most one key here. Labels stacked with no statements between them share the body
            // beneath them, which is how groups of identifiers end up with one key. An integer
            // cast to DeviceProperty that matches no member goes to default. So does any member
            // added to the enum later without a case.
            switch (propID)
            {
                // Device information
                case DevSettingData.DeviceProperty.PROP_MANUFACTURER:
                    // Each device information case assigns one key and breaks, so changing a key
                    // here affects only the identifier in that case. Manufacturer and model name
                    // use keys 11130031 and 11130032, while device category takes 11130008 from
                    // the same block.
                    wordPropName = SharedInstance.Wording.GetWord(11130031);    // Manufacturer
                    break;
                // Vendor, protocol type and layout type take the consecutive keys 11140025,
                // 11140026 and 11140027. These come from a different block than the 1113xxxx keys
                // of the neighbouring device information cases. Moving one of them to another key
                // means changing only its own case.
                case DevSettingData.DeviceProperty.PROP_VENDOR:
                    wordPropName = SharedInstance.Wording.GetWord(11140025);    // Vendor
                    break;
                case DevSettingData.DeviceProperty.PROP_DEVCATEGORY:
                    wordPropName = SharedInstance.Wording.GetWord(11130008);    // Category*
                    break;
                case DevSettingData.DeviceProperty.PROP_MODEL_PROTOCOL_TYPE:
                    wordPropName = SharedInstance.Wording.GetWord(11140026);    // Protocol Type
                    break;
                case DevSettingData.DeviceProperty.PROP_MODEL_LAYOUT_TYPE:
                    wordPropName = SharedInstance.Wording.GetWord(11140027);    // Layout Type
                    break;
                // Model code and model name resolve to separate keys, 11130041 and 11130032, so a
                // change to the text behind one key leaves the other property's label as it was.
                case DevSettingData.DeviceProperty.PROP_MODELCODE:
                    wordPropName = SharedInstance.Wording.GetWord(11130041);    // Device Type
                    break;
                case DevSettingData.DeviceProperty.PROP_MODELNAME:
                    wordPropName = SharedInstance.Wording.GetWord(11130032);    // Model Name*
                    break;
                // The two initial recorder properties use keys 13070007 and 13070008, from a block
                // no other case here uses. No note gives their text, so these keys are the only
                // record in this method of what the two properties display.
                case DevSettingData.DeviceProperty.PROP_INITIAL_RECORDER_REC_SIZE:	// 10
                    wordPropName = SharedInstance.Wording.GetWord(13070007);
                    break;
                case DevSettingData.DeviceProperty.PROP_INITIAL_RECORDER_IMAGE_QUALITY:	// 11
                    wordPropName = SharedInstance.Wording.GetWord(13070008);
                    break;
                // Function list, alarm event and alarm timeout use keys 11130033, 11130034 and
                // 11130040. Each is a single-identifier case, so none of them shares text with
                // another property through this switch.
                case DevSettingData.DeviceProperty.PROP_DEVFUNC_LIST:
                    wordPropName = SharedInstance.Wording.GetWord(11130033);    // Function List
                    break;
                case DevSettingData.DeviceProperty.PROP_DEVFUNC_ALARM:
                    wordPropName = SharedInstance.Wording.GetWord(11130034);    // Alarm Event
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_TIMEOUT:
                    wordPropName = SharedInstance.Wording.GetWord(11130040);    // Alarm Timeout
                    break;
                // Host name and host IP use keys 11130001 and 11130002, the lowest keys chosen
                // from the device information block.
                case DevSettingData.DeviceProperty.PROP_HOSTNAME:
                    wordPropName = SharedInstance.Wording.GetWord(11130001);    // HostName
                    break;
                case DevSettingData.DeviceProperty.PROP_HOSTIP:
                    wordPropName = SharedInstance.Wording.GetWord(11130002);    // IP Address*
                    break;
                // The key 11130039 chosen for the autodetection IP is chosen again for the five
                // peripheral port name identifiers near the end of this switch, so all six
                // identifiers return the same GetWord result. Each group has its own assignment,
                // so changing the key in this case does not change theirs.
                case DevSettingData.DeviceProperty.PROP_ONVIF_SERVICEOPTIONS_AUTODETECTION_IP:
                    wordPropName = SharedInstance.Wording.GetWord(11130039);    // Specified IP addres to detect
                    break;
                case DevSettingData.DeviceProperty.PROP_ONVIF_SERVICEOPTIONS_AUTODETECTION_MULTICAST:
                    wordPropName = SharedInstance.Wording.GetWord(11130038);    // Use Multicast
                    break;
                // The five identifiers stacked here have no statements between their labels, so
                // they all run the one assignment below and return the same text. To give one of
                // them its own text, move its label out of this group into a new case with its own
                // assignment. Adding a second label for it elsewhere while leaving it here would
                // not compile.
                case DevSettingData.DeviceProperty.PROP_DEVEOADDIONALINFORMATION:
                case DevSettingData.DeviceProperty.PROP_DEVICESERIALNUMBER:
                case DevSettingData.DeviceProperty.PROP_DEVICEHARDWAREID:
                case DevSettingData.DeviceProperty.PROP_DEVICESERVICEURL:
                case DevSettingData.DeviceProperty.PROP_MODEL_POSSIBLE_MAX_CAMERA_NUM:
                    // Device Additional Info
                    wordPropName = SharedInstance.Wording.GetWord(11210001);    // Device Additional Info
                    break;
                // Only firmware version resolves to key 11210002. That key sits between the
                // additional information key 11210001 and the serial number key 11210003 used by
                // the groups on either side.
                case DevSettingData.DeviceProperty.PROP_FIRMWAREVERSION:
                    // FirmwareVersion
                    wordPropName = SharedInstance.Wording.GetWord(11210002);    // FirmwareVersion
                        break;
                // Five identifiers share key 11210003: the serial number, the hardware ID and the
                // recordable flags for cameras 1 to 3. The result is identical for all five on
                // every call, so the returned string alone does not show which of them was passed.
                case DevSettingData.DeviceProperty.PROP_SERIALNUMBER:
                case DevSettingData.DeviceProperty.PROP_HARDWAREID:
                case DevSettingData.DeviceProperty.PROP_CAMERA1_RECORDABLE:
                case DevSettingData.DeviceProperty.PROP_CAMERA2_RECORDABLE:
                case DevSettingData.DeviceProperty.PROP_CAMERA3_RECORDABLE:
                    wordPropName = SharedInstance.Wording.GetWord(11210003);    // Serial Number
                    break;
                // Current mode, max resolution, fixed resolution and frame rate take keys 11210005
                // to 11210008 in case order. The sub video resolution case breaks that run with
                // 11210017, and the mode list case further down uses 11210004.
                case DevSettingData.DeviceProperty.PROP_VIDEO_SOURCE_CURR_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11210005);    // Current Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_MAXRESOLUTION:
                    wordPropName = SharedInstance.Wording.GetWord(11210006);    // Max Resolution
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_RECORDERFIXEDRES:
                    wordPropName = SharedInstance.Wording.GetWord(11210007);    // Fixed Resolution
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_SUB_RECORDERIXEDRES:
                    wordPropName = SharedInstance.Wording.GetWord(11210017);    // Sub Video Resolution
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_FIXED_FRAMERATE:
                    wordPropName = SharedInstance.Wording.GetWord(11210008);    // Frame Rate (FPS)
                    break;
                // Applying parameters at startup uses key 13100007. The only other case in this
                // switch that draws from that block is the one for PROP_CURR_MINBLOG_SQUARS_W,
                // which uses 13100015.
                case DevSettingData.DeviceProperty.PROP_APPLY_PARAM_AT_STARTUP:
					wordPropName = SharedInstance.Wording.GetWord(13100007);    // Enable
					break;

                /* Define Property ID in COM layer */
                case DevSettingData.DeviceProperty.PROP_AUTHORITY_LIST:
                    wordPropName = SharedInstance.Wording.GetWord(11290001);    // User Authority List
                    break;
                case DevSettingData.DeviceProperty.PROP_AUTHFUNC_AUTHLIST:
                    wordPropName = SharedInstance.Wording.GetWord(11290002);    // Authority Items
                    break;
                // The user list and the four user info entries share key 11300001. Worked example:
                // passing PROP_USER_INFO_3 runs the same assignment as PROP_USER_LIST and returns
                // GetWord(11300001).
                case DevSettingData.DeviceProperty.PROP_USER_LIST:
                case DevSettingData.DeviceProperty.PROP_USER_INFO_1:
                case DevSettingData.DeviceProperty.PROP_USER_INFO_2:
                case DevSettingData.DeviceProperty.PROP_USER_INFO_3:
                case DevSettingData.DeviceProperty.PROP_USER_INFO_4:
                    wordPropName = SharedInstance.Wording.GetWord(11300001);   // User Detail Information
                    break;
                // User login is the only identifier on key 11310001, and no other case in this
                // switch takes a key from that block.
                case DevSettingData.DeviceProperty.PROP_USER_LOGIN:
                    wordPropName = SharedInstance.Wording.GetWord(11310001);    // User Login
                    break;
                // The account identifier and account info 1 to 4 share key 11320001. That is the
                // first key of the block that the user name, password, site password, authority
                // and authority range cases below also draw from.
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_1:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_2:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_3:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_4:
                    wordPropName = SharedInstance.Wording.GetWord(11320001);    // User Authentication
                    break;
                // The plain user name and the user name field of each of the four account info
                // entries share key 11320002. For example, PROP_USER_ACCOUNT_INFO_2_USER_NAME and
                // PROP_USER_NAME both lead to the same GetWord(11320002) call.
                case DevSettingData.DeviceProperty.PROP_USER_NAME:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_1_USER_NAME:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_2_USER_NAME:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_3_USER_NAME:
                case DevSettingData.DeviceProperty.PROP_USER_ACCOUNT_INFO_4_USER_NAME:
                    wordPropName = SharedInstance.Wording.GetWord(11320002);    // UserName
                    break;
                // Password, site password, authority and authority range use keys 11320004,
                // 11320005, 11320007 and 11320008. Each is a single-identifier case, so changing
                // one key touches only that property.
                case DevSettingData.DeviceProperty.PROP_USER_PASSWORD:
                    wordPropName = SharedInstance.Wording.GetWord(11320004);    // Password
                    break;
                case DevSettingData.DeviceProperty.PROP_USER_SITEPASSWORD:
                    wordPropName = SharedInstance.Wording.GetWord(11320005);    // Site Password
                    break;
                case DevSettingData.DeviceProperty.PROP_USER_AUTHID:
                    wordPropName = SharedInstance.Wording.GetWord(11320007);    // Authority
                    break;
                case DevSettingData.DeviceProperty.PROP_USER_DEPFUNC:
                    wordPropName = SharedInstance.Wording.GetWord(11320008);    // Authority Range
                    break;
                /* Define Property ID in onvif layer */
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING:
                    wordPropName = SharedInstance.Wording.GetWord(11330001);    // Administration Setting
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_ADMINPASSWORD:
                    wordPropName = SharedInstance.Wording.GetWord(11330002);    // Administrator Password
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_HTTPPORTNUMBER:
                    wordPropName = SharedInstance.Wording.GetWord(11330003);    // HTTP Port Number
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_HTTPSENABLE:
                    wordPropName = SharedInstance.Wording.GetWord(11330004);    // HTTPS Enable
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_HTTPPORTNUMBERSUB:
                    wordPropName = SharedInstance.Wording.GetWord(11330005);    // Sub HTTP Port Number
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_MANAGINGPBFOLDERS:
                    wordPropName = SharedInstance.Wording.GetWord(11330006);    // Managing PB Folders
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_MANAGINGRECRESERVATIONS:
                    wordPropName = SharedInstance.Wording.GetWord(11330007);    // Managing Rec Reservations
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_STATUS_NOTICE_IP:
                    wordPropName = SharedInstance.Wording.GetWord(11330008);    // Status notice IP
                    break;
                // The restart scheduling cases do not follow key order. Restart time and restart
                // time setting use 11330009 and 11330010, the restart setting case uses 11330017,
                // and the every-x-hours case uses 11330011.
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIME:
                    wordPropName = SharedInstance.Wording.GetWord(11330009);    // Automatic  restart time
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINDAYSSETTING:
                    wordPropName = SharedInstance.Wording.GetWord(11330010);    // Restart time setting
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOT_SETTING:
                    wordPropName = SharedInstance.Wording.GetWord(11330017);    // Restart setting
                    break;
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINMINUTESSETTING:
                    wordPropName = SharedInstance.Wording.GetWord(11330011);    // Restart every x hours y minutes
                    break;
                // Five identifiers share key 11330012: the hours field of the minutes setting,
                // plus the current and next date-time text and hours fields. Passing
                // PROP_ADMINISTRATIONSETTING_AUTOMATIC_NEXT_DATE_TIME_TEXT, for instance, returns
                // GetWord(11330012), the same as the hours field.
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINMINUTESSETTING_HOURS:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATIC_CURR_DATE_TIME_TEXT:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATIC_NEXT_DATE_TIME_TEXT:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATIC_CURR_DATE_TIME_HOURS:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATIC_NEXT_DATE_TIME_HOURS:
					wordPropName = SharedInstance.Wording.GetWord(11330012);    // Hours
					break;
				// The hours radio button and the four current and next date-time radio buttons
				// share key 11330014, so all five return one string.
				case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINMINUTESSETTING_HOURS_RADIOBUTTON:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_CURR_DATE_TIME_RADIO1:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_CURR_DATE_TIME_RADIO2:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_NEXT_DATE_TIME_RADIO1:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_NEXT_DATE_TIME_RADIO2:
                    wordPropName = SharedInstance.Wording.GetWord(11330014);    // Restart now
                    break;
                // Minutes is a single-identifier case on key 11330013. The hours and minutes
                // selectors do not use it; they join the selector group below.
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINMINUTESSETTING_MINUTES:
                    wordPropName = SharedInstance.Wording.GetWord(11330013);    // Minutes
                    break;
                // The five selectors, for minutes, hours, current and next date-time and the day
                // setting, share key 11330015 whichever field they select.
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINMINUTESSETTING_MINUTES_SELECTOR:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINMINUTESSETTING_HOURS_SELECTOR:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATIC_CURR_DATE_TIME_SELECTOR:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATIC_NEXT_DATE_TIME_SELECTOR:
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINDAYSSETTING_SELECTOR:
                    wordPropName = SharedInstance.Wording.GetWord(11330015);    // Restart setting after
                    break;
                // The days field uses key 11330016, just below the 11330017 used by the restart
                // setting case above.
                case DevSettingData.DeviceProperty.PROP_ADMINISTRATIONSETTING_AUTOMATICREBOOTTIMEINMINUTESSETTING_DAYS:
                    wordPropName = SharedInstance.Wording.GetWord(11330016);    // Day(s) and 
                    break;
                // Image controls from color mode to sharpness use keys 11331001 to 11331016 in
                // case order. The exception is gain limit, which takes 11331017 and sits between
                // AGC sensitivity on 11331010 and shutter offset on 11331011.
                case DevSettingData.DeviceProperty.PROP_COLORMODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331001);    // Color Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_BACKLIGHTMODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331002);    // BackLight Mode
                    break;
                // The AGC on/off mode case and the AGC mode case use different keys, 11331003 and
                // 11331009, so the two identifiers return separate strings.
                case DevSettingData.DeviceProperty.PROP_AGC_ONOFFMODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331003);    // Gain
                    break;
                case DevSettingData.DeviceProperty.PROP_SHUTTER_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331004);    // Electronic Shutter
                    break;
                case DevSettingData.DeviceProperty.PROP_WD_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331005);    // WD Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_WHITE_BALANCE:
                    wordPropName = SharedInstance.Wording.GetWord(11331006);    // White Balance
                    break;
                case DevSettingData.DeviceProperty.PROP_COLORLEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11331007);    // Color Level
                    break;
                case DevSettingData.DeviceProperty.PROP_COLORPHASE:
                    wordPropName = SharedInstance.Wording.GetWord(11331008);    // Color Phase
                    break;
                case DevSettingData.DeviceProperty.PROP_AGC_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331009);    // AGC Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_AGCSENS:
                    wordPropName = SharedInstance.Wording.GetWord(11331010);    // AGC Sensitivity
                    break;
                case DevSettingData.DeviceProperty.PROP_AGCMAX:
                    wordPropName = SharedInstance.Wording.GetWord(11331017);    // Gain Limit
                    break;
                case DevSettingData.DeviceProperty.PROP_SHUTTEROFFSET:
                    wordPropName = SharedInstance.Wording.GetWord(11331011);    // Offset
                    break;
                case DevSettingData.DeviceProperty.PROP_SHUTTERSENS:
                    wordPropName = SharedInstance.Wording.GetWord(11331012);    // AES Sensitivity
                    break;
                case DevSettingData.DeviceProperty.PROP_DNRLEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11331013);    // 3DNR Level
                    break;
                case DevSettingData.DeviceProperty.PROP_NDMODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331014);    // ND Filter
                    break;
                case DevSettingData.DeviceProperty.PROP_SYNCHROMODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331015);    // Sync Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_SHARPNESS_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11331016);    // Sharpness
                    break;
                // Iris, focus and zoom controls use keys 11332001 to 11332016 in case order. The
                // exception is the zero distance AF limit case, which takes 11332017 between AF
                // sensitivity on 11332010 and the optical zoom limit on 11332011.
                case DevSettingData.DeviceProperty.PROP_IRIS_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11332001);    // Iris Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_IRISLEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11332002);    // Iris Level
                    break;
                case DevSettingData.DeviceProperty.PROP_IRIS_OPEN_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11332003);    // Open Level
                    break;
                case DevSettingData.DeviceProperty.PROP_IRIS_CLOSE_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11332004);    // Close Level
                    break;
                case DevSettingData.DeviceProperty.PROP_AFMODE:
                    wordPropName = SharedInstance.Wording.GetWord(11332005);    // AF Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_FOCUS_LIMIT:
                    wordPropName = SharedInstance.Wording.GetWord(11332006);    // Focus Range Linit
                    break;
                case DevSettingData.DeviceProperty.PROP_FOCUS_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11332007);    // Focus Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_FOCUS_MOTOLEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11332008);    // Focus Lens Control
                    break;
                case DevSettingData.DeviceProperty.PROP_FOCUS_BELOW_LIMIT:
                    wordPropName = SharedInstance.Wording.GetWord(11332009);    // Focus Tracking Below
                    break;
                case DevSettingData.DeviceProperty.PROP_AFSENS:
                    wordPropName = SharedInstance.Wording.GetWord(11332010);    // AF Sensitivity
                    break;
                case DevSettingData.DeviceProperty.PROP_ZERO_DIST_AF_LIMIT:
                    wordPropName = SharedInstance.Wording.GetWord(11332017);    // Zero Distance AF Limit
                    break;
                case DevSettingData.DeviceProperty.PROP_OPTICAL_ZOOMLIMIT:
                    wordPropName = SharedInstance.Wording.GetWord(11332011);    // Optical Zoom
                    break;
                case DevSettingData.DeviceProperty.PROP_ZOOM_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11332012);    // Zoom Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_ZOOM_VELOCITY:
                    wordPropName = SharedInstance.Wording.GetWord(11332013);    // Zoom Velocity
                    break;
                // PROP_EXT_COLON_LIMIT and PROP_EXT_COLON_LIMIT_MODE carry the same note but use
                // keys 11332014 and 11332016. What each returns therefore depends only on GetWord
                // for its own key.
                case DevSettingData.DeviceProperty.PROP_EXT_COLON_LIMIT:
                    wordPropName = SharedInstance.Wording.GetWord(11332014);    // Extended Optical Zoom
                    break;
                case DevSettingData.DeviceProperty.PROP_EXT_OPTICAL_LIMIT:
                    wordPropName = SharedInstance.Wording.GetWord(11332015);    // Optical Level
                    break;
                case DevSettingData.DeviceProperty.PROP_EXT_COLON_LIMIT_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11332016);    // Extended Optical Zoom
                    break;
                // Masking, motion detect mode and alarm output cases use keys 11333001 to 11333016
                // in case order. The exception is the space case, which takes 11333017 between the
                // motion detect area on 11333010 and alarm output duration on 11333011.
                case DevSettingData.DeviceProperty.PROP_MASK_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11333001);    // Privacy Masking Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_MASK_DISP_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11333002);    // Privacy Masking Display Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_MASK_PRIORITY:
                    wordPropName = SharedInstance.Wording.GetWord(11333003);    // Priority
                    break;
                case DevSettingData.DeviceProperty.PROP_MASK_COLOR:
                    wordPropName = SharedInstance.Wording.GetWord(11333004);    // Mask Color
                    break;
                case DevSettingData.DeviceProperty.PROP_MASK_PATTERN:
                    wordPropName = SharedInstance.Wording.GetWord(11333005);    // Mask Patern
                    break;
                case DevSettingData.DeviceProperty.PROP_MOATION_DETECT_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11333006);    // Motion Detect Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_FRAME_SET:
                    wordPropName = SharedInstance.Wording.GetWord(11333007);    // Detection Frame Setting
                    break;
                // PROP_DELAY, PROP_HANGLEN and PROP_MOTION_DETECT_AREA carry no note. Their keys
                // 11333008 to 11333010 continue the run that the frame setting case sets at
                // 11333007.
                case DevSettingData.DeviceProperty.PROP_DELAY:
                    wordPropName = SharedInstance.Wording.GetWord(11333008);
                    break;
                case DevSettingData.DeviceProperty.PROP_HANGLEN:
                    wordPropName = SharedInstance.Wording.GetWord(11333009);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_AREA:
                    wordPropName = SharedInstance.Wording.GetWord(11333010);
                    break;
                case DevSettingData.DeviceProperty.PROP_SPACE:
                    wordPropName = SharedInstance.Wording.GetWord(11333017);    // Space Sensitive
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_OUTPUT_DURATION:
                    wordPropName = SharedInstance.Wording.GetWord(11333011);    // Alarm Output Duration
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11333012);    // Motion Alarm Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_EXTERNAL_ALARM_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11333013);    // External Alarm Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_LIGHT_CALL_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11333014);    // Light Alarm Mode
                    break;
                case DevSettingData.DeviceProperty.PROP_LIGHT_CALL_OUTPUT_DURATION:
                    wordPropName = SharedInstance.Wording.GetWord(11333015);    // Light Alarm Output Duration
                    break;
                case DevSettingData.DeviceProperty.PROP_MIN_TIME:
                    wordPropName = SharedInstance.Wording.GetWord(11333016);    // Minimum Time
                    break;
                // Camera time, set time and present time open the time block with keys 11230001 to
                // 11230003. Year, month and day follow on 11230004 to 11230006, one key per field.
                case DevSettingData.DeviceProperty.PROP_DEVTIME:
                    wordPropName = SharedInstance.Wording.GetWord(11230001);    // Camera Time
                    break;
                case DevSettingData.DeviceProperty.PROP_SETTIME:
                    wordPropName = SharedInstance.Wording.GetWord(11230002);    // Set Time
                    break;
                case DevSettingData.DeviceProperty.PROP_CURRTIME:
                    wordPropName = SharedInstance.Wording.GetWord(11230003);    // Present Time
                    break;
                case DevSettingData.DeviceProperty.PROP_YEAR:
                    wordPropName = SharedInstance.Wording.GetWord(11230004);    // Year
                    break;
                case DevSettingData.DeviceProperty.PROP_MONTH:
                    wordPropName = SharedInstance.Wording.GetWord(11230005);    // Month
                    break;
                case DevSettingData.DeviceProperty.PROP_DAY:
                    wordPropName = SharedInstance.Wording.GetWord(11230006);    // Day
                    break;
                // Hour, minute, second and time zone carry no note. They take keys 11230007 to
                // 11230010 in case order, directly after day on 11230006.
                case DevSettingData.DeviceProperty.PROP_HOUR:
                    wordPropName = SharedInstance.Wording.GetWord(11230007);
                    break;
                case DevSettingData.DeviceProperty.PROP_MINUTE:
                    wordPropName = SharedInstance.Wording.GetWord(11230008);
                    break;
                case DevSettingData.DeviceProperty.PROP_SECOND:
                    wordPropName = SharedInstance.Wording.GetWord(11230009);
                    break;
                case DevSettingData.DeviceProperty.PROP_TIMEZONE:
                    wordPropName = SharedInstance.Wording.GetWord(11230010);
                    break;
                // The privacy mask zone number and the mask color cases continue the same key
                // block as the time fields, from 11230011 upward. The status display case closes
                // that block at 11230020.
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_ZONESETTING_ZONENUMBER:
                    wordPropName = SharedInstance.Wording.GetWord(11230011);    // Area Number
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_WHITE:
                    wordPropName = SharedInstance.Wording.GetWord(11230012);    // White
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_YELLOW:
                    wordPropName = SharedInstance.Wording.GetWord(11230012);    // Yellow
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_CYAN:
                    wordPropName = SharedInstance.Wording.GetWord(11230013);    // Cyan
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_GREEN:
                    wordPropName = SharedInstance.Wording.GetWord(11230014);    // Green
                    break;
                // Magenta, red, blue, black and gray use keys 11230015 to 11230019 in case order,
                // one identifier per key.
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_MAGENTA:
                    wordPropName = SharedInstance.Wording.GetWord(11230015);    // Magenta
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_RED:
                    wordPropName = SharedInstance.Wording.GetWord(11230016);    // Red
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_BLUE:
                    wordPropName = SharedInstance.Wording.GetWord(11230017);    // Blue
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_BLACK:
                    wordPropName = SharedInstance.Wording.GetWord(11230018);    // Black
                    break;
                case DevSettingData.DeviceProperty.PROP_PRIV_MASK_COLOR_GRAY:
                    wordPropName = SharedInstance.Wording.GetWord(11230019);    // Gray
                    break;
                case DevSettingData.DeviceProperty.PROP_STATUS_DISP_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11230020);    // Status Display
                    break;
                // Motion detection tuning uses 1134xxxx keys in case order, one identifier per
                // key, from the detection threshold on 11340002 to the moving object size on
                // 11340013. The grid size case takes 11340008 directly after the motion stability
                // case on 11340006.
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_SENS:
                    wordPropName = SharedInstance.Wording.GetWord(11340002);    // Detection Threshold
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_STAB_GRID_ALPHA_MULT:
                    wordPropName = SharedInstance.Wording.GetWord(11340003);    // Alppha Buffer
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_TEMPORAL_FILTER:
                    wordPropName = SharedInstance.Wording.GetWord(11340004);    // Tepoal Filter
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_STAB_GRID_NUM_CTRL:
                    wordPropName = SharedInstance.Wording.GetWord(11340005);    // Stability factor
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_STAB_GRID_NUM:
                    wordPropName = SharedInstance.Wording.GetWord(11340006);    // Th of Motion Stability
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_STAB_GRID_SIZE:
                    wordPropName = SharedInstance.Wording.GetWord(11340008);    // Grid Size
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_STAB_GRID_THRESH:
                    wordPropName = SharedInstance.Wording.GetWord(11340009);    // Th of Grid Changed
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11340010);    // Sensitivity Level
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11340011);    // Focus Stability
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11340012);    // Moving Object Tolerance
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_MINBLOB_WIDTH:
                    wordPropName = SharedInstance.Wording.GetWord(11340013);    // Size of Moving Object
                    break;
                // The add effect case uses key 11240001, the only key taken from that block in
                // this switch.
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_ADD_EFFECT:
                    wordPropName = SharedInstance.Wording.GetWord(11240001);    // Video Analysis
                    break;
                // PROP_CURR_MINBLOG_SQUARS_W uses 13100015, from the same block as the startup
                // parameter case rather than from the motion detection keys around it.
                case DevSettingData.DeviceProperty.PROP_CURR_MINBLOG_SQUARS_W:
                    wordPropName = SharedInstance.Wording.GetWord(13100015);    // Column
                    break;
                // The first three detect position cases, POS, POS_X and POS_Y, use keys 11250001
                // to 11250003. They have no ALARM counterpart in this switch; the paired cases
                // that follow start at 11250004.
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_POS:
                    wordPropName = SharedInstance.Wording.GetWord(11250001);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_POS_X:
                    wordPropName = SharedInstance.Wording.GetWord(11250002);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_POS_Y:
                    wordPropName = SharedInstance.Wording.GetWord(11250003);    // Position X
                    break;
                // From here on, the DETECT and ALARM forms of each position or size field
                // alternate, and every ALARM key is its DETECT key plus 8. Worked example:
                // PROP_MOTION_DETECT_DETECT_SIZE_X uses 11250004, so
                // PROP_MOTION_ALARM_DETECT_SIZE_X uses 11250004 + 8 = 11250012. The eight pairs
                // fill 11250004 to 11250011 on the DETECT side and 11250012 to 11250019 on the
                // ALARM side.
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_SIZE_X:
                    wordPropName = SharedInstance.Wording.GetWord(11250004);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_SIZE_X:
                    wordPropName = SharedInstance.Wording.GetWord(11250012);
                    break;
                // Size Y keeps the same offset: the DETECT form uses 11250005 and the ALARM form
                // uses 11250005 + 8 = 11250013.
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_SIZE_Y:
                    wordPropName = SharedInstance.Wording.GetWord(11250005);    // Row
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_SIZE_Y:
                    wordPropName = SharedInstance.Wording.GetWord(11250013);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_SIZE_2_X:
                    wordPropName = SharedInstance.Wording.GetWord(11250006);    // Row Y 2
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_SIZE_2_X:
                    wordPropName = SharedInstance.Wording.GetWord(11250014);
                    break;
                // For the second position, POS_2_X takes 11250007 and its ALARM form takes
                // 11250015. POS_2_Y further down takes 11250009 and 11250017, again eight apart.
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_POS_2_X:
                    wordPropName = SharedInstance.Wording.GetWord(11250007);    // Position X 2
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_POS_2_X:
                    wordPropName = SharedInstance.Wording.GetWord(11250015);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_SIZE_2_Y:
                    wordPropName = SharedInstance.Wording.GetWord(11250008);    // Column X 2
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_SIZE_2_Y:
                    wordPropName = SharedInstance.Wording.GetWord(11250016);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_POS_2_Y:
                    wordPropName = SharedInstance.Wording.GetWord(11250009);    // Position Y 2
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_POS_2_Y:
                    wordPropName = SharedInstance.Wording.GetWord(11250017);
                    break;
                // The POS_X2 and POS_Y2 pairs end the run: DETECT keys 11250010 and 11250011,
                // ALARM keys 11250018 and 11250019. The POS_X2 names differ from POS_2_X only in
                // where the 2 sits, yet they resolve to different keys.
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_POS_X2:
                    wordPropName = SharedInstance.Wording.GetWord(11250010);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_POS_X2:
                    wordPropName = SharedInstance.Wording.GetWord(11250018);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_DETECT_DETECT_POS_Y2:
                    wordPropName = SharedInstance.Wording.GetWord(11250011);
                    break;
                case DevSettingData.DeviceProperty.PROP_MOTION_ALARM_DETECT_POS_Y2:
                    wordPropName = SharedInstance.Wording.GetWord(11250019);
                    break;
                // Area mode and area count use keys 11260001 and 11260002. The eighteen areas M01
                // to M18 that follow fill 11260003 to 11260056 in three runs of eighteen keys.
                case DevSettingData.DeviceProperty.PROP_ALARM_DETECT_AREA_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11260001);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_DETECT_AREA_NUM:
                    wordPropName = SharedInstance.Wording.GetWord(11260002);
                    break;
                // For each area Mnn, three keys follow one rule: detect sensitivity uses 11260002
                // + nn, focus level uses 11260020 + nn, and grid threshold uses 11260038 + nn.
                // Worked example for M01: 11260003, 11260021 and 11260039, matching the three
                // cases here.
                case DevSettingData.DeviceProperty.PROP_ALARM_M01_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260003);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M01_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260021);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M01_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260039);
                    break;
                // M02 follows the same rule: 11260002 + 2 = 11260004, 11260020 + 2 = 11260022, and
                // 11260038 + 2 = 11260040.
                case DevSettingData.DeviceProperty.PROP_ALARM_M02_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260004);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M02_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260022);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M02_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260040);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M03_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260005);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M03_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260023);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M03_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260041);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M04_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260006);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M04_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260024);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M04_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260042);
                    break;
                // For M05 the rule gives sensitivity 11260007, focus level 11260025 and grid
                // threshold 11260043.
                case DevSettingData.DeviceProperty.PROP_ALARM_M05_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260007);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M05_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260025);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M05_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260043);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M06_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260008);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M06_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260026);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M06_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260044);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M07_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260009);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M07_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260027);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M07_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260045);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M08_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260010);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M08_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260028);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M08_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260046);
                    break;
                // For M09 the rule gives 11260002 + 9 = 11260011, 11260020 + 9 = 11260029 and
                // 11260038 + 9 = 11260047.
                case DevSettingData.DeviceProperty.PROP_ALARM_M09_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260011);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M09_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260029);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M09_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260047);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M10_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260012);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M10_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260030);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M10_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260048);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M11_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260013);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M11_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260031);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M11_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260049);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M12_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260014);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M12_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260032);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M12_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260050);
                    break;
                // For M13 the rule gives sensitivity 11260015, focus level 11260033 and grid
                // threshold 11260051.
                case DevSettingData.DeviceProperty.PROP_ALARM_M13_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260015);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M13_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260033);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M13_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260051);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M14_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260016);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M14_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260034);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M14_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260052);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M15_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260017);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M15_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260035);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M15_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260053);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M16_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260018);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M16_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260036);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M16_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260054);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_M17_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260019);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M17_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260037);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M17_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260055);
                    break;
                // M18 holds the highest key of each run: 11260020, 11260038 and 11260056. A
                // nineteenth area under the same rule would clash with M01: its sensitivity key
                // would be 11260002 + 19 = 11260021, which is already the M01 focus level key.
                case DevSettingData.DeviceProperty.PROP_ALARM_M18_DETECT_SENSITIVITY_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260020);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M18_FOCUS_LEVEL:
                    wordPropName = SharedInstance.Wording.GetWord(11260038);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_CURR_M18_GRID_THRESHOLD:
                    wordPropName = SharedInstance.Wording.GetWord(11260056);
                    break;
                // Alarm action settings use keys 11270001, 11270002 and 11270004 to 11270007, one
                // identifier per key, so each action field resolves independently.
                case DevSettingData.DeviceProperty.PROP_ALARM_ACTION_SETTING:
                    wordPropName = SharedInstance.Wording.GetWord(11270001);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_ACTION_MODE:
                    wordPropName = SharedInstance.Wording.GetWord(11270002);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_ACTION_OUTPUT:
                    wordPropName = SharedInstance.Wording.GetWord(11270004);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_ACTION_DURATION:
                    wordPropName = SharedInstance.Wording.GetWord(11270005);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_ACTION_PRESET:
                    wordPropName = SharedInstance.Wording.GetWord(11270006);
                    break;
                case DevSettingData.DeviceProperty.PROP_ALARM_ACTION_RECORD:
                    wordPropName = SharedInstance.Wording.GetWord(11270007);
                    break;
                // Video encoding fields use 1121xxxx keys outside case order: encoding 11210009,
                // mode list 11210004, bitrate 11210012, PROP_VIDEOSETTING_GOVLENGTH 11210014,
                // quality 11210015 and profile 11210016. These share a block with the firmware,
                // serial number and resolution cases above. A new key for this block must
                // therefore avoid the ones already taken in both places.
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_ENCODING:
                    wordPropName = SharedInstance.Wording.GetWord(11210009);
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEO_SOURCE_MODE_LIST:
                    wordPropName = SharedInstance.Wording.GetWord(11210004);
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_BITRATE:
                    wordPropName = SharedInstance.Wording.GetWord(11210012);
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_GOVLENGTH:
                    wordPropName = SharedInstance.Wording.GetWord(11210014);
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_QUALITY:
                    wordPropName = SharedInstance.Wording.GetWord(11210015);
                    break;
                case DevSettingData.DeviceProperty.PROP_VIDEOSETTING_PROFILE:
                    wordPropName = SharedInstance.Wording.GetWord(11210016);
                    break;
                // The network setting header and its DHCP, address, subnet mask, gateway and DNS
                // fields take keys 11280001 to 11280006 in case order.
                case DevSettingData.DeviceProperty.PROP_NETWORK_SETTING:
                    wordPropName = SharedInstance.Wording.GetWord(11280001);
                    break;
                case DevSettingData.DeviceProperty.PROP_NETWORK_DHCP:
                    wordPropName = SharedInstance.Wording.GetWord(11280002);
                    break;
                case DevSettingData.DeviceProperty.PROP_NETWORK_IPADDR:
                    wordPropName = SharedInstance.Wording.GetWord(11280003);
                    break;
                case DevSettingData.DeviceProperty.PROP_NETWORK_SUBNETMASK:
                    wordPropName = SharedInstance.Wording.GetWord(11280004);
                    break;
                case DevSettingData.DeviceProperty.PROP_NETWORK_GATEWAY:
                    wordPropName = SharedInstance.Wording.GetWord(11280005);
                    break;
                case DevSettingData.DeviceProperty.PROP_NETWORK_DNS:
                    wordPropName = SharedInstance.Wording.GetWord(11280006);
                    break;
				// Peripheral device fields use 136001xx keys: port name 13600121, mode 13600122,
				// serial type 13600123, protocol 13600127 and frame rate 13600128.
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_PORT_NAME:
					wordPropName = SharedInstance.Wording.GetWord(13600121);    // Port Name
					break;
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_MODE:
					wordPropName = SharedInstance.Wording.GetWord(13600122);    // Peripheral Device Mode
					break;
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_SERIAL_TYPE:
					wordPropName = SharedInstance.Wording.GetWord(13600123);    // Pan/Tilt Head Connection System
					break;
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_PROTOCOL:
					wordPropName = SharedInstance.Wording.GetWord(13600127);    // Pan/Tilt Head Protocol
					break;
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_FRAMERATE:
					wordPropName = SharedInstance.Wording.GetWord(13600128);    // Pan/Tilt Head Frame Rate
					break;
				// Port names 1 to 5 share key 11130039, not the 13600121 chosen for
				// PROP_PERIPHERAL_DEVICE_PORT_NAME above. All five of them, and the autodetection
				// IP case, return GetWord(11130039).
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_PORT_NAME1:
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_PORT_NAME2:
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_PORT_NAME3:
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_PORT_NAME4:
				case DevSettingData.DeviceProperty.PROP_PERIPHERAL_DEVICE_PORT_NAME5:
					wordPropName = SharedInstance.Wording.GetWord(11130039);    // Port Name
					break;
				// These three identifiers are matched but assign nothing, so they return the
				// initial string.Empty exactly as default does, and GetWord is not called for
				// them. Removing these labels would not change the result, because default does
				// the same.
				case DevSettingData.DeviceProperty.PROP_MULTI_CAM_NUM:
                case DevSettingData.DeviceProperty.PROP_MULTI_CAM_CAM_LIST:
                case DevSettingData.DeviceProperty.PROP_SD_CAMERA_PORT:
                    break;
                // Every DeviceProperty member without a label above, and any value that matches no
                // member, lands here and returns string.Empty without calling GetWord.
                default:
                    // Do nothing
                    break;
            }
            // This is the method's only return, so every path ends here with either the string
            // GetWord returned or the initial empty string.
            return wordPropName;
        }
    }
}
