using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl.SettingItem;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// CGI作成。
    /// Builds the CGI commands ("path?name=value&amp;...") that send the changed items of a device,
    /// from the CGI kind table and the CGI parameter set table.
    /// </summary>
    public class CgiCreate
    {
        #region 定数

        /// <summary>Folder of a CGI whose kind name is not a path.</summary>
        private const string CgiFolder = "/cgi-bin/";

        /// <summary>CGI of the IEEE 802.1X setting.</summary>
        private const string CgiIeee8021x = "/cgi-bin/ieee8021x?mode=set";

        /// <summary>Query parameter that names the channel of a per-channel command.</summary>
        private const string ChannelParam = "ch";

        /// <summary>Items of the maintenance mode switch.</summary>
        private static readonly DeviceProperty[] MaintenanceItems =
        {
            DeviceProperty.InitSetMode_MNORIMEL, DeviceProperty.InitSetMode_MSELDIST, DeviceProperty.InitSetMode_MTEST,
            DeviceProperty.InitSetMode_MIMAGEHFMT, DeviceProperty.InitSetMode_SETTINGMODE, DeviceProperty.InitSetMode_MCOMPLETE,
            DeviceProperty.InitSetMode_MMULTIFORMAT,
        };

        #endregion

        #region プロパティ

        /// <summary>CGI kind → CGI name (path).</summary>
        public Dictionary<int, string> CgiKindTable { get; set; } = new Dictionary<int, string>();

        /// <summary>CGI parameter → rows of the set table (parameter name, value text, item value, property, kind).</summary>
        public Dictionary<int, List<CgiParamInfo>> CgiParamNameSetTable { get; set; } = new Dictionary<int, List<CgiParamInfo>>();

        /// <summary>CGI parameter → rows of the setdata get table.</summary>
        public Dictionary<int, List<CgiParamInfo>> CgiParamNameGetTable { get; set; } = new Dictionary<int, List<CgiParamInfo>>();

        #endregion

        #region CGI作成

        /// <summary>
        /// Replaces CgiSendTable with one command per CGI kind (and channel) that holds a changed
        /// item of the device or of an extra channel.
        /// </summary>
        public void CgiCreateProc(ref DevSettingData devData)
        {
            if (devData == null)
            {
                return;
            }
            DevSettingData data = devData;
            devData.CgiSendTable = Build(data,
                p => data.GetValueChangeFlag(p),
                (p, ch) => data.GetValueChangeFlag(p, ch));
        }

        /// <summary>
        /// Replaces CgiSendTable with the commands of the maintenance mode items set to 1.
        /// </summary>
        public void CgiCreateProc_Maintenance(ref DevSettingData devData)
        {
            if (devData == null)
            {
                return;
            }
            DevSettingData data = devData;
            devData.CgiSendTable = Build(data,
                p =>
                {
                    object value = null;
                    return MaintenanceItems.Contains(p) && data.GetItemValue(p, ref value) && Equals(value, 1);
                },
                (p, ch) => false);
        }

        /// <summary>
        /// Replaces CgiSendTable with the IEEE 802.1X command built from devData.IEEE802_1x
        /// ("/cgi-bin/ieee8021x?mode=set&amp;ieee8021x=&amp;eap_method=&amp;user=&amp;password=").
        /// No command is made when the password and its confirmation differ.
        /// </summary>
        public void CreateCgiIEEE802_1x(ref DevSettingData devData)
        {
            if (devData == null)
            {
                return;
            }
            List<string> table = new List<string>();
            Ieee8021xSetting setting = devData.IEEE802_1x;
            if (setting != null && (setting.Password ?? string.Empty) == (setting.RePassword ?? string.Empty))
            {
                List<string> query = new List<string>
                {
                    Pair("ieee8021x", setting.IEEE802_1x_Setting.ToString(CultureInfo.InvariantCulture)),
                    Pair("eap_method", setting.EAPMethods.ToString(CultureInfo.InvariantCulture)),
                    Pair("user", setting.UserId ?? string.Empty),
                    Pair("password", setting.Password ?? string.Empty),
                };
                table.Add(Join(CgiIeee8021x, query));
            }
            devData.CgiSendTable = table;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// Commands for the selected items: the rows of each selected item whose value matches
        /// (or that take any value) give "name=value" pairs, grouped by CGI kind and channel.
        /// </summary>
        private List<string> Build(DevSettingData data, Func<DeviceProperty, bool> common, Func<DevicePropertyCh, int, bool> perChannel)
        {
            // key: (kind, channel number of the device; 0 = the device itself) in first-seen order
            List<Tuple<int, int>> order = new List<Tuple<int, int>>();
            Dictionary<Tuple<int, int>, List<string>> queries = new Dictionary<Tuple<int, int>, List<string>>();
            if (CgiParamNameSetTable == null || CgiKindTable == null)
            {
                return new List<string>();
            }
            foreach (CgiParamInfo info in CgiParamNameSetTable.Values.Where(l => l != null).SelectMany(l => l))
            {
                if (info == null || string.IsNullOrEmpty(info.CgiParamName) || !CgiKindTable.ContainsKey(info.CgiParamKinds))
                {
                    continue;
                }
                if (info.DeviceProperty >= 0 && common((DeviceProperty)info.DeviceProperty))
                {
                    object value = null;
                    data.GetItemValue((DeviceProperty)info.DeviceProperty, ref value);
                    AddPair(order, queries, Tuple.Create(info.CgiParamKinds, 0), info, value);
                }
                if (info.DevicePropertyCh >= 0)
                {
                    for (int ch = 0; ch < data.ChannelNum - 1; ch++)
                    {
                        if (perChannel((DevicePropertyCh)info.DevicePropertyCh, ch))
                        {
                            object value = null;
                            data.GetItemValue((DevicePropertyCh)info.DevicePropertyCh, ref value, ch);
                            AddPair(order, queries, Tuple.Create(info.CgiParamKinds, ch + 2), info, value);
                        }
                    }
                }
            }
            List<string> table = new List<string>();
            foreach (Tuple<int, int> key in order)
            {
                List<string> query = queries[key];
                if (key.Item2 > 0)
                {
                    query.Insert(0, Pair(ChannelParam, key.Item2.ToString(CultureInfo.InvariantCulture)));
                }
                table.Add(Join(CgiPath(CgiKindTable[key.Item1]), query));
            }
            return table;
        }

        /// <summary>Adds "name=value" when the row stands for the value (one pair per name).</summary>
        private static void AddPair(List<Tuple<int, int>> order, Dictionary<Tuple<int, int>, List<string>> queries,
            Tuple<int, int> key, CgiParamInfo info, object value)
        {
            string text;
            if (info.CgiParamValue == -2)
            {
                text = ValueText(value);
            }
            else if (value is int && (int)value == info.CgiParamValue)
            {
                text = info.CgiValueName ?? string.Empty;
            }
            else
            {
                return;
            }
            List<string> query;
            if (!queries.TryGetValue(key, out query))
            {
                query = new List<string>();
                queries.Add(key, query);
                order.Add(key);
            }
            string prefix = Uri.EscapeDataString(info.CgiParamName) + "=";
            if (!query.Any(q => q.StartsWith(prefix, StringComparison.Ordinal)))
            {
                query.Add(prefix + Uri.EscapeDataString(text));
            }
        }

        /// <summary>Text of a free value (bool as 1/0).</summary>
        private static string ValueText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The path of a CGI kind name (a bare name lives under /cgi-bin/).</summary>
        private static string CgiPath(string kindName)
        {
            string name = (kindName ?? string.Empty).Trim();
            return name.StartsWith("/", StringComparison.Ordinal) ? name : CgiFolder + name;
        }

        /// <summary>"name=value" with the value escaped.</summary>
        private static string Pair(string name, string value)
        {
            return Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value);
        }

        /// <summary>Path and query pairs joined into one command.</summary>
        private static string Join(string path, List<string> query)
        {
            if (query.Count == 0)
            {
                return path;
            }
            return path + (path.Contains("?") ? "&" : "?") + string.Join("&", query);
        }

        #endregion
    }
}
