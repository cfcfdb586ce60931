/*
 * Supplies the entries for the program's combo boxes. GetComboItem turns an ItemID into a fresh
 * list of ComboItemInfo pairs, each a numeric value plus display text. Most texts are looked up by
 * number through SharedInstance.Wording; a few are built from the network card list or formatted
 * in place. GetComboItem_NIC builds the same network card lists and also reports, through ref
 * parameters, the card count, the wired card count and the index of the card whose MAC address
 * matches a given string. Neither method keeps state between calls, and each reads the card list
 * anew by constructing NetworkCardDataClass.
 */
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
// 役割:コンボボックス登録データを提供する
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Every member is static and the constructor is private, so the class is used through its
    /// methods without creating an instance.
    /// </summary>
    public class ComboItemManager
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ComboItemManager() { }

        /// <summary>
        /// コンボボックス登ロ録データを返す
        /// </summary>
        /// <param name="itemID">Item ID</param>
        /// <returns>登録データリスト</returns>
        public static List<ComboItemInfo> GetComboItem(ItemID itemID)
        {
            // A new list is built on every call, so each caller gets its own list. An ItemID with
            // no case below reaches default and returns this list empty rather than null.
            List<ComboItemInfo> resList = new List<ComboItemInfo>();

            // Entries are added in display order, which is not always value order. The first
            // argument to ComboItemInfo is the setting value, so a row's position in the list and
            // its value can differ.
            switch (itemID)
            {
                case ItemID.Language: // 言語
                    // Language lists value 1 first, then 0, 3, 2, 4, 5, 7, 6, 9, so the top row
                    // carries value 1, not 0. LanguageRec below repeats the first eight of these
                    // in the same order and leaves out value 9.
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13115014)));
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13115015)));
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13115016)));
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13115017)));
                    resList.Add(new ComboItemInfo(4, SharedInstance.Wording.GetWord(13115018)));
                    resList.Add(new ComboItemInfo(5, SharedInstance.Wording.GetWord(13115019)));
                    resList.Add(new ComboItemInfo(7, SharedInstance.Wording.GetWord(13115020)));
                    resList.Add(new ComboItemInfo(6, SharedInstance.Wording.GetWord(13115021)));
                    resList.Add(new ComboItemInfo(9, SharedInstance.Wording.GetWord(13115022)));
                    break;
                case ItemID.LanguageRec: // 言語（録画データ処理システム用）
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13115014)));
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13115015)));
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13115016)));
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13115017)));
                    resList.Add(new ComboItemInfo(4, SharedInstance.Wording.GetWord(13115018)));
                    resList.Add(new ComboItemInfo(5, SharedInstance.Wording.GetWord(13115019)));
                    resList.Add(new ComboItemInfo(7, SharedInstance.Wording.GetWord(13115020)));
                    resList.Add(new ComboItemInfo(6, SharedInstance.Wording.GetWord(13115021)));
                    break;
                // The values rise 0, 1, 2 while the wording numbers fall, so value 0 shows the
                // text of the highest wording number in this group.
                case ItemID.FontSize: // フォントサイズ
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13260003)));
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13260002)));
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13260001)));
                    break;
                case ItemID.BrowserSelect: // ブラウザ選択
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13270001)));
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13270002)));
                    break;
                case ItemID.ThemeColor: // テーマカラー
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13280001)));
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13280002)));
                    break;
                case ItemID.NetWorkNic: // ネットワークカード選択
                    // A new NetworkCardDataClass is created for this call. Each entry's value is
                    // the card's index in NicList, and its text is that card's IPv4 address as
                    // formatted by ConvertIp. With no cards the loop does nothing and the list
                    // stays empty.
                    NetworkCardDataClass nicClass = new NetworkCardDataClass();
                    for (int i = 0; i < nicClass.NicList.Count; i++)
                    {
                        resList.Add(new ComboItemInfo(i, ConvertIp.ToString(nicClass.NicList[i].IPv4Address)));
                    }
                    break;
                case ItemID.NetWorkNic_WireOnly: // ネットワークカード選択（有線のみ登録）
                    NetworkCardDataClass nicClass1 = new NetworkCardDataClass();
                    for (int i = 0; i < nicClass1.NicList.Count; i++)
                    {
                        // Only wired cards are added, but each keeps its index in the full NicList
                        // as its value, so values can skip. For cards [wireless, wired, wired] the
                        // list holds values 1 and 2 at positions 0 and 1.
                        if (nicClass1.NicList[i].WiredNicFlg)
                        {
                            resList.Add(new ComboItemInfo(i, ConvertIp.ToString(nicClass1.NicList[i].IPv4Address)));
                        }
                    }
                    break;
                case ItemID.ImgUpdateSpan: // 画像更新周期
                    // The label is fetched once and shared by all six entries. Each text is the
                    // label, a colon and a period word. Each value is the period named by the
                    // trailing comment, from 1 up to 60, so the value itself is the number of
                    // seconds rather than a code.
                    string strPeriodSec = SharedInstance.Wording.GetWord(13210003); //更新間隔
                    resList.Add(new ComboItemInfo(1, string.Format("{0}:{1}", strPeriodSec, SharedInstance.Wording.GetWord(13230001))));	// 1秒
                    resList.Add(new ComboItemInfo(3, string.Format("{0}:{1}", strPeriodSec, SharedInstance.Wording.GetWord(13230002))));	// 3秒
                    resList.Add(new ComboItemInfo(5, string.Format("{0}:{1}", strPeriodSec, SharedInstance.Wording.GetWord(13230003))));	// 5秒
                    resList.Add(new ComboItemInfo(10, string.Format("{0}:{1}", strPeriodSec, SharedInstance.Wording.GetWord(13230004))));	// 10秒
                    resList.Add(new ComboItemInfo(30, string.Format("{0}:{1}", strPeriodSec, SharedInstance.Wording.GetWord(13230005))));	// 30秒
                    resList.Add(new ComboItemInfo(60, string.Format("{0}:{1}", strPeriodSec, SharedInstance.Wording.GetWord(13230006))));	// 60秒
                    break;
                case ItemID.HttpMethod: // HTTP方式
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13120006)));		// http
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13120007)));	// https
                    break;
                case ItemID.IEEE8021OnOff: // IEEE802.1X ON/OFF
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(11130014)));	// ON
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(11130015)));	// OFF
                    break;
                case ItemID.IEEE8021xEAP: // IEEE802.1xEAP認証方式
                    // Values run 0, 1, 3, so no entry in this list has value 2.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13130007)));	// EAP-TLS
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13130008)));	// PEAPv0-MSCHAPv2
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13130025)));	// EAPTTLS-PAP
                    break;
                case ItemID.UploadCategory: // ｱｯﾌﾟﾛｰﾄﾞ分類(ﾈｯﾄﾜー｜ｸ一括抽出用)
                    // Value 1 is absent here; UploadCategory_RecGrp below is the list that adds it
                    // in second place.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13140007)));//個別
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13140010)));//I(永続実行)
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13140008))); //I(常駐型)
                    resList.Add(new ComboItemInfo(4, SharedInstance.Wording.GetWord(13150018))); //M
                    resList.Add(new ComboItemInfo(5, SharedInstance.Wording.GetWord(13140011)));//L(永続実行)
                    resList.Add(new ComboItemInfo(6, SharedInstance.Wording.GetWord(13140009)));//L(常駐型)
                    resList.Add(new ComboItemInfo(7, SharedInstance.Wording.GetWord(13140012)));//E(永続実行)
                    break;
                case ItemID.UploadCategory_v011: // ｱｯﾌﾟﾛｰﾄﾞ分類(ﾈｯﾄﾜー｜ｸ一括抽出用) (v01.1)
                    // Compared with UploadCategory, the entries with values 2, 5 and 7 are left
                    // out but the rest are not renumbered. The list holds 0, 3, 4, 6, so position
                    // 2 carries value 4.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13140007)));//個別
                    // v01.01 I(永続)を含まない
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13140008))); //I(常駐型)
                    resList.Add(new ComboItemInfo(4, SharedInstance.Wording.GetWord(13150018))); //M
                    // v01.01 L(永続)を含まない
                    resList.Add(new ComboItemInfo(6, SharedInstance.Wording.GetWord(13140009)));//L(常駐型)
                    // v01.01 E(永続)を含まない
                    break;
                case ItemID.UploadCategory_RecGrp: // ｱｯﾌﾟﾛｰﾄﾞ分類(録画？機グループ用)
                    // Holds the full run of values 0 through 7: UploadCategory's entries plus
                    // value 1 in second place.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13140007)));//個別
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13140013)));	// I機全て
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13140010)));	// I(永続実行)
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13140008)));	// I(常駐型)
                    resList.Add(new ComboItemInfo(4, SharedInstance.Wording.GetWord(13150018)));	// M
                    resList.Add(new ComboItemInfo(5, SharedInstance.Wording.GetWord(13140011)));	// L(永続実行)
                    resList.Add(new ComboItemInfo(6, SharedInstance.Wording.GetWord(13140009)));	// L(常駐型)
                    resList.Add(new ComboItemInfo(7, SharedInstance.Wording.GetWord(13140012)));	// E(永続実行)
                    break;
                case ItemID.UploadCategory_RecGrp_v011: // ｱｯﾌﾟﾛｰﾄﾞ分類(録画？機グループ用) (v01.1)
                    // Keeps 0, 1, 3, 4, 6 from the full group list, again without renumbering.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13140007)));//個別
                    // v01.01 I(永続)を含まない
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13140013)));	// I機全て
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13140008)));	// I(常駐型)
                    resList.Add(new ComboItemInfo(4, SharedInstance.Wording.GetWord(13150018)));	// M
                    // v01.01 L(永続)を含まない
                    resList.Add(new ComboItemInfo(6, SharedInstance.Wording.GetWord(13140009)));	// L(常駐型)
                    // v01.01 E(永続)を含まない
                    break;
                // The three connect-mode lists share their leading entries. ConnectModeOtherDev
                // has values 0 to 1, ConnectModeOldCam 0 to 2 and ConnectModeFull 0 to 3, and
                // every shared value uses the same wording number.
                case ItemID.ConnectModeFull: // 接続モード全て (v02.1)
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13250001)));	// リモート接続開始指示
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13250002)));	// プライベート接続
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13250003)));	// ローカル接続開始指示
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13250004)));	// 独立動作開始指示
                    break;
                case ItemID.ConnectModeOldCam: // v2.0以前のカメラ接続モード
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13250001)));	// リモート接続開始指示
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13250002)));	// プライベート接続
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13250003)));	// ローカル接続開始指示
                    break;
                case ItemID.ConnectModeOtherDev: // カメラ以外の接続モード
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13250001)));	// リモート接続開始指示
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13250002)));	// プライベート接続
                    break;
                // DNS starts at value 1 and has no entry with value 0.
                case ItemID.DNS: // DNS
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(11130015)));	// 手動設定
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13240002))); //自動取得
                    break;
                case ItemID.DNSAuto: // DNS(自動取得付)
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(11130015)));	// 手動設定
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13240002))); //自動取得
                    // DNSAuto repeats the two DNS entries and appends value 0 last, so its order
                    // is 1, 2, 0, and position 0 holds value 1.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13240001))); //SIPサーバーアドレス
                    break;
                case ItemID.DayDisp:
                    // Value 1 is listed before value 0, so the first row of this list has value 1.
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13090009)));	// YYMMDD
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13090010)));	// YYYYMMDD
                    break;
                case ItemID.TransmissionPriority: // 送信安全レベル
                    // Values run 0 to 5 in order, so here a row's position equals its value.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13080006)));	// 送信優先
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13080010)));	// 送信優先（安全）
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13080007)));	// 送信バランス
                    resList.Add(new ComboItemInfo(3, SharedInstance.Wording.GetWord(13080008)));	// 安全優先
                    resList.Add(new ComboItemInfo(4, SharedInstance.Wording.GetWord(13080009)));	// 長時間安全優先
                    resList.Add(new ComboItemInfo(5, ""));
                    break;
                case ItemID.SortUpDown: // ソート昇降
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(11140010)));	// 昇順
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(11140011)));	// 降順
                    break;
                case ItemID.KazoolSet_EnterCntOutput: // エンターカウント集計方法
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13601005)));// リアルタイム集計
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13601006)));// 一斉1時間集計 (0～24時に集)
                    resList.Add(new ComboItemInfo(2, SharedInstance.Wording.GetWord(13601007)));// 1時間ごと集計 (HH:25分～口:24分)
                    break;
                case ItemID.KazoolSet_OutputTagert: // 集計対象
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13601010)));// 全件
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13601011)));// 除外リストのみ
                    break;
                case ItemID.KazoolSet_Hour: // カズール設定 集計時間 時リスト
                    // The loop runs from 0 through 24 inclusive, giving 25 entries whose value
                    // equals the hour. The format right-aligns the hour in two characters, so 5
                    // becomes " 5:00" and 24 becomes "24:00".
                    for (int i = 0; i <= 24; i++){
                        resList.Add(new ComboItemInfo(i, string.Format("{0, 2}:00", i)));
                    }
                    break;
                case ItemID.ResolutionList: // 解像度リスト
                    // Values 0 and 1 in order. Like every short list here, a value outside those
                    // added simply has no matching row.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13200043)));// メガピクセル
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13200044)));// VGA
                    break;
                case ItemID.HostNmList: // ホスト名 有効/無効リスト
                    // Ver5.10.1 ビルド#2024081304
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13130024)));// 無効
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13130013)));// 有効
                    break;
                // Ver5.11.1 ビルド#2024102311
                case ItemID.ConnectionMethod: // FTPSファイル送信 接続方式リスト
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13130045)));// FTPS
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13130044)));// SFTP
                    break;
                case ItemID.CertificateType: // FTPS ID設定 証明書種別リスト
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13130046)));// 証明書を使用しない
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13130047)));// 証明書を使用する(自己証明書)
                    break;

                // Ver5.16.1 ビルド#2025110605
                case ItemID.LogAnalysisOfflineCategoryType:
                    // Two entries, values 0 and 1, with text looked up through Wording like the
                    // other fixed lists.
                    resList.Add(new ComboItemInfo(0, SharedInstance.Wording.GetWord(13700018)));
                    resList.Add(new ComboItemInfo(1, SharedInstance.Wording.GetWord(13700019)));
                    break;
               // Reached by any ItemID with no case, such as Dummy or the ExtSoftSetting members,
               // and leaves the list empty.
               default:
                    break;
            }

            // The list is returned as built, with no sorting or removal of duplicates.
            return resList;
        }
        /// <summary>
        /// NICコンボボックス登録データを返す
        /// </summary>
        /// <param name="itemID">Item ID</param>
        /// <param name="macAddr">登録前のMACアドレス</param>
        /// <param name="selID">戻り値の選択リスト</param>
        ///<param name="nicAllNum">NICの数</param>
        ///<param name="nicWireNum">NICの有線の数</param>
        /// <returns>登録データリスト</returns>
        public static List<ComboItemInfo> GetComboItem_NIC(ItemID itemID, string macAddr, ref int selID, ref int nicAllNum, ref int nicWireNum)
        {
            // Like GetComboItem, this method builds a new list per call, and it also writes three
            // ref outputs that callers read alongside it.
            List<ComboItemInfo> resList = new List<ComboItemInfo>();
            //NIC情報を得る
            NetworkCardDataClass nicClass = new NetworkCardDataClass();
            // Both counts are filled before the switch, so callers receive them for any ItemID,
            // even one that yields an empty list. nicAllNum equals NicList.Count.
            nicAllNum = nicClass.NicList.Count;     //全数
            nicWireNum = 0;                         //有線数
            for (int i = 0; i < nicClass.NicList.Count; i++)
            {
                // Counts every card whose WiredNicFlg is set. For the cards [wireless, wired,
                // wired] this gives nicWireNum 2 and nicAllNum 3.
                if (nicClass.NicList[i].WiredNicFlg) { nicWireNum = nicWireNum + 1; }
            }

            // selID starts at 0 and stays 0 when no card matches macAddr, so a result of 0 looks
            // the same as a match on card 0.
            selID = 0; //macアドレスから集合の中からIDを求める
            switch (itemID)
            {
                case ItemID.NetWorkNic: // ネットワークカード選択
                    for (int i = 0; i < nicClass.NicList.Count; i++)
                    {
                        // The text shown is the IPv4 address, while the MAC address is used only
                        // to find selID. The comparison is exact string equality against
                        // ConvertMAC's dash-separated form, so macAddr has to match that form
                        // character for character. The loop does not stop at a match, so if
                        // several cards match, the last one wins.
                        resList.Add(new ComboItemInfo(i, ConvertIp.ToString(nicClass.NicList[i].IPv4Address)));
                        //macアドレスから集合の中からIDを求める
                        if (macAddr == ConvertMAC.ToString(nicClass.NicList[i].MacAddr, "-")) { selID = i; } else { }
                    }
                    break;
                case ItemID.NetWorkNic_WireOnly: // ネットワークカード選択（有線のみ登録）
                    for (int i = 0; i < nicClass.NicList.Count; i++)
                    {
                        // The MAC comparison after this if runs for every card, wired or not.
                        // selID is a NicList index, like the entry values, not a position in
                        // resList.
                        if (nicClass.NicList[i].WiredNicFlg)
                        {
                            resList.Add(new ComboItemInfo(i, ConvertIp.ToString(nicClass.NicList[i].IPv4Address)));
                        }
                        //macアドレスから集合の中からIDを求める
                        if (macAddr == ConvertMAC.ToString(nicClass.NicList[i].MacAddr, "-")) { selID = i; } else { }
                    }
                    break;
                // For any other ItemID the list stays empty, but the counts and selID set above
                // are still returned.
                default:
                    break;
            }
            return resList;
        }

        /// <summary>
        /// Item ID (コンボボックスの設定値種別に応じた項目IDを宣言)
        /// </summary>
        public enum ItemID
        {
            /// <summary>
            /// Dummy pins the first value at 0. Each later member takes the next integer in
            /// declaration order, so inserting a member anywhere renumbers every member after it.
            /// </summary>
            Dummy = 0,            // (ダミー)

            Language,           // 言語
            LanguageRec,        // 言語（録画データ処理システム用）

            FontSize,            // フォントサイズ
            BrowserSelect,       // ブラウザ選択
            ThemeColor,          // テーマカラー
            //---------------------
            NetWorkNic,             // ネットワークカード選択

            // NIC選択 LAN有線アダプタのみ表示
            NetWorkNic_WireOnly,    // ネットワークカード選択（有線のみ登録）
            //---------------------
            ImgUpdateSpan,       // 画像更新周期
            //---------------------
            HttpMethod,          // HTTP方式
            //---------------------
            IEEE8021OnOff,       // IEEE802.1X ON/OFF
            /// <summary>
            /// IEEE8021OnOff and IEEE8021xEAP each have their own case in GetComboItem.
            /// </summary>
            IEEE8021xEAP,        // IEEE802.1xEAP認証方式
            //---------------------

            UploadCategory,   // ｱｯﾌﾟﾛｰﾄﾞ分類(ﾈｯﾄﾜー｜ｸ一括抽出用)
            /// <summary>
            /// Pairs with UploadCategory; the two cases differ only in which entries they leave
            /// out.
            /// </summary>
            UploadCategory_v011,  // ｱｯﾌﾟﾛｰﾄﾞ分類(ﾈｯﾄﾜー｜ｸ一括抽出用) (v01.1)

            UploadCategory_RecGrp, // ｱｯﾌﾟﾛｰﾄﾞ分類(録画？機グループ用)
            /// <summary>
            /// Pairs with UploadCategory_RecGrp in the same way.
            /// </summary>
            UploadCategory_RecGrp_v011,// ｱｯﾌﾟﾛｰﾄﾞ分類(録画？機グループ用)

            // v02.1
            ConnectModeFull,     // 接続モード(全て) カメラ基本設定情報
            ConnectModeOldCam,   // 接続モード(v2.0以前のカメラ) カメラ基本設定情報
            /// <summary>
            /// The three connect-mode members name lists of shrinking length, from Full down to
            /// OtherDev.
            /// </summary>
            ConnectModeOtherDev, // 接続モード(カメラ以外) カメラ以外の基本設定情報

            DNS,
            /// <summary>
            /// DNS and DayDisp are handled by GetComboItem; only DNSAuto, declared further down,
            /// has the extra value 0 entry.
            /// </summary>
            DayDisp,
            TransmissionPriority,// 送信安全レベル
            SortUpDown,          // ソート昇降

            //---------------------
            ExtSoftSetting_NumberCatch, // PSS外部連携選択項目(ナンバーキャッチ)
            /// <summary>
            /// Neither ExtSoftSetting member has a case in either method, so GetComboItem returns
            /// an empty list for them.
            /// </summary>
            ExtSoftSetting, // PSS外部連携選択項目(一般)
            //---------------------

            KazoolSet_EnterCntOutput,
            KazoolSet_OutputTagert,
            /// <summary>
            /// The hour list is the only fixed list here generated by a loop rather than a run of
            /// Add calls.
            /// </summary>
            KazoolSet_Hour, // カズール設定 集計時間 時リスト

            // Ver5.7.1
            ResolutionList, // 解像度リスト

            // Ver5.10.1 ビルド#2024081304
            DNSAuto, // DNS(自動取得あり)
            /// <summary>
            /// DNSAuto and HostNmList sit after KazoolSet_Hour in declaration order, even though
            /// their cases appear elsewhere in the switch; case order there does not affect these
            /// numbers.
            /// </summary>
            HostNmList, // ホスト名リスト

            // Ver5.11.1 ビルド#2024102311
            ConnectionMethod, // FTPSファイル送信接続方式
            CertificateType, // FTPS ID設定 証明書種別

            /// <summary>
            /// Last member, so it has the highest number in the enum.
            /// </summary>
            LogAnalysisOfflineCategoryType // ログ分類切替
        }
    }
}
