using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    public partial class DevSettingData
    {
        #region 同一項目

        /// <summary>
        /// Names under which the program writes and reads one and the same item of a device record.
        /// DeviceProperty keeps one value per name (no aliases), but the callers name the record's
        /// identity items in several ways: detection writes (DeviceProperty)3 / 6 / 13 ..., the
        /// target list reads IP / MAC / HTTP ..., the duplicate check reads IP_ADDRESS, manual add and
        /// the IP-range search write IpAddr / IP_ADDRESS / HTTP_PORT, the result windows write
        /// BasicUser / SettingUserId, the list's check column is written as CHECKED and read as LBFLAG
        /// (by the IP setting as DEV_CHECK and IsChecked, the administrator setup as CheckBox, the CGI
        /// list as GlobalLoad, the people-count setting as CheckDg, which also reads the MAC as
        /// ETH_MAC_ADDRESS), the IP setting dialog edits the address, mask, gateway, port and mode
        /// (detected as IP / SubnetMask / DefaultGateway / HTTP) as SET_IPADDR / SET_SUBNET /
        /// SET_GATEWAY / SET_HTTP_PORT / SET_IP_MODE, the address change reads their flags as InfoIP /
        /// InfoSubnet / InfoGateway / InfoDHCP and the finished change puts the edited copy in the list,
        /// the per-kind extension app list is written as EXTENSION_APP_INFO_LIST and read as EXTAPP /
        /// ExtAppInfoList.
        /// A value stored under one name of a group is stored under all of them.
        /// </summary>
        private static readonly DeviceProperty[][] SameItemNames =
        {
            new[] { DeviceProperty.ID, DeviceProperty.DeviceIndex, DeviceProperty.Id },
            new[] { DeviceProperty.IPAddress, DeviceProperty.IP, DeviceProperty.IP_ADDRESS, DeviceProperty.IpAddr, DeviceProperty.IPAddr,
                    DeviceProperty.IP_ADDR, DeviceProperty.IpAddress, DeviceProperty.DeviceIpAddress, DeviceProperty.ip_address, DeviceProperty.DEVICE_IP,
                    DeviceProperty.SET_IPADDR, DeviceProperty.InfoIP },
            new[] { DeviceProperty.ModelName, DeviceProperty.MODEL_NAME, DeviceProperty.MODELNAME },
            new[] { DeviceProperty.MacAddress, DeviceProperty.MAC, DeviceProperty.MAC_ADDRESS, DeviceProperty.MacAddr, DeviceProperty.MAC_ADDR, DeviceProperty.ETH_MAC_ADDRESS },
            new[] { DeviceProperty.HttpPort, DeviceProperty.HTTP, DeviceProperty.HTTP_PORT, DeviceProperty.HTTP_PORT_1, DeviceProperty.HTTPPort, DeviceProperty.HttpPortNo,
                    DeviceProperty.SET_HTTP_PORT },
            new[] { DeviceProperty.UserName, DeviceProperty.USERNAME, DeviceProperty.BasicUser, DeviceProperty.SettingUserId },
            new[] { DeviceProperty.Password, DeviceProperty.PASSWORD, DeviceProperty.BasicPass, DeviceProperty.SettingPassword },
            new[] { DeviceProperty.Version, DeviceProperty.VERSION, DeviceProperty.FIRMWARE, DeviceProperty.Firmware },
            new[] { DeviceProperty.SerialNo, DeviceProperty.SERIAL_NUMBER, DeviceProperty.SERIAL_NO },
            new[] { DeviceProperty.CamTitle, DeviceProperty.CAM_TITLE },
            new[] { DeviceProperty.FunctionBits, DeviceProperty.FUNCTION_BITes },
            new[] { DeviceProperty.ONVIF_SERVICE_URI, DeviceProperty.SCHEME },
            new[] { DeviceProperty.CHECKED, DeviceProperty.LBFLAG, DeviceProperty.DEV_CHECK, DeviceProperty.IsChecked, DeviceProperty.CheckBox, DeviceProperty.GlobalLoad,
                    DeviceProperty.CheckDg },
            new[] { DeviceProperty.SubnetMask, DeviceProperty.SET_SUBNET, DeviceProperty.InfoSubnet },
            new[] { DeviceProperty.DefaultGateway, DeviceProperty.SET_GATEWAY, DeviceProperty.InfoGateway },
            new[] { DeviceProperty.SET_IP_MODE, DeviceProperty.InfoDHCP },
            new[] { DeviceProperty.ErrorDetailNo, DeviceProperty.DETAIL_ERROR_ID },
            new[] { DeviceProperty.ErrorDetailNoBefore, DeviceProperty.DETAIL_ERROR_MESSAGE },
            new[] { DeviceProperty.EXTENSION_APP_INFO_LIST, DeviceProperty.EXTAPP, DeviceProperty.ExtAppInfoList },
        };

        /// <summary>For each name of a group, the slots of every name of the group (its own first).</summary>
        private static readonly Dictionary<int, int[]> SameItemSlots = SameItemNames
            .SelectMany(group => group.Select(name => new { Name = (int)name, Group = group.Select(g => (int)g).ToArray() }))
            .ToDictionary(e => e.Name, e => new[] { e.Name }.Concat(e.Group.Where(g => g != e.Name)).ToArray());

        /// <summary>
        /// The slots that hold the item of a property: its own and those of its other names.
        /// </summary>
        private static int[] ItemSlots(int index)
        {
            int[] slots;
            return SameItemSlots.TryGetValue(index, out slots) ? slots : new[] { index };
        }

        /// <summary>
        /// A value of the item held under another of its names (written straight into
        /// PropertyValue), or null.
        /// </summary>
        private object SameItemValue(int index)
        {
            int[] slots;
            if (!SameItemSlots.TryGetValue(index, out slots))
            {
                return null;
            }
            return slots.Select(s => _propertyValue[s]).FirstOrDefault(v => v != null);
        }

        #endregion
    }
}
