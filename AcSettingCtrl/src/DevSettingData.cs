using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 機器設定データ。
    /// One instance per device (camera, recorder or ONVIF device): the value of every setting item
    /// with its before-value (the baseline read from the device) and its change flag, the same for
    /// the extra channels of a multi-channel device, the type and range tables, the diff-error lists
    /// and the setdata / CGI texts of the device.
    /// </summary>
    public partial class DevSettingData
    {
        #region 定数

        /// <summary>Item id of the view item that carries the device table (DataTable).</summary>
        public const int ID_DEVICE = 80001;

        /// <summary>Number of DeviceProperty values (0 .. PropertyCount-1).</summary>
        private static readonly int PropertyCount = Enum.GetValues(typeof(DeviceProperty)).Length;

        /// <summary>Size of a channel slot array (highest DevicePropertyCh value + 1).</summary>
        private static readonly int PropertyChCount = Enum.GetValues(typeof(DevicePropertyCh)).Cast<int>().Max() + 1;

        #endregion

        #region フィールド

        /// <summary>Current values, index = (int)DeviceProperty.</summary>
        private object[] _propertyValue;

        /// <summary>Before-values (baseline), index = (int)DeviceProperty.</summary>
        private object[] _beforeValue;

        /// <summary>Change flags, index = (int)DeviceProperty.</summary>
        private bool[] _valueChangeFlag;

        /// <summary>Extra channels; index 0 is the second channel of the device.</summary>
        private List<ChannelValues> _channels = new List<ChannelValues>();

        /// <summary>Item type per property (DB itemtype); 0 is a list item.</summary>
        public Dictionary<int, int> m_PropertyDataType = new Dictionary<int, int>();

        /// <summary>Allowed values per property; a list whose first entry is -2 is free input.</summary>
        public Dictionary<int, List<int>> m_ParamRange = new Dictionary<int, List<int>>();

        /// <summary>The ONVIF control of the device (an AcOnvifDeviceControl.OnvifDeviceCtrl).</summary>
        public object m_oOnvifDeviceCtrl;

        /// <summary>Device of a single setdata read; kept with the record only.</summary>
        public object m_SingleGetdataDevice;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Creates an empty record: every value null except the extension app lists (empty
        /// ExtensionAppInfo[]: the per-kind list, which the program fills with its app kinds when it
        /// makes a device record, and the list as read, which the extension refresh fills) and the
        /// diff-error codes (empty: no item differs), no change flag, no extra channel.
        /// </summary>
        public DevSettingData()
        {
            _propertyValue = new object[PropertyCount];
            _beforeValue = new object[PropertyCount];
            _valueChangeFlag = new bool[PropertyCount];
            _propertyValue[(int)DeviceProperty.EXTENSION_APP_INFO_LIST] = new ExtensionAppInfo[0];
            _propertyValue[(int)DeviceProperty.EXTENSION_APP_INFO] = new ExtensionAppInfo[0];
            _propertyValue[(int)DeviceProperty.DiffErrorCodeList] = string.Empty;
            IEEE802_1x = new Ieee8021xSetting();
        }

        #endregion

        #region 値テーブル

        /// <summary>The current values (object[], index = (int)DeviceProperty); writes go to the record.</summary>
        public object[] PropertyValue
        {
            get { return _propertyValue; }
        }

        /// <summary>The change flags (bool[], index = (int)DeviceProperty).</summary>
        public object ValueChangeFlag
        {
            get { return _valueChangeFlag; }
        }

        /// <summary>Item type per property (property → DB itemtype).</summary>
        public Dictionary<int, int> PropertyDataType
        {
            get { return m_PropertyDataType; }
            set { m_PropertyDataType = value ?? new Dictionary<int, int>(); }
        }

        /// <summary>Item type per channel property (DevicePropertyCh → DB itemtype).</summary>
        public Dictionary<int, int> PropertyDataTypeCh { get; set; } = new Dictionary<int, int>();

        /// <summary>Item type per summer-time property (DateTimeProperty → DB itemtype).</summary>
        public Dictionary<int, int> PropertyDataTypeDayTime { get; set; } = new Dictionary<int, int>();

        /// <summary>Allowed values per property (property → list of values).</summary>
        public Dictionary<int, List<int>> ParamRange
        {
            get { return m_ParamRange; }
            set { m_ParamRange = value ?? new Dictionary<int, List<int>>(); }
        }

        /// <summary>Allowed values per extra channel: [ch][(int)DevicePropertyCh].</summary>
        public Dictionary<int, Dictionary<int, List<int>>> ParamRange_Ch { get; set; } = new Dictionary<int, Dictionary<int, List<int>>>();

        #endregion

        #region 機器情報

        /// <summary>Model number (SystemAdmin.ModelCamera / ModelRecorder).</summary>
        public int ModelNo { get; set; }

        /// <summary>Device type (5 = ONVIF-type device).</summary>
        public int ModelType { get; set; }

        /// <summary>Number of channels (1 for a single-channel device).</summary>
        public int ChannelNum { get; set; } = 1;

        /// <summary>Channel count saved before the multi-channel adjustment.</summary>
        public int ChannelNumSave { get; set; }

        /// <summary>Channel count that applies to the current image mode.</summary>
        public int ImageModeChannelNumSave { get; set; }

        /// <summary>0 none, 1 IP overlap, 2 ID overlap, 3 model error, 4 update error (see DeviceErrorValue).</summary>
        public int DeviceError { get; set; }

        /// <summary>User authentication state (see eUserAuthState): 1 to send, 2 error, 3 to resolve first.</summary>
        public int UserAuthState { get; set; }

        /// <summary>Support level of the model.</summary>
        public int SupportedLevel { get; set; }

        /// <summary>Firmware update wait time (internal).</summary>
        public int FirmVerUpWaitTimeInternal { get; set; }

        /// <summary>Firmware update wait time (shown).</summary>
        public int FirmVerUpWaitTimeDisplay { get; set; }

        /// <summary>Firmware upload type of the model.</summary>
        public int FirmUploadType { get; set; }

        /// <summary>Encryption state (DeviceInfoBasic.eEncryptState).</summary>
        public int EncryptState { get; set; }

        /// <summary>Region (0/1).</summary>
        public int RegionInfo { get; set; }

        /// <summary>IoT extension status (eIotExtStatus).</summary>
        public int IotExtStatus { get; set; }

        /// <summary>Edge container mode (eIotExtContainerMode); -1 means no edge container.</summary>
        public int IotExtContainerMode { get; set; } = -1;

        /// <summary>Fail-over state of the device.</summary>
        public int FailOverState { get; set; }

        /// <summary>HTTPS in use.</summary>
        public bool HttpsState { get; set; }

        /// <summary>Camera registered in the recorder DB.</summary>
        public bool IsDbRegCamera { get; set; }

        /// <summary>Port checked (re-registration in progress).</summary>
        public bool IsPortCheck { get; set; }

        /// <summary>The device supports the edge container.</summary>
        public bool IsSupportEdgeContainer { get; set; }

        /// <summary>Administrator registration is to be sent.</summary>
        public bool AdminRegistFlag { get; set; }

        /// <summary>Alternative model name.</summary>
        public string AltName { get; set; } = string.Empty;

        /// <summary>Firmware kind.</summary>
        public string Firmware { get; set; } = string.Empty;

        /// <summary>Name of the installed IoT extension.</summary>
        public string IotExtName { get; set; } = string.Empty;

        /// <summary>Administrator user to register.</summary>
        public string UserAuth_User { get; set; } = string.Empty;

        /// <summary>Administrator password to register.</summary>
        public string UserAuth_Password { get; set; } = string.Empty;

        /// <summary>Network settings found by detection.</summary>
        public InfoIpAddr InfoIpAddress { get; set; }

        /// <summary>The ONVIF control of the device (same object as m_oOnvifDeviceCtrl).</summary>
        public object OnvifDeviceCtrl
        {
            get { return m_oOnvifDeviceCtrl; }
            set { m_oOnvifDeviceCtrl = value; }
        }

        /// <summary>Number plate recognition results.</summary>
        public List<LprResultInfo> ListLprResultInfo { get; set; } = new List<LprResultInfo>();

        /// <summary>IEEE 802.1X settings to send.</summary>
        public Ieee8021xSetting IEEE802_1x { get; private set; }

        #endregion

        #region 設定データ・CGI

        /// <summary>Setdata text read from the device before sending ("key=value" lines).</summary>
        public string SetDataBefore { get; set; } = string.Empty;

        /// <summary>Setdata text read from the device after sending.</summary>
        public string SetDataAfter { get; set; } = string.Empty;

        /// <summary>Folder of the setdata files.</summary>
        public string SaveFilePath { get; set; } = string.Empty;

        /// <summary>File name of the setdata file.</summary>
        public string SetDataFileName { get; set; } = string.Empty;

        /// <summary>CGI commands to send ("path?query").</summary>
        public List<string> CgiSendTable { get; set; } = new List<string>();

        /// <summary>Normal commands parked while the administrator commands are sent.</summary>
        public List<string> CgiSendTable_Next { get; set; } = new List<string>();

        /// <summary>Administrator registration commands.</summary>
        public List<string> AdminCgiSendTable { get; set; } = new List<string>();

        /// <summary>Lines of a CGI list file to send.</summary>
        public List<string> CGIList { get; set; } = new List<string>();

        /// <summary>Properties whose value on the device differs from the value sent.</summary>
        public List<DeviceProperty> DiffErrorDeviceProperty { get; set; } = new List<DeviceProperty>();

        /// <summary>The same per extra channel.</summary>
        public Dictionary<int, List<DevicePropertyCh>> DiffErrorDevicePropertyCh { get; set; } = new Dictionary<int, List<DevicePropertyCh>>();

        #endregion

        #region 値の取得・設定

        /// <summary>
        /// Reads a value. Returns false, leaving value unchanged, when the item holds no value (under
        /// none of its names, see SameItemNames); callers either preset a default or reset the
        /// variable to null before the call.
        /// </summary>
        public bool GetItemValue(DeviceProperty property, ref object value)
        {
            int index = (int)property;
            if (index < 0 || index >= PropertyCount)
            {
                return false;
            }
            object stored = _propertyValue[index] ?? SameItemValue(index);
            if (stored == null)
            {
                return false;
            }
            value = stored;
            return true;
        }

        /// <summary>
        /// Reads a value of an extra channel (ch 0 is the second channel). Returns false, leaving
        /// value unchanged, when the channel or the value does not exist.
        /// </summary>
        public bool GetItemValue(DevicePropertyCh property, ref object value, int ch)
        {
            ChannelValues channel = GetChannel(ch, false);
            int index = (int)property;
            if (channel == null || index < 0 || index >= PropertyChCount || channel.Value[index] == null)
            {
                return false;
            }
            value = channel.Value[index];
            return true;
        }

        /// <summary>
        /// Stores a value. The change flag is raised when the value differs from the before-value
        /// and cleared when it equals it. A text value of a list item (type 0) is stored as its int.
        /// The value is stored under every name of the item (SameItemNames).
        /// </summary>
        public void SetItemValue(DeviceProperty property, object value)
        {
            int index = (int)property;
            if (index < 0 || index >= PropertyCount)
            {
                return;
            }
            object stored = ConvertListValue(m_PropertyDataType, index, value);
            foreach (int slot in ItemSlots(index))
            {
                _propertyValue[slot] = stored;
                _valueChangeFlag[slot] = !ValueEquals(stored, _beforeValue[slot]);
            }
        }

        /// <summary>
        /// Stores a value of an extra channel (ch 0 is the second channel), as SetItemValue.
        /// </summary>
        public void SetItemValue(DevicePropertyCh property, object value, int ch)
        {
            int index = (int)property;
            ChannelValues channel = index < 0 || index >= PropertyChCount ? null : GetChannel(ch, true);
            if (channel == null)
            {
                return;
            }
            channel.Value[index] = ConvertListValue(PropertyDataTypeCh, index, value);
            channel.Flag[index] = !ValueEquals(channel.Value[index], channel.Before[index]);
        }

        /// <summary>
        /// Stores a value and marks it changed, so it is sent to the device. Returns false when the
        /// property is not a valid item.
        /// </summary>
        public bool SetItemValueFlag(DeviceProperty property, object value)
        {
            int index = (int)property;
            if (index < 0 || index >= PropertyCount)
            {
                return false;
            }
            SetItemValue(property, value);
            foreach (int slot in ItemSlots(index))
            {
                _valueChangeFlag[slot] = true;
            }
            return true;
        }

        /// <summary>
        /// Stores a value of an extra channel and marks it changed. Returns false when the channel
        /// or the property is not valid.
        /// </summary>
        public bool SetItemValueFlag(DevicePropertyCh property, object value, int ch)
        {
            int index = (int)property;
            if (ch < 0 || index < 0 || index >= PropertyChCount)
            {
                return false;
            }
            SetItemValue(property, value, ch);
            GetChannel(ch, false).Flag[index] = true;
            return true;
        }

        /// <summary>
        /// Sets the before-value (baseline) of one item. The change flag is left as it is.
        /// </summary>
        public void SetItemBeforeValue(DeviceProperty property, object value)
        {
            int index = (int)property;
            if (index < 0 || index >= PropertyCount)
            {
                return;
            }
            object stored = ConvertListValue(m_PropertyDataType, index, value);
            foreach (int slot in ItemSlots(index))
            {
                _beforeValue[slot] = CloneValue(stored);
            }
        }

        /// <summary>
        /// Takes every current value (all channels) as the before-value and clears all change flags.
        /// </summary>
        public void SetItemBeforeValue()
        {
            _beforeValue = _propertyValue.Select(CloneValue).ToArray();
            Array.Clear(_valueChangeFlag, 0, PropertyCount);
            foreach (ChannelValues channel in _channels)
            {
                channel.Before = channel.Value.Select(CloneValue).ToArray();
                Array.Clear(channel.Flag, 0, PropertyChCount);
            }
        }

        /// <summary>
        /// Takes the current value of an extra-channel item as its before-value and clears its flag.
        /// </summary>
        internal void SetChannelBaseline(DevicePropertyCh property, int ch)
        {
            ChannelValues channel = GetChannel(ch, false);
            int index = (int)property;
            if (channel != null && index >= 0 && index < PropertyChCount)
            {
                channel.Before[index] = CloneValue(channel.Value[index]);
                channel.Flag[index] = false;
            }
        }

        /// <summary>
        /// Input type of an item (DB itemtype). Returns false, leaving inputType unchanged (-1 by
        /// the callers), when the item has no type.
        /// </summary>
        public bool GetItemInputType(DeviceProperty property, ref int inputType)
        {
            int type;
            if (m_PropertyDataType != null && m_PropertyDataType.TryGetValue((int)property, out type))
            {
                inputType = type;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the channel count of the model and prepares the extra channels (count - 1).
        /// </summary>
        public void ChannelNumDesignation(int channelNum)
        {
            ChannelNum = channelNum < 1 ? 1 : channelNum;
            while (_channels.Count < ChannelNum - 1)
            {
                _channels.Add(new ChannelValues());
            }
        }

        #endregion

        #region 変更フラグ

        /// <summary>True when the item has been changed (is to be sent).</summary>
        public bool GetValueChangeFlag(DeviceProperty property)
        {
            int index = (int)property;
            return index >= 0 && index < PropertyCount && _valueChangeFlag[index];
        }

        /// <summary>True when the item of the extra channel has been changed.</summary>
        public bool GetValueChangeFlag(DevicePropertyCh property, int ch)
        {
            ChannelValues channel = GetChannel(ch, false);
            int index = (int)property;
            return channel != null && index >= 0 && index < PropertyChCount && channel.Flag[index];
        }

        /// <summary>Clears the change flag of one item.</summary>
        public void ClearValueChangeFlag(DeviceProperty property)
        {
            int index = (int)property;
            if (index >= 0 && index < PropertyCount)
            {
                foreach (int slot in ItemSlots(index))
                {
                    _valueChangeFlag[slot] = false;
                }
            }
        }

        /// <summary>Clears every change flag (all channels).</summary>
        public void ValueChangeFlagClear()
        {
            Array.Clear(_valueChangeFlag, 0, PropertyCount);
            foreach (ChannelValues channel in _channels)
            {
                Array.Clear(channel.Flag, 0, PropertyChCount);
            }
        }

        /// <summary>
        /// Settles the flags after the diff check: a changed item that the device took is no longer
        /// changed and its value becomes the before-value; an item in a diff-error list stays changed.
        /// </summary>
        public void ValueChangeFlagCtrl()
        {
            for (int i = 0; i < PropertyCount; i++)
            {
                if (_valueChangeFlag[i] && !DiffErrorDeviceProperty.Contains((DeviceProperty)i))
                {
                    _valueChangeFlag[i] = false;
                    _beforeValue[i] = CloneValue(_propertyValue[i]);
                }
            }
            for (int ch = 0; ch < _channels.Count; ch++)
            {
                List<DevicePropertyCh> errors;
                DiffErrorDevicePropertyCh.TryGetValue(ch, out errors);
                ChannelValues channel = _channels[ch];
                for (int i = 0; i < PropertyChCount; i++)
                {
                    if (channel.Flag[i] && (errors == null || !errors.Contains((DevicePropertyCh)i)))
                    {
                        channel.Flag[i] = false;
                        channel.Before[i] = CloneValue(channel.Value[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the diff-error lists and codes, unless the error is that the normalised data could
        /// not be read (DeviceError ERROR_TYPE_NOT_FOUND).
        /// </summary>
        public void DiffErrorDevicePropertyClear()
        {
            if (DeviceError == (int)DeviceErrorValue.ERROR_TYPE_NOT_FOUND)
            {
                return;
            }
            DiffErrorDeviceProperty.Clear();
            foreach (List<DevicePropertyCh> list in DiffErrorDevicePropertyCh.Values)
            {
                list.Clear();
            }
            _propertyValue[(int)DeviceProperty.DiffErrorCodeList] = string.Empty;
        }

        /// <summary>
        /// True when any setting item (an item with a DB type, or any item when no type table is
        /// set) of the device or of an extra channel has been changed.
        /// </summary>
        public bool CheckChangeItem()
        {
            bool useTypes = m_PropertyDataType != null && m_PropertyDataType.Count > 0;
            for (int i = 0; i < PropertyCount; i++)
            {
                if (_valueChangeFlag[i] && (!useTypes || m_PropertyDataType.ContainsKey(i)))
                {
                    return true;
                }
            }
            return _channels.Any(c => c.Flag.Any(f => f));
        }

        #endregion

        #region 複製

        /// <summary>
        /// Copies the record: values, before-values, flags, channels, tables and texts. Arrays and
        /// the app/summer-time objects in the values are copied, so editing the copy leaves the
        /// original alone.
        /// </summary>
        public DevSettingData Clone()
        {
            DevSettingData copy = (DevSettingData)MemberwiseClone();
            copy._propertyValue = _propertyValue.Select(CloneValue).ToArray();
            copy._beforeValue = _beforeValue.Select(CloneValue).ToArray();
            copy._valueChangeFlag = (bool[])_valueChangeFlag.Clone();
            copy._channels = _channels.Select(c => c.Clone()).ToList();
            copy.m_ParamRange = m_ParamRange.ToDictionary(kv => kv.Key, kv => kv.Value == null ? null : new List<int>(kv.Value));
            copy.ParamRange_Ch = ParamRange_Ch.ToDictionary(kv => kv.Key,
                kv => kv.Value == null ? null : kv.Value.ToDictionary(k2 => k2.Key, k2 => k2.Value == null ? null : new List<int>(k2.Value)));
            copy.InfoIpAddress = InfoIpAddress == null ? null : InfoIpAddress.Clone();
            copy.ListLprResultInfo = ListLprResultInfo == null ? null : new List<LprResultInfo>(ListLprResultInfo);
            copy.IEEE802_1x = IEEE802_1x.Clone();
            copy.CgiSendTable = CopyList(CgiSendTable);
            copy.CgiSendTable_Next = CopyList(CgiSendTable_Next);
            copy.AdminCgiSendTable = CopyList(AdminCgiSendTable);
            copy.CGIList = CopyList(CGIList);
            copy.DiffErrorDeviceProperty = DiffErrorDeviceProperty == null ? null : new List<DeviceProperty>(DiffErrorDeviceProperty);
            copy.DiffErrorDevicePropertyCh = DiffErrorDevicePropertyCh == null ? null
                : DiffErrorDevicePropertyCh.ToDictionary(kv => kv.Key, kv => new List<DevicePropertyCh>(kv.Value));
            return copy;
        }

        #endregion

        #region 静的変換

        /// <summary>DeviceProperty → DevicePropertyCh of the same item.</summary>
        private static readonly Dictionary<int, int> ToChannelProperty = BuildChannelMap();

        /// <summary>DevicePropertyCh → DeviceProperty of the same item.</summary>
        private static readonly Dictionary<int, int> FromChannelProperty = ToChannelProperty.ToDictionary(kv => kv.Value, kv => kv.Key);

        /// <summary>
        /// The per-channel form of a property, or -1 (DevicePropertyCh.Invalid) when it has none.
        /// </summary>
        public static int DevicePropertyChChange(DeviceProperty property)
        {
            int ch;
            return ToChannelProperty.TryGetValue((int)property, out ch) ? ch : (int)DevicePropertyCh.Invalid;
        }

        /// <summary>
        /// The common property of a per-channel property, or -1 when it has none.
        /// </summary>
        public static int DevicePropertyChange(DevicePropertyCh property)
        {
            int prop;
            return FromChannelProperty.TryGetValue((int)property, out prop) ? prop : -1;
        }

        /// <summary>
        /// The original property of a channel copy ("Name_CHn" → "Name"), or -1 for any other property.
        /// </summary>
        public static int DevicePropertyFromGXE500ChChange(DeviceProperty property)
        {
            string name = property.ToString();
            int pos = name.LastIndexOf("_CH", StringComparison.Ordinal);
            if (pos <= 0 || pos + 3 >= name.Length || !name.Substring(pos + 3).All(char.IsDigit))
            {
                return -1;
            }
            DeviceProperty original;
            return Enum.TryParse(name.Substring(0, pos), false, out original) ? (int)original : -1;
        }

        /// <summary>
        /// Pairs each per-channel item with the common item of the same name, or of the name
        /// without the "Ch" / "_3chModel" suffix.
        /// </summary>
        private static Dictionary<int, int> BuildChannelMap()
        {
            Dictionary<int, int> map = new Dictionary<int, int>();
            foreach (DevicePropertyCh ch in Enum.GetValues(typeof(DevicePropertyCh)))
            {
                if ((int)ch < 0)
                {
                    continue;
                }
                string name = ch.ToString();
                foreach (string candidate in new[] { name, TrimEnd(name, "Ch"), TrimEnd(name, "_3chModel") })
                {
                    DeviceProperty prop;
                    if (candidate != null && Enum.TryParse(candidate, false, out prop) && !map.ContainsKey((int)prop))
                    {
                        map.Add((int)prop, (int)ch);
                        break;
                    }
                }
            }
            return map;
        }

        /// <summary>Name without the suffix, or null when it does not end with it.</summary>
        private static string TrimEnd(string name, string suffix)
        {
            return name.Length > suffix.Length && name.EndsWith(suffix, StringComparison.Ordinal)
                ? name.Substring(0, name.Length - suffix.Length) : null;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// The values of one extra channel.
        /// </summary>
        private class ChannelValues
        {
            public object[] Value = new object[PropertyChCount];
            public object[] Before = new object[PropertyChCount];
            public bool[] Flag = new bool[PropertyChCount];

            public ChannelValues Clone()
            {
                ChannelValues copy = new ChannelValues();
                copy.Value = Value.Select(CloneValue).ToArray();
                copy.Before = Before.Select(CloneValue).ToArray();
                copy.Flag = (bool[])Flag.Clone();
                return copy;
            }
        }

        /// <summary>
        /// The extra channel ch (0 = second channel); created on demand when create is set.
        /// </summary>
        private ChannelValues GetChannel(int ch, bool create)
        {
            if (ch < 0)
            {
                return null;
            }
            if (ch >= _channels.Count)
            {
                if (!create)
                {
                    return null;
                }
                while (_channels.Count <= ch)
                {
                    _channels.Add(new ChannelValues());
                }
            }
            return _channels[ch];
        }

        /// <summary>
        /// A text value of a list item (type 0) becomes its int: a number, an enum word
        /// "Type::Member" of this assembly, "" (-2) or "NONE" (-1). Other values are kept.
        /// </summary>
        private static object ConvertListValue(Dictionary<int, int> types, int index, object value)
        {
            string text = value as string;
            int type;
            if (text == null || types == null || !types.TryGetValue(index, out type) || type != (int)DevicePropertyInputType.COMBO_BOX)
            {
                return value;
            }
            int number;
            if (int.TryParse(text.Trim(), out number))
            {
                return number;
            }
            if (text.Length == 0)
            {
                return -2;
            }
            if (text == "NONE")
            {
                return -1;
            }
            int enumValue;
            return EnumWord.TryParse(text, out enumValue) ? (object)enumValue : value;
        }

        /// <summary>
        /// Equality of two stored values (null equals null; arrays element by element; app
        /// information field by field).
        /// </summary>
        private static bool ValueEquals(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null && b == null;
            }
            Array arrayA = a as Array;
            Array arrayB = b as Array;
            if (arrayA != null && arrayB != null)
            {
                if (arrayA.Length != arrayB.Length)
                {
                    return false;
                }
                for (int i = 0; i < arrayA.Length; i++)
                {
                    if (!ValueEquals(arrayA.GetValue(i), arrayB.GetValue(i)))
                    {
                        return false;
                    }
                }
                return true;
            }
            ExtensionAppInfo appA = a as ExtensionAppInfo;
            if (appA != null)
            {
                return appA.SameAs(b as ExtensionAppInfo);
            }
            return a.Equals(b);
        }

        /// <summary>Copy of a stored value: arrays, ExtensionAppInfo and DayTimeInfo are copied.</summary>
        private static object CloneValue(object value)
        {
            ExtensionAppInfo[] apps = value as ExtensionAppInfo[];
            if (apps != null)
            {
                return apps.Select(a => a == null ? null : a.Clone()).ToArray();
            }
            Array array = value as Array;
            if (array != null)
            {
                return array.Clone();
            }
            ExtensionAppInfo app = value as ExtensionAppInfo;
            if (app != null)
            {
                return app.Clone();
            }
            DayTimeInfo dayTime = value as DayTimeInfo;
            if (dayTime != null)
            {
                return dayTime.Clone();
            }
            return value;
        }

        /// <summary>Copy of a list (null stays null).</summary>
        private static List<string> CopyList(List<string> list)
        {
            return list == null ? null : new List<string>(list);
        }

        #endregion
    }
}
