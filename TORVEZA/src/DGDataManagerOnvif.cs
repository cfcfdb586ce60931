/*
 * Builds the ordered list of grid column definitions from the numeric item IDs held in _colIDList.
 * MakeColumnList assigns a new list to the caller's reference, so the list object passed in is
 * left as it was. For each ID it picks a builder with a switch and appends exactly one column. IDs
 * up to 321 mostly become a text column named after the DevSettingData.DeviceProperty member of
 * the same value and titled by a message ID. IDs from 403 to 520 go to dedicated builders. IDs
 * with no case end in the default branch, whose result depends on IsMultiMode, so that flag and
 * _colIDList must be set before the call.
 */
using System.Collections.Generic;
using AcWpfControl = Lorvolin.Bus.AdminConsole.AcWpfControl;
using DevSettingData =
    Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DataGridのカラムデータ操作を行います。
    /// </summary>
    public partial class DGDataManagerOnvif
    {
        /// <summary>
        /// カラムリスト作成
        /// </summary>
        /// <param name="colDataList">カラムリスト</param>
        public void MakeColumnList(ref List<AcWpfControl.DataGridCustomColumnData> colDataList)
        {
            // 指定されたカラムのリストを作成
            colDataList = new List<AcWpfControl.DataGridCustomColumnData>();

            // カラムデータ
            AcWpfControl.DataGridCustomColumnData colData = null;

            // Each entry of _colIDList adds exactly one column, in list order, so the grid's
            // column order follows _colIDList. An empty _colIDList leaves colDataList as a new
            // empty list.
            for (int colID = 0; colID < _colIDList.Count; colID++)
            {
                // リストの作成
                colData = new AcWpfControl.DataGridCustomColumnData();
                // This default name is the numeric column ID, for example "520". It survives only
                // when no case below matches outside the camera settings, or for the camera
                // settings' DevID and IsSelect columns, which only set the type. Every other
                // matching case replaces colData with a new object, so this name is discarded.
                colData.ColumnName = _colIDList[colID].ToString();

                // デバイス設定項目
                DevSettingData.DeviceProperty property = (DevSettingData.DeviceProperty)_colIDList[colID];

                // カラムタイトルの取得・作成
                switch (_colIDList[colID])
                {
                    // This uses the literal 0, not an enum member. ID 0 always gets the unique-ID
                    // column, whatever name the enum gives that value.
                    case 0: // 固有
                        // A C# switch does not compile with duplicate labels. So the enum-based
                        // labels below (CHK, DevID, IsSelect, IPADDR, STA, VENDOR and MODEL_NAME)
                        // cannot share a value with 0 or with any numeric label here. A new
                        // numeric case equal to one of those enum values will not build.
                        colData = MakeUniqIdColumn_DevData();
                        break;
                    case (int)DevSettingData.DeviceProperty.CHK: // チェックボックス
                        // CHK uses the _DevData checkbox builder, which is separate from
                        // MakeCheckBoxColumn used for 404, 405, 406, 495 and 508 further down. The
                        // builder is chosen only by the ID value.
                        colData = MakeCheckBoxColumn_DevData();
                        break;
                    // カメラ設定画面の機器ID・選択の列（列名は項目番号のまま）
                    case (int)DevSettingData.DeviceProperty.DevID:
                        // Unlike case 0, this calls no builder. It keeps the object made before
                        // the switch and changes only its Type, so every other property keeps the
                        // value a fresh DataGridCustomColumnData has.
                        colData.Type = AcWpfControl.DataGridCustomColumnData.ColumnType.UniqID;
                        break;
                    case (int)DevSettingData.DeviceProperty.IsSelect:
                        // Both the cell type and the header type become CheckBox. As with DevID,
                        // no builder runs, so the title and all other settings stay at the fresh
                        // object's values.
                        colData.Type = AcWpfControl.DataGridCustomColumnData.ColumnType.CheckBox;
                        colData.HeaderType = AcWpfControl.DataGridCustomColumnData.HeaderColumnType.CheckBox;
                        break;
                    case (int)DevSettingData.DeviceProperty.IPADDR: // IPアドレス
                        // IPADDR and STA use dedicated _DevData builders and pass no enum name.
                        // Their column names therefore come from those builders, not from
                        // property.ToString().
                        colData = MakeIPaddrColumn_DevData();
                        break;
                    case (int)DevSettingData.DeviceProperty.STA: // デバイス状態(マスター)
                        // STA builds through MakeDeviceStateColumn_DevData, while ID 436 further
                        // down uses MakeDeviceStateColumn. These are two separate builders, and
                        // only the ID decides which one runs.
                        colData = MakeDeviceStateColumn_DevData();
                        break;
                    case (int)DevSettingData.DeviceProperty.VENDOR:
                        // VENDOR and MODEL_NAME are the only settings built with false. Every
                        // numbered setting below passes true.
                        colData = MakeColumn_DevData(property.ToString(), 11140025, false);
                        break;
                    case (int)DevSettingData.DeviceProperty.MODEL_NAME:
                        // MODEL_NAME takes 11130008 and VENDOR takes 11140025. No numbered case
                        // below uses either of those two title ranges.
                        colData = MakeColumn_DevData(property.ToString(), 11130008, false);
                        break;
                    // From here on, each setting ID maps to the message ID that supplies its
                    // column title. The column name comes from the enum name of the same ID. The
                    // order of the cases does not matter, so new IDs can go next to their title
                    // group rather than in numeric order.
                    case 19:
                        // property is the ID cast to the enum, and ToString gives its member name.
                        // Casting an int to an enum does not check the value, so an ID with no
                        // defined member would be named with its digits. That is the same text as
                        // the default ColumnName, for example "19".
                        colData = MakeColumn_DevData(property.ToString(), 11210001, true);
                        break;
                    case 24:
                        // 19, 24 and 25 take the consecutive titles 11210001 to 11210003 even
                        // though 20 to 23 lie between them. 20 to 23 have no case and reach the
                        // default branch.
                        colData = MakeColumn_DevData(property.ToString(), 11210002, true);
                        break;
                    case 25:
                        colData = MakeColumn_DevData(property.ToString(), 11210003, true);
                        break;
                    // 311 belongs to the 1121xxxx title group even though it sits far from 19 to
                    // 34 in number. Its title is 11210004.
                    case 311:
                        colData = MakeColumn_DevData(property.ToString(), 11210004, true);
                        break;
                    case 30:
                        // 30 to 32 continue the 1121 group at 11210005 to 11210007, after 311 took
                        // 11210004. 26 to 29 have no case.
                        colData = MakeColumn_DevData(property.ToString(), 11210005, true);
                        break;
                    case 31:
                        colData = MakeColumn_DevData(property.ToString(), 11210006, true);
                        break;
                    case 32:
                        // Each case passes its title ID as a literal. Changing one case's message
                        // ID affects only that column and does not shift the titles of its
                        // neighbours.
                        colData = MakeColumn_DevData(property.ToString(), 11210007, true);
                        break;
                    // 33 takes title 11210017, out of step with its neighbours. The message ID is
                    // a fixed lookup key, not a value computed from the setting ID.
                    case 33:
                        colData = MakeColumn_DevData(property.ToString(), 11210017, true);
                        break;
                    case 34:
                        // 34 takes 11210008, the title right after 32's 11210007, because 33 was
                        // given 11210017.
                        colData = MakeColumn_DevData(property.ToString(), 11210008, true);
                        break;
                    case 310:
                        // 310 resumes the group at 11210009, and 312 jumps to 11210012. No case
                        // here uses 11210010, 11210011 or 11210013.
                        colData = MakeColumn_DevData(property.ToString(), 11210009, true);
                        break;
                    case 312:
                        colData = MakeColumn_DevData(property.ToString(), 11210012, true);
                        break;
                    case 313:
                        // 313 to 315 take 11210014 to 11210016. Each step of one in the ID adds
                        // one to the title, and 315 closes the 1121 group.
                        colData = MakeColumn_DevData(property.ToString(), 11210014, true);
                        break;
                    case 314:
                        colData = MakeColumn_DevData(property.ToString(), 11210015, true);
                        break;
                    case 315:
                        colData = MakeColumn_DevData(property.ToString(), 11210016, true);
                        break;
                    case 35:
                        // 35 takes its title from the 1310xxxx range. The only other case in that
                        // range is 184, which uses 13100015.
                        colData = MakeColumn_DevData(property.ToString(), 13100007, true);
                        break;
                    case 36:
                        // 36 and 48 make up the 1129 group with 11290001 and 11290002, although 37
                        // to 47 lie between them in number.
                        colData = MakeColumn_DevData(property.ToString(), 11290001, true);
                        break;
                    case 48:
                        colData = MakeColumn_DevData(property.ToString(), 11290002, true);
                        break;
                    case 37:
                        // 37 is the only ID in the 1130 group. 38 has no case.
                        colData = MakeColumn_DevData(property.ToString(), 11300001, true);
                        break;
                    case 39:
                        // The 1132 group runs as two interleaved threes. 39, 42 and 45 take
                        // 11320001, 11320004 and 11320007, and 40, 43 and 46 take 11320002,
                        // 11320005 and 11320008. 41, 44 and 47 have no case, so 11320003, 11320006
                        // and 11320009 go unused here.
                        colData = MakeColumn_DevData(property.ToString(), 11320001, true);
                        break;
                    case 42:
                        colData = MakeColumn_DevData(property.ToString(), 11320004, true);
                        break;
                    case 45:
                        colData = MakeColumn_DevData(property.ToString(), 11320007, true);
                        break;
                    case 40:
                        colData = MakeColumn_DevData(property.ToString(), 11320002, true);
                        break;
                    case 43:
                        colData = MakeColumn_DevData(property.ToString(), 11320005, true);
                        break;
                    case 46:
                        colData = MakeColumn_DevData(property.ToString(), 11320008, true);
                        break;
                    case 61:
                        // Every 1133x block keeps the same offsets from its first ID. Starting at
                        // 61, first+0 to first+5 (61 to 66) take 001 to 006, and first+8 to
                        // first+11 (69 to 72) take 007 to 010. first+13 (74) takes 011, first+12
                        // (73) takes 017, and first+14 to first+18 (75 to 79) take 012 to 016.
                        colData = MakeColumn_DevData(property.ToString(), 11330001, true);
                        break;
                    case 62:
                        colData = MakeColumn_DevData(property.ToString(), 11330002, true);
                        break;
                    case 63:
                        colData = MakeColumn_DevData(property.ToString(), 11330003, true);
                        break;
                    case 64:
                        colData = MakeColumn_DevData(property.ToString(), 11330004, true);
                        break;
                    case 65:
                        // 66 is first+5 and takes 11330006, which ends the first run of six titles
                        // in this block.
                        colData = MakeColumn_DevData(property.ToString(), 11330005, true);
                        break;
                    case 66:
                        colData = MakeColumn_DevData(property.ToString(), 11330006, true);
                        break;
                    case 69:
                        // 69 is 61 + 8 and takes 11330007. first+6 and first+7, here 67 and 68,
                        // have no case and reach the default branch. The same holds for 99 and
                        // 100, 118 and 119, and 137 and 138 in the later blocks.
                        colData = MakeColumn_DevData(property.ToString(), 11330007, true);
                        break;
                    case 70:
                        colData = MakeColumn_DevData(property.ToString(), 11330008, true);
                        break;
                    case 71:
                        colData = MakeColumn_DevData(property.ToString(), 11330009, true);
                        break;
                    case 72:
                        colData = MakeColumn_DevData(property.ToString(), 11330010, true);
                        break;
                    case 74:
                        colData = MakeColumn_DevData(property.ToString(), 11330011, true);
                        break;
                    // 73 and 74 appear in swapped order against their titles: 74 takes 11330011
                    // and 73 takes 11330017. The same pattern repeats for 105/106, 124/125 and
                    // 143/144.
                    case 73:
                        // 73 is 61 + 12, the offset that takes the 017 title in every 1133x block.
                        colData = MakeColumn_DevData(property.ToString(), 11330017, true);
                        break;
                    case 75:
                        colData = MakeColumn_DevData(property.ToString(), 11330012, true);
                        break;
                    case 76:
                        colData = MakeColumn_DevData(property.ToString(), 11330013, true);
                        break;
                    case 77:
                        colData = MakeColumn_DevData(property.ToString(), 11330014, true);
                        break;
                    case 78:
                        colData = MakeColumn_DevData(property.ToString(), 11330015, true);
                        break;
                    case 79:
                        // 79 is 61 + 18 and closes the 11330xxx block at 11330016. 80 to 92 have
                        // no case and fall to the default branch.
                        colData = MakeColumn_DevData(property.ToString(), 11330016, true);
                        break;
                    // The 11331xxx, 11332xxx and 11333xxx blocks repeat the layout of the 11330xxx
                    // block, each with its own setting IDs. A change to one block's mapping is not
                    // carried over to the others.
                    case 93:
                        // The 11331xxx block starts at 93, which is 32 IDs after 61. The 11332xxx
                        // and 11333xxx blocks start at 112 and 131, each 19 IDs after the block
                        // before it.
                        colData = MakeColumn_DevData(property.ToString(), 11331001, true);
                        break;
                    case 94:
                        colData = MakeColumn_DevData(property.ToString(), 11331002, true);
                        break;
                    case 95:
                        colData = MakeColumn_DevData(property.ToString(), 11331003, true);
                        break;
                    case 96:
                        colData = MakeColumn_DevData(property.ToString(), 11331004, true);
                        break;
                    case 97:
                        colData = MakeColumn_DevData(property.ToString(), 11331005, true);
                        break;
                    case 98:
                        colData = MakeColumn_DevData(property.ToString(), 11331006, true);
                        break;
                    case 101:
                        // 101 is 93 + 8 and takes 11331007, the same position that 69 holds in the
                        // first block.
                        colData = MakeColumn_DevData(property.ToString(), 11331007, true);
                        break;
                    case 102:
                        colData = MakeColumn_DevData(property.ToString(), 11331008, true);
                        break;
                    case 103:
                        colData = MakeColumn_DevData(property.ToString(), 11331009, true);
                        break;
                    case 104:
                        colData = MakeColumn_DevData(property.ToString(), 11331010, true);
                        break;
                    case 106:
                        // 106 is 93 + 13 and takes 11331011, matching 74 = 61 + 13.
                        colData = MakeColumn_DevData(property.ToString(), 11331011, true);
                        break;
                    case 105:
                        // 105 is 93 + 12 and takes 11331017, just as 73 takes 11330017.
                        colData = MakeColumn_DevData(property.ToString(), 11331017, true);
                        break;
                    case 107:
                        colData = MakeColumn_DevData(property.ToString(), 11331012, true);
                        break;
                    case 108:
                        colData = MakeColumn_DevData(property.ToString(), 11331013, true);
                        break;
                    case 109:
                        colData = MakeColumn_DevData(property.ToString(), 11331014, true);
                        break;
                    case 110:
                        colData = MakeColumn_DevData(property.ToString(), 11331015, true);
                        break;
                    case 111:
                        colData = MakeColumn_DevData(property.ToString(), 11331016, true);
                        break;
                    case 112:
                        // 112 follows 111 directly, so no ID falls between the end of the 11331xxx
                        // block and the start of the 11332xxx block.
                        colData = MakeColumn_DevData(property.ToString(), 11332001, true);
                        break;
                    case 113:
                        colData = MakeColumn_DevData(property.ToString(), 11332002, true);
                        break;
                    case 114:
                        colData = MakeColumn_DevData(property.ToString(), 11332003, true);
                        break;
                    case 115:
                        colData = MakeColumn_DevData(property.ToString(), 11332004, true);
                        break;
                    case 116:
                        colData = MakeColumn_DevData(property.ToString(), 11332005, true);
                        break;
                    case 117:
                        colData = MakeColumn_DevData(property.ToString(), 11332006, true);
                        break;
                    case 120:
                        // 120 is 112 + 8 and takes 11332007. 118 and 119 are this block's first+6
                        // and first+7 and have no case.
                        colData = MakeColumn_DevData(property.ToString(), 11332007, true);
                        break;
                    case 121:
                        colData = MakeColumn_DevData(property.ToString(), 11332008, true);
                        break;
                    case 122:
                        colData = MakeColumn_DevData(property.ToString(), 11332009, true);
                        break;
                    case 123:
                        colData = MakeColumn_DevData(property.ToString(), 11332010, true);
                        break;
                    case 125:
                        colData = MakeColumn_DevData(property.ToString(), 11332011, true);
                        break;
                    case 124:
                        // 124 is 112 + 12 and takes 11332017, while 125 = 112 + 13 takes 11332011.
                        // This is the same swap as 73 and 74.
                        colData = MakeColumn_DevData(property.ToString(), 11332017, true);
                        break;
                    case 126:
                        colData = MakeColumn_DevData(property.ToString(), 11332012, true);
                        break;
                    case 127:
                        colData = MakeColumn_DevData(property.ToString(), 11332013, true);
                        break;
                    case 128:
                        colData = MakeColumn_DevData(property.ToString(), 11332014, true);
                        break;
                    case 129:
                        colData = MakeColumn_DevData(property.ToString(), 11332015, true);
                        break;
                    case 130:
                        colData = MakeColumn_DevData(property.ToString(), 11332016, true);
                        break;
                    case 131:
                        // 131 follows 130 directly and opens the 11333xxx block. By the shared
                        // offsets, 131 + 8 = 139 takes 11333007.
                        colData = MakeColumn_DevData(property.ToString(), 11333001, true);
                        break;
                    case 132:
                        colData = MakeColumn_DevData(property.ToString(), 11333002, true);
                        break;
                    case 133:
                        colData = MakeColumn_DevData(property.ToString(), 11333003, true);
                        break;
                    case 134:
                        colData = MakeColumn_DevData(property.ToString(), 11333004, true);
                        break;
                    case 135:
                        colData = MakeColumn_DevData(property.ToString(), 11333005, true);
                        break;
                    case 136:
                        colData = MakeColumn_DevData(property.ToString(), 11333006, true);
                        break;
                    case 139:
                        colData = MakeColumn_DevData(property.ToString(), 11333007, true);
                        break;
                    case 140:
                        colData = MakeColumn_DevData(property.ToString(), 11333008, true);
                        break;
                    case 141:
                        colData = MakeColumn_DevData(property.ToString(), 11333009, true);
                        break;
                    case 142:
                        colData = MakeColumn_DevData(property.ToString(), 11333010, true);
                        break;
                    case 144:
                        colData = MakeColumn_DevData(property.ToString(), 11333011, true);
                        break;
                    case 143:
                        // 143 is 131 + 12 and therefore takes 11333017. 144 = 131 + 13 took
                        // 11333011 just above.
                        colData = MakeColumn_DevData(property.ToString(), 11333017, true);
                        break;
                    case 145:
                        colData = MakeColumn_DevData(property.ToString(), 11333012, true);
                        break;
                    case 146:
                        colData = MakeColumn_DevData(property.ToString(), 11333013, true);
                        break;
                    case 147:
                        colData = MakeColumn_DevData(property.ToString(), 11333014, true);
                        break;
                    case 148:
                        colData = MakeColumn_DevData(property.ToString(), 11333015, true);
                        break;
                    case 149:
                        // 149 is 131 + 18, the last offset, and closes the last 1133x block at
                        // 11333016.
                        colData = MakeColumn_DevData(property.ToString(), 11333016, true);
                        break;
                    case 150:
                        // 150 opens the 1123 group at 11230001. 151 has no case, so 152 to 156
                        // take 11230002 to 11230006.
                        colData = MakeColumn_DevData(property.ToString(), 11230001, true);
                        break;
                    case 152:
                        colData = MakeColumn_DevData(property.ToString(), 11230002, true);
                        break;
                    case 153:
                        colData = MakeColumn_DevData(property.ToString(), 11230003, true);
                        break;
                    case 154:
                        colData = MakeColumn_DevData(property.ToString(), 11230004, true);
                        break;
                    case 155:
                        colData = MakeColumn_DevData(property.ToString(), 11230005, true);
                        break;
                    case 156:
                        colData = MakeColumn_DevData(property.ToString(), 11230006, true);
                        break;
                    // 168 to 171 take titles 11230007 to 11230010, while 157 onward continue from
                    // 11230011. The title number does not follow the setting ID order.
                    case 168:
                        // 168 to 171 come after 167 in number, but their titles fill the gap
                        // between 156's 11230006 and 157's 11230011.
                        colData = MakeColumn_DevData(property.ToString(), 11230007, true);
                        break;
                    case 169:
                        colData = MakeColumn_DevData(property.ToString(), 11230008, true);
                        break;
                    case 170:
                        colData = MakeColumn_DevData(property.ToString(), 11230009, true);
                        break;
                    case 171:
                        colData = MakeColumn_DevData(property.ToString(), 11230010, true);
                        break;
                    case 157:
                        // Read by title order, the 1123 group runs 150, 152 to 156, 168 to 171,
                        // and then 157 onward.
                        colData = MakeColumn_DevData(property.ToString(), 11230011, true);
                        break;
                    // 158 and 159 both use title 11230012, so both columns show the same header
                    // text. Their column names still differ.
                    case 158:
                        colData = MakeColumn_DevData(property.ToString(), 11230012, true);
                        break;
                    case 159:
                        // Because 159 repeats 158's title, each ID from 160 on takes a title one
                        // higher than the step would suggest. 160 takes 11230013, and 167 takes
                        // 11230020.
                        colData = MakeColumn_DevData(property.ToString(), 11230012, true);
                        break;
                    case 160:
                        colData = MakeColumn_DevData(property.ToString(), 11230013, true);
                        break;
                    case 161:
                        colData = MakeColumn_DevData(property.ToString(), 11230014, true);
                        break;
                    case 162:
                        colData = MakeColumn_DevData(property.ToString(), 11230015, true);
                        break;
                    case 163:
                        colData = MakeColumn_DevData(property.ToString(), 11230016, true);
                        break;
                    case 164:
                        colData = MakeColumn_DevData(property.ToString(), 11230017, true);
                        break;
                    case 165:
                        colData = MakeColumn_DevData(property.ToString(), 11230018, true);
                        break;
                    case 166:
                        colData = MakeColumn_DevData(property.ToString(), 11230019, true);
                        break;
                    case 167:
                        // 167 closes the 1123 group at 11230020.
                        colData = MakeColumn_DevData(property.ToString(), 11230020, true);
                        break;
                    // 172 and 173 take their titles from the 2000xxxx range instead of the
                    // 1134xxxx range used by 174 to 182.
                    case 172:
                        // 172 takes 20000011 and 173 takes 20000012. No other case here uses the
                        // 2000 range.
                        colData = MakeColumn_DevData(property.ToString(), 20000011, true);
                        break;
                    case 173:
                        colData = MakeColumn_DevData(property.ToString(), 20000012, true);
                        break;
                    case 174:
                        // 174 to 176 take 11340004 to 11340006. No case here uses 11340001 to
                        // 11340003.
                        colData = MakeColumn_DevData(property.ToString(), 11340004, true);
                        break;
                    case 175:
                        colData = MakeColumn_DevData(property.ToString(), 11340005, true);
                        break;
                    case 176:
                        colData = MakeColumn_DevData(property.ToString(), 11340006, true);
                        break;
                    case 177:
                        // 177 jumps to 11340008, which leaves 11340007 unused here. 178 to 182
                        // then step one by one up to 11340013.
                        colData = MakeColumn_DevData(property.ToString(), 11340008, true);
                        break;
                    case 178:
                        colData = MakeColumn_DevData(property.ToString(), 11340009, true);
                        break;
                    case 179:
                        colData = MakeColumn_DevData(property.ToString(), 11340010, true);
                        break;
                    case 180:
                        colData = MakeColumn_DevData(property.ToString(), 11340011, true);
                        break;
                    case 181:
                        colData = MakeColumn_DevData(property.ToString(), 11340012, true);
                        break;
                    case 182:
                        colData = MakeColumn_DevData(property.ToString(), 11340013, true);
                        break;
                    case 183:
                        // 183 is the only ID in the 1124 group. 184 takes 13100015 from the same
                        // 1310 range that 35 uses.
                        colData = MakeColumn_DevData(property.ToString(), 11240001, true);
                        break;
                    case 184:
                        colData = MakeColumn_DevData(property.ToString(), 13100015, true);
                        break;
                    case 185:
                        // 185 to 188 take 11250001 to 11250004 one by one before the stride of 3
                        // begins.
                        colData = MakeColumn_DevData(property.ToString(), 11250001, true);
                        break;
                    case 186:
                        colData = MakeColumn_DevData(property.ToString(), 11250002, true);
                        break;
                    case 187:
                        colData = MakeColumn_DevData(property.ToString(), 11250003, true);
                        break;
                    case 188:
                        colData = MakeColumn_DevData(property.ToString(), 11250004, true);
                        break;
                    // 188 to 210 step by 3 for titles 11250005 to 11250011, and 189 to 210 step by
                    // 3 again for 11250012 to 11250019. IDs between those steps get no case and
                    // keep the default column.
                    case 191:
                        // 191 is 188 + 3 and takes 11250005. Each further step of 3 adds one to
                        // the title, so 209 = 188 + 7 × 3 takes 11250011.
                        colData = MakeColumn_DevData(property.ToString(), 11250005, true);
                        break;
                    case 194:
                        colData = MakeColumn_DevData(property.ToString(), 11250006, true);
                        break;
                    case 197:
                        colData = MakeColumn_DevData(property.ToString(), 11250007, true);
                        break;
                    case 200:
                        colData = MakeColumn_DevData(property.ToString(), 11250008, true);
                        break;
                    case 203:
                        colData = MakeColumn_DevData(property.ToString(), 11250009, true);
                        break;
                    case 206:
                        colData = MakeColumn_DevData(property.ToString(), 11250010, true);
                        break;
                    case 209:
                        colData = MakeColumn_DevData(property.ToString(), 11250011, true);
                        break;
                    case 189:
                        // 189 takes 11250012, and 210 = 189 + 7 × 3 takes 11250019. 190, 193, 196,
                        // 199, 202, 205, 208 and 211 have no case.
                        colData = MakeColumn_DevData(property.ToString(), 11250012, true);
                        break;
                    case 192:
                        colData = MakeColumn_DevData(property.ToString(), 11250013, true);
                        break;
                    case 195:
                        colData = MakeColumn_DevData(property.ToString(), 11250014, true);
                        break;
                    case 198:
                        colData = MakeColumn_DevData(property.ToString(), 11250015, true);
                        break;
                    case 201:
                        colData = MakeColumn_DevData(property.ToString(), 11250016, true);
                        break;
                    case 204:
                        colData = MakeColumn_DevData(property.ToString(), 11250017, true);
                        break;
                    case 207:
                        colData = MakeColumn_DevData(property.ToString(), 11250018, true);
                        break;
                    case 210:
                        colData = MakeColumn_DevData(property.ToString(), 11250019, true);
                        break;
                    case 212:
                        // 212 opens the 1126 group at 11260001 and 213 takes 11260002. The three
                        // interleaved runs then start at 214.
                        colData = MakeColumn_DevData(property.ToString(), 11260001, true);
                        break;
                    case 213:
                        colData = MakeColumn_DevData(property.ToString(), 11260002, true);
                        break;
                    case 214:
                        colData = MakeColumn_DevData(property.ToString(), 11260003, true);
                        break;
                    // 214 to 265 step by 3 for titles 11260003 to 11260020. 215 to 266 map to
                    // 11260021 to 11260038, and 216 to 267 map to 11260039 to 11260056. Each step
                    // of 3 is one group of three settings spread over three title ranges.
                    case 217:
                        // In general 214 + 3k takes 11260003 + k, for k from 0 to 17. For example,
                        // 217 is k = 1 and takes 11260004.
                        colData = MakeColumn_DevData(property.ToString(), 11260004, true);
                        break;
                    case 220:
                        colData = MakeColumn_DevData(property.ToString(), 11260005, true);
                        break;
                    case 223:
                        colData = MakeColumn_DevData(property.ToString(), 11260006, true);
                        break;
                    case 226:
                        colData = MakeColumn_DevData(property.ToString(), 11260007, true);
                        break;
                    case 229:
                        colData = MakeColumn_DevData(property.ToString(), 11260008, true);
                        break;
                    case 232:
                        colData = MakeColumn_DevData(property.ToString(), 11260009, true);
                        break;
                    case 235:
                        colData = MakeColumn_DevData(property.ToString(), 11260010, true);
                        break;
                    case 238:
                        colData = MakeColumn_DevData(property.ToString(), 11260011, true);
                        break;
                    case 241:
                        colData = MakeColumn_DevData(property.ToString(), 11260012, true);
                        break;
                    case 244:
                        colData = MakeColumn_DevData(property.ToString(), 11260013, true);
                        break;
                    case 247:
                        colData = MakeColumn_DevData(property.ToString(), 11260014, true);
                        break;
                    case 250:
                        colData = MakeColumn_DevData(property.ToString(), 11260015, true);
                        break;
                    case 253:
                        colData = MakeColumn_DevData(property.ToString(), 11260016, true);
                        break;
                    case 256:
                        colData = MakeColumn_DevData(property.ToString(), 11260017, true);
                        break;
                    case 259:
                        colData = MakeColumn_DevData(property.ToString(), 11260018, true);
                        break;
                    case 262:
                        colData = MakeColumn_DevData(property.ToString(), 11260019, true);
                        break;
                    case 265:
                        // 265 is 214 + 17 × 3, the last of the first run, and takes 11260003 + 17
                        // = 11260020.
                        colData = MakeColumn_DevData(property.ToString(), 11260020, true);
                        break;
                    case 215:
                        // The second run follows 215 + 3k → 11260021 + k, so 266 = 215 + 51 takes
                        // 11260038.
                        colData = MakeColumn_DevData(property.ToString(), 11260021, true);
                        break;
                    case 218:
                        colData = MakeColumn_DevData(property.ToString(), 11260022, true);
                        break;
                    case 221:
                        colData = MakeColumn_DevData(property.ToString(), 11260023, true);
                        break;
                    case 224:
                        colData = MakeColumn_DevData(property.ToString(), 11260024, true);
                        break;
                    case 227:
                        colData = MakeColumn_DevData(property.ToString(), 11260025, true);
                        break;
                    case 230:
                        colData = MakeColumn_DevData(property.ToString(), 11260026, true);
                        break;
                    case 233:
                        colData = MakeColumn_DevData(property.ToString(), 11260027, true);
                        break;
                    case 236:
                        colData = MakeColumn_DevData(property.ToString(), 11260028, true);
                        break;
                    case 239:
                        colData = MakeColumn_DevData(property.ToString(), 11260029, true);
                        break;
                    case 242:
                        colData = MakeColumn_DevData(property.ToString(), 11260030, true);
                        break;
                    case 245:
                        colData = MakeColumn_DevData(property.ToString(), 11260031, true);
                        break;
                    case 248:
                        colData = MakeColumn_DevData(property.ToString(), 11260032, true);
                        break;
                    case 251:
                        colData = MakeColumn_DevData(property.ToString(), 11260033, true);
                        break;
                    case 254:
                        colData = MakeColumn_DevData(property.ToString(), 11260034, true);
                        break;
                    case 257:
                        colData = MakeColumn_DevData(property.ToString(), 11260035, true);
                        break;
                    case 260:
                        colData = MakeColumn_DevData(property.ToString(), 11260036, true);
                        break;
                    case 263:
                        colData = MakeColumn_DevData(property.ToString(), 11260037, true);
                        break;
                    case 266:
                        colData = MakeColumn_DevData(property.ToString(), 11260038, true);
                        break;
                    case 216:
                        // The third run follows 216 + 3k → 11260039 + k, so 267 = 216 + 51 takes
                        // 11260056. Together the three runs cover every ID from 214 to 267 exactly
                        // once.
                        colData = MakeColumn_DevData(property.ToString(), 11260039, true);
                        break;
                    case 219:
                        colData = MakeColumn_DevData(property.ToString(), 11260040, true);
                        break;
                    case 222:
                        colData = MakeColumn_DevData(property.ToString(), 11260041, true);
                        break;
                    case 225:
                        colData = MakeColumn_DevData(property.ToString(), 11260042, true);
                        break;
                    case 228:
                        colData = MakeColumn_DevData(property.ToString(), 11260043, true);
                        break;
                    case 231:
                        colData = MakeColumn_DevData(property.ToString(), 11260044, true);
                        break;
                    case 234:
                        colData = MakeColumn_DevData(property.ToString(), 11260045, true);
                        break;
                    case 237:
                        colData = MakeColumn_DevData(property.ToString(), 11260046, true);
                        break;
                    case 240:
                        colData = MakeColumn_DevData(property.ToString(), 11260047, true);
                        break;
                    case 243:
                        colData = MakeColumn_DevData(property.ToString(), 11260048, true);
                        break;
                    case 246:
                        colData = MakeColumn_DevData(property.ToString(), 11260049, true);
                        break;
                    case 249:
                        colData = MakeColumn_DevData(property.ToString(), 11260050, true);
                        break;
                    case 252:
                        colData = MakeColumn_DevData(property.ToString(), 11260051, true);
                        break;
                    case 255:
                        colData = MakeColumn_DevData(property.ToString(), 11260052, true);
                        break;
                    case 258:
                        colData = MakeColumn_DevData(property.ToString(), 11260053, true);
                        break;
                    case 261:
                        colData = MakeColumn_DevData(property.ToString(), 11260054, true);
                        break;
                    case 264:
                        colData = MakeColumn_DevData(property.ToString(), 11260055, true);
                        break;
                    case 267:
                        colData = MakeColumn_DevData(property.ToString(), 11260056, true);
                        break;
                    case 268:
                        // 268 and 269 open the 1127 group at 11270001 and 11270002.
                        colData = MakeColumn_DevData(property.ToString(), 11270001, true);
                        break;
                    case 269:
                        colData = MakeColumn_DevData(property.ToString(), 11270002, true);
                        break;
                    // 270 takes 11270004, so 11270003 is not used by any setting shown here.
                    case 270:
                        colData = MakeColumn_DevData(property.ToString(), 11270004, true);
                        break;
                    case 271:
                        // 271 to 273 continue one by one from 270, up to 11270007. 274 to 309 have
                        // no case.
                        colData = MakeColumn_DevData(property.ToString(), 11270005, true);
                        break;
                    case 272:
                        colData = MakeColumn_DevData(property.ToString(), 11270006, true);
                        break;
                    case 273:
                        colData = MakeColumn_DevData(property.ToString(), 11270007, true);
                        break;
                    case 316:
                        // 316 to 321 take 11280001 to 11280006 in step. 310 to 315, just before
                        // them in number, belong to the 1121 group, so this stretch of IDs splits
                        // across two title groups.
                        colData = MakeColumn_DevData(property.ToString(), 11280001, true);
                        break;
                    case 317:
                        colData = MakeColumn_DevData(property.ToString(), 11280002, true);
                        break;
                    case 318:
                        colData = MakeColumn_DevData(property.ToString(), 11280003, true);
                        break;
                    case 319:
                        colData = MakeColumn_DevData(property.ToString(), 11280004, true);
                        break;
                    case 320:
                        colData = MakeColumn_DevData(property.ToString(), 11280005, true);
                        break;
                    case 321:
                        // 321 is the last message-ID column. 322 to 402 have no case and go to the
                        // default branch.
                        colData = MakeColumn_DevData(property.ToString(), 11280006, true);
                        break;
                    // From 403 on, each ID has its own builder with a fixed layout instead of a
                    // message-ID title.
                    case 403:
                        // MakeUniqIdColumn takes no arguments, so this column's name comes from
                        // the builder and not from the enum. property is computed for every ID,
                        // but only the enum-named cases and the IsMultiMode default read it.
                        colData = MakeUniqIdColumn();
                        break;
                    // Several IDs share the same checkbox layout. Each still gets its own new
                    // column object from the call.
                    case 404:
                    case 405:
                    case 406:
                    case 495:
                    case 508:
                        // These checkbox IDs are not contiguous. 404 to 406 sit among the fixed
                        // columns, while 495 and 508 lie in the later ranges.
                        colData = MakeCheckBoxColumn();
                        break;
                    case 407:
                        // Several IDs come in pairs with a plain builder and an Ex builder:
                        // 408/407, 414/413, 416/415, 418/419, 422/420, 423/421, 424/425, 431/432
                        // and 433/434. Which form a grid gets depends only on which ID is in
                        // _colIDList.
                        colData = MakeIPaddrExColumn();
                        break;
                    case 408:
                        colData = MakeIPaddrColumn();
                        break;
                    case 409:
                        colData = MakeMachineStateColumn();
                        break;
                    case 410:
                        colData = MakeModelNameColumn();
                        break;
                    case 519:
                        // 519 and 520 are placed among the 410s but are the highest IDs handled.
                        // Any ID above 520 reaches the default branch.
                        colData = MakeModelNameMultiColumn();
                        break;
                    case 520:
                        colData = MakeInstallFlgColumn();
                        break;
                    case 412:
                        // 411 has no case, so it reaches the default branch between 410 and 412.
                        colData = MakeMacAddrColumn();
                        break;
                    case 414:
                        colData = MakeSubnetColumn();
                        break;
                    case 413:
                        // 413 and 415 appear after 414 and 416 in the switch. Case order has no
                        // effect on which builder runs.
                        colData = MakeSubnetExColumn();
                        break;
                    case 416:
                        colData = MakeGatewayColumn();
                        break;
                    case 415:
                        colData = MakeGatewayExColumn();
                        break;
                    case 417:
                        colData = MakeIpAddressPcPortColumn();
                        break;
                    case 418:
                        colData = MakeSubnetPcPortColumn();
                        break;
                    case 419:
                        colData = MakeSubnetPcPortExColumn();
                        break;
                    case 422:
                        colData = MakeHTTPColumn();
                        break;
                    case 423:
                        // 420 to 423 are placed in the order 422, 423, 420, 421. The Ex builders
                        // belong to 420 and 421.
                        colData = MakeHTTPCHColumn();
                        break;
                    case 420:
                        colData = MakeHTTPExColumn();
                        break;
                    case 421:
                        colData = MakeHTTPExCHColumn();
                        break;
                    case 424:
                        colData = MakeUserNameColumn();
                        break;
                    case 425:
                        colData = MakeUserNameExColumn();
                        break;
                    case 426:
                        colData = MakePasswordColumn();
                        break;
                    case 427:
                        // The Hidden variants are separate IDs with their own builders: 427 for
                        // 426, 448 for 447, 464 for 412, 465 for 428, 466 for 429 and 467 for 422.
                        // 474 to 476 have Hidden builders with no plain counterpart in this
                        // switch.
                        colData = MakePasswordHiddenColumn();
                        break;
                    case 428:
                        colData = MakeSerialNoColumn();
                        break;
                    // 429 and 456 build the same version column.
                    case 429:
                    case 456:
                        // 429 and 456 share this one call. 430 and 466 use the separate Before and
                        // Hidden builders.
                        colData = MakeVersionColumn();
                        break;
                    case 430:
                        colData = MakeVersionBeforeColumn();
                        break;
                    case 431:
                        colData = MakeDnsColumn();
                        break;
                    case 432:
                        colData = MakeDnsExColumn();
                        break;
                    case 433:
                        colData = MakeConnectModeColumn();
                        break;
                    case 434:
                        colData = MakeConnectModeExColumn();
                        break;
                    case 435:
                        colData = MakeStateColumn();
                        break;
                    case 436:
                        colData = MakeDeviceStateColumn();
                        break;
                    case 437:
                        // 437 and 440 use the NoColName builders alongside 436 and 438. The switch
                        // treats them as unrelated IDs.
                        colData = MakeDeviceStateNoColNameColumn();
                        break;
                    case 445:
                        // 445 is placed between 437 and 438 but is matched only by its value.
                        colData = MakeFWStateColumn();
                        break;
                    case 438:
                        colData = MakeMessageColumn();
                        break;
                    case 439:
                        colData = MakeMessageRedColumn();
                        break;
                    case 440:
                        colData = MakeMessageNoColNameColumn();
                        break;
                    case 441:
                        colData = MakeModelNoColumn();
                        break;
                    case 442:
                        colData = MakeDevTypeColumn();
                        break;
                    case 443:
                        colData = MakeIntegrateModelColumn();
                        break;
                    case 444:
                        colData = MakeHttpStateColumn();
                        break;
                    case 446:
                        // 446 to 454 each map one to one to their own builder. The exception is
                        // 448, which is placed further down with the other Hidden columns.
                        colData = MakeProcessColumn();
                        break;
                    case 447:
                        colData = MakeCamTitleColumn();
                        break;
                    case 449:
                        colData = MakeQuantityColumn();
                        break;
                    case 450:
                        colData = MakeCurrentVersionColumn();
                        break;
                    case 451:
                        colData = MakeLatestEditionColumn();
                        break;
                    case 452:
                        colData = MakeStartTimeColumn();
                        break;
                    case 453:
                        colData = MakeFinishTimeColumn();
                        break;
                    case 454:
                        colData = MakeProgressBarColumn();
                        break;
                    // 455 uses the same builder as 450, so both IDs give a current-version column.
                    case 455:
                        colData = MakeCurrentVersionColumn();
                        break;
                    case 457:
                        colData = MakeExtAppNameColumn();
                        break;
                    case 464:
                        colData = MakeMacAddrHiddenColumn();
                        break;
                    case 448:
                        // 448 sits here among 464 to 467 rather than next to 447.
                        colData = MakeCamTitleHiddenColumn();
                        break;
                    case 465:
                        colData = MakeSerialNoHiddenColumn();
                        break;
                    case 466:
                        colData = MakeVersionHiddenColumn();
                        break;
                    case 467:
                        colData = MakeHTTPHiddenColumn();
                        break;
                    case 468:
                        // 468 to 470 and 471 to 473 form two threes of the same shape, Key, Ver
                        // and InstallId, for AIPrivacyGuard and AIVMD. 477 and 478 add an
                        // InstallState builder for each, in the reverse order.
                        colData = MakeAIPrivacyGuardKeyColumn();
                        break;
                    case 469:
                        colData = MakeAIPrivacyGuardVerColumn();
                        break;
                    case 470:
                        colData = MakeAIPrivacyGuardInstallIdColumn();
                        break;
                    case 471:
                        colData = MakeAIVMDKeyColumn();
                        break;
                    case 472:
                        colData = MakeAIVMDVerColumn();
                        break;
                    case 473:
                        colData = MakeAIVMDInstallIdColumn();
                        break;
                    case 474:
                        colData = MakeMprIdHiddenColumn();
                        break;
                    case 475:
                        colData = MakeROMRemainSizeHiddenColumn();
                        break;
                    case 476:
                        colData = MakeRAMRemainSizeHiddenColumn();
                        break;
                    case 477:
                        colData = MakeAiVMDInstallStateColumn();
                        break;
                    case 478:
                        colData = MakeAiPrivacyGuardInstallStateColumn();
                        break;
                    case 479:
                        // 479 to 494 map one to one to their builders in ID order. 495 is a
                        // checkbox and is handled with 404 above.
                        colData = MakeNumberPlateImgColumn();
                        break;
                    case 480:
                        colData = MakeRecognitionResultColumn();
                        break;
                    case 481:
                        colData = MakePlateTypeColumn();
                        break;
                    case 482:
                        colData = MakeReliabilityColumn();
                        break;
                    case 483:
                        colData = MakeTimeColumn();
                        break;
                    case 484:
                        colData = MakeAreaColumn();
                        break;
                    case 485:
                        colData = MakeDivisionColumn();
                        break;
                    case 486:
                        colData = MakePlatePositionLeftCenterColumn();
                        break;
                    case 487:
                        colData = MakePlatePositionRightCenterColumn();
                        break;
                    case 488:
                        colData = MakeLowBrightnessPixelColumn();
                        break;
                    case 489:
                        colData = MakeHighBrightnessPixelColumn();
                        break;
                    case 490:
                        colData = MakePlateWidthColumn();
                        break;
                    case 491:
                        colData = MakePPMColumn();
                        break;
                    case 492:
                        colData = MakeBrightnessDefferenceColumn();
                        break;
                    case 493:
                        colData = MakeVehicleIDColumn();
                        break;
                    case 494:
                        colData = MakeAdviceColumn();
                        break;
                    case 509:
                        // 509 to 512 use the Kazool builders and are placed before 496 to 499 in
                        // the switch.
                        colData = MakeKazoolAppNameColumn();
                        break;
                    case 510:
                        colData = MakeKazoolAppVerColumn();
                        break;
                    case 511:
                        colData = MakeKazoolNicknameColumn();
                        break;
                    case 512:
                        colData = MakeKazoolGroupNameColumn();
                        break;
                    case 496:
                        // 496 to 499 use the AfterChange builders, one per ID in order.
                        colData = MakeIPaddrAfterChangeColumn();
                        break;
                    case 497:
                        colData = MakeSubnetAfterChangeColumn();
                        break;
                    case 498:
                        colData = MakeGatewayAfterChangeColumn();
                        break;
                    case 499:
                        colData = MakeHTTPAfterChangexColumn();
                        break;
                    case 502:
                        colData = MakeLandTransportBranchColumn();
                        break;
                    case 503:
                        colData = MakeCarTypeColumn();
                        break;
                    case 504:
                        colData = MakeTypeColumn();
                        break;
                    case 505:
                        colData = MakeSequenceNumberColumn();
                        break;
                    case 506:
                        colData = MakePlateTiltColumn();
                        break;
                    case 507:
                        colData = MakePositionAreaColumn();
                        break;
                    case 500:
                        // 500 and 501 are placed after 502 to 507. Every ID from 496 to 512 has a
                        // case, and 513 to 518 have none.
                        colData = MakeCamStatusDispActiveTimeColumn();
                        break;
                    case 501:
                        colData = MakeCamStatusDispCertExpiratDateColumn();
                        break;
                    // 463 is handled last, but its place in the switch does not change which
                    // builder runs.
                    case 463:
                        // 458 to 462 have no case and reach the default branch.
                        colData = MakeFileNameColumn();
                        break;
                    // カメラ設定画面の設定項目（上に case の無い項目）：表の列と同じ項目名の、書式情報付きの
                    // 文字の列（番号の列と同じ作り。見出しの文言IDは無い）
                    default:
                        // IsMultiMode decides what an unmatched ID yields. When true, a new text
                        // column is built with the enum name and 0 in place of a message ID. When
                        // false, the object made before the switch is kept, so ID 20 gives a
                        // column named "20" with nothing else set.
                        if (IsMultiMode)
                        {
                            // For an ID with no defined enum member, property.ToString() returns
                            // the digits, so the name matches the one from the false branch. For a
                            // defined member, the column takes that member's name.
                            colData = MakeColumn_DevData(property.ToString(), 0, true);
                        }
                        // No exception is thrown and no ID is skipped. After this break, every ID
                        // still adds one entry, so the list length always equals _colIDList.Count.
                        break;
                }

                // リストに追加
                colDataList.Add(colData);
            }
        }
    }
}
