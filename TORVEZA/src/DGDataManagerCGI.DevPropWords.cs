/*
 * Turns a device property value into its display text by mapping it to a numeric wording ID and
 * looking that ID up through SharedInstance.Wording.GetWord. One static switch picks at most one
 * ID per call. Many values share an ID, and several long runs follow repeating layouts, so the ID
 * can often be worked out from the value. Any value without a label, including the break-only 0, 1
 * and 2, yields an empty string. No state is kept between calls: the result depends only on the
 * argument and on what the wording lookup returns at that moment.
 */
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerCGI
    {
        /// <summary>
        /// プロパティ情報から表示文言を取得する処理
        /// </summary>
        /// <param name="propID">プロパティ情報</param>
        /// <returns>表示文言</returns>
        public static string GetWordDevProp(DeviceProperty propID)
        {
            // Starts as string.Empty so that every value the switch does not assign returns an
            // empty string rather than null. That covers both the break-only labels and default.
            string wordDevProp = string.Empty;
            // Each label is a cast integer, so matching is on the underlying numeric value, and
            // the value need not have a named member. C# rejects duplicate labels, so a value can
            // appear only once. The textual order of cases has no effect on the result; 48 sits
            // between 36 and 37, for example. A matched value runs exactly one GetWord call, and
            // an unmatched one runs none.
            switch (propID)
            {
                // Values 3 to 18 each have their own label. Their IDs come from the 1113, 1114 and
                // 1307 prefixes in no numeric order: 4 maps to 11140025, while 5 maps to 11130008.
                case (DeviceProperty)3:
                    wordDevProp = SharedInstance.Wording.GetWord(11130031);
                    break;
                case (DeviceProperty)4:
                    wordDevProp = SharedInstance.Wording.GetWord(11140025);
                    break;
                case (DeviceProperty)5:
                    wordDevProp = SharedInstance.Wording.GetWord(11130008);
                    break;
                case (DeviceProperty)6:
                    wordDevProp = SharedInstance.Wording.GetWord(11140026);
                    break;
                case (DeviceProperty)7:
                    wordDevProp = SharedInstance.Wording.GetWord(11140027);
                    break;
                case (DeviceProperty)8:
                    wordDevProp = SharedInstance.Wording.GetWord(11130041);
                    break;
                case (DeviceProperty)9:
                    wordDevProp = SharedInstance.Wording.GetWord(11130032);
                    break;
                // 10 and 11 take the consecutive IDs 13070007 and 13070008, under a different
                // prefix from their neighbours.
                case (DeviceProperty)10:
                    wordDevProp = SharedInstance.Wording.GetWord(13070007);
                    break;
                case (DeviceProperty)11:
                    wordDevProp = SharedInstance.Wording.GetWord(13070008);
                    break;
                case (DeviceProperty)12:
                    wordDevProp = SharedInstance.Wording.GetWord(11130033);
                    break;
                case (DeviceProperty)13:
                    wordDevProp = SharedInstance.Wording.GetWord(11130034);
                    break;
                case (DeviceProperty)14:
                    wordDevProp = SharedInstance.Wording.GetWord(11130040);
                    break;
                // 15 and 16 take 11130001 and 11130002, the lowest 1113 IDs used in this method,
                // even though they come after 3 to 14 in value order.
                case (DeviceProperty)15:
                    wordDevProp = SharedInstance.Wording.GetWord(11130001);
                    break;
                case (DeviceProperty)16:
                    wordDevProp = SharedInstance.Wording.GetWord(11130002);
                    break;
                // 11130039 is used again by the odd values 373 to 381 near the end, so all six
                // values resolve to the same text.
                case (DeviceProperty)17:
                    wordDevProp = SharedInstance.Wording.GetWord(11130039);
                    break;
                case (DeviceProperty)18:
                    wordDevProp = SharedInstance.Wording.GetWord(11130038);
                    break;
                // The five values 19 to 23 fall through to one call, so 21, for instance, returns
                // exactly the same string as 19. Moving a value into or out of this group changes
                // only that value's text.
                case (DeviceProperty)19:
                case (DeviceProperty)20:
                case (DeviceProperty)21:
                case (DeviceProperty)22:
                case (DeviceProperty)23:
                    wordDevProp = SharedInstance.Wording.GetWord(11210001);
                    break;
                // 24 sits alone between the two five-value groups and maps to 11210002.
                case (DeviceProperty)24:
                    wordDevProp = SharedInstance.Wording.GetWord(11210002);
                    break;
                // 25 to 29 share 11210003, in the same way that 19 to 23 share 11210001. 11210004
                // is not used in this region; it is assigned to 311 further down.
                case (DeviceProperty)25:
                case (DeviceProperty)26:
                case (DeviceProperty)27:
                case (DeviceProperty)28:
                case (DeviceProperty)29:
                    wordDevProp = SharedInstance.Wording.GetWord(11210003);
                    break;
                // 30, 31, 32 and 34 take 11210005 to 11210008 in value order, and 33 breaks the
                // run with its own ID.
                case (DeviceProperty)30:
                    wordDevProp = SharedInstance.Wording.GetWord(11210005);
                    break;
                case (DeviceProperty)31:
                    wordDevProp = SharedInstance.Wording.GetWord(11210006);
                    break;
                case (DeviceProperty)32:
                    wordDevProp = SharedInstance.Wording.GetWord(11210007);
                    break;
                // 33 maps to 11210017, while 32 and 34 take 11210007 and 11210008, so within 30 to
                // 34 the IDs do not follow value order.
                case (DeviceProperty)33:
                    wordDevProp = SharedInstance.Wording.GetWord(11210017);
                    break;
                case (DeviceProperty)34:
                    wordDevProp = SharedInstance.Wording.GetWord(11210008);
                    break;
                // 35 uses 13100007. 184 further down uses 13100015 under the same prefix.
                case (DeviceProperty)35:
                    wordDevProp = SharedInstance.Wording.GetWord(13100007);
                    break;
                // 36 takes 11290001, and 48, listed just below, takes 11290002.
                case (DeviceProperty)36:
                    wordDevProp = SharedInstance.Wording.GetWord(11290001);
                    break;
                // 48's place among the labels does not matter for matching. It is written here
                // next to 36, the other value that uses the 1129 prefix.
                case (DeviceProperty)48:
                    wordDevProp = SharedInstance.Wording.GetWord(11290002);
                    break;
                // 37, 49, 52, 55 and 58 all resolve to 11300001. From 49 the values step by 3, and
                // the 39 and 40 groups below repeat that step from 50 and 51. So 49 to 60 cycle
                // through three words: 49 gives 11300001, 50 gives 11320001, 51 gives 11320002, 52
                // gives 11300001 again, and so on.
                case (DeviceProperty)37:
                case (DeviceProperty)49:
                case (DeviceProperty)52:
                case (DeviceProperty)55:
                case (DeviceProperty)58:
                    wordDevProp = SharedInstance.Wording.GetWord(11300001);
                    break;
                // 38 is the only value from 37 to 40 that has a label to itself; it maps to
                // 11310001.
                case (DeviceProperty)38:
                    wordDevProp = SharedInstance.Wording.GetWord(11310001);
                    break;
                // Worked example: 56 is 50 plus two steps of 3, so it falls in this group and
                // returns the text of 11320001, the same text as 39.
                case (DeviceProperty)39:
                case (DeviceProperty)50:
                case (DeviceProperty)53:
                case (DeviceProperty)56:
                case (DeviceProperty)59:
                    wordDevProp = SharedInstance.Wording.GetWord(11320001);
                    break;
                // This is the third interleaved group. 60, the last value of the 49 to 60 run,
                // returns the text of 11320002.
                case (DeviceProperty)40:
                case (DeviceProperty)51:
                case (DeviceProperty)54:
                case (DeviceProperty)57:
                case (DeviceProperty)60:
                    wordDevProp = SharedInstance.Wording.GetWord(11320002);
                    break;
                // 41, 44 and 47 have no label and return an empty string. 42, 43, 45 and 46 take
                // 11320004, 11320005, 11320007 and 11320008, so 11320003 and 11320006 are not used
                // in this method.
                case (DeviceProperty)42:
                    wordDevProp = SharedInstance.Wording.GetWord(11320004);
                    break;
                case (DeviceProperty)43:
                    wordDevProp = SharedInstance.Wording.GetWord(11320005);
                    break;
                case (DeviceProperty)45:
                    wordDevProp = SharedInstance.Wording.GetWord(11320007);
                    break;
                case (DeviceProperty)46:
                    wordDevProp = SharedInstance.Wording.GetWord(11320008);
                    break;
                // 61 to 79 set a layout that the 93, 112 and 131 blocks repeat. Six values take
                // IDs ending 001 to 006, then two values have no label (67 and 68 here). Four more
                // take 007 to 010, one value takes 017, and the rest run from 011 upward.
                case (DeviceProperty)61:
                    wordDevProp = SharedInstance.Wording.GetWord(11330001);
                    break;
                case (DeviceProperty)62:
                    wordDevProp = SharedInstance.Wording.GetWord(11330002);
                    break;
                case (DeviceProperty)63:
                    wordDevProp = SharedInstance.Wording.GetWord(11330003);
                    break;
                case (DeviceProperty)64:
                    wordDevProp = SharedInstance.Wording.GetWord(11330004);
                    break;
                case (DeviceProperty)65:
                    wordDevProp = SharedInstance.Wording.GetWord(11330005);
                    break;
                case (DeviceProperty)66:
                    wordDevProp = SharedInstance.Wording.GetWord(11330006);
                    break;
                // 67 and 68 have no label, so they return an empty string. The ID sequence resumes
                // at 11330007 with 69.
                case (DeviceProperty)69:
                    wordDevProp = SharedInstance.Wording.GetWord(11330007);
                    break;
                case (DeviceProperty)70:
                    wordDevProp = SharedInstance.Wording.GetWord(11330008);
                    break;
                case (DeviceProperty)71:
                    wordDevProp = SharedInstance.Wording.GetWord(11330009);
                    break;
                case (DeviceProperty)72:
                    wordDevProp = SharedInstance.Wording.GetWord(11330010);
                    break;
                // 73 is the thirteenth position in the block and takes 11330017 rather than
                // continuing the sequence. 74 then resumes at 11330011.
                case (DeviceProperty)73:
                    wordDevProp = SharedInstance.Wording.GetWord(11330017);
                    break;
                case (DeviceProperty)74:
                    wordDevProp = SharedInstance.Wording.GetWord(11330011);
                    break;
                // Same stride pattern as above: 75, 81, 84, 87 and 90 share a label, as do the 77
                // and 78 groups that follow. 76 and 79 keep their own labels.
                case (DeviceProperty)75:
                case (DeviceProperty)81:
                case (DeviceProperty)84:
                case (DeviceProperty)87:
                case (DeviceProperty)90:
                    wordDevProp = SharedInstance.Wording.GetWord(11330012);
                    break;
                case (DeviceProperty)76:
                    wordDevProp = SharedInstance.Wording.GetWord(11330013);
                    break;
                case (DeviceProperty)77:
                case (DeviceProperty)82:
                case (DeviceProperty)85:
                case (DeviceProperty)88:
                case (DeviceProperty)91:
                    wordDevProp = SharedInstance.Wording.GetWord(11330014);
                    break;
                case (DeviceProperty)78:
                case (DeviceProperty)83:
                case (DeviceProperty)86:
                case (DeviceProperty)89:
                case (DeviceProperty)92:
                    wordDevProp = SharedInstance.Wording.GetWord(11330015);
                    break;
                case (DeviceProperty)79:
                    wordDevProp = SharedInstance.Wording.GetWord(11330016);
                    break;
                // 93 to 111 repeat the 61 to 79 layout without the stride groups. Each value is 32
                // above its counterpart and its ID is 1000 higher: 61 gives 11330001 and 93 gives
                // 11331001, while 73 gives 11330017 and 105 gives 11331017. Values 80 to 92 have
                // no counterparts here, so the block ends at 111.
                case (DeviceProperty)93:
                    wordDevProp = SharedInstance.Wording.GetWord(11331001);
                    break;
                case (DeviceProperty)94:
                    wordDevProp = SharedInstance.Wording.GetWord(11331002);
                    break;
                case (DeviceProperty)95:
                    wordDevProp = SharedInstance.Wording.GetWord(11331003);
                    break;
                case (DeviceProperty)96:
                    wordDevProp = SharedInstance.Wording.GetWord(11331004);
                    break;
                case (DeviceProperty)97:
                    wordDevProp = SharedInstance.Wording.GetWord(11331005);
                    break;
                case (DeviceProperty)98:
                    wordDevProp = SharedInstance.Wording.GetWord(11331006);
                    break;
                // 99 and 100 have no label and return an empty string, matching the 67 and 68 gap
                // in the earlier block.
                case (DeviceProperty)101:
                    wordDevProp = SharedInstance.Wording.GetWord(11331007);
                    break;
                case (DeviceProperty)102:
                    wordDevProp = SharedInstance.Wording.GetWord(11331008);
                    break;
                case (DeviceProperty)103:
                    wordDevProp = SharedInstance.Wording.GetWord(11331009);
                    break;
                case (DeviceProperty)104:
                    wordDevProp = SharedInstance.Wording.GetWord(11331010);
                    break;
                // 105 takes the out-of-sequence 11331017, in the same position as 73 in the 61
                // block.
                case (DeviceProperty)105:
                    wordDevProp = SharedInstance.Wording.GetWord(11331017);
                    break;
                case (DeviceProperty)106:
                    wordDevProp = SharedInstance.Wording.GetWord(11331011);
                    break;
                case (DeviceProperty)107:
                    wordDevProp = SharedInstance.Wording.GetWord(11331012);
                    break;
                case (DeviceProperty)108:
                    wordDevProp = SharedInstance.Wording.GetWord(11331013);
                    break;
                case (DeviceProperty)109:
                    wordDevProp = SharedInstance.Wording.GetWord(11331014);
                    break;
                case (DeviceProperty)110:
                    wordDevProp = SharedInstance.Wording.GetWord(11331015);
                    break;
                case (DeviceProperty)111:
                    wordDevProp = SharedInstance.Wording.GetWord(11331016);
                    break;
                // 112 to 130 repeat the layout again. Each value is 19 above its counterpart in
                // the 93 block and its ID is 1000 higher, so 112 gives 11332001 and 130 gives
                // 11332016.
                case (DeviceProperty)112:
                    wordDevProp = SharedInstance.Wording.GetWord(11332001);
                    break;
                case (DeviceProperty)113:
                    wordDevProp = SharedInstance.Wording.GetWord(11332002);
                    break;
                case (DeviceProperty)114:
                    wordDevProp = SharedInstance.Wording.GetWord(11332003);
                    break;
                case (DeviceProperty)115:
                    wordDevProp = SharedInstance.Wording.GetWord(11332004);
                    break;
                case (DeviceProperty)116:
                    wordDevProp = SharedInstance.Wording.GetWord(11332005);
                    break;
                case (DeviceProperty)117:
                    wordDevProp = SharedInstance.Wording.GetWord(11332006);
                    break;
                // 118 and 119 form this block's unlabelled gap and return an empty string.
                case (DeviceProperty)120:
                    wordDevProp = SharedInstance.Wording.GetWord(11332007);
                    break;
                case (DeviceProperty)121:
                    wordDevProp = SharedInstance.Wording.GetWord(11332008);
                    break;
                case (DeviceProperty)122:
                    wordDevProp = SharedInstance.Wording.GetWord(11332009);
                    break;
                case (DeviceProperty)123:
                    wordDevProp = SharedInstance.Wording.GetWord(11332010);
                    break;
                // 124 holds the thirteenth position in this block, so it takes 11332017, like 73
                // and 105 before it.
                case (DeviceProperty)124:
                    wordDevProp = SharedInstance.Wording.GetWord(11332017);
                    break;
                case (DeviceProperty)125:
                    wordDevProp = SharedInstance.Wording.GetWord(11332011);
                    break;
                case (DeviceProperty)126:
                    wordDevProp = SharedInstance.Wording.GetWord(11332012);
                    break;
                case (DeviceProperty)127:
                    wordDevProp = SharedInstance.Wording.GetWord(11332013);
                    break;
                case (DeviceProperty)128:
                    wordDevProp = SharedInstance.Wording.GetWord(11332014);
                    break;
                case (DeviceProperty)129:
                    wordDevProp = SharedInstance.Wording.GetWord(11332015);
                    break;
                case (DeviceProperty)130:
                    wordDevProp = SharedInstance.Wording.GetWord(11332016);
                    break;
                // 131 to 149 are the last copy of the layout, 19 values above the previous block.
                // Worked example: 143 is 131 plus 12, the thirteenth position, so it returns
                // 11333017, and 144 returns 11333011.
                case (DeviceProperty)131:
                    wordDevProp = SharedInstance.Wording.GetWord(11333001);
                    break;
                case (DeviceProperty)132:
                    wordDevProp = SharedInstance.Wording.GetWord(11333002);
                    break;
                case (DeviceProperty)133:
                    wordDevProp = SharedInstance.Wording.GetWord(11333003);
                    break;
                case (DeviceProperty)134:
                    wordDevProp = SharedInstance.Wording.GetWord(11333004);
                    break;
                case (DeviceProperty)135:
                    wordDevProp = SharedInstance.Wording.GetWord(11333005);
                    break;
                case (DeviceProperty)136:
                    wordDevProp = SharedInstance.Wording.GetWord(11333006);
                    break;
                // 137 and 138 are this block's unlabelled gap; the sequence resumes at 11333007.
                case (DeviceProperty)139:
                    wordDevProp = SharedInstance.Wording.GetWord(11333007);
                    break;
                case (DeviceProperty)140:
                    wordDevProp = SharedInstance.Wording.GetWord(11333008);
                    break;
                case (DeviceProperty)141:
                    wordDevProp = SharedInstance.Wording.GetWord(11333009);
                    break;
                case (DeviceProperty)142:
                    wordDevProp = SharedInstance.Wording.GetWord(11333010);
                    break;
                case (DeviceProperty)143:
                    wordDevProp = SharedInstance.Wording.GetWord(11333017);
                    break;
                case (DeviceProperty)144:
                    wordDevProp = SharedInstance.Wording.GetWord(11333011);
                    break;
                case (DeviceProperty)145:
                    wordDevProp = SharedInstance.Wording.GetWord(11333012);
                    break;
                case (DeviceProperty)146:
                    wordDevProp = SharedInstance.Wording.GetWord(11333013);
                    break;
                case (DeviceProperty)147:
                    wordDevProp = SharedInstance.Wording.GetWord(11333014);
                    break;
                case (DeviceProperty)148:
                    wordDevProp = SharedInstance.Wording.GetWord(11333015);
                    break;
                case (DeviceProperty)149:
                    wordDevProp = SharedInstance.Wording.GetWord(11333016);
                    break;
                // 150 maps to 11230001, and 151 has no label. 152 to 156 take 11230002 to
                // 11230006, and 157 then jumps to 11230011.
                case (DeviceProperty)150:
                    wordDevProp = SharedInstance.Wording.GetWord(11230001);
                    break;
                case (DeviceProperty)152:
                    wordDevProp = SharedInstance.Wording.GetWord(11230002);
                    break;
                case (DeviceProperty)153:
                    wordDevProp = SharedInstance.Wording.GetWord(11230003);
                    break;
                case (DeviceProperty)154:
                    wordDevProp = SharedInstance.Wording.GetWord(11230004);
                    break;
                case (DeviceProperty)155:
                    wordDevProp = SharedInstance.Wording.GetWord(11230005);
                    break;
                case (DeviceProperty)156:
                    wordDevProp = SharedInstance.Wording.GetWord(11230006);
                    break;
                case (DeviceProperty)157:
                    wordDevProp = SharedInstance.Wording.GetWord(11230011);
                    break;
                // 158 and 159 are separate labels with the same ID, 11230012, so both return
                // identical text and editing one leaves the other unchanged. From 160 the IDs
                // continue at 11230013, up to 11230020 for 167.
                case (DeviceProperty)158:
                    wordDevProp = SharedInstance.Wording.GetWord(11230012);
                    break;
                case (DeviceProperty)159:
                    wordDevProp = SharedInstance.Wording.GetWord(11230012);
                    break;
                case (DeviceProperty)160:
                    wordDevProp = SharedInstance.Wording.GetWord(11230013);
                    break;
                case (DeviceProperty)161:
                    wordDevProp = SharedInstance.Wording.GetWord(11230014);
                    break;
                case (DeviceProperty)162:
                    wordDevProp = SharedInstance.Wording.GetWord(11230015);
                    break;
                case (DeviceProperty)163:
                    wordDevProp = SharedInstance.Wording.GetWord(11230016);
                    break;
                case (DeviceProperty)164:
                    wordDevProp = SharedInstance.Wording.GetWord(11230017);
                    break;
                case (DeviceProperty)165:
                    wordDevProp = SharedInstance.Wording.GetWord(11230018);
                    break;
                case (DeviceProperty)166:
                    wordDevProp = SharedInstance.Wording.GetWord(11230019);
                    break;
                case (DeviceProperty)167:
                    wordDevProp = SharedInstance.Wording.GetWord(11230020);
                    break;
                // 168 to 171 take the IDs 11230007 to 11230010 that 157 jumped over. As a result,
                // every ID from 11230001 to 11230020 is used at least once within 150 to 171.
                case (DeviceProperty)168:
                    wordDevProp = SharedInstance.Wording.GetWord(11230007);
                    break;
                case (DeviceProperty)169:
                    wordDevProp = SharedInstance.Wording.GetWord(11230008);
                    break;
                case (DeviceProperty)170:
                    wordDevProp = SharedInstance.Wording.GetWord(11230009);
                    break;
                case (DeviceProperty)171:
                    wordDevProp = SharedInstance.Wording.GetWord(11230010);
                    break;
                // 172 to 182 use the 1134 prefix, but 11340001 and 11340007 are not used. So 172
                // to 176 give 11340002 to 11340006, and 177 to 182 give 11340008 to 11340013.
                case (DeviceProperty)172:
                    wordDevProp = SharedInstance.Wording.GetWord(11340002);
                    break;
                case (DeviceProperty)173:
                    wordDevProp = SharedInstance.Wording.GetWord(11340003);
                    break;
                case (DeviceProperty)174:
                    wordDevProp = SharedInstance.Wording.GetWord(11340004);
                    break;
                case (DeviceProperty)175:
                    wordDevProp = SharedInstance.Wording.GetWord(11340005);
                    break;
                case (DeviceProperty)176:
                    wordDevProp = SharedInstance.Wording.GetWord(11340006);
                    break;
                case (DeviceProperty)177:
                    wordDevProp = SharedInstance.Wording.GetWord(11340008);
                    break;
                case (DeviceProperty)178:
                    wordDevProp = SharedInstance.Wording.GetWord(11340009);
                    break;
                case (DeviceProperty)179:
                    wordDevProp = SharedInstance.Wording.GetWord(11340010);
                    break;
                case (DeviceProperty)180:
                    wordDevProp = SharedInstance.Wording.GetWord(11340011);
                    break;
                case (DeviceProperty)181:
                    wordDevProp = SharedInstance.Wording.GetWord(11340012);
                    break;
                case (DeviceProperty)182:
                    wordDevProp = SharedInstance.Wording.GetWord(11340013);
                    break;
                // 183 and 184 are single values with unrelated IDs, 11240001 and 13100015.
                case (DeviceProperty)183:
                    wordDevProp = SharedInstance.Wording.GetWord(11240001);
                    break;
                case (DeviceProperty)184:
                    wordDevProp = SharedInstance.Wording.GetWord(13100015);
                    break;
                // 185 to 188 take 11250001 to 11250004 in value order.
                case (DeviceProperty)185:
                    wordDevProp = SharedInstance.Wording.GetWord(11250001);
                    break;
                case (DeviceProperty)186:
                    wordDevProp = SharedInstance.Wording.GetWord(11250002);
                    break;
                case (DeviceProperty)187:
                    wordDevProp = SharedInstance.Wording.GetWord(11250003);
                    break;
                case (DeviceProperty)188:
                    wordDevProp = SharedInstance.Wording.GetWord(11250004);
                    break;
                // From 188 the values form triples, for k from 0 to 7. 188 plus 3k takes 11250004
                // plus k, 189 plus 3k takes 11250012 plus k, and 190 plus 3k has no label. Worked
                // example with k = 3: 197 gives 11250007, 198 gives 11250015, and 199 returns an
                // empty string.
                case (DeviceProperty)189:
                    wordDevProp = SharedInstance.Wording.GetWord(11250012);
                    break;
                case (DeviceProperty)191:
                    wordDevProp = SharedInstance.Wording.GetWord(11250005);
                    break;
                case (DeviceProperty)192:
                    wordDevProp = SharedInstance.Wording.GetWord(11250013);
                    break;
                case (DeviceProperty)194:
                    wordDevProp = SharedInstance.Wording.GetWord(11250006);
                    break;
                case (DeviceProperty)195:
                    wordDevProp = SharedInstance.Wording.GetWord(11250014);
                    break;
                case (DeviceProperty)197:
                    wordDevProp = SharedInstance.Wording.GetWord(11250007);
                    break;
                case (DeviceProperty)198:
                    wordDevProp = SharedInstance.Wording.GetWord(11250015);
                    break;
                case (DeviceProperty)200:
                    wordDevProp = SharedInstance.Wording.GetWord(11250008);
                    break;
                case (DeviceProperty)201:
                    wordDevProp = SharedInstance.Wording.GetWord(11250016);
                    break;
                case (DeviceProperty)203:
                    wordDevProp = SharedInstance.Wording.GetWord(11250009);
                    break;
                case (DeviceProperty)204:
                    wordDevProp = SharedInstance.Wording.GetWord(11250017);
                    break;
                case (DeviceProperty)206:
                    wordDevProp = SharedInstance.Wording.GetWord(11250010);
                    break;
                case (DeviceProperty)207:
                    wordDevProp = SharedInstance.Wording.GetWord(11250018);
                    break;
                case (DeviceProperty)209:
                    wordDevProp = SharedInstance.Wording.GetWord(11250011);
                    break;
                case (DeviceProperty)210:
                    wordDevProp = SharedInstance.Wording.GetWord(11250019);
                    break;
                // 212 and 213 take 11260001 and 11260002. 214 to 267 then form eighteen triples,
                // for k from 0 to 17. 214 plus 3k takes 11260003 plus k, 215 plus 3k takes
                // 11260021 plus k, and 216 plus 3k takes 11260039 plus k.
                case (DeviceProperty)212:
                    wordDevProp = SharedInstance.Wording.GetWord(11260001);
                    break;
                case (DeviceProperty)213:
                    wordDevProp = SharedInstance.Wording.GetWord(11260002);
                    break;
                case (DeviceProperty)214:
                    wordDevProp = SharedInstance.Wording.GetWord(11260003);
                    break;
                case (DeviceProperty)215:
                    wordDevProp = SharedInstance.Wording.GetWord(11260021);
                    break;
                case (DeviceProperty)216:
                    wordDevProp = SharedInstance.Wording.GetWord(11260039);
                    break;
                case (DeviceProperty)217:
                    wordDevProp = SharedInstance.Wording.GetWord(11260004);
                    break;
                case (DeviceProperty)218:
                    wordDevProp = SharedInstance.Wording.GetWord(11260022);
                    break;
                case (DeviceProperty)219:
                    wordDevProp = SharedInstance.Wording.GetWord(11260040);
                    break;
                case (DeviceProperty)220:
                    wordDevProp = SharedInstance.Wording.GetWord(11260005);
                    break;
                case (DeviceProperty)221:
                    wordDevProp = SharedInstance.Wording.GetWord(11260023);
                    break;
                case (DeviceProperty)222:
                    wordDevProp = SharedInstance.Wording.GetWord(11260041);
                    break;
                case (DeviceProperty)223:
                    wordDevProp = SharedInstance.Wording.GetWord(11260006);
                    break;
                case (DeviceProperty)224:
                    wordDevProp = SharedInstance.Wording.GetWord(11260024);
                    break;
                case (DeviceProperty)225:
                    wordDevProp = SharedInstance.Wording.GetWord(11260042);
                    break;
                case (DeviceProperty)226:
                    wordDevProp = SharedInstance.Wording.GetWord(11260007);
                    break;
                case (DeviceProperty)227:
                    wordDevProp = SharedInstance.Wording.GetWord(11260025);
                    break;
                case (DeviceProperty)228:
                    wordDevProp = SharedInstance.Wording.GetWord(11260043);
                    break;
                // Worked example with k = 5: 229 is 214 plus 15, so it takes 11260003 plus 5,
                // which is 11260008. Likewise 230 takes 11260026 and 231 takes 11260044.
                case (DeviceProperty)229:
                    wordDevProp = SharedInstance.Wording.GetWord(11260008);
                    break;
                case (DeviceProperty)230:
                    wordDevProp = SharedInstance.Wording.GetWord(11260026);
                    break;
                case (DeviceProperty)231:
                    wordDevProp = SharedInstance.Wording.GetWord(11260044);
                    break;
                case (DeviceProperty)232:
                    wordDevProp = SharedInstance.Wording.GetWord(11260009);
                    break;
                case (DeviceProperty)233:
                    wordDevProp = SharedInstance.Wording.GetWord(11260027);
                    break;
                case (DeviceProperty)234:
                    wordDevProp = SharedInstance.Wording.GetWord(11260045);
                    break;
                case (DeviceProperty)235:
                    wordDevProp = SharedInstance.Wording.GetWord(11260010);
                    break;
                case (DeviceProperty)236:
                    wordDevProp = SharedInstance.Wording.GetWord(11260028);
                    break;
                case (DeviceProperty)237:
                    wordDevProp = SharedInstance.Wording.GetWord(11260046);
                    break;
                case (DeviceProperty)238:
                    wordDevProp = SharedInstance.Wording.GetWord(11260011);
                    break;
                case (DeviceProperty)239:
                    wordDevProp = SharedInstance.Wording.GetWord(11260029);
                    break;
                case (DeviceProperty)240:
                    wordDevProp = SharedInstance.Wording.GetWord(11260047);
                    break;
                case (DeviceProperty)241:
                    wordDevProp = SharedInstance.Wording.GetWord(11260012);
                    break;
                case (DeviceProperty)242:
                    wordDevProp = SharedInstance.Wording.GetWord(11260030);
                    break;
                case (DeviceProperty)243:
                    wordDevProp = SharedInstance.Wording.GetWord(11260048);
                    break;
                case (DeviceProperty)244:
                    wordDevProp = SharedInstance.Wording.GetWord(11260013);
                    break;
                case (DeviceProperty)245:
                    wordDevProp = SharedInstance.Wording.GetWord(11260031);
                    break;
                case (DeviceProperty)246:
                    wordDevProp = SharedInstance.Wording.GetWord(11260049);
                    break;
                case (DeviceProperty)247:
                    wordDevProp = SharedInstance.Wording.GetWord(11260014);
                    break;
                case (DeviceProperty)248:
                    wordDevProp = SharedInstance.Wording.GetWord(11260032);
                    break;
                case (DeviceProperty)249:
                    wordDevProp = SharedInstance.Wording.GetWord(11260050);
                    break;
                case (DeviceProperty)250:
                    wordDevProp = SharedInstance.Wording.GetWord(11260015);
                    break;
                case (DeviceProperty)251:
                    wordDevProp = SharedInstance.Wording.GetWord(11260033);
                    break;
                case (DeviceProperty)252:
                    wordDevProp = SharedInstance.Wording.GetWord(11260051);
                    break;
                case (DeviceProperty)253:
                    wordDevProp = SharedInstance.Wording.GetWord(11260016);
                    break;
                case (DeviceProperty)254:
                    wordDevProp = SharedInstance.Wording.GetWord(11260034);
                    break;
                case (DeviceProperty)255:
                    wordDevProp = SharedInstance.Wording.GetWord(11260052);
                    break;
                case (DeviceProperty)256:
                    wordDevProp = SharedInstance.Wording.GetWord(11260017);
                    break;
                case (DeviceProperty)257:
                    wordDevProp = SharedInstance.Wording.GetWord(11260035);
                    break;
                case (DeviceProperty)258:
                    wordDevProp = SharedInstance.Wording.GetWord(11260053);
                    break;
                case (DeviceProperty)259:
                    wordDevProp = SharedInstance.Wording.GetWord(11260018);
                    break;
                case (DeviceProperty)260:
                    wordDevProp = SharedInstance.Wording.GetWord(11260036);
                    break;
                case (DeviceProperty)261:
                    wordDevProp = SharedInstance.Wording.GetWord(11260054);
                    break;
                case (DeviceProperty)262:
                    wordDevProp = SharedInstance.Wording.GetWord(11260019);
                    break;
                case (DeviceProperty)263:
                    wordDevProp = SharedInstance.Wording.GetWord(11260037);
                    break;
                case (DeviceProperty)264:
                    wordDevProp = SharedInstance.Wording.GetWord(11260055);
                    break;
                // 265 starts the last triple, k = 17, which ends at 267 with 11260056.
                case (DeviceProperty)265:
                    wordDevProp = SharedInstance.Wording.GetWord(11260020);
                    break;
                case (DeviceProperty)266:
                    wordDevProp = SharedInstance.Wording.GetWord(11260038);
                    break;
                case (DeviceProperty)267:
                    wordDevProp = SharedInstance.Wording.GetWord(11260056);
                    break;
                // 268 to 309 use the 1127 prefix. 268 and 269 take 11270001 and 11270002, and
                // 11270003 is skipped, so 270 to 273 take 11270004 to 11270007.
                case (DeviceProperty)268:
                    wordDevProp = SharedInstance.Wording.GetWord(11270001);
                    break;
                case (DeviceProperty)269:
                    wordDevProp = SharedInstance.Wording.GetWord(11270002);
                    break;
                case (DeviceProperty)270:
                    wordDevProp = SharedInstance.Wording.GetWord(11270004);
                    break;
                case (DeviceProperty)271:
                    wordDevProp = SharedInstance.Wording.GetWord(11270005);
                    break;
                case (DeviceProperty)272:
                    wordDevProp = SharedInstance.Wording.GetWord(11270006);
                    break;
                case (DeviceProperty)273:
                    wordDevProp = SharedInstance.Wording.GetWord(11270007);
                    break;
                // 11270008 is skipped as well. From 274 to 309 the ID is 11270000 plus the value
                // minus 265, so 274 gives 11270009 and 300 gives 11270035.
                case (DeviceProperty)274:
                    wordDevProp = SharedInstance.Wording.GetWord(11270009);
                    break;
                case (DeviceProperty)275:
                    wordDevProp = SharedInstance.Wording.GetWord(11270010);
                    break;
                case (DeviceProperty)276:
                    wordDevProp = SharedInstance.Wording.GetWord(11270011);
                    break;
                case (DeviceProperty)277:
                    wordDevProp = SharedInstance.Wording.GetWord(11270012);
                    break;
                case (DeviceProperty)278:
                    wordDevProp = SharedInstance.Wording.GetWord(11270013);
                    break;
                case (DeviceProperty)279:
                    wordDevProp = SharedInstance.Wording.GetWord(11270014);
                    break;
                case (DeviceProperty)280:
                    wordDevProp = SharedInstance.Wording.GetWord(11270015);
                    break;
                case (DeviceProperty)281:
                    wordDevProp = SharedInstance.Wording.GetWord(11270016);
                    break;
                case (DeviceProperty)282:
                    wordDevProp = SharedInstance.Wording.GetWord(11270017);
                    break;
                case (DeviceProperty)283:
                    wordDevProp = SharedInstance.Wording.GetWord(11270018);
                    break;
                case (DeviceProperty)284:
                    wordDevProp = SharedInstance.Wording.GetWord(11270019);
                    break;
                case (DeviceProperty)285:
                    wordDevProp = SharedInstance.Wording.GetWord(11270020);
                    break;
                case (DeviceProperty)286:
                    wordDevProp = SharedInstance.Wording.GetWord(11270021);
                    break;
                case (DeviceProperty)287:
                    wordDevProp = SharedInstance.Wording.GetWord(11270022);
                    break;
                case (DeviceProperty)288:
                    wordDevProp = SharedInstance.Wording.GetWord(11270023);
                    break;
                case (DeviceProperty)289:
                    wordDevProp = SharedInstance.Wording.GetWord(11270024);
                    break;
                case (DeviceProperty)290:
                    wordDevProp = SharedInstance.Wording.GetWord(11270025);
                    break;
                case (DeviceProperty)291:
                    wordDevProp = SharedInstance.Wording.GetWord(11270026);
                    break;
                case (DeviceProperty)292:
                    wordDevProp = SharedInstance.Wording.GetWord(11270027);
                    break;
                case (DeviceProperty)293:
                    wordDevProp = SharedInstance.Wording.GetWord(11270028);
                    break;
                case (DeviceProperty)294:
                    wordDevProp = SharedInstance.Wording.GetWord(11270029);
                    break;
                case (DeviceProperty)295:
                    wordDevProp = SharedInstance.Wording.GetWord(11270030);
                    break;
                case (DeviceProperty)296:
                    wordDevProp = SharedInstance.Wording.GetWord(11270031);
                    break;
                case (DeviceProperty)297:
                    wordDevProp = SharedInstance.Wording.GetWord(11270032);
                    break;
                case (DeviceProperty)298:
                    wordDevProp = SharedInstance.Wording.GetWord(11270033);
                    break;
                case (DeviceProperty)299:
                    wordDevProp = SharedInstance.Wording.GetWord(11270034);
                    break;
                case (DeviceProperty)300:
                    wordDevProp = SharedInstance.Wording.GetWord(11270035);
                    break;
                case (DeviceProperty)301:
                    wordDevProp = SharedInstance.Wording.GetWord(11270036);
                    break;
                case (DeviceProperty)302:
                    wordDevProp = SharedInstance.Wording.GetWord(11270037);
                    break;
                case (DeviceProperty)303:
                    wordDevProp = SharedInstance.Wording.GetWord(11270038);
                    break;
                case (DeviceProperty)304:
                    wordDevProp = SharedInstance.Wording.GetWord(11270039);
                    break;
                case (DeviceProperty)305:
                    wordDevProp = SharedInstance.Wording.GetWord(11270040);
                    break;
                case (DeviceProperty)306:
                    wordDevProp = SharedInstance.Wording.GetWord(11270041);
                    break;
                case (DeviceProperty)307:
                    wordDevProp = SharedInstance.Wording.GetWord(11270042);
                    break;
                case (DeviceProperty)308:
                    wordDevProp = SharedInstance.Wording.GetWord(11270043);
                    break;
                case (DeviceProperty)309:
                    wordDevProp = SharedInstance.Wording.GetWord(11270044);
                    break;
                // 310 to 315 return to the 1121 prefix used by 19 to 34. 310 takes 11210009, and
                // 311 takes 11210004, which the 19 to 29 groups leave out. 312 to 315 take
                // 11210012 and then 11210014 to 11210016.
                case (DeviceProperty)310:
                    wordDevProp = SharedInstance.Wording.GetWord(11210009);
                    break;
                case (DeviceProperty)311:
                    wordDevProp = SharedInstance.Wording.GetWord(11210004);
                    break;
                case (DeviceProperty)312:
                    wordDevProp = SharedInstance.Wording.GetWord(11210012);
                    break;
                case (DeviceProperty)313:
                    wordDevProp = SharedInstance.Wording.GetWord(11210014);
                    break;
                case (DeviceProperty)314:
                    wordDevProp = SharedInstance.Wording.GetWord(11210015);
                    break;
                case (DeviceProperty)315:
                    wordDevProp = SharedInstance.Wording.GetWord(11210016);
                    break;
                // 316 to 321 take 11280001 to 11280006, the ID being 11280000 plus the value minus
                // 315. 322 to 371 have no labels and return an empty string.
                case (DeviceProperty)316:
                    wordDevProp = SharedInstance.Wording.GetWord(11280001);
                    break;
                case (DeviceProperty)317:
                    wordDevProp = SharedInstance.Wording.GetWord(11280002);
                    break;
                case (DeviceProperty)318:
                    wordDevProp = SharedInstance.Wording.GetWord(11280003);
                    break;
                case (DeviceProperty)319:
                    wordDevProp = SharedInstance.Wording.GetWord(11280004);
                    break;
                case (DeviceProperty)320:
                    wordDevProp = SharedInstance.Wording.GetWord(11280005);
                    break;
                case (DeviceProperty)321:
                    wordDevProp = SharedInstance.Wording.GetWord(11280006);
                    break;
                // From 372 to 381 the values alternate. The even values take their own IDs:
                // 13600121 to 13600123, then 13600127 and 13600128. The odd values share the
                // single ID handled below.
                case (DeviceProperty)372:
                    wordDevProp = SharedInstance.Wording.GetWord(13600121);
                    break;
                case (DeviceProperty)374:
                    wordDevProp = SharedInstance.Wording.GetWord(13600122);
                    break;
                case (DeviceProperty)376:
                    wordDevProp = SharedInstance.Wording.GetWord(13600123);
                    break;
                case (DeviceProperty)378:
                    wordDevProp = SharedInstance.Wording.GetWord(13600127);
                    break;
                case (DeviceProperty)380:
                    wordDevProp = SharedInstance.Wording.GetWord(13600128);
                    break;
                // Every odd value from 373 to 381 takes 11130039, the same ID as 17, so all of
                // them return the text shown for 17.
                case (DeviceProperty)373:
                case (DeviceProperty)375:
                case (DeviceProperty)377:
                case (DeviceProperty)379:
                case (DeviceProperty)381:
                    wordDevProp = SharedInstance.Wording.GetWord(11130039);
                    break;
                // 0, 1 and 2 are listed but assign nothing, so they return the initial empty
                // string, exactly as default does.
                case (DeviceProperty)0:
                case (DeviceProperty)1:
                case (DeviceProperty)2:
                    break;
                // Any other value ends up here and returns an empty string. That includes
                // negatives, the unlabelled gaps noted above, 322 to 371, and anything above 381.
                default:
                    break;
            }
            // Returns the looked-up text for a matched value, or string.Empty otherwise. Nothing
            // is cached, so every call repeats the wording lookup.
            return wordDevProp;
        }
    }
}
