/*
 * Builds data-grid column descriptions from the integer IDs in the field _colIDList.
 * MakeColumnList visits the IDs in list order and starts each one as a fresh
 * DataGridCustomColumnData named with the ID's decimal text. When a case of one large switch
 * matches, that object is swapped for the result of a dedicated Make...Column helper, or of
 * MakeColumn_DevData given a name, an integer and a flag. One entry is added per ID, so the result
 * keeps the length, order and duplicates of _colIDList, and unmatched IDs keep the bare
 * placeholder. The caller receives it through the ref parameter, which is pointed at a new list on
 * each call.
 */
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /***************************************************************
     * DGDataManagerCGI class
     * 
     ***************************************************************/
    #region DGDataManagerCGI class
    public partial class DGDataManagerCGI
    {
        #region method MakeColumnList
        /// <summary>
        /// Create a list of DatagGridCustomColumnData
        /// Add column data to the list from the column ID list.
        /// </summary>
        public void MakeColumnList(ref List<DataGridCustomColumnData> colDataList)
        {
            // Create an empty list of DataGridCustomColumnData
            colDataList = new List<DataGridCustomColumnData>();

            // This variable is reassigned on every pass, so no entry reuses the previous ID's
            // object, and the null start value is never added. The ref parameter was already
            // pointed at a new list above, so the caller's variable holds that empty list from
            // then on. If _colIDList is null, the foreach below throws and the caller is left
            // holding it.
            DataGridCustomColumnData column = null;

            // Create a list of DataGridCustomColumnData
            // Based on the list of column ID, creating a list of column data
            foreach (int ID in _colIDList)
            {
                // Allocate memory
                column = new DataGridCustomColumnData();

                // Set the column name to the column ID
                column.ColumnName = ID.ToString();

                // set column data
                // according to ID
                switch (ID)
                {

                    #region camera / recorder tab column
                    // UniqId column
                    case (int)DevSettingData.DeviceProperty.UNIQ_ID:
                        // This label is a DeviceProperty member instead of a literal. C# rejects
                        // duplicate case values, so its value cannot equal any numeric label
                        // further down. The returned object replaces the placeholder outright, so
                        // the entry keeps whatever name the helper's object carries, not the ID
                        // text written to ColumnName above.
                        column = MakeUniqIdColumn_DevData();
                        // Every case ends in break because C# does not let a non-empty case fall
                        // into the next one. Several IDs share one builder by stacking their
                        // labels, as the device-list selection IDs do further down.
                        break;
                    // Selected column
                    case (int)DevSettingData.DeviceProperty.SELECTED:
                        // The camera/recorder selection column comes from the _DevData builder,
                        // while the device-list selection IDs 404, 405, 406, 495 and 508 below use
                        // MakeCheckBoxColumn. Which one a grid gets depends only on which ID the
                        // caller put in _colIDList.
                        column = MakeCheckBoxColumn_DevData();
                        break;
                    // IP Address column
                    case (int)DevSettingData.DeviceProperty.IPADDRESS:
                        // This case is separate from labels 407 and 408 further down, which build
                        // IP address columns through MakeIPaddrExColumn and MakeIPaddrColumn,
                        // without the _DevData suffix.
                        column = MakeIPaddrColumn_DevData();
                        break;
                    // State column
                    case (int)DevSettingData.DeviceProperty.DEVICE_STATE:
                        // Device-list labels 436 and 437 build their state columns through
                        // MakeDeviceStateColumn and MakeDeviceStateNoColNameColumn instead. Within
                        // this switch, MakeDeviceStateColumn_DevData is reached only through the
                        // DEVICE_STATE ID.
                        column = MakeDeviceStateColumn_DevData();
                        break;
                    // MAC Address column
                    case (int)DevSettingData.DeviceProperty.MAC_ADDR:
                        // The name argument is the member's own string. It is the same text
                        // ((DevSettingData.DeviceProperty)ID).ToString() would give here, since ID
                        // holds exactly this member's value. The flag is false, while every
                        // numeric-label case in the setting section below passes true.
                        column = MakeColumn_DevData(DevSettingData.DeviceProperty.MAC_ADDR.ToString(),
                            11140025,
                            false);
                        break;
                    // Camera Title column
                    case (int)DevSettingData.DeviceProperty.CAM_TITLE:
                        // Together with MAC_ADDR, this is one of just two MakeColumn_DevData calls
                        // in the switch that pass false as the last argument. Whatever
                        // MakeColumn_DevData ties to that flag reaches the grid only through these
                        // two IDs.
                        column = MakeColumn_DevData(DevSettingData.DeviceProperty.CAM_TITLE.ToString(),
                            11130008,
                            false);
                        break;

                    #region setting tab column
                    // From here the labels are raw DeviceProperty values, not named members. Each
                    // case turns the int back into the enum and takes its ToString, which is the
                    // member name when the enum defines one for that value. The result goes to
                    // MakeColumn_DevData with a per-case integer and true; for example, ID 19
                    // yields a call with the string form of value 19, 11210001 and true.
                    case 19:
                        // Casting an int to an enum type performs no range check and cannot throw,
                        // so this line runs for the value whatever members DeviceProperty
                        // declares.
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210001,
                            true);
                        break;
                    // The labels jump from 19 to 24 and 25 while the integer steps 11210001,
                    // 11210002, 11210003. The pairing is positional, so each case has to be read
                    // on its own rather than worked out from its label.
                    case 24:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210002,
                            true);
                        break;
                    // Label 25 takes 11210003, one above label 24's integer.
                    case 25:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210003,
                            true);
                        break;
                    // Label 311 stands between 25 and 30 in the source. C# selects a case by
                    // value, not by position, so this placement changes nothing at run time; it
                    // only puts the integer 11210004 next to its neighbours in the text.
                    case 311:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210004,
                            true);
                        break;
                    // Labels 30, 31 and 32 take 11210005, 11210006 and 11210007 in order,
                    // continuing the run begun at label 19.
                    case 30:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210005,
                            true);
                        break;
                    case 31:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210006,
                            true);
                        break;
                    case 32:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210007,
                            true);
                        break;
                    // The sequence breaks here: label 33 passes 11210017 while label 34 passes
                    // 11210008. A new case therefore cannot be given its integer by copying a
                    // neighbour and adding one.
                    case 33:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210017,
                            true);
                        break;
                    // Label 34 takes 11210008, continuing after label 32's 11210007.
                    case 34:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210008,
                            true);
                        break;
                    // Label 310 takes 11210009, and labels 312 to 315 below take 11210012,
                    // 11210014, 11210015 and 11210016 respectively.
                    case 310:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210009,
                            true);
                        break;
                    // Labels 312 to 315 run in value order in the source, each with one
                    // MakeColumn_DevData call.
                    case 312:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210012,
                            true);
                        break;
                    case 313:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210014,
                            true);
                        break;
                    case 314:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210015,
                            true);
                        break;
                    case 315:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11210016,
                            true);
                        break;
                    // Label 35 passes 13100007, whose leading digits differ from its neighbours'.
                    // Nothing in the switch ties a label to a particular range of integers.
                    case 35:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            13100007,
                            true);
                        break;
                    // Labels 36 and 48 form a pair with 11290001 and 11290002, even though 48
                    // appears in the source between 36 and 37.
                    case 36:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11290001,
                            true);
                        break;
                    // Label 48 sits beside 36 rather than in value order; matching is unaffected.
                    case 48:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11290002,
                            true);
                        break;
                    // Label 37 alone takes 11300001.
                    case 37:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11300001,
                            true);
                        break;
                    // Labels 39, 42 and 45 step by three and take 11320001, 11320004 and 11320007,
                    // so label 39+3k passes 11320001+3k. For example, 42 passes 11320004.
                    case 39:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11320001,
                            true);
                        break;
                    case 42:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11320004,
                            true);
                        break;
                    case 45:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11320007,
                            true);
                        break;
                    // This is the second run of the group: label 40+3k passes 11320002+3k for k
                    // from 0 to 2, giving 11320002, 11320005 and 11320008 for 40, 43 and 46.
                    case 40:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11320002,
                            true);
                        break;
                    case 43:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11320005,
                            true);
                        break;
                    case 46:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11320008,
                            true);
                        break;
                    // Labels 61 to 66 map one for one: label 61+k passes 11330001+k for k from 0
                    // to 5, so label 64 passes 11330004.
                    case 61:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330001,
                            true);
                        break;
                    case 62:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330002,
                            true);
                        break;
                    case 63:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330003,
                            true);
                        break;
                    case 64:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330004,
                            true);
                        break;
                    case 65:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330005,
                            true);
                        break;
                    case 66:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330006,
                            true);
                        break;
                    // Labels 69 to 72 continue with 11330007 to 11330010; here label 69+k passes
                    // 11330007+k.
                    case 69:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330007,
                            true);
                        break;
                    case 70:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330008,
                            true);
                        break;
                    case 71:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330009,
                            true);
                        break;
                    case 72:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330010,
                            true);
                        break;
                    // Labels 74 and 73 are listed in that order and take 11330011 and 11330017.
                    // The higher integer goes to the lower label, so this pair does not follow the
                    // offset rule of the runs around it.
                    case 74:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330011,
                            true);
                        break;
                    case 73:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330017,
                            true);
                        break;
                    // Labels 75 to 79 pass 11330012 to 11330016, resuming the one-for-one step;
                    // label 77, for example, passes 11330014.
                    case 75:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330012,
                            true);
                        break;
                    case 76:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330013,
                            true);
                        break;
                    case 77:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330014,
                            true);
                        break;
                    case 78:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330015,
                            true);
                        break;
                    case 79:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11330016,
                            true);
                        break;
                    // Labels 93 to 111 repeat the layout of 61 to 79 shifted by 32, with integers
                    // in the 11331 range. 93 to 98 take 11331001 to 11331006, 101 to 104 take
                    // 11331007 to 11331010, 106 and 105 take 11331011 and 11331017, and 107 to 111
                    // take 11331012 to 11331016. Example: 61 gives 11330001 and 93 gives 11331001.
                    case 93:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331001,
                            true);
                        break;
                    case 94:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331002,
                            true);
                        break;
                    case 95:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331003,
                            true);
                        break;
                    case 96:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331004,
                            true);
                        break;
                    case 97:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331005,
                            true);
                        break;
                    case 98:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331006,
                            true);
                        break;
                    // Label 101 restarts the count at 11331007 after 98; label 101+k passes
                    // 11331007+k up to label 104.
                    case 101:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331007,
                            true);
                        break;
                    case 102:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331008,
                            true);
                        break;
                    case 103:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331009,
                            true);
                        break;
                    case 104:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331010,
                            true);
                        break;
                    // As with 74 and 73, label 106 is listed before 105; 106 takes 11331011 and
                    // 105 takes 11331017.
                    case 106:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331011,
                            true);
                        break;
                    case 105:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331017,
                            true);
                        break;
                    // Labels 107 to 111 pass 11331012 to 11331016, so label 109 passes 11331014.
                    case 107:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331012,
                            true);
                        break;
                    case 108:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331013,
                            true);
                        break;
                    case 109:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331014,
                            true);
                        break;
                    case 110:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331015,
                            true);
                        break;
                    case 111:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11331016,
                            true);
                        break;
                    // Labels 112 to 130 repeat the same shape, shifted by 19 from the 93 run, with
                    // integers in the 11332 range. 112 to 117 take 11332001 to 11332006, 120 to
                    // 123 take 11332007 to 11332010, 125 then 124 take 11332011 and 11332017, and
                    // 126 to 130 take 11332012 to 11332016.
                    case 112:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332001,
                            true);
                        break;
                    case 113:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332002,
                            true);
                        break;
                    case 114:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332003,
                            true);
                        break;
                    case 115:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332004,
                            true);
                        break;
                    case 116:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332005,
                            true);
                        break;
                    case 117:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332006,
                            true);
                        break;
                    // Label 120 follows 117 and takes 11332007; the run up to 123 adds one per
                    // label.
                    case 120:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332007,
                            true);
                        break;
                    case 121:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332008,
                            true);
                        break;
                    case 122:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332009,
                            true);
                        break;
                    case 123:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332010,
                            true);
                        break;
                    // Label 125 is listed before 124; 125 passes 11332011 and 124 passes 11332017.
                    case 125:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332011,
                            true);
                        break;
                    case 124:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332017,
                            true);
                        break;
                    // Labels 126 to 130 pass 11332012 to 11332016; label 128, for example, passes
                    // 11332014.
                    case 126:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332012,
                            true);
                        break;
                    case 127:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332013,
                            true);
                        break;
                    case 128:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332014,
                            true);
                        break;
                    case 129:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332015,
                            true);
                        break;
                    case 130:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11332016,
                            true);
                        break;
                    // Labels 131 to 149 repeat the shape once more, again 19 above the previous
                    // run, with integers in the 11333 range. For example, 131 passes 11333001
                    // where 112 passed 11332001.
                    case 131:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333001,
                            true);
                        break;
                    case 132:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333002,
                            true);
                        break;
                    case 133:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333003,
                            true);
                        break;
                    case 134:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333004,
                            true);
                        break;
                    case 135:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333005,
                            true);
                        break;
                    case 136:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333006,
                            true);
                        break;
                    // Labels 139 to 142 take 11333007 to 11333010, one integer per label.
                    case 139:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333007,
                            true);
                        break;
                    case 140:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333008,
                            true);
                        break;
                    case 141:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333009,
                            true);
                        break;
                    case 142:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333010,
                            true);
                        break;
                    // Label 144 precedes 143, and they take 11333011 and 11333017 respectively;
                    // then 145 to 149 take 11333012 to 11333016.
                    case 144:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333011,
                            true);
                        break;
                    case 143:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333017,
                            true);
                        break;
                    case 145:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333012,
                            true);
                        break;
                    case 146:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333013,
                            true);
                        break;
                    case 147:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333014,
                            true);
                        break;
                    case 148:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333015,
                            true);
                        break;
                    case 149:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11333016,
                            true);
                        break;
                    // Labels 150 to 171 use the 11230 range: 150 takes 11230001, 152 to 156 take
                    // 11230002 to 11230006, and 168 to 171 take 11230007 to 11230010. After that,
                    // 157 takes 11230011 and 160 to 167 take 11230013 to 11230020, so the source
                    // order, not the label value, follows the integers.
                    case 150:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230001,
                            true);
                        break;
                    case 152:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230002,
                            true);
                        break;
                    case 153:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230003,
                            true);
                        break;
                    case 154:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230004,
                            true);
                        break;
                    case 155:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230005,
                            true);
                        break;
                    case 156:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230006,
                            true);
                        break;
                    // Labels 168 to 171 appear here, before 157, and their integers 11230007 to
                    // 11230010 keep the source in ascending integer order.
                    case 168:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230007,
                            true);
                        break;
                    case 169:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230008,
                            true);
                        break;
                    case 170:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230009,
                            true);
                        break;
                    case 171:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230010,
                            true);
                        break;
                    case 157:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230011,
                            true);
                        break;
                    case 158:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230012,
                            true);
                        break;
                    case 159:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230012,
                            true);
                        break;
                    // Labels 160 to 167 pass 11230013 to 11230020; label 160+k passes 11230013+k,
                    // so 164 passes 11230017.
                    case 160:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230013,
                            true);
                        break;
                    case 161:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230014,
                            true);
                        break;
                    case 162:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230015,
                            true);
                        break;
                    case 163:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230016,
                            true);
                        break;
                    case 164:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230017,
                            true);
                        break;
                    case 165:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230018,
                            true);
                        break;
                    case 166:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230019,
                            true);
                        break;
                    case 167:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11230020,
                            true);
                        break;
                    // Labels 172 to 176 pass 11340002 to 11340006, and 177 to 182 pass 11340008 to
                    // 11340013. Within each run the integer is the label plus a fixed offset; for
                    // example, 179 gives 11340010.
                    case 172:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340002,
                            true);
                        break;
                    case 173:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340003,
                            true);
                        break;
                    case 174:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340004,
                            true);
                        break;
                    case 175:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340005,
                            true);
                        break;
                    case 176:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340006,
                            true);
                        break;
                    case 177:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340008,
                            true);
                        break;
                    case 178:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340009,
                            true);
                        break;
                    case 179:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340010,
                            true);
                        break;
                    case 180:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340011,
                            true);
                        break;
                    case 181:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340012,
                            true);
                        break;
                    case 182:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11340013,
                            true);
                        break;
                    // Labels 183 and 184 each stand alone, passing 11240001 and 13100015. Like
                    // label 35, label 184 uses an integer outside the range of its neighbours.
                    case 183:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11240001,
                            true);
                        break;
                    case 184:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            13100015,
                            true);
                        break;
                    // Labels 185 to 188 pass 11250001 to 11250004, one per label.
                    case 185:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250001,
                            true);
                        break;
                    case 186:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250002,
                            true);
                        break;
                    case 187:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250003,
                            true);
                        break;
                    case 188:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250004,
                            true);
                        break;
                    // From 188 the labels step by three up to 209 while the integers step by one:
                    // label 188+3k passes 11250004+k. So 200 passes 11250008 and 209 passes
                    // 11250011.
                    case 191:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250005,
                            true);
                        break;
                    case 194:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250006,
                            true);
                        break;
                    case 197:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250007,
                            true);
                        break;
                    case 200:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250008,
                            true);
                        break;
                    case 203:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250009,
                            true);
                        break;
                    case 206:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250010,
                            true);
                        break;
                    case 209:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250011,
                            true);
                        break;
                    // This second run interleaves with the first: label 189+3k passes 11250012+k.
                    // So 189 passes 11250012, 198 passes 11250015 and 210 passes 11250019.
                    case 189:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250012,
                            true);
                        break;
                    case 192:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250013,
                            true);
                        break;
                    case 195:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250014,
                            true);
                        break;
                    case 198:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250015,
                            true);
                        break;
                    case 201:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250016,
                            true);
                        break;
                    case 204:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250017,
                            true);
                        break;
                    case 207:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250018,
                            true);
                        break;
                    case 210:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11250019,
                            true);
                        break;
                    // Labels 212, 213 and 214 pass 11260001 to 11260003. After that, label 214+3k
                    // passes 11260003+k up to 265, so 241 gives 11260012 and 265 gives 11260020.
                    case 212:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260001,
                            true);
                        break;
                    case 213:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260002,
                            true);
                        break;
                    case 214:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260003,
                            true);
                        break;
                    case 217:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260004,
                            true);
                        break;
                    case 220:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260005,
                            true);
                        break;
                    case 223:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260006,
                            true);
                        break;
                    case 226:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260007,
                            true);
                        break;
                    case 229:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260008,
                            true);
                        break;
                    case 232:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260009,
                            true);
                        break;
                    case 235:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260010,
                            true);
                        break;
                    case 238:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260011,
                            true);
                        break;
                    case 241:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260012,
                            true);
                        break;
                    case 244:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260013,
                            true);
                        break;
                    case 247:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260014,
                            true);
                        break;
                    case 250:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260015,
                            true);
                        break;
                    case 253:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260016,
                            true);
                        break;
                    case 256:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260017,
                            true);
                        break;
                    case 259:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260018,
                            true);
                        break;
                    case 262:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260019,
                            true);
                        break;
                    case 265:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260020,
                            true);
                        break;
                    // In the second interleaved run, label 215+3k passes 11260021+k, from 215
                    // giving 11260021 up to 266 giving 11260038.
                    case 215:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260021,
                            true);
                        break;
                    case 218:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260022,
                            true);
                        break;
                    case 221:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260023,
                            true);
                        break;
                    case 224:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260024,
                            true);
                        break;
                    case 227:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260025,
                            true);
                        break;
                    case 230:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260026,
                            true);
                        break;
                    case 233:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260027,
                            true);
                        break;
                    case 236:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260028,
                            true);
                        break;
                    case 239:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260029,
                            true);
                        break;
                    case 242:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260030,
                            true);
                        break;
                    case 245:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260031,
                            true);
                        break;
                    case 248:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260032,
                            true);
                        break;
                    case 251:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260033,
                            true);
                        break;
                    case 254:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260034,
                            true);
                        break;
                    case 257:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260035,
                            true);
                        break;
                    case 260:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260036,
                            true);
                        break;
                    case 263:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260037,
                            true);
                        break;
                    case 266:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260038,
                            true);
                        break;
                    // In the third interleaved run, label 216+3k passes 11260039+k, from 216
                    // giving 11260039 up to 267 giving 11260056. Together with the runs above,
                    // every label from 212 to 267 appears exactly once in this block.
                    case 216:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260039,
                            true);
                        break;
                    case 219:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260040,
                            true);
                        break;
                    case 222:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260041,
                            true);
                        break;
                    case 225:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260042,
                            true);
                        break;
                    case 228:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260043,
                            true);
                        break;
                    case 231:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260044,
                            true);
                        break;
                    case 234:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260045,
                            true);
                        break;
                    case 237:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260046,
                            true);
                        break;
                    case 240:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260047,
                            true);
                        break;
                    case 243:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260048,
                            true);
                        break;
                    case 246:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260049,
                            true);
                        break;
                    case 249:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260050,
                            true);
                        break;
                    case 252:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260051,
                            true);
                        break;
                    case 255:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260052,
                            true);
                        break;
                    case 258:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260053,
                            true);
                        break;
                    case 261:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260054,
                            true);
                        break;
                    case 264:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260055,
                            true);
                        break;
                    case 267:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11260056,
                            true);
                        break;
                    // Labels 268 and 269 pass 11270001 and 11270002.
                    case 268:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270001,
                            true);
                        break;
                    case 269:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270002,
                            true);
                        break;
                    // Labels 270 to 273 follow with 11270004 to 11270007, so label 270+k passes
                    // 11270004+k.
                    case 270:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270004,
                            true);
                        break;
                    case 271:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270005,
                            true);
                        break;
                    case 272:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270006,
                            true);
                        break;
                    case 273:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270007,
                            true);
                        break;
                    // From 274 to 309, the integer is 11270009 plus (label − 274). Label 290
                    // passes 11270025, and 309 passes 11270044, the largest in this run.
                    case 274:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270009,
                            true);
                        break;
                    case 275:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270010,
                            true);
                        break;
                    case 276:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270011,
                            true);
                        break;
                    case 277:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270012,
                            true);
                        break;
                    case 278:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270013,
                            true);
                        break;
                    case 279:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270014,
                            true);
                        break;
                    case 280:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270015,
                            true);
                        break;
                    case 281:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270016,
                            true);
                        break;
                    case 282:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270017,
                            true);
                        break;
                    case 283:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270018,
                            true);
                        break;
                    case 284:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270019,
                            true);
                        break;
                    case 285:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270020,
                            true);
                        break;
                    case 286:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270021,
                            true);
                        break;
                    case 287:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270022,
                            true);
                        break;
                    case 288:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270023,
                            true);
                        break;
                    case 289:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270024,
                            true);
                        break;
                    case 290:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270025,
                            true);
                        break;
                    case 291:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270026,
                            true);
                        break;
                    case 292:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270027,
                            true);
                        break;
                    case 293:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270028,
                            true);
                        break;
                    case 294:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270029,
                            true);
                        break;
                    case 295:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270030,
                            true);
                        break;
                    case 296:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270031,
                            true);
                        break;
                    case 297:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270032,
                            true);
                        break;
                    case 298:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270033,
                            true);
                        break;
                    case 299:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270034,
                            true);
                        break;
                    case 300:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270035,
                            true);
                        break;
                    case 301:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270036,
                            true);
                        break;
                    case 302:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270037,
                            true);
                        break;
                    case 303:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270038,
                            true);
                        break;
                    case 304:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270039,
                            true);
                        break;
                    case 305:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270040,
                            true);
                        break;
                    case 306:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270041,
                            true);
                        break;
                    case 307:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270042,
                            true);
                        break;
                    case 308:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270043,
                            true);
                        break;
                    case 309:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11270044,
                            true);
                        break;
                    // Labels 316 to 321 close the setting section with 11280001 to 11280006, one
                    // integer per label.
                    case 316:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11280001,
                            true);
                        break;
                    case 317:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11280002,
                            true);
                        break;
                    case 318:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11280003,
                            true);
                        break;
                    case 319:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11280004,
                            true);
                        break;
                    case 320:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11280005,
                            true);
                        break;
                    case 321:
                        column = MakeColumn_DevData(((DevSettingData.DeviceProperty)ID).ToString(),
                            11280006,
                            true);
                        // This is the last case of the setting section. Every numeric-label case
                        // from 19 down to here calls MakeColumn_DevData with true, and they differ
                        // only in the enum string and the integer passed.
                        break;
                    #endregion

                    #region device list column
                    // UniqId column
                    case 403:
                        // The device-list section uses literal labels from 403 upward and builders
                        // that take no arguments, so whatever sets these columns apart is decided
                        // inside each helper. Label 403 reaches a different builder from the
                        // UNIQ_ID member case at the top of the switch.
                        column = MakeUniqIdColumn();
                        break;
                    // Selected column
                    case 404:
                    // Five labels share one body: 404, 405, 406, 495 and 508 each lead to a
                    // separate MakeCheckBoxColumn call. A list holding both 404 and 508 therefore
                    // gets two entries, each built by its own call.
                    case 405:
                    case 406:
                    case 495:
                    case 508:
                        column = MakeCheckBoxColumn();
                        break;
                    // IP Address column
                    case 407:
                        // Label 407 takes the Ex builder and 408 the plain one. They are distinct
                        // IDs, so a grid showing both kinds needs both in _colIDList.
                        column = MakeIPaddrExColumn();
                        break;
                    case 408:
                        column = MakeIPaddrColumn();
                        break;
                    // Machine State column
                    case 409:
                        // Label 409 builds the machine state column. It is a separate ID from 435,
                        // 436 and 437 in the firmware section, which use their own state builders.
                        column = MakeMachineStateColumn();
                        break;
                    // Model Name column
                    case 410:
                        // Label 410 and label 519 below both produce model-name columns, through
                        // the different builders MakeModelNameColumn and MakeModelNameMultiColumn.
                        column = MakeModelNameColumn();
                        break;
                    case 519:
                        column = MakeModelNameMultiColumn();
                        break;
                    // Install Flag column
                    case 520:
                        // Label 520 is listed among 410 and 458 in the source; the placement has
                        // no run-time effect since cases match by value.
                        column = MakeInstallFlgColumn();
                        break;
                    // AI Relay flag columns (hidden)
                    case 458:
                        // Labels 458 and 459 share one helper and differ only in the
                        // Define.DataGridColumnName constant passed. Apart from
                        // MakeColumn_DevData, MakeHiddenColumnForAiRelayFlag is the only builder
                        // in this switch that receives an argument.
                        column = MakeHiddenColumnForAiRelayFlag(Define.DataGridColumnName.AiRelayTargetIdFlag);
                        break;
                    case 459:
                        column = MakeHiddenColumnForAiRelayFlag(Define.DataGridColumnName.AiRelayExtKindFlag);
                        break;
                    // Install Max Number column
                    case 411:
                        // Label 411 sits after 458 and 459 in the source but still matches only
                        // the value 411.
                        column = MakeInstallMaxNumberColumn();
                        break;
                    // IoT Extension columns
                    case 460:
                        // Labels 460, 461 and 462 build three separate columns, one helper each,
                        // listed in the same order as their values.
                        column = MakeIotExtContainerModeColumn();
                        break;
                    case 461:
                        column = MakeIotExtNameColumn();
                        break;
                    case 462:
                        column = MakeIotExtStatusColumn();
                        break;
                    // MAC Address column
                    case 412:
                        // Label 412 builds the device-list MAC address column; the MAC_ADDR and
                        // MAC_ADDR_H member cases elsewhere in the switch use other builders.
                        column = MakeMacAddrColumn();
                        break;
                    // Subnet column
                    case 414:
                        // The subnet labels are listed 414 then 413, plain builder first; the Ex
                        // builder is reached only by 413.
                        column = MakeSubnetColumn();
                        break;
                    case 413:
                        column = MakeSubnetExColumn();
                        break;
                    // Gateway column
                    case 416:
                        // As with the subnet pair, 416 maps to the plain gateway builder and 415
                        // to the Ex builder, listed in that order.
                        column = MakeGatewayColumn();
                        break;
                    case 415:
                        column = MakeGatewayExColumn();
                        break;
                    // PC Port columns
                    case 417:
                        // Labels 417, 418 and 419 reach the PC-port IP address, subnet and Ex
                        // subnet builders respectively, one call each.
                        column = MakeIpAddressPcPortColumn();
                        break;
                    case 418:
                        column = MakeSubnetPcPortColumn();
                        break;
                    case 419:
                        column = MakeSubnetPcPortExColumn();
                        break;
                    // HTTP column
                    case 422:
                        // The four HTTP labels pair up as 422 plain, 423 CH, 420 Ex and 421 Ex CH.
                        // The listing order differs from value order but does not affect matching.
                        column = MakeHTTPColumn();
                        break;
                    case 423:
                        column = MakeHTTPCHColumn();
                        break;
                    case 420:
                        column = MakeHTTPExColumn();
                        break;
                    case 421:
                        column = MakeHTTPExCHColumn();
                        break;
                    // User Name column
                    case 424:
                        // Labels 424 and 425 select the plain and Ex user name builders.
                        column = MakeUserNameColumn();
                        break;
                    case 425:
                        column = MakeUserNameExColumn();
                        break;
                    // Password column
                    case 426:
                        // Labels 426 and 427 choose between MakePasswordColumn and
                        // MakePasswordHiddenColumn. Whether a grid gets the hidden variant depends
                        // only on which of the two IDs is listed.
                        column = MakePasswordColumn();
                        break;
                    case 427:
                        column = MakePasswordHiddenColumn();
                        break;
                    #endregion

                    #region firmware update column
                    // Serial No column
                    case 428:
                        // The firmware section starts at 428 and, like the device list, relies on
                        // argument-free builders.
                        column = MakeSerialNoColumn();
                        break;
                    // Version Info column
                    case 429:
                    // Labels 429 and 456 share MakeVersionColumn, so either ID gives the same kind
                    // of column.
                    case 456:
                        column = MakeVersionColumn();
                        break;
                    // Version Before column
                    case 430:
                        // Label 430 uses its own builder, separate from the 429/456 pair and from
                        // the 450/455 pair.
                        column = MakeVersionBeforeColumn();
                        break;
                    // DNS column
                    case 431:
                        // The DNS IDs come as a plain and Ex pair, 431 and 432, and the
                        // connect-mode IDs below follow the same pattern with 433 and 434.
                        column = MakeDnsColumn();
                        break;
                    case 432:
                        column = MakeDnsExColumn();
                        break;
                    // Connect Mode column
                    case 433:
                        column = MakeConnectModeColumn();
                        break;
                    case 434:
                        column = MakeConnectModeExColumn();
                        break;
                    // State column
                    case 435:
                        // Label 435 builds a state column distinct from the three device-state
                        // labels that follow.
                        column = MakeStateColumn();
                        break;
                    // Device State column
                    case 436:
                        // Labels 436, 437 and 445 reach three separate builders. Label 445 appears
                        // here even though its value is higher than 438 to 444.
                        column = MakeDeviceStateColumn();
                        break;
                    case 437:
                        column = MakeDeviceStateNoColNameColumn();
                        break;
                    case 445:
                        column = MakeFWStateColumn();
                        break;
                    // Message column
                    case 438:
                        // Labels 438, 439 and 440 give three message columns, each from its own
                        // builder.
                        column = MakeMessageColumn();
                        break;
                    case 439:
                        column = MakeMessageRedColumn();
                        break;
                    case 440:
                        column = MakeMessageNoColNameColumn();
                        break;
                    // Model No column
                    case 441:
                        // Labels 441 to 444 each map to one builder, in value order.
                        column = MakeModelNoColumn();
                        break;
                    // Device Type column
                    case 442:
                        column = MakeDevTypeColumn();
                        break;
                    // Integrate model column
                    case 443:
                        column = MakeIntegrateModelColumn();
                        break;
                    // HTTP Authentication column
                    case 444:
                        column = MakeHttpStateColumn();
                        break;
                    // Process column
                    case 446:
                        column = MakeProcessColumn();
                        break;
                    // Camera Title column
                    case 447:
                        // Label 447 builds a camera title column through MakeCamTitleColumn,
                        // separate from the CAM_TITLE and CAM_TITLE_H member cases.
                        column = MakeCamTitleColumn();
                        break;
                    // Quantity column
                    case 449:
                        column = MakeQuantityColumn();
                        break;
                    // Current Version column
                    case 450:
                        // Label 450 and label 455 further down both call MakeCurrentVersionColumn,
                        // so either ID gives the same kind of column.
                        column = MakeCurrentVersionColumn();
                        break;
                    // Latest Edition column
                    case 451:
                        column = MakeLatestEditionColumn();
                        break;
                    // Start Time column
                    case 452:
                        // Labels 452, 453 and 454 each reach their own time or progress builder,
                        // in value order.
                        column = MakeStartTimeColumn();
                        break;
                    // Finish Time column
                    case 453:
                        column = MakeFinishTimeColumn();
                        break;
                    // Progress Bar column
                    case 454:
                        column = MakeProgressBarColumn();
                        break;
                    // Version Info column
                    case 455:
                        // Label 455 calls MakeCurrentVersionColumn, like label 450, rather than
                        // MakeVersionColumn, which labels 429 and 456 use.
                        column = MakeCurrentVersionColumn();
                        break;
                    #endregion

                    #region license management column
                    // Extension Application column
                    case 457:
                        // The license-management cases begin with the literal 457. The rest of
                        // this section uses DeviceProperty members, whose values must differ from
                        // every literal label in the switch for the code to compile.
                        column = MakeExtAppNameColumn();
                        break;

                    // MAC Address column (hidden)
                    case (int)DevSettingData.DeviceProperty.MAC_ADDR_H:
                        // Each *_H member gets a hidden-column builder. These are separate IDs
                        // from the visible MAC, title, serial, version and HTTP columns, so a list
                        // can hold both the visible and the hidden ID, each producing its own
                        // entry.
                        column = MakeMacAddrHiddenColumn();
                        break;
                    // Camera Title column (hidden)
                    case (int)DevSettingData.DeviceProperty.CAM_TITLE_H:
                        column = MakeCamTitleHiddenColumn();
                        break;
                    // Serial No column (hidden)
                    case (int)DevSettingData.DeviceProperty.SERIAL_NO_H:
                        column = MakeSerialNoHiddenColumn();
                        break;
                    // Version Info column (hidden)
                    case (int)DevSettingData.DeviceProperty.VERSION_H:
                        column = MakeVersionHiddenColumn();
                        break;
                    // HTTP Authentication column (hidden)
                    case (int)DevSettingData.DeviceProperty.HTTP_AUTHFLG_H:
                        column = MakeHTTPHiddenColumn();
                        break;
                    // AI Privacy Guard Serial No column
                    case (int)DevSettingData.DeviceProperty.AI_PG_SERIAL_NO:
                        // The three AI Privacy Guard members map to key, version and install-ID
                        // builders, and the AI VMD trio below follows the same shape with its own
                        // helpers.
                        column = MakeAIPrivacyGuardKeyColumn();
                        break;
                    // AI Privacy Guard Version No column
                    case (int)DevSettingData.DeviceProperty.AI_PG_VERSION_NO:
                        column = MakeAIPrivacyGuardVerColumn();
                        break;
                    // AI Privacy Guard Install ID column
                    case (int)DevSettingData.DeviceProperty.AI_PG_INSTALL_ID:
                        column = MakeAIPrivacyGuardInstallIdColumn();
                        break;

                    // AI VMD Serial No column
                    case (int)DevSettingData.DeviceProperty.AI_VMD_SERIAL_NO:
                        column = MakeAIVMDKeyColumn();
                        break;
                    // AI VMD Version No column
                    case (int)DevSettingData.DeviceProperty.AI_VMD_VERSION_NO:
                        column = MakeAIVMDVerColumn();
                        break;
                    // AI VMD Install ID column
                    case (int)DevSettingData.DeviceProperty.AI_VMD_INSTALL_ID:
                        column = MakeAIVMDInstallIdColumn();
                        break;

                    // MPR Process ID column (hidden)
                    case (int)DevSettingData.DeviceProperty.MPR_PROCESS_ID_H:
                        // The MPR, ROM and RAM members reach hidden-column builders, like the *_H
                        // cases above.
                        column = MakeMprIdHiddenColumn();
                        break;
                    // ROM Remain Size column (hidden)
                    case (int)DevSettingData.DeviceProperty.ROM_REMAIN_SIZE_H:
                        column = MakeROMRemainSizeHiddenColumn();
                        break;
                    // RAM Remain Size column (hidden)
                    case (int)DevSettingData.DeviceProperty.RAM_REMAIN_SIZE_H:
                        column = MakeRAMRemainSizeHiddenColumn();
                        break;
                    // AI VMD Authentication result column
                    case (int)DevSettingData.DeviceProperty.AI_HW_VMD_CERT_STATE:
                        // The two certification-state members are listed VMD first, then Privacy
                        // Guard, the reverse of the groups above; their order has no run-time
                        // effect.
                        column = MakeAiVMDInstallStateColumn();
                        break;
                    // AI Privacy Guard Authentication result column
                    case (int)DevSettingData.DeviceProperty.AI_HW_PG_CERT_STATE:
                        column = MakeAiPrivacyGuardInstallStateColumn();
                        break;
                    #endregion

                    #region AI LPR arrangement
                    // Number Plate Image column
                    case (int)DevSettingData.DeviceProperty.NUMBER_PLATE_IMG:
                        // Each of the sixteen AI LPR members maps to one builder. None of them
                        // passes arguments, so these columns differ only in what their helpers
                        // set.
                        column = MakeNumberPlateImgColumn();
                        break;
                    // Recognition Result column
                    case (int)DevSettingData.DeviceProperty.RECOGNITION_RESULT:
                        column = MakeRecognitionResultColumn();
                        break;
                    // Plate Type column
                    case (int)DevSettingData.DeviceProperty.PLATE_TYPE:
                        column = MakePlateTypeColumn();
                        break;
                    // Reliability column
                    case (int)DevSettingData.DeviceProperty.RELIABILITY:
                        column = MakeReliabilityColumn();
                        break;
                    // Time column
                    case (int)DevSettingData.DeviceProperty.TIME:
                        column = MakeTimeColumn();
                        break;
                    // Area column
                    case (int)DevSettingData.DeviceProperty.AREA:
                        column = MakeAreaColumn();
                        break;
                    // Division column
                    case (int)DevSettingData.DeviceProperty.DIVISION:
                        column = MakeDivisionColumn();
                        break;
                    // Plate Position Left Center column
                    case (int)DevSettingData.DeviceProperty.PLATE_POSITION_LEFT_CENTER:
                        // The left and right centre positions are separate members with separate
                        // builders.
                        column = MakePlatePositionLeftCenterColumn();
                        break;
                    // Plate Position Right Center column
                    case (int)DevSettingData.DeviceProperty.PLATE_POSITION_RIGHT_CENTER:
                        column = MakePlatePositionRightCenterColumn();
                        break;
                    // Low Brightness Pixel column
                    case (int)DevSettingData.DeviceProperty.LOW_BRIGHTNESS_PIXEL:
                        column = MakeLowBrightnessPixelColumn();
                        break;
                    // High Brightness Pixel column
                    case (int)DevSettingData.DeviceProperty.HIGH_BRIGHTNESS_PIXEL:
                        column = MakeHighBrightnessPixelColumn();
                        break;
                    // Plate Width column
                    case (int)DevSettingData.DeviceProperty.PLATE_WIDTH:
                        column = MakePlateWidthColumn();
                        break;
                    // PPM column
                    case (int)DevSettingData.DeviceProperty.PPM:
                        column = MakePPMColumn();
                        break;
                    // Brightness Difference column
                    case (int)DevSettingData.DeviceProperty.BRIGHTNESS_DIFFERENCE:
                        column = MakeBrightnessDefferenceColumn();
                        break;
                    // VehicleID column
                    case (int)DevSettingData.DeviceProperty.VEHICLEID:
                        column = MakeVehicleIDColumn();
                        break;
                    // Advice column
                    case (int)DevSettingData.DeviceProperty.ADVICE:
                        column = MakeAdviceColumn();
                        break;
                    #endregion AI LPR arrangement
                    #endregion

                    #region ReStart column
                    // The four KAZOOL_* members map one-to-one to the Kazool builders for app
                    // name, app version, nickname and group name.
                    case (int)DevSettingData.DeviceProperty.KAZOOL_APP_NAME:
                        column = MakeKazoolAppNameColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.KAZOOL_APP_VERSION:
                        column = MakeKazoolAppVerColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.KAZOOL_NICKNAME:
                        column = MakeKazoolNicknameColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.KAZOOL_GROUPNAME:
                        column = MakeKazoolGroupNameColumn();
                        break;
                    #endregion

                    #region IP,SUBNET,GATEWAY,HTTPPort After Change Columns

                    // The four *_AFTER members reach builders separate from the IP, subnet,
                    // gateway and HTTP builders in the device-list section. A list can therefore
                    // hold both the device-list ID and the *_AFTER ID, each producing its own
                    // entry.
                    case (int)DevSettingData.DeviceProperty.IPADDRESS_AFTER:
                        column = MakeIPaddrAfterChangeColumn();
                        break;

                    case (int)DevSettingData.DeviceProperty.SUBNET_AFTER:
                        column = MakeSubnetAfterChangeColumn();
                        break;

                    case (int)DevSettingData.DeviceProperty.GATEWAY_AFTER:
                        column = MakeGatewayAfterChangeColumn();
                        break;

                    case (int)DevSettingData.DeviceProperty.HTTP_PORT_AFTER:
                        column = MakeHTTPAfterChangexColumn();
                        break;
                    #endregion

                    #region License Information column
                    // Six LICENSE_* members each map to one argument-free builder.
                    case (int)DevSettingData.DeviceProperty.LICENSE_LT_BRANCH:
                        column = MakeLandTransportBranchColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.LICENSE_CAR_TYPE:
                        column = MakeCarTypeColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.LICENSE_TYPE:
                        column = MakeTypeColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.LICENSE_SEQUENCE_NUMBER:
                        column = MakeSequenceNumberColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.LICENSE_PALE_TILT:
                        column = MakePlateTiltColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.LICENSE_POSITION_AREA:
                        column = MakePositionAreaColumn();
                        break;
                    #endregion License Information column
                    #region CGI delivery information acquisition tie-in

                    // The two STATUS_DISP_* members map to MakeCamStatusDispActiveTimeColumn and
                    // MakeCamStatusDispCertExpiratDateColumn.
                    case (int)DevSettingData.DeviceProperty.STATUS_DISP_ACTIVETIME:
                        column = MakeCamStatusDispActiveTimeColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.STATUS_DISP_CERT_EXPIRAT_DATE:
                        column = MakeCamStatusDispCertExpiratDateColumn();
                        break;

                    #endregion CGI delivery information acquisition tie-in

                    #region local storage
                    // FWFILE is the only case in its region and maps to MakeFileNameColumn.
                    case (int)DevSettingData.DeviceProperty.FWFILE:
                        column = MakeFileNameColumn();
                        break;
                    #endregion

                    #region Certificate Information
                    // The nine certificate members map one-to-one to builders, from
                    // MakeCaCertificateColumn through MakeDepartmentNmColumn.
                    case (int)DevSettingData.DeviceProperty.CERT_CA_CERTIFICATE_TO:
                        column = MakeCaCertificateColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_KEY_LENGTH:
                        column = MakeCrtAndRsaLengthColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_LAST_UPDATE_DATETIME:
                        column = MakeCrtUpdateTimeColumn()
;
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_HOSTNAME:
                        column = MakeHostNmColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_COUNTRYNM:
                        column = MakeCountryNmColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_PREFECTURE_NAME:
                        column = MakePrefectureNmColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_LOCALITY:
                        column = MakeCityNmColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_ORGANIZATION:
                        column = MakeOrganizationNmColumn();
                        break;
                    case (int)DevSettingData.DeviceProperty.CERT_ORGANIZATIONUNIT:
                        column = MakeDepartmentNmColumn();
                        // After this last case, control leaves the switch. An ID that matched no
                        // case reaches the Add below still holding the placeholder created at the
                        // top of the loop, with ColumnName set to the ID's digits.
                        break;
                        #endregion Certificate Information
                }

                // Add data columns
                colDataList.Add(column);
            }
        }
        #endregion
    }
    #endregion

}
