/*
 * Tracks which numeric IDs currently claim each IP address, HTTP port and combined "ip:port"
 * value, so callers can ask whether a value is in use or shared by two or more IDs. Four
 * dictionaries map a value string to the list of IDs using it. Each Add method first deletes the
 * ID's earlier entry in that same map and then appends it, so re-registering an ID moves it rather
 * than adding a second entry. The IP checks add the plain and camera address maps together, while
 * the port and ip:port checks each read only their own map. Clear empties all four maps, and Clone
 * copies them into a separate instance.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class IPDuplicateManager
    {
        /// <summary>
        /// 管理しているIPアドレスのデータ
        /// </summary>
        public Dictionary<string, List<int>> IPDupliData { get; private set; }

        /// <summary>
        /// IPPCのカメラ用の管理しているIPアドレスのデータ
        /// </summary>
        public Dictionary<string, List<int>> IPPCPortDupliData { get; private set; }

        /// <summary>
        /// HTTPポートの管理しているデータ
        /// </summary>
        public Dictionary<string, List<int>> PORTDupliData { get; private set; }

        /// <summary>
        /// IPアドレスとポートの管理しているデータ
        /// </summary>
        public Dictionary<string, List<int>> IpAndPortDupliData { get; private set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IPDuplicateManager()
        {
            // All four maps start empty and are set only here; Clear and the Add and Delete
            // methods change them in place, so a dictionary obtained through a getter stays
            // current.
            IPDupliData = new Dictionary<string, List<int>>();
            IPPCPortDupliData = new Dictionary<string, List<int>>();
            PORTDupliData = new Dictionary<string, List<int>>();
            IpAndPortDupliData = new Dictionary<string, List<int>>();
        }

        /// <summary>
        /// IPアドレスを使用しているかを判定する。
        /// </summary>
        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="id">判定済みのID(判定から除きたいID。初期値-1)</param>
        /// <returns>存在する場合はTrueを返す</returns>
        public bool IsUserIPAddr(string ipAddr, int id = -1)
        {
            // Passing an id leaves that ID's own registration out of the count, so an entry being
            // edited does not clash with itself. With IDs 3 and 5 on the same address,
            // IsUserIPAddr(addr, 3) counts 2 - 1 = 1 and returns true; an address held only by ID
            // 3 gives 1 - 1 = 0 and false.
            if(1 <= IPUserCnt(ipAddr, id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// IPアドレスが重複しているか判定する
        /// </summary>
        /// <param name="ipAddr">IPアドレス</param>
        /// <returns>存在する場合はTrueを返す</returns>
        public bool IsIPDupliData(string ipAddr)
        {
            // No ID is excluded, and both IP maps are summed, so one plain registration plus one
            // camera registration of the same address already counts as a duplicate.
            if(2 <= IPUserCnt(ipAddr, -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// IPアドレス利用数取得
        /// </summary>
        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="id">除外ID</param>
        /// <returns>利用数</returns>
        private int IPUserCnt(string ipAddr, int id = -1)
        {
            // Adds the list lengths for the address in both IP maps and subtracts one for each map
            // whose list contains id; a missing key contributes zero. Example: two IDs in the
            // plain map and one in the camera map, with the excluded ID in the camera map, gives 2
            // + 1 - 1 = 2.
            int cnt = 0;

            // IPアドレス利用数取得
            if (!IPDupliData.ContainsKey(ipAddr))
            {
                cnt = 0;
            }
            else
            {
                cnt = IPDupliData[ipAddr].Count;
                // IndexOf returns -1 when id is absent. While IDs are added only through the Add
                // methods, an ID appears at most once per map, so a single decrement is enough.
                if (-1 != IPDupliData[ipAddr].IndexOf(id))
                {
                    cnt--;
                }
            }

            // IPアドレス利用数取得(IPカメラ用)
            int cntIpcam = 0;
            if (!IPPCPortDupliData.ContainsKey(ipAddr))
            {
                cntIpcam = 0;
            }
            else
            {
                cntIpcam = IPPCPortDupliData[ipAddr].Count;
                if (-1 != IPPCPortDupliData[ipAddr].IndexOf(id))
                {
                    // The camera map's exclusion is taken off the same running total, so only the
                    // returned sum is meaningful, not how it is split between the two counters.
                    cnt--;
                }
            }

            return cnt + cntIpcam;
        }

        /// <summary>
        /// IPアドレスのデータを追加する
        /// </summary>
        /// <param name="ipAddr">重複を判定するIPアドレス</param>
        /// <param name="id">追加するID</param>
        public void AddIPData(string ipAddr, int id)
        {
            // 過去に追加したデータがある場合は消す
            DeleteIPData(id);

            // IPが指定されていない場合は管理リストに追加しない
            if (ConvertIp.ToInt(ipAddr) != 0)
            {
                // IPリストに追加する
                if (!IPDupliData.ContainsKey(ipAddr))
                {
                    // 既存の登録データに存在しないアドレスは新規で追加する
                    List<int> listData = new List<int>();
                    // Because DeleteIPData ran first, this ID is no longer on any other address's
                    // list. When ConvertIp.ToInt gives 0 for ipAddr, none of this runs, and the
                    // call only unregisters the ID.
                    listData.Add(id);
                    IPDupliData.Add(ipAddr, listData);
                }
                else
                {
                    // The existing list may be empty, left behind by earlier deletions; appending
                    // here reuses it.
                    IPDupliData[ipAddr].Add(id);
                }
            }
        }

        /// <summary>
        /// Port番号が重複しているか判定する
        /// </summary>
        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="httpPort">Port番号</param>
        /// <returns>重複している場合はTrueを返す</returns>
        public bool IsPortDupliData(string ipAddr, string httpPort)
        {
            bool ret = false;
            // A port duplicate is reported only when the IP address is itself duplicated across
            // the IP maps. Ports are keyed by the port string alone, so the port count includes
            // IDs on any address. Example: two IDs share an address and two IDs use port "80", so
            // the result is true. If the address is used only once, the result is false however
            // many IDs share the port.
            if (this.IsIPDupliData(ipAddr))
            {
                if (2 <= PortUserCnt(httpPort, -1))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Port使用件数取得
        /// </summary>
        /// <param name="httpPort">http port</param>
        /// <param name="id">チェックから除外するID</param>
        /// <returns>Port使用個数</returns>
        private int PortUserCnt(string httpPort, int id = -1)
        {
            // A missing port key counts as zero; otherwise the count is the list length, minus one
            // if id is on the list.
            int cnt = 0;

            // PORT利用数の取得
            if (!PORTDupliData.ContainsKey(httpPort))
            {
                cnt = 0;
            }
            else
            {
                cnt = PORTDupliData[httpPort].Count;
                if (-1 != PORTDupliData[httpPort].IndexOf(id))
                {
                    cnt--;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Port番号のデータを追加する
        /// </summary>
        /// <param name="httpPort">重複を判定するPort番号</param>
        /// <param name="id">追加するID</param>
        public void AddPortData(string httpPort, int id)
        {
            // 過去に追加したデータがある場合は消す
            DeletePORTData(id);

            // Unlike the IP and ip:port adds, there is no ConvertIp check here: whatever port
            // string is passed gets recorded, after the ID's old port entry is removed.
            if (!PORTDupliData.ContainsKey(httpPort))
            {
                // 既存の登録データに存在しないPortは新規で追加する
                List<int> listData = new List<int>();
                listData.Add(id);
                PORTDupliData.Add(httpPort, listData);
            }
            else
            {
                PORTDupliData[httpPort].Add(id);
            }
        }

        /// <summary>
        /// <paramref name="targetID" />に対応する情報を削除する。
        /// </summary>
        /// <param name="targetID">対象ID</param>
        public void DeletePORTData(int targetID)
        {
            // Finds the ID's key by scanning and removes only the first occurrence from that list.
            // The key stays in the map even when its list becomes empty, so ContainsKey stays true
            // and the count for that key reads 0.
            string key = SearchPORT(targetID);

            // string.Empty is how SearchPORT reports that the ID was not found.
            if (key.Length <= 0)
            {
                return;
            }

            PORTDupliData[key].Remove(targetID);
        }

        /// <summary>
        /// <paramref name="targetID" />に対応するPort情報を検索し取得する
        /// </summary>
        /// <param name="targetID">対象ID</param>
        /// <return>情報が存在すればPort番号を返す</return>
        public string SearchPORT(int targetID)
        {
            // Scans every key and its list in turn and returns the first key whose list contains
            // the ID, so the cost grows with the total number of registrations.
            foreach (string key in PORTDupliData.Keys)
            {
                foreach (int id in PORTDupliData[key])
                {
                    if (id == targetID)
                    {
                        return key;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Porを使用しているかを判定する。
        /// </summary>
        /// <param name="httpPort">httpPort</param>
        /// <param name="id">判定済みのID(判定から除きたいID。初期値-1)</param>
        /// <returns>存在する場合はTrueを返す</returns>
        public bool IsUserPORT(string httpPort, int id = -1)
        {
            // Uses the same exclusion rule as IsUserIPAddr, but reads only the port map.
            if (1 <= PortUserCnt(httpPort, id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// IpAndPortが重複しているか判定する
        /// </summary>
        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="httpPort">httpPort</param>
        /// <returns>存在する場合はTrueを返す</returns>
        public bool IsIpAndPortDupliData(string ipAddr, string httpPort)
        {
            bool ret = false;
            // Only the combined map is read, so the same port on two different addresses is not a
            // duplicate here; the ip:port text must match exactly.
            if (2 <= IpAndPortUserCnt(ipAddr, httpPort, -1))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// IPアドレスとポート番号の利用数取得
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="httpPort">ポート番号</param>
        /// <param name="id">除外ID</param>
        /// <returns>利用数</returns>
        private int IpAndPortUserCnt(string ipAddress, string httpPort, int id = -1)
        {
            string key = ipAddress + ":" + httpPort;
            int cnt = 0;

            // key(IpAndPort)利用数取得
            if (!IpAndPortDupliData.ContainsKey(key))
            {
                cnt = 0;
            }
            else
            {
                cnt = IpAndPortDupliData[key].Count;
                if (-1 != IpAndPortDupliData[key].IndexOf(id))
                {
                    cnt--;
                }
            }
            return cnt;
        }
        
        /// <summary>
        /// IpAndPort番号のデータを追加する
        /// </summary>
        /// <param name="ipAddress">ipAddress</param>
        /// <param name="httpPort">Port番号</param>
        /// <param name="id">追加するID</param>
        public void AddIpAndPortData(string ipAddress, string httpPort, int id)
        {
            // 過去に追加したデータがある場合は消す
            DeleteIpAndPORTData(id);

            // IPアドレスが設定されている場合のみ重複チェック対象とする
            if (ConvertIp.ToInt(ipAddress) != 0)
            {
                // This step is skipped when ConvertIp.ToInt gives 0 for the address, even if a
                // port is given; the ID then has no combined entry at all.
                string key = ipAddress + ":" + httpPort;
                if (!IpAndPortDupliData.ContainsKey(key))
                {
                    // 既存の登録データに存在しないIpAndPortは新規で追加する
                    List<int> listData = new List<int>();
                    listData.Add(id);
                    IpAndPortDupliData.Add(key, listData);
                }
                else
                {
                    IpAndPortDupliData[key].Add(id);
                }
            }
        }

        /// <summary>
        /// <paramref name="targetID" />に対応する情報を削除する。
        /// </summary>
        /// <param name="targetID">対象ID</param>
        public void DeleteIpAndPORTData(int targetID)
        {
            // Works the same way as DeletePORTData, but on the combined map; an emptied key stays
            // in the map.
            string key = SearchIpAndPort(targetID);

            if (key.Length <= 0)
            {
                return;
            }

            IpAndPortDupliData[key].Remove(targetID);
        }

        /// <summary>
        /// <paramref name="targetID" />に対応するIpAndPort情報を検索し取得する
        /// </summary>
        /// <param name="targetID">対象ID</param>
        /// <return>情報が存在すればIpAndPortのキーを返す</return>
        public string SearchIpAndPort(int targetID)
        {
            // Returns the first key in the combined map whose list contains the ID, or
            // string.Empty if no list does.
            foreach (string key in IpAndPortDupliData.Keys)
            {
                foreach (int id in IpAndPortDupliData[key])
                {
                    if (id == targetID)
                    {
                        return key;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Ipを使用しているかを判定する。
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="httpPort">ポート番号</param>
        /// <param name="id">判定済みのID(判定から除きたいID。初期値-1)</param>
        /// <returns>存在する場合はTrueを返す</returns>
        public bool IsUserIpAndPort(string ipAddress, string httpPort, int id = -1)
        {
            if (1 <= IpAndPortUserCnt(ipAddress, httpPort, id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// PPのカメラ用のIPアドレスデータを追加する
        /// </summary>
        /// <param name="ipAddr">重複を判定するIPアドレス</param>
        /// <param name="id">追加するID</param>
        public void AddIPPCPprtData(string ipAddr, int id)
        {
            // 過去に追加したデータがある場合は消す
            DeleteIPPCPprtData(id);

            // IPが指定されていない場合は管理リストに追加しない
            if (ConvertIp.ToInt(ipAddr) != 0)
            {
                // IPリストに追加する
                if (!IPPCPortDupliData.ContainsKey(ipAddr))
                {
                    // 既存の登録データに存在しないアドレスは新規で追加する
                    List<int> listData = new List<int>();
                    // Camera addresses are kept in their own map, but IPUserCnt adds them to the
                    // plain IP map. An address registered here therefore counts as in use for
                    // IsUserIPAddr and IsIPDupliData.
                    listData.Add(id);
                    IPPCPortDupliData.Add(ipAddr, listData);
                }
                else
                {
                    IPPCPortDupliData[ipAddr].Add(id);
                }
            }
        }

        /// <summary>
        /// <paramref name="targetID" />に対応するIPアドレス情報を削除する。
        /// </summary>
        /// <param name="targetID">対象ID</param>
        public void DeleteIPData(int targetID)
        {
            // Searches and removes only in the plain IP map; a camera registration of the same ID
            // is untouched.
            string key = SearchIPAddr(targetID);

            if (key.Length <= 0)
            {
                return;
            }

            IPDupliData[key].Remove(targetID);
        }

        /// <summary>
        /// <paramref name="targetID" />に対応するIPアドレス情報を削除する。
        /// </summary>
        /// <param name="targetID">対象ID</param>
        public void DeleteIPPCPprtData(int targetID)
        {
            // Searches and removes only in the camera map, leaving the plain IP map as it is.
            string key = SearchIPPCPortAddr(targetID);

            if (key.Length <= 0)
            {
                return;
            }

            IPPCPortDupliData[key].Remove(targetID);
        }

        /// <summary>
        /// <paramref name="targetID" />に対応するIPアドレス情報を検索し取得する
        /// </summary>
        /// <param name="targetID">対象ID</param>
        /// <return>情報が存在すればIPアドレスを返す</return>
        public string SearchIPAddr(int targetID)
        {
            // An ID that is on no plain-map list, or only on the camera map, gives string.Empty.
            foreach (string key in IPDupliData.Keys)
            {
                foreach (int id in IPDupliData[key])
                {
                    if (id == targetID)
                    {
                        return key;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// <paramref name="targetID" />に対応するIPアドレス情報を検索し取得する(IPP用)
        /// </summary>
        /// <param name="targetID">対象ID</param>
        /// <return>情報が存在すればIPアドレスを返す</return>
        public string SearchIPPCPortAddr(int targetID)
        {
            // Uses the same first-match scan as SearchIPAddr, but over the camera map.
            foreach (string key in IPPCPortDupliData.Keys)
            {
                foreach (int id in IPPCPortDupliData[key])
                {
                    if (id == targetID)
                    {
                        return key;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 保持しているデータをクリアする
        /// </summary>
        public void Clear()
        {
            // Unlike the Delete methods, this removes the keys themselves, not just the IDs on
            // their lists.
            IPDupliData.Clear();
            IPPCPortDupliData.Clear();
            PORTDupliData.Clear();
            IpAndPortDupliData.Clear();
        }

        /// <summary>
        /// このオブジェクトの複製を作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public IPDuplicateManager Clone()
        {
            // The clone starts with the constructor's empty maps and then receives every key,
            // including keys whose lists were emptied by deletions. As a result, counts and
            // lookups give the same answers as on the source.
            var baseClone = new IPDuplicateManager();

            foreach (var baseData in IPDupliData.Keys)
            {
                // The clone holds its own copies of the lists, so adding or deleting an ID through
                // either object does not change the lists the other one sees.
                baseClone.IPDupliData.Add(baseData, new List<int>(IPDupliData[baseData]));
            }

            foreach (var baseData in IPPCPortDupliData.Keys)
            {
                baseClone.IPPCPortDupliData.Add(baseData, new List<int>(IPPCPortDupliData[baseData]));
            }

            foreach (var baseData in PORTDupliData.Keys)
            {
                baseClone.PORTDupliData.Add(baseData, new List<int>(PORTDupliData[baseData]));
            }

            foreach (var baseData in IpAndPortDupliData.Keys)
            {
                baseClone.IpAndPortDupliData.Add(baseData, new List<int>(IpAndPortDupliData[baseData]));
            }

            return baseClone;
        }
    }
}
