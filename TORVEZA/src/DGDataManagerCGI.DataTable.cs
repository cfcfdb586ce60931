/*
 * Builds an empty DataTable whose columns follow the ordered column IDs held in _colIDList.
 * MakeDataTable replaces the caller's table reference with a new DataTable, then walks the list
 * once and adds columns for each ID. Each ID adds one value column, and some also add int
 * companion columns whose names end in _CellStyleInfo or _Sort, or two double range columns.
 * Literal numeric IDs take their names from the DeviceProperty enum, and the others take them from
 * DataGridColumnName constants selected by DataGridColumnID values. Column positions follow list
 * order, and the ID 0 and Index cases also set the table's primary key.
 */
using System;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using System.Data;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;
using static Lorvolin.Bus.AdminConsole.TORVEZA.Define;
using static Lorvolin.Bus.AdminConsole.TORVEZA.DGDataManager;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerCGI
    {
///<summary>
///データテーブル作成
///</summary>
        private void MakeDataTable(ref DataTable dt)
        {
            // format, columnName and str are scratch name buffers shared by all cases. Every case
            // assigns them before reading them, so no value carries over from one ID to the next.
            string format;
            string columnName;
            string str;
            // Holds the column built in the two key-bearing cases, so the same object can be added
            // to the table and then named as its primary key.
            DataColumn dataColumn = null;
            // Assigning through ref points the caller's variable at this new table. The table it
            // held before is neither cleared nor reused, so no column from an earlier build
            // survives.
            dt = new DataTable();
            string item = string.Empty;
            // One pass in list order, so column positions in dt mirror the list, with any
            // companion columns placed right after their value column. An empty list yields a
            // table with no columns and no primary key, and a null list makes foreach throw
            // NullReferenceException. No two IDs in the list may map to the same column name,
            // because Columns.Add throws DuplicateNameException when the name is already present.
            foreach (int colID in _colIDList)
            {
                // There is no default case, so an ID that matches no label adds nothing and raises
                // no error. Case labels must be distinct compile-time constants, so no
                // DataGridColumnID value used below can equal any literal number listed here. A
                // new ID needs a value that no existing label already uses.
                switch (colID)
                {
                    // Literal-number cases name their columns with the DeviceProperty member's
                    // ToString. For an int value with no named member, enum ToString returns the
                    // digits instead, so the column would be named with the number.
                    case 0:
                        dataColumn = new DataColumn(((DeviceProperty)colID).ToString(), typeof(int));
                        dt.Columns.Add(dataColumn);
                        // PrimaryKey is set only after Add, because key columns must already
                        // belong to this table. A key column is unique and does not allow nulls,
                        // so adding a row whose key repeats or is null throws. If the list holds
                        // both 0 and Index, whichever comes later replaces this key.
                        dt.PrimaryKey = new DataColumn[] { dataColumn };
                        break;
                    // The value column is bool and its style partner is int. For example, if
                    // member 2 is named N, the next two positions become N (bool) and
                    // N_CellStyleInfo (int).
                    case 2:
                        dt.Columns.Add(new DataColumn(((DeviceProperty)colID).ToString(), typeof(bool)));
                        columnName = $"{((DeviceProperty)colID).ToString()}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    // Text value plus an int column named with _Sort, which gives rows a separate
                    // integer key beside the string. The value column is added before its _Sort
                    // partner even though format is built first.
                    case 3:
                        format = $"{((DeviceProperty)colID).ToString()}_Sort";
                        dt.Columns.Add(new DataColumn(((DeviceProperty)colID).ToString(), typeof(string)));
                        dt.Columns.Add(new DataColumn(format, typeof(int)));
                        break;
                    // ID 346 is the only literal-number case that adds a single int column with no
                    // companion.
                    case 346:
                        dt.Columns.Add(new DataColumn(((DeviceProperty)colID).ToString(), typeof(int)));
                        break;
                    // Every literal here gets the same shape: a string value column, then an int
                    // _CellStyleInfo column. The ranges skip some numbers, for example 38, 41, 44,
                    // 47, 49 to 60 and 80 to 92. Those IDs reach one of the named cases below only
                    // if a DataGridColumnID value equals them, and otherwise add nothing. Tracing
                    // ID 19 whose member is named N: columns N (string) and N_CellStyleInfo (int)
                    // are appended in that order.
                    case 19: case 24: case 25: case 30: case 31: case 32: case 33: case 34: case 35: case 36:
                    case 37: case 39: case 40: case 42: case 43: case 45: case 46: case 48:
                    case 61: case 62: case 63: case 64: case 65: case 66: case 69: case 70: case 71: case 72:
                    case 73: case 74: case 75: case 76: case 77: case 78: case 79:
                    case 93: case 94: case 95: case 96: case 97: case 98:
                    case 101: case 102: case 103: case 104: case 105: case 106: case 107: case 108: case 109: case 110:
                    case 111: case 112: case 113: case 114: case 115: case 116: case 117:
                    case 120: case 121: case 122: case 123: case 124: case 125: case 126: case 127: case 128: case 129:
                    case 130: case 131: case 132: case 133: case 134: case 135: case 136:
                    case 139: case 140: case 141: case 142: case 143: case 144: case 145: case 146: case 147: case 148:
                    case 149: case 150:
                    case 152: case 153: case 154: case 155: case 156: case 157: case 158: case 159: case 160: case 161:
                    case 162: case 163: case 164: case 165: case 166: case 167: case 168: case 169: case 170: case 171:
                    case 172: case 173: case 174: case 175: case 176: case 177: case 178: case 179: case 180: case 181:
                    case 182: case 183: case 184: case 185: case 186: case 187: case 188: case 189:
                    case 191: case 192: case 194: case 195: case 197: case 198: case 200: case 201: case 203: case 204:
                    case 206: case 207: case 209: case 210:
                    case 212: case 213: case 214: case 215: case 216: case 217: case 218: case 219: case 220: case 221:
                    case 222: case 223: case 224: case 225: case 226: case 227: case 228: case 229: case 230: case 231:
                    case 232: case 233: case 234: case 235: case 236: case 237: case 238: case 239: case 240: case 241:
                    case 242: case 243: case 244: case 245: case 246: case 247: case 248: case 249: case 250: case 251:
                    case 252: case 253: case 254: case 255: case 256: case 257: case 258: case 259: case 260: case 261:
                    case 262: case 263: case 264: case 265: case 266: case 267: case 268: case 269: case 270: case 271:
                    case 272: case 273: case 274: case 275: case 276: case 277: case 278: case 279: case 280: case 281:
                    case 282: case 283: case 284: case 285: case 286: case 287: case 288: case 289: case 290: case 291:
                    case 292: case 293: case 294: case 295: case 296: case 297: case 298: case 299: case 300: case 301:
                    case 302: case 303: case 304: case 305: case 306: case 307: case 308: case 309: case 310: case 311:
                    case 312: case 313: case 314: case 315: case 316: case 317: case 318: case 319: case 320: case 321:
                        // The style name is built from the same enum name as the value column, so
                        // the two are paired purely by the name prefix.
                        columnName = $"{((DeviceProperty)colID).ToString()}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(((DeviceProperty)colID).ToString(), typeof(string)));
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;

                    // Behaves like case 0 but takes its name from DataGridColumnName.Index. Only
                    // one primary key can stand, and the later of the two assignments wins.
                    case (int)Define.DataGridColumnID.Index:
                        dataColumn = new System.Data.DataColumn(DataGridColumnName.Index, typeof(int));
                        dt.Columns.Add(dataColumn);
                        dt.PrimaryKey = new DataColumn[] { dataColumn };
                        break;

                    // All five check IDs produce the same Check and Check_CellStyleInfo names, so
                    // a list may contain at most one of them. A second one makes Columns.Add
                    // throw.
                    case (int)Define.DataGridColumnID.Check:
                    case (int)Define.DataGridColumnID.CheckFwAssign:
                    case (int)Define.DataGridColumnID.CheckFWUpdateAssign:
                    case (int)Define.DataGridColumnID.CheckFwRegDelete:
                    case (int)Define.DataGridColumnID.CheckPswChange:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Check, typeof(bool)));
                        columnName = $"{DataGridColumnName.Check}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;

                    // IPAddr adds three columns in order: the text value, then _CellStyleInfo,
                    // then _Sort. The two local names declared here belong to the whole switch
                    // block, because all switch sections share one scope, so no other case may
                    // declare a local with the same name.
                    case (int)Define.DataGridColumnID.IPAddr:
                        string IPAddrColumnName = $"{DataGridColumnName.IPAddr}_CellStyleInfo";
                        string columnNamePlus = $"{DataGridColumnName.IPAddr}_Sort";
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IPAddr, typeof(string)));
                        dt.Columns.Add(new DataColumn(IPAddrColumnName, typeof(int)));
                        dt.Columns.Add(new DataColumn(columnNamePlus, typeof(int)));
                        break;
                    // Reuses the IPAddr value and _Sort names but adds no style column, so it
                    // cannot share a list with IPAddr. On a table built this way, indexing a row
                    // by IPAddr_CellStyleInfo throws ArgumentException because that column does
                    // not exist.
                    case (int)Define.DataGridColumnID.IPAddrAidb:
                        string columnNameSort = $"{DataGridColumnName.IPAddr}_Sort";
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IPAddr, typeof(string)));
                        dt.Columns.Add(new DataColumn(columnNameSort, typeof(int)));
                        break;
                    // From here many IDs add one column with no companion. The type chosen is
                    // enforced when a cell is set, and a value that cannot be converted to it
                    // throws.
                    case (int)Define.DataGridColumnID.MachineState:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.MachineState, typeof(string)));
                        break;
                    // ModelName and ModelName_Multi use different names, so both may appear in one
                    // list.
                    case (int)Define.DataGridColumnID.ModelName:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.ModelName, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.ModelName_Multi:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.ModelName_Multi, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.InstallMaxNum:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.InstallMaxNum, typeof(string)));
                        break;
                    // AiRelayTargetIdFlag is an int column, while AiRelayExtKindFlag just below is
                    // a string column. Values written to each must match its own type.
                    case (int)Define.DataGridColumnID.AiRelayTargetIdFlag:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiRelayTargetIdFlag, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.AiRelayExtKindFlag:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiRelayExtKindFlag, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.InstallFlg:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.InstallFlg, typeof(string)));
                        break;
                    // Both MAC IDs map to the one MacAddr name, so only one of them can be listed.
                    case (int)Define.DataGridColumnID.MacAddr:
                    case (int)Define.DataGridColumnID.MacAddrFw:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.MacAddr, typeof(string)));
                        break;
                    // SubNet adds the value column alone, while SubNetAidb adds the same name plus
                    // _CellStyleInfo.
                    case (int)Define.DataGridColumnID.SubNet:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.SubNet, typeof(string)));
                        break;
                    // This pair shape repeats for Gateway, SubNetPcPort, UserName, DNS and
                    // ConnectMode. The plain ID adds the value column alone, and the Aidb ID adds
                    // the same value name plus a style column. Because the value names match, the
                    // plain and Aidb IDs of one pair cannot both be listed.
                    case (int)Define.DataGridColumnID.SubNetAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.SubNet, typeof(string)));
                        columnName = $"{DataGridColumnName.SubNet}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.Gateway:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Gateway, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.GatewayAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Gateway, typeof(string)));
                        columnName = $"{DataGridColumnName.Gateway}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    // Same three-column shape as IPAddr (value, style, sort) but under its own
                    // IPAddrPcPort names, so it can coexist with any IPAddr variant.
                    case (int)Define.DataGridColumnID.IPAddrPcPort:
                        columnName = $"{DataGridColumnName.IPAddrPcPort}_CellStyleInfo";
                        format = $"{DataGridColumnName.IPAddrPcPort}_Sort";
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IPAddrPcPort, typeof(string)));
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        dt.Columns.Add(new DataColumn(format, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.SubNetPcPort:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.SubNetPcPort, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.SubNetPcPortAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.SubNetPcPort, typeof(string)));
                        columnName = $"{DataGridColumnName.SubNetPcPort}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    // These three IDs give the Http value column plus Http_Sort, with no style
                    // column. Including the two IDs below, five IDs share the Http name, so at
                    // most one per list.
                    case (int)Define.DataGridColumnID.HttpAidb:
                    case (int)Define.DataGridColumnID.Http:
                    case (int)Define.DataGridColumnID.HttpFw:
                        format = $"{DataGridColumnName.Http}_Sort";
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Http, typeof(string)));
                        dt.Columns.Add(new DataColumn(format, typeof(int)));
                        break;
                    // Columns are added as value, style, sort, which fixes their positions
                    // whatever order the names were built in.
                    case (int)Define.DataGridColumnID.HttpIntegrateManage:
                    case (int)Define.DataGridColumnID.HttpIntegrateMain:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Http, typeof(string)));
                        columnName = $"{DataGridColumnName.Http}_CellStyleInfo";
                        format = $"{DataGridColumnName.Http}_Sort";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        dt.Columns.Add(new DataColumn(format, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.UserName:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.UserName, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.UserNameAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.UserName, typeof(string)));
                        columnName = $"{DataGridColumnName.UserName}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    // Password and PasswordHidden have distinct names, so both may be listed.
                    case (int)Define.DataGridColumnID.Password:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Password, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.PasswordHidden:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PasswordHidden, typeof(string)));
                        break;
                    // SerialNo and SerialNoFw, like the three Version IDs that follow, collapse
                    // onto one shared name, so only one ID from each group can be listed.
                    case (int)Define.DataGridColumnID.SerialNo:
                    case (int)Define.DataGridColumnID.SerialNoFw:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.SerialNo, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.Version:
                    case (int)Define.DataGridColumnID.VersionFw:
                    case (int)Define.DataGridColumnID.VersionFwReg:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Version, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.VersionBefore:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.VersionBefore, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.DNS:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.DNS, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.DNSAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.DNS, typeof(string)));
                        columnName = $"{DataGridColumnName.DNS}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.ConnectMode:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.ConnectMode, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.ConnectModeAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.ConnectMode, typeof(string)));
                        columnName = $"{DataGridColumnName.ConnectMode}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    // State, DeviceState and FWState are int columns, so they hold numeric codes
                    // rather than display text. DeviceState and InitState share a single name.
                    case (int)Define.DataGridColumnID.State:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.State, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.DeviceState:
                    case (int)Define.DataGridColumnID.InitState:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.DeviceState, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.FWState:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.FWState, typeof(int)));
                        break;
                    // Message and MessageDetail add only the Message column, and MessageCell adds
                    // it with a style partner. All three share the Message name, so only one can
                    // be listed.
                    case (int)Define.DataGridColumnID.Message:
                    case (int)Define.DataGridColumnID.MessageDetail:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Message, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.MessageCell:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Message, typeof(string)));
                        columnName = $"{DataGridColumnName.Message}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(columnName, typeof(int)));
                        break;
                    // ModelNo, DevType and IntegrateModel are int columns, unlike ModelName, which
                    // is text.
                    case (int)Define.DataGridColumnID.ModelNo:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.ModelNo, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.DevType:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.DevType, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.IntegrateModel:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IntegrateModel, typeof(int)));
                        break;
                    // HttpState is a bool column, so a cell accepts only values convertible to
                    // true or false.
                    case (int)Define.DataGridColumnID.HttpState:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.HttpState, typeof(bool)));
                        break;
                    case (int)Define.DataGridColumnID.Process:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Process, typeof(int)));
                        break;
                    // The normal and Aidb camera title IDs add the identical single column, so
                    // only one can be listed.
                    case (int)Define.DataGridColumnID.CamTitle:
                    case (int)Define.DataGridColumnID.CamTitleAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CamTitle, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.Quantity:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Quantity, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.CurrentVersion:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CurrentVersion, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.LatestEdition:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.LatestEdition, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.StartTime:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.StartTime, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.FinishTime:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.FinishTime, typeof(string)));
                        break;
                    // Three double columns appended in order: ProgressBar, then
                    // ProgressBar_PrgMax, then ProgressBar_PrgMin. A row's value and its bounds
                    // therefore sit side by side in the same row.
                    case (int)Define.DataGridColumnID.ProgressBar:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.ProgressBar, typeof(double)));
                        dt.Columns.Add(new DataColumn($"{DataGridColumnName.ProgressBar}_PrgMax", typeof(double)));
                        dt.Columns.Add(new DataColumn($"{DataGridColumnName.ProgressBar}_PrgMin", typeof(double)));
                        break;
                    // Reuses the CurrentVersion name with no companion, so it cannot be listed
                    // together with CurrentVersion.
                    case (int)Define.DataGridColumnID.CurrentVersionAidb:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CurrentVersion, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.ExtAppName:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.ExtAppName, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.FileName:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.FileName, typeof(string)));
                        break;
                    // The certificate and host fields are all text. CrtUpdateTime holds its time
                    // as a string, so any ordering on that column compares characters, not times.
                    case (int)Define.DataGridColumnID.CaCertificate:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CaCertificate, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.CrtAndRsaLength:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CrtAndRsaLength, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.CrtUpdateTime:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CrtUpdateTime, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.HostNm:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.HostNm, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.CountryNm:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CountryNm, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.PrefectureNm:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PrefectureNm, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.CityNm:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CityNm, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.OrganizationNm:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.OrganizationNm, typeof(string)));
                        break;
                    case (int)Define.DataGridColumnID.DepartmentNm:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.DepartmentNm, typeof(string)));
                        break;
                    // From here the labels use the unqualified DataGridColumnID name. They are
                    // still case labels of the same switch, so each must differ from every value
                    // above.
                    case (int) DataGridColumnID.MprId:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.MprId, typeof(string)));
                        break;
                    case (int) DataGridColumnID.RomRemainSize:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.RomRemainSize, typeof(string)));
                        break;
                    case (int) DataGridColumnID.RamRemainSize:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.RamRemainSize, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiPrivacyGuardKey:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiPrivacyGuardKey, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiPrivacyGuardVer:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiPrivacyGuardVer, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiPrivacyGuardId:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiPrivacyGuardId, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiVMDKey:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiVMDKey, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiVMDVer:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiVMDVer, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiVMDInstallId:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiVMDInstallId, typeof(string)));
                        break;
                    // The two install-state columns are int, while the surrounding key, version
                    // and id columns are strings.
                    case (int) DataGridColumnID.AiVMDInstallState:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiVMDInstallState, typeof(int)));
                        break;
                    case (int) DataGridColumnID.AiPrivacyGuardInstallState:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiPrivacyGuardInstallState, typeof(int)));
                        break;
                    case (int) DataGridColumnID.AiProcessorKey:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiProcessorKey, typeof(string)));
                        break;
                    // Each of the five AiApplication cases adds a pair of string columns: the
                    // application name, then the same name with VERSIONCOL appended. The five
                    // cases differ only in which DataGridColumnName constant they use.
                    case (int) DataGridColumnID.AiApplication1:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiApplication1, typeof(string)));
                        // item is reassigned before every use, so each version column name comes
                        // from its own case alone.
                        item = $"{DataGridColumnName.AiApplication1}{VERSIONCOL}";
                        dt.Columns.Add(new DataColumn(item, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiApplication2:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiApplication2, typeof(string)));
                        item = $"{DataGridColumnName.AiApplication2}{VERSIONCOL}";
                        dt.Columns.Add(new DataColumn(item, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiApplication3:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiApplication3, typeof(string)));
                        item = $"{DataGridColumnName.AiApplication3}{VERSIONCOL}";
                        dt.Columns.Add(new DataColumn(item, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiApplication4:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiApplication4, typeof(string)));
                        item = $"{DataGridColumnName.AiApplication4}{VERSIONCOL}";
                        dt.Columns.Add(new DataColumn(item, typeof(string)));
                        break;
                    case (int) DataGridColumnID.AiApplication5:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.AiApplication5, typeof(string)));
                        item = $"{DataGridColumnName.AiApplication5}{VERSIONCOL}";
                        dt.Columns.Add(new DataColumn(item, typeof(string)));
                        break;
                    // The IoT extension fields are single string columns with no companions.
                    case (int) DataGridColumnID.IotExtContainerMode:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IotExtContainerMode, typeof(string)));
                        break;
                    case (int) DataGridColumnID.IotExtName:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IotExtName, typeof(string)));
                        break;
                    case (int) DataGridColumnID.IotExtStatus:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IotExtStatus, typeof(string)));
                        break;
                    // Every recognition field from here to Advice is stored as a string, including
                    // ones such as PPM, PlateWidth and Reliability. Ordering on these columns
                    // compares text, so "10" sorts before "9".
                    case (int) DataGridColumnID.NumberPlateImg:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.NumberPlateImg, typeof(string)));
                        break;
                    case (int) DataGridColumnID.RecognitionResult:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.RecognitionResult, typeof(string)));
                        break;
                    case (int) DataGridColumnID.PlateType:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PlateType, typeof(string)));
                        break;
                    case (int) DataGridColumnID.Reliability:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Reliability, typeof(string)));
                        break;
                    case (int) DataGridColumnID.Time:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Time, typeof(string)));
                        break;
                    case (int) DataGridColumnID.Area:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Area, typeof(string)));
                        break;
                    case (int) DataGridColumnID.Division:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Division, typeof(string)));
                        break;
                    case (int) DataGridColumnID.PlatePositionLeftCenter:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PlatePositionLeftCenter, typeof(string)));
                        break;
                    case (int) DataGridColumnID.PlatePositionRightCenter:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PlatePositionRightCenter, typeof(string)));
                        break;
                    case (int) DataGridColumnID.HighBrightnessPixel:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.HighBrightnessPixel, typeof(string)));
                        break;
                    case (int) DataGridColumnID.LowBrightnessPixel:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.LowBrightnessPixel, typeof(string)));
                        break;
                    case (int) DataGridColumnID.PlateWidth:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PlateWidth, typeof(string)));
                        break;
                    case (int) DataGridColumnID.PPM:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PPM, typeof(string)));
                        break;
                    case (int) DataGridColumnID.BrightnessDifference:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.BrightnessDifference, typeof(string)));
                        break;
                    case (int) DataGridColumnID.VehicleID:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.VehicleID, typeof(string)));
                        break;
                    case (int) DataGridColumnID.Advice:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Advice, typeof(string)));
                        break;
                    // The Kazool_ columns keep the names exactly as the constants give them.
                    case (int)DataGridColumnID.Kazool_AppName:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Kazool_AppName, typeof(string)));
                        break;
                    // Of the Kazool_ IDs, only Kazool_AppVer also gets a _CellStyleInfo column.
                    case (int)DataGridColumnID.Kazool_AppVer:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Kazool_AppVer, typeof(string)));
                        str = $"{DataGridColumnName.Kazool_AppVer}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        break;
                    case (int)DataGridColumnID.Kazool_Nickname:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Kazool_Nickname, typeof(string)));
                        break;
                    case (int)DataGridColumnID.Kazool_GroupName:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Kazool_GroupName, typeof(string)));
                        break;
                    // IPAddrAfterChange adds three columns in the same value, style, sort order as
                    // IPAddr, under its own names.
                    case (int)Define.DataGridColumnID.IPAddrAfterChange:
                        // subColumnName is declared in this section, but the LandTransportBranch
                        // through PositionArea cases assign it without declaring it. That compiles
                        // only because switch sections share one scope and this declaration comes
                        // earlier in the text. Removing or moving this case would break those
                        // later cases.
                        string subColumnName = $"{DataGridColumnName.IPAddrAfterChange}_CellStyleInfo";
                        string sortColumnName = $"{DataGridColumnName.IPAddrAfterChange}_Sort";
                        dt.Columns.Add(new DataColumn(DataGridColumnName.IPAddrAfterChange, typeof(string)));
                        dt.Columns.Add(new DataColumn(subColumnName, typeof(int)));
                        dt.Columns.Add(new DataColumn(sortColumnName, typeof(int)));
                        break;
                    // SubNetAfterChange and GatewayAfterChange each add a string value column plus
                    // an int _CellStyleInfo column, and no _Sort column.
                    case (int)Define.DataGridColumnID.SubNetAfterChange:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.SubNetAfterChange, typeof(string)));
                        str = $"{DataGridColumnName.SubNetAfterChange}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.GatewayAfterChange:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.GatewayAfterChange, typeof(string)));
                        str = $"{DataGridColumnName.GatewayAfterChange}_CellStyleInfo";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        break;
                    // Three columns in order: value, _CellStyleInfo, _Sort. httpSortColumnName is
                    // scoped to the whole switch, like the other declared names.
                    case (int)Define.DataGridColumnID.HttpAfterChange:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.HttpAfterChange, typeof(string)));
                        str = $"{DataGridColumnName.HttpAfterChange}_CellStyleInfo";
                        string httpSortColumnName = $"{DataGridColumnName.HttpAfterChange}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        dt.Columns.Add(new DataColumn(httpSortColumnName, typeof(int)));
                        break;
                    // The two camera status time and date fields are text with an int _Sort
                    // partner and no style column.
                    case (int)Define.DataGridColumnID.CamStatusDispActiveTime:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CamStatusDispActiveTime, typeof(string)));
                        str = $"{DataGridColumnName.CamStatusDispActiveTime}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.CamStatusDispCertExpiratDate:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CamStatusDispCertExpiratDate, typeof(string)));
                        str = $"{DataGridColumnName.CamStatusDispCertExpiratDate}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        break;
                    // This case and the five after it share one shape: a string value column, an
                    // int _CellStyleInfo column, then an int _Sort column. str holds the style
                    // name, and subColumnName is reused for the sort name.
                    case (int)Define.DataGridColumnID.LandTransportBranch:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.LandTransportBranch, typeof(string)));
                        str = $"{DataGridColumnName.LandTransportBranch}_CellStyleInfo";
                        subColumnName = $"{DataGridColumnName.LandTransportBranch}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        dt.Columns.Add(new DataColumn(subColumnName, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.CarType:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.CarType, typeof(string)));
                        str = $"{DataGridColumnName.CarType}_CellStyleInfo";
                        subColumnName = $"{DataGridColumnName.CarType}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        dt.Columns.Add(new DataColumn(subColumnName, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.Type:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.Type, typeof(string)));
                        str = $"{DataGridColumnName.Type}_CellStyleInfo";
                        subColumnName = $"{DataGridColumnName.Type}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        dt.Columns.Add(new DataColumn(subColumnName, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.SequenceNumber:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.SequenceNumber, typeof(string)));
                        str = $"{DataGridColumnName.SequenceNumber}_CellStyleInfo";
                        subColumnName = $"{DataGridColumnName.SequenceNumber}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        dt.Columns.Add(new DataColumn(subColumnName, typeof(int)));
                        break;
                    case (int)Define.DataGridColumnID.PlateTilt:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PlateTilt, typeof(string)));
                        str = $"{DataGridColumnName.PlateTilt}_CellStyleInfo";
                        subColumnName = $"{DataGridColumnName.PlateTilt}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        dt.Columns.Add(new DataColumn(subColumnName, typeof(int)));
                        break;
                    // This is the last case. After the loop the table holds columns only and no
                    // rows.
                    case (int)Define.DataGridColumnID.PositionArea:
                        dt.Columns.Add(new DataColumn(DataGridColumnName.PositionArea, typeof(string)));
                        str = $"{DataGridColumnName.PositionArea}_CellStyleInfo";
                        subColumnName = $"{DataGridColumnName.PositionArea}_Sort";
                        dt.Columns.Add(new DataColumn(str, typeof(int)));
                        dt.Columns.Add(new DataColumn(subColumnName, typeof(int)));
                        break;
                }
            }
        }
    }
}
