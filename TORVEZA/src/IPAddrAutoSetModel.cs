/*
 * Finds unused addresses on the PC's subnet and assigns them to a set of device settings.
 * InitializeIPAddrAutoSet must run first, because it supplies the devices, the PC address, mask
 * and gateway, and the start, order and port choices. ProcessStart then runs the work on a
 * thread-pool thread. The worker turns the start address into a host number and pings the subnet
 * in small windows, collecting addresses that give no answer. If the edge of the range is reached
 * first, it retries once from the other end and removes duplicates. When there is one address per
 * device, it writes address, gateway, mask and HTTP port into each device's settings, and
 * CallbackEndProcess is raised at the end whether or not any address was applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Picks free IP addresses by pinging the PC's subnet and writes IP, gateway, subnet mask and
    /// HTTP port into each device's settings.
    /// </summary>
    public class IPAddrAutoSetModel
    {
        public const int START_HOST_ADDR = 1;

        /* メソッド */
        public delegate void DelegateCallbackEndProcess();

        /* デリゲート・コールバック */
        public DelegateCallbackEndProcess CallbackEndProcess
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the devices to configure, by reference to the caller's dictionary. Its Count is
        /// how many addresses are requested, and its values are changed in place.
        /// </summary>
        private Dictionary<int, DevSettingData> _devDataDic;

        /* ローカル変数 */
        private int _autoSetStartIP;
        /// <summary>
        /// 0 selects the ascending search. Any other value takes the descending branches, but ping
        /// results are reversed only when it is 1.
        /// </summary>
        private int _autoSetOrder;
        private int _autoSetHttp;
        private int _autoSetHttps;
        private int _myIPAddr;
        private int _mySubnet;
        private int _myGateway;

        /*
         * [IPアドレス自動設定モデル コンストラクタ]
         */
        public IPAddrAutoSetModel()
        {
            _devDataDic = new Dictionary<int, DevSettingData>();

            _autoSetStartIP = 0;
            _autoSetOrder = 0;
            _autoSetHttp = 0;
            _autoSetHttps = 0;
            _myIPAddr = 0;
            _mySubnet = 0;
            _myGateway = 0;
        }

        public void InitializeIPAddrAutoSet(Dictionary<int, DevSettingData> devDataDic, int autoSetStartIP, int autoSetOrder, int autoSetHttp, int autoSetHttps, int myIPAddr, int mySubnet, int myGateway)
        {
            _devDataDic = devDataDic;
            _autoSetStartIP = autoSetStartIP;
            _autoSetOrder = autoSetOrder;
            _autoSetHttp = autoSetHttp;
            _autoSetHttps = autoSetHttps;
            _myIPAddr = myIPAddr;
            _mySubnet = mySubnet;
            _myGateway = myGateway;
        }

        /* 処理開始 */
        public async void ProcessStart()
        {
            // ProcessStart returns to its caller at this await, so callers cannot wait on it. The
            // end of the work is signalled only by CallbackEndProcess, which runs on the
            // thread-pool thread.
            await Task.Run(() =>
            {
                ProcessWorkerMain();
            });
        }

        protected void ProcessWorkerMain()
        {
            /* [開始IPアドレス]の設定値を[ホストアドレス]に変換 */
            int nStartHostAddr = _autoSetStartIP;
            nStartHostAddr = ~_mySubnet & nStartHostAddr;
            // Byte-swaps the value into a plain host number, so 0x0A000000 becomes 10 and the
            // windows can be counted with ordinary arithmetic.
            nStartHostAddr = ((int)((nStartHostAddr & 0xFF000000) >> 24) | (nStartHostAddr & 0x00FF0000) >> 8 | (nStartHostAddr & 0x0000FF00) << 8 | (nStartHostAddr & 0x000000FF) << 24);  //リトルエンディアン

            int[] nPingNgIpArry = null;
            // Requests one address per device. With an empty dictionary the search returns -1, so
            // nothing is applied.
            int nRetSearch = GetPossibleForUseIpAddresses(_myIPAddr, _mySubnet, nStartHostAddr, _devDataDic.Count(), _autoSetOrder, ref nPingNgIpArry);
            if (0 == nRetSearch)
            {
                ApplyAutoIpAddress(_autoSetStartIP, nPingNgIpArry);
            }

            // Runs after both success and failure, so a listener cannot tell from the callback
            // alone whether addresses were set.
            CallbackEndProcess();
        }

        /* 使用可IPアドレス一覧を取得 */
        public int GetPossibleForUseIpAddresses(int nPcIpAddr, int nSubnetMask, int nStartHostAddr, int nWantIpAddrCnt, int nSortMode, ref int[] nIpNgAddrs, bool nFirstFlag = true)
        {
            // Returns 0 on success and -1 on failure. On success nIpNgAddrs holds the
            // non-responding addresses, despite the "Ng" in the name.
            if (0 >= nWantIpAddrCnt)
            {
                /* 要求使用可IPアドレス数が0以下の場合は、エラー */
                return (-1);
            }

            /* サブネットマスクを反転させて、ホストアドレスを取得 */
            int nAvailableHost = ~nSubnetMask;
            
            /* ホストアドレスをリトルエンディアンに変更 */
            nAvailableHost = ((int)((nAvailableHost & 0xFF000000) >> 24) | (nAvailableHost & 0x00FF0000) >> 8 | (nAvailableHost & 0x0000FF00) << 8 | (nAvailableHost & 0x000000FF) << 24);  //リトルエンディアン

            ProtocolIcmp protocolIcmp = new ProtocolIcmp();

            // Sized for the full request. It is trimmed later to the number actually found.
            nIpNgAddrs = new int[nWantIpAddrCnt];
            nIpNgAddrs.Initialize();

            // Pings a window of up to 5+1 host numbers at a time, capped by the host range.
            int nIpAddrCnt = 5;

            // The swapped inverted mask is the highest host number, for example 255 for /24 and 3
            // for /30. A value of 0 (an all-ones mask) turns off the range caps below.
            int nMaxHostAddr = nAvailableHost;
            // On small subnets the window shrinks. For a /30 it becomes 3.
            if ((nMaxHostAddr != 0) && (nIpAddrCnt > nMaxHostAddr)) nIpAddrCnt = nMaxHostAddr;

            int nRange_min = 0;
            int nRange_max = 0;
            if (nSortMode == 0)
            {//昇順
                nRange_min = nStartHostAddr;
                // Both ends of the window are pinged. A start of 10 covers hosts 10 to 15.
                nRange_max = nRange_min + nIpAddrCnt;

                // nRange_max is inclusive, and the next window starts at nRange_max+1.
                if (nRange_max > nAvailableHost)
                    nRange_max = nAvailableHost;
            }
            else
            {//降順
                // In descending mode the window ends at the start host. Its lower end is clamped
                // to 1, so host 0 is never pinged. For example, start 3 with window 5 gives hosts
                // 1 to 3.
                nRange_max = nStartHostAddr;

                /* 0の除外 */
                if (nRange_max < nIpAddrCnt)
                    nRange_min = 1;
                else
                    nRange_min = nStartHostAddr - nIpAddrCnt;
            }

            PingData[] pingDatas = null;

            int nIntCount = 0;
            int nPingCount = 0;
            do
            {
                // Pings host numbers nRange_min..nRange_max on the PC's subnet with a 3000 ms
                // timeout and replaces pingDatas with the results. Any failure of the ping call
                // aborts the whole search.
                int nRet = protocolIcmp.Ping(nPcIpAddr, nSubnetMask, nRange_min, nRange_max, 3000, ref pingDatas);
                if (!protocolIcmp.IsSuccess(nRet))
                {
                    return -1;
                }

                // Advances by the window size rather than by the hosts pinged, capped at
                // nMaxHostAddr. This counter decides when the whole range counts as covered.
                nPingCount += nIpAddrCnt;
                if ((nMaxHostAddr != 0) && (nMaxHostAddr < nPingCount))
                    nPingCount = nMaxHostAddr;

                // In descending mode the ping results are reversed so the highest addresses are
                // taken first.
                if (nSortMode == 1)
                {
                    // Ping結果リスト反転処理
                    if (pingDatas.Length > 0)
                    {
                        // Builds a reversed copy, so the highest addresses in the window are taken
                        // first, matching the descending order.
                        List<PingData> tmpPingDataList = new List<PingData>();
                        int pingDataCnt = pingDatas.Length - 1;
                        for (int i = 0; i < pingDatas.Length; i++)
                        {
                            tmpPingDataList.Add(pingDatas[pingDataCnt - i]);
                        }
                        pingDatas = tmpPingDataList.ToArray();
                    }
                }
                // An address is accepted only if it did not answer the ping and is neither the
                // gateway nor the broadcast address (network address plus inverted mask).
                for (int i = 0; (i < pingDatas.Length) && (nIntCount < nWantIpAddrCnt); i++)
                {
                    // Null entries in the result array are skipped.
                    if (pingDatas[i] != null)
                    {
                        // 自動な取得GW IP==PING応答アドレスの場合除外
                        if (GetGatewayAddrByAutoApply() != pingDatas[i].IpAddr)
                        {
                            int targetSubnet = ~nSubnetMask;	/* subnet mask 補数 */
                            int broadCast = nSubnetMask & nPcIpAddr;
                            int broadCast_and_hostAddr = broadCast + targetSubnet;

                            // ブロードキャストIPでなくPing応答アドレスかチェック
                            if ((broadCast_and_hostAddr != pingDatas[i].IpAddr) && (ProtocolIcmp.Results.eSuccess != (ProtocolIcmp.Results)pingDatas[i].Result))
                            {
                                // Accepted addresses keep the order in which they were found. The
                                // loop condition stops once enough are collected, even partway
                                // through a window.
                                nIpNgAddrs[nIntCount++] = pingDatas[i].IpAddr;
                            }
                        }
                    }
                }

                // Range checks apply only when the host range is capped. With nMaxHostAddr 0 the
                // search ends only by filling the request or by the edge tests below.
                if ((nMaxHostAddr != 0) && (nIntCount < nWantIpAddrCnt))
                {
                    // If the whole host range has been pinged without finding enough addresses,
                    // the search fails.
                    if (nMaxHostAddr <= nPingCount)
                    {//すべてのアドレスをpingしても規定数に満たない場合エラー
                        return (-1);
                    }
                    // Shrinks the last window to the hosts still counted as unpinged.
                    if (nIpAddrCnt > (nMaxHostAddr - nPingCount))
                    {//範囲調整
                        nIpAddrCnt = (nMaxHostAddr - nPingCount);
                    }
                }
                if (nSortMode == 0)
                {//昇順
                    // Ascending: the next window starts just after the previous inclusive end. The
                    // search stops once it passes the top host number.
                    nRange_min = nRange_max + 1;

                    if (nRange_min > nAvailableHost)
                        break;

                    nRange_max = nRange_min + nIpAddrCnt;
                    if (nRange_max > nAvailableHost)
                        nRange_max = nAvailableHost;
                }
                else
                {//降順
                    // Descending: stops after a window that reached host 1. Otherwise the next
                    // window ends just below the previous one, so windows never overlap.
                    if (nRange_min <= 1)
                        break;

                    if (nRange_min != 0)
                        nRange_max = nRange_min - 1;

                    /* 0の除外 */
                    if (nRange_max < nIpAddrCnt)
                        nRange_min = 1;
                    else
                        nRange_min = nRange_max - nIpAddrCnt;
                }

            } while (nIntCount < nWantIpAddrCnt);

            /* 使用できるホストアドレス数調整 */
            Array.Resize(ref nIpNgAddrs, nIntCount);

            // If the search ran off the edge of the range, it is retried once from the other end:
            // host 1 when ascending, the top host minus one when descending. The nFirstFlag=false
            // argument stops further recursion.
            if (nIntCount < nWantIpAddrCnt)
            {
                // Receives the retry's addresses. It stays null if the retry is not attempted.
                int[] nIpNgAddrs2 = null;

                /* 
                 * ※※※※※
                 * 一発目だけ再帰呼び出しで探す
                 * ※※※※※
                 
                 * 補足
                 * ・昇順の場合はPingを打っていないホストアドレスの0から、
                 * ・降順の場合はPingを打っていないホストアドレスの上限から、
                 * 足りないNG数分空いているIPアドレスを探す。
                 */
                int nRetSearch = 0;

                int tempStartHostAddr = 0;
                if (nSortMode == 0)
                {//昇順
                    // The ascending retry starts from host 1, covering the hosts below the
                    // original start.
                    tempStartHostAddr = 1;
                }
                else
                {//降順
                    // The descending retry starts one below the top host number, for example 254
                    // on a /24, which skips the broadcast host.
                    tempStartHostAddr = nAvailableHost - 1;
                }

                if (nFirstFlag)
                {
                    // Asks only for the shortfall. Because the nested call passes false, it does
                    // not retry again, and it returns -1 unless it finds the full shortfall.
                    nRetSearch = GetPossibleForUseIpAddresses(nPcIpAddr, nSubnetMask, tempStartHostAddr, nWantIpAddrCnt - nIntCount, nSortMode, ref nIpNgAddrs2, false);
                }
                else/* 戻り値が及第点以下であっても、もう、ここで打ち止め。 */
                {
                    nRetSearch = -1;
                }

                // A failed retry fails the whole search, discarding the addresses already found.
                if (0 != nRetSearch)
                {
                    /* 使用できるIPアドレスが見つからない場合はエラー */
                    return (nRetSearch);
                }

                /* サイズ再指定 */
                Array.Resize(ref nIpNgAddrs, nIpNgAddrs.Length + nIpNgAddrs2.Length);

                // Appends the retry's addresses after the first pass's, keeping ascending or
                // descending preference order.
                for (int i = 0; (i < nIpNgAddrs2.Length) && (nIntCount < nWantIpAddrCnt); i++)
                {
                    nIpNgAddrs[nIntCount++] = nIpNgAddrs2[i];
                }

                // 調整IP(重複IP)削除ここから
                Array.Resize(ref nIpNgAddrs, nIntCount);

                // The retry can cover hosts that the first pass already accepted, so duplicates
                // are dropped while the first occurrence and the order are kept. For example,
                // wanting 4 with a first pass of A,B and a retry of B,C gives A,B,C. That is fewer
                // than requested, so ApplyAutoIpAddress then changes nothing.
                Hashtable hashChk = new Hashtable();
                int[] tempIpNgAddrs = nIpNgAddrs;
                nIpNgAddrs = new int[nIntCount];
                int cnt = 0;
                for (int i = 0; i < nIntCount; i++)
                {
                    if (!hashChk.ContainsKey(tempIpNgAddrs[i]))
                    {
                        hashChk.Add(tempIpNgAddrs[i], tempIpNgAddrs[i]);
                        nIpNgAddrs[cnt++] = tempIpNgAddrs[i];
                    }
                }
                // 調整IP(重複IP)削除ここまで
                Array.Resize(ref nIpNgAddrs, cnt);
            }

            /* ここまで来たら正常終了 */
            return (0);
        }

        /// <summary>
        /// pingから未使用IPのみを抽出しDictionaryにセット
        /// </summary>
        /// <param name="nStartIpAddr">[入力]数値としてpingを打つ開始IP</param>
        /// <param name="nPingNgIpArry">[入力]数値としてpingが応答を返してきたIP</param>
        /// <returns>なし</returns>
        private void ApplyAutoIpAddress(int nStartIpAddr, int[] nPingNgIpArry)
        {
            // 調査済み(pingが返ってこなかったIP)の場合はセット
            if (null != nPingNgIpArry)
            {
                // IP情報更新部
                InfoIpAddr infoIpAddr = null;

                // ゲートウェイ
                int nNewGatewayIpAddr = GetGatewayAddrByAutoApply();

                //--------------------
                // データ更新処理
                //--------------------
                int nCntToUseIp = nPingNgIpArry.Length;

                // Nothing is changed unless there is a free address for every device.
                if (nCntToUseIp < _devDataDic.Count())
                {
                    // Leaves every device untouched rather than configuring only some of them.
                    return;
                }

                /* カメラ毎に設定を行う */
                int cnt = 0;
                // Addresses are handed out in the dictionary's key enumeration order, the first
                // free address going to the first key.
                foreach (int key in _devDataDic.Keys)
                {
                    DevSettingData devData = _devDataDic[key];

                    if (cnt >= nCntToUseIp)
                    {
                        break;
                    }

                    // Changes made to infoIpAddr are attached to the device at the end of the loop
                    // body.
                    infoIpAddr = devData.InfoIpAddress;
                    /* 個別設定は物理ユニット毎に情報が異なるのでnullの場合は外部でgetしている */
                    if (null == infoIpAddr)
                    {
                        // Only values that differ are copied into infoIpAddr below. A newly
                        // created one therefore keeps its defaults for any field that already
                        // matched.
                        infoIpAddr = new InfoIpAddr();
                    }

                    /* 個別ネットワーク設定 */
                    object value = null;
                    /* ネットワーク・DHCP・IP自動設定適用 */
                    devData.GetItemValue(DevSettingData.DeviceProperty.ChkNetwork, ref value);  /* 個別ネットワーク設定 */
                    // Turning on fixed addressing clears DHCP, auto-IP and the related modes so
                    // the assigned address takes effect.
                    if ((int)value != 0)
                    {
                        // This is done only when the individual network flag is nonzero. The flag
                        // is then written as 0 together with the four mode flags.
                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.ChkNetwork, 0);
                        infoIpAddr.EnablePublic = false;
                        infoIpAddr.EnableDhcp = false;
                        infoIpAddr.EnableAutoIp = false;
                        infoIpAddr.EnableNetWorkModev4 = false;
                    }

                    /* IP Addr */
                    object ipAddr = null;
                    // The stored address is a string. It is converted to the same int form before
                    // comparing, so an unchanged address is not rewritten.
                    devData.GetItemValue(DevSettingData.DeviceProperty.IpAddr, ref ipAddr);
                    /* 変換 */
                    int ipAddrInDevData = ConvertIp.ToInt((string)ipAddr);
                    /* 生成した値 != 比較対象の値 */
                    if (nPingNgIpArry[cnt] != ipAddrInDevData) //リトルエンディアンで比較
                    {
                        // Writes the change to both places: the settings item as a string, and
                        // InfoIpAddr as the int.
                        string newIpAddr = ConvertIp.ToString(nPingNgIpArry[cnt]);
                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.IpAddr, newIpAddr); /* 値を上書き */
                        infoIpAddr.IpAddr = nPingNgIpArry[cnt]; /* 値を上書き */
                    }

                    /* Gateway Addr */
                    object gateway = null;
                    // Every device receives the same gateway: the one entered, or otherwise the
                    // network's first host.
                    devData.GetItemValue(DevSettingData.DeviceProperty.Gateway, ref gateway);
                    /* 変換 */
                    int gatewayInDevData = ConvertIp.ToInt((string)gateway);
                    /* 生成した値 != 比較対象の値 */
                    if (nNewGatewayIpAddr != gatewayInDevData) //リトルエンディアンで比較
                    {
                        string newGateway = ConvertIp.ToString(nNewGatewayIpAddr);
                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.Gateway, newGateway); /* 値を上書き */
                        infoIpAddr.GatewayIpAddr = nNewGatewayIpAddr; /* 値を上書き */
                    }

                    /* Subnet Mask */
                    object subnetMask = null;
                    // The PC's own subnet mask is applied to every device.
                    devData.GetItemValue(DevSettingData.DeviceProperty.SubnetMask, ref subnetMask);
                    /* 変換 */
                    int subnetMaskInDevData = ConvertIp.ToInt((string)subnetMask);
                    /* 生成した値 != 比較対象の値 */
                    if (_mySubnet != subnetMaskInDevData) //リトルエンディアンで比較
                    {
                        string newSubnetMask = ConvertIp.ToString(_mySubnet);
                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SubnetMask, newSubnetMask); /* 値を上書き */
                        infoIpAddr.SubnetIpAddr = _mySubnet; /* 値を上書き */
                    }

                    /* Http Port */
                    object httpPort = null;
                    // The HttpPortNo item must hold a decimal string, because it is parsed with
                    // int.Parse.
                    devData.GetItemValue(DevSettingData.DeviceProperty.HttpPortNo, ref httpPort);
                    /* 変換 */
                    int httpPortInDevData = int.Parse((string)httpPort);
                    /* 生成した値 != 比較対象の値 */
                    int httpAutoPort = 0;
                    // HTTPS devices take the second port setting.
                    if (true == devData.HttpsState)
                    {
                        // For a device in HTTPS state, the HTTPS port value is written into the
                        // same HttpPortNo item.
                        httpAutoPort = _autoSetHttps;
                    }
                    else
                    {
                        httpAutoPort = _autoSetHttp;
                    }
                    if (httpAutoPort != httpPortInDevData) //リトルエンディアンで比較
                    {
                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.HttpPortNo, httpAutoPort.ToString()); /* 値を上書き */
                        infoIpAddr.HttpPortNo = httpAutoPort; /* 値を上書き */
                    }

                    // Assigns the object back, which attaches any InfoIpAddr created above.
                    devData.InfoIpAddress = infoIpAddr;

                    // Advances to the next free address only after a device has been configured.
                    cnt++;
                }
            }

            return;
        }

        /// <summary>
        /// ゲートウェイの値を取得
        /// </summary>
        /// <returns>ゲートウェイの値」</returns>
        private int GetGatewayAddrByAutoApply()
        {
            /* ゲートウェイ */
            int nNewGatewayIpAddr = _myGateway;

            /* ゲートウェイ欄に未入力の場合、デフォルトゲートウェイを自動設定する */
            if (0 == nNewGatewayIpAddr)
            {
                /* 自動的にゲートウェイを計算するためのビット演算。
                 * 
                 * PC側のIPアドレスとサブネットマスクからネットワークのアドレスを取得し、
                 * その範囲の先頭をゲートウェイのIPアドレスとして取得する。
                 */
                int nMyIPAddr = _myIPAddr;
                int nSubnetMask = _mySubnet;
                nNewGatewayIpAddr = (nMyIPAddr & nSubnetMask) | 0x01000000;
            }

            // A value of 0 in _myGateway means no gateway was entered, so any nonzero value is
            // returned as it stands.
            return (nNewGatewayIpAddr);
        }
    }
}
