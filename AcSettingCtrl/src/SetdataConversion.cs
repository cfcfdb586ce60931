using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl.SettingItem;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 設定データ正規化。
    /// Turns the setdata text of a device ("key=value" lines) into item values through the setdata
    /// get table, and checks after a send that the device holds the values sent.
    /// </summary>
    public class SetdataConversion
    {
        #region プロパティ

        /// <summary>
        /// Setdata get table: for each CGI parameter the rows (setdata key, value text, item value,
        /// property and channel).
        /// </summary>
        public Dictionary<int, List<CgiParamInfo>> CgiParamNameGetTable { get; set; }

        #endregion

        #region 正規化

        /// <summary>
        /// Stores every item found in SetDataBefore as the value and before-value of the record
        /// (not a change). Returns false when there is no get table, no setdata text or no record.
        /// </summary>
        public bool SetdataConversionProc(ref DevSettingData devData)
        {
            if (devData == null || CgiParamNameGetTable == null || CgiParamNameGetTable.Count == 0
                || string.IsNullOrEmpty(devData.SetDataBefore))
            {
                return false;
            }
            Dictionary<string, string> setdata = ParseSetdata(devData.SetDataBefore);
            foreach (CgiParamInfo info in Rows())
            {
                object value;
                if (!TryReadValue(info, setdata, out value))
                {
                    continue;
                }
                if (info.ChNo <= 0 && info.DeviceProperty >= 0)
                {
                    DeviceProperty property = (DeviceProperty)info.DeviceProperty;
                    devData.SetItemValue(property, value);
                    devData.SetItemBeforeValue(property, value);
                    devData.ClearValueChangeFlag(property);
                }
                else if (info.ChNo > 0 && info.DevicePropertyCh >= 0)
                {
                    DevicePropertyCh property = (DevicePropertyCh)info.DevicePropertyCh;
                    devData.SetItemValue(property, value, info.ChNo - 1);
                    devData.SetChannelBaseline(property, info.ChNo - 1);
                }
            }
            return true;
        }

        /// <summary>
        /// Compares each changed item with its value in SetDataAfter and lists the items the device
        /// did not take in the diff-error lists (one list per extra channel), and their numbers as the
        /// record's DiffErrorCodeList (comma separated, device items first; empty when none differs:
        /// the camera settings add their error tab for a non-empty one). Items that SetDataAfter does
        /// not hold are not compared.
        /// </summary>
        public void SetdataDiffCheck(ref DevSettingData devData)
        {
            if (devData == null)
            {
                return;
            }
            devData.DiffErrorDeviceProperty = new List<DeviceProperty>();
            devData.DiffErrorDevicePropertyCh = new Dictionary<int, List<DevicePropertyCh>>();
            for (int ch = 0; ch < devData.ChannelNum - 1; ch++)
            {
                devData.DiffErrorDevicePropertyCh.Add(ch, new List<DevicePropertyCh>());
            }
            devData.PropertyValue[(int)DeviceProperty.DiffErrorCodeList] = string.Empty;
            if (CgiParamNameGetTable == null || string.IsNullOrEmpty(devData.SetDataAfter))
            {
                return;
            }
            Dictionary<string, string> setdata = ParseSetdata(devData.SetDataAfter);
            foreach (CgiParamInfo info in Rows())
            {
                object deviceValue;
                if (!TryReadValue(info, setdata, out deviceValue))
                {
                    continue;
                }
                if (info.ChNo <= 0 && info.DeviceProperty >= 0)
                {
                    DeviceProperty property = (DeviceProperty)info.DeviceProperty;
                    object sent = null;
                    devData.GetItemValue(property, ref sent);
                    if (devData.GetValueChangeFlag(property) && !SameValue(sent, deviceValue)
                        && !devData.DiffErrorDeviceProperty.Contains(property))
                    {
                        devData.DiffErrorDeviceProperty.Add(property);
                    }
                }
                else if (info.ChNo > 0 && info.DevicePropertyCh >= 0)
                {
                    int ch = info.ChNo - 1;
                    DevicePropertyCh property = (DevicePropertyCh)info.DevicePropertyCh;
                    object sent = null;
                    devData.GetItemValue(property, ref sent, ch);
                    if (devData.GetValueChangeFlag(property, ch) && !SameValue(sent, deviceValue))
                    {
                        List<DevicePropertyCh> list;
                        if (!devData.DiffErrorDevicePropertyCh.TryGetValue(ch, out list))
                        {
                            list = new List<DevicePropertyCh>();
                            devData.DiffErrorDevicePropertyCh.Add(ch, list);
                        }
                        if (!list.Contains(property))
                        {
                            list.Add(property);
                        }
                    }
                }
            }
            devData.PropertyValue[(int)DeviceProperty.DiffErrorCodeList] = string.Join(",", devData.DiffErrorDeviceProperty.Cast<int>()
                .Concat(devData.DiffErrorDevicePropertyCh.Values.SelectMany(list => list).Cast<int>()));
        }

        /// <summary>
        /// Index of the entry with this value, or -1.
        /// </summary>
        public int SearchItemProperty(List<LanguageItemInfo> list, int value)
        {
            return list == null ? -1 : list.FindIndex(i => i.Value == value);
        }

        /// <summary>
        /// A converter with the same get table.
        /// </summary>
        public SetdataConversion Clone()
        {
            return new SetdataConversion { CgiParamNameGetTable = CgiParamNameGetTable };
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// "key=value" lines (also "&amp;"-joined pairs) → key and value; the first value of a key wins.
        /// </summary>
        internal static Dictionary<string, string> ParseSetdata(string text)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string part in text.Split(new[] { '\r', '\n', '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                string key = part.Substring(0, eq).Trim();
                if (!pairs.ContainsKey(key))
                {
                    pairs.Add(key, part.Substring(eq + 1).Trim());
                }
            }
            return pairs;
        }

        /// <summary>
        /// Value of a row in the setdata: the item value of the row when its text matches, the raw
        /// text when the row takes any value (-2).
        /// </summary>
        private static bool TryReadValue(CgiParamInfo info, Dictionary<string, string> setdata, out object value)
        {
            value = null;
            string text;
            if (info == null || string.IsNullOrEmpty(info.CgiParamName) || !setdata.TryGetValue(info.CgiParamName, out text))
            {
                return false;
            }
            if (info.CgiParamValue == -2)
            {
                value = text;
                return true;
            }
            if (info.CgiParamValue >= 0 && text == info.CgiValueName)
            {
                value = info.CgiParamValue;
                return true;
            }
            return false;
        }

        /// <summary>Equality of a stored value and a value read from setdata (compared as text).</summary>
        private static bool SameValue(object sent, object device)
        {
            if (sent == null || device == null)
            {
                return sent == null && device == null;
            }
            return string.Equals(Convert.ToString(sent), Convert.ToString(device), StringComparison.Ordinal);
        }

        /// <summary>Every row of the get table.</summary>
        private IEnumerable<CgiParamInfo> Rows()
        {
            return CgiParamNameGetTable.Values.Where(l => l != null).SelectMany(l => l);
        }

        #endregion
    }
}
