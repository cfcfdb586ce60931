/*
 * Collects the PC's active IPv4 network adapters into NicList when the class is constructed. Each
 * adapter becomes a NetworkInterfaceInfo, with its address, mask and gateway stored in ConvertIp's
 * int form. The list is filled once and not refreshed. The two GetNicInfo overloads look an
 * adapter up by list position or by MAC string, and return null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// PCのネットワークカード一覧。
    /// Created fresh each time it is needed: the constructor lists the adapters that are up and
    /// have an IPv4 address (loopback and tunnel adapters left out), one entry per adapter with
    /// its first IPv4 address.
    /// </summary>
    public class NetworkCardDataClass
    {
        #region プロパティ

        /// <summary>ネットワークカード一覧</summary>
        public List<NetworkInterfaceInfo> NicList { get; private set; }

        #endregion

        #region コンストラクター

        /// <summary>
        /// PCのネットワークカードを列挙する
        /// </summary>
        public NetworkCardDataClass()
        {
            // The list is created before anything can fail, so it is empty rather than null if
            // enumeration throws.
            NicList = new List<NetworkInterfaceInfo>();

            NetworkInterface[] nics;
            try
            {
                nics = NetworkInterface.GetAllNetworkInterfaces();
            }
            catch (NetworkInformationException)
            {
                // If the adapters cannot be enumerated, the result is an empty list instead of an
                // exception.
                return;
            }

            foreach (NetworkInterface nic in nics)
            {
                if (nic.OperationalStatus != OperationalStatus.Up
                    || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback
                    || nic.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                {
                    continue;
                }

                IPInterfaceProperties props = nic.GetIPProperties();
                // Only the first IPv4 unicast address is kept, so an adapter with several
                // addresses yields one entry. An adapter with only IPv6 addresses is skipped
                // below.
                UnicastIPAddressInformation unicast = props.UnicastAddresses
                    .FirstOrDefault(u => u.Address.AddressFamily == AddressFamily.InterNetwork);
                if (unicast == null)
                {
                    continue;
                }

                NetworkInterfaceInfo info = new NetworkInterfaceInfo();
                info.NicName = nic.Description;
                info.MacAddr = nic.GetPhysicalAddress().GetAddressBytes();
                info.IPv4Address = ConvertIp.ToInt(unicast.Address);
                // IPv4Mask can be null, in which case the mask is stored as 0. The gateway below
                // falls back to 0 the same way when no IPv4 gateway exists.
                info.SubnetMask = unicast.IPv4Mask != null ? ConvertIp.ToInt(unicast.IPv4Mask) : 0;
                GatewayIPAddressInformation gateway = props.GatewayAddresses
                    .FirstOrDefault(g => g.Address.AddressFamily == AddressFamily.InterNetwork);
                info.GatewayAddress = gateway != null ? ConvertIp.ToInt(gateway.Address) : 0;
                // Any type other than Wi-Fi counts as wired, for example Ethernet.
                info.WiredNicFlg = nic.NetworkInterfaceType != NetworkInterfaceType.Wireless80211;
                IPv4InterfaceProperties v4 = GetIPv4Properties(props);
                // NicNo falls back to 0 when the IPv4 properties cannot be read.
                info.NicNo = v4 != null ? v4.Index : 0;
                NicList.Add(info);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// 一覧の位置でネットワークカード情報を取得する
        /// </summary>
        /// <param name="index">NicList の位置（0始まり）</param>
        /// <returns>範囲外なら null</returns>
        public NetworkInterfaceInfo GetNicInfo(int index)
        {
            // The bounds check makes negative and too-large indexes return null instead of
            // throwing.
            if (index < 0 || index >= NicList.Count)
            {
                return null;
            }
            return NicList[index];
        }

        /// <summary>
        /// MACアドレスでネットワークカード情報を取得する
        /// </summary>
        /// <param name="macAddr">MACアドレス（"-" 区切り、大文字小文字は問わない）</param>
        /// <returns>一致するものがなければ null</returns>
        public NetworkInterfaceInfo GetNicInfo(string macAddr)
        {
            if (string.IsNullOrEmpty(macAddr))
            {
                return null;
            }
            // Each adapter's MAC bytes are formatted with ConvertMAC and compared to macAddr
            // ignoring case. The first matching adapter is returned.
            return NicList.FirstOrDefault(n => string.Compare(ConvertMAC.ToString(n.MacAddr, "-"), macAddr, true) == 0);
        }

        /// <summary>
        /// IPv4 のインターフェース情報（取得できなければ null）
        /// </summary>
        private static IPv4InterfaceProperties GetIPv4Properties(IPInterfaceProperties props)
        {
            try
            {
                // GetIPv4Properties can throw NetworkInformationException. Catching it here keeps
                // one adapter's failure from aborting the whole list.
                return props.GetIPv4Properties();
            }
            catch (NetworkInformationException)
            {
                return null;
            }
        }

        #endregion
    }
}
