using System.Collections.Generic;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 文言管理。
    /// The words table of the setting items: for each list item the texts shown and the values
    /// they stand for, filled from the DB words table.
    /// </summary>
    public class ItemWordCtrl
    {
        #region 定数

        /// <summary>
        /// Bitrate list values.
        /// </summary>
        public enum BitrateID
        {
            /// <summary>Free input: the bitrate is held in the paired free-bitrate item.</summary>
            FREE_BITRATE_ID = 22,
        }

        /// <summary>
        /// Multicast address selection values.
        /// </summary>
        public enum MulticastID
        {
            /// <summary>The address is worked out from the camera address.</summary>
            MULTICAST_AUTO_ID = 1,
        }

        #endregion

        #region プロパティ

        /// <summary>Entries of each common list item.</summary>
        public Dictionary<DeviceProperty, List<LanguageItemInfo>> PropertyString { get; set; } = new Dictionary<DeviceProperty, List<LanguageItemInfo>>();

        /// <summary>Entries of each per-channel list item.</summary>
        public Dictionary<DevicePropertyCh, List<LanguageItemInfo>> PropertyString_Ch { get; set; } = new Dictionary<DevicePropertyCh, List<LanguageItemInfo>>();

        /// <summary>Entries of each summer-time item.</summary>
        public Dictionary<DateTimeProperty, List<LanguageItemInfo>> DateTimeString { get; set; } = new Dictionary<DateTimeProperty, List<LanguageItemInfo>>();

        /// <summary>Camera model names.</summary>
        public List<LanguageItemInfo> ModelProperty { get; set; } = new List<LanguageItemInfo>();

        /// <summary>Recorder model names.</summary>
        public List<LanguageItemInfo> RecorderModelProperty { get; set; } = new List<LanguageItemInfo>();

        #endregion

        #region 変換

        /// <summary>
        /// Value → text. The text is left unchanged when the item or the value has no entry.
        /// </summary>
        public void GetItemStringValue(DeviceProperty property, int value, ref string text)
        {
            List<LanguageItemInfo> list = Find(property);
            LanguageItemInfo item = list == null ? null : list.Find(i => i.Value == value);
            if (item != null)
            {
                text = item.ValueStr;
            }
        }

        /// <summary>
        /// Text → value. The value is left unchanged when the item or the text has no entry.
        /// </summary>
        public void GetItemStringValue(DeviceProperty property, string text, ref int value)
        {
            List<LanguageItemInfo> list = Find(property);
            LanguageItemInfo item = list == null ? null : list.Find(i => i.ValueStr == text);
            if (item != null)
            {
                value = item.Value;
            }
        }

        /// <summary>
        /// Text → value, allowed only when the device range of the item holds the value (a range
        /// starting with -2 is free input; an item without a range accepts every entry). Returns
        /// false, leaving the value unchanged, when no allowed entry has this text.
        /// </summary>
        public bool GetItemStringValue(DeviceProperty property, string text, Dictionary<int, List<int>> paramRange, ref int value)
        {
            List<LanguageItemInfo> list = Find(property);
            if (list == null)
            {
                return false;
            }
            List<int> range = null;
            if (paramRange != null)
            {
                paramRange.TryGetValue((int)property, out range);
            }
            foreach (LanguageItemInfo item in list)
            {
                if (item.ValueStr == text && (range == null || range.Count == 0 || range[0] == -2 || range.Contains(item.Value)))
                {
                    value = item.Value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>The entries of a list item, or null when it has none.</summary>
        public void GetPropertyStringTable(DeviceProperty property, ref List<LanguageItemInfo> list)
        {
            list = Find(property);
        }

        /// <summary>The entries of a summer-time item, or null when it has none.</summary>
        public void GetDateTimeStringTable(DateTimeProperty property, ref List<LanguageItemInfo> list)
        {
            List<LanguageItemInfo> found = null;
            if (DateTimeString != null)
            {
                DateTimeString.TryGetValue(property, out found);
            }
            list = found;
        }

        #endregion

        #region 内部処理

        /// <summary>Entries of a common item, or null.</summary>
        private List<LanguageItemInfo> Find(DeviceProperty property)
        {
            List<LanguageItemInfo> list = null;
            if (PropertyString != null)
            {
                PropertyString.TryGetValue(property, out list);
            }
            return list;
        }

        #endregion
    }
}
