using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 拡張機能アプリ情報。
    /// One extension app on a device. Arrays of it are kept in the extension app properties of
    /// DevSettingData; a default instance means "not found".
    /// </summary>
    public class ExtensionAppInfo
    {
        #region プロパティ

        /// <summary>Kind of the app (compared with Define.ExtKinds).</summary>
        public string ExtKind { get; set; } = string.Empty;

        /// <summary>Installed version; empty when the app is not installed.</summary>
        public string AplVersion { get; set; } = string.Empty;

        /// <summary>Function id (decimal text).</summary>
        public string FuncId { get; set; }

        /// <summary>Install id on the device ("" when not installed).</summary>
        public string InstallId { get; set; } = string.Empty;

        /// <summary>Registration key state: 0 initial, 1 registered, 2 trial.</summary>
        public int RegKeyState { get; set; }

        /// <summary>The device supports the app.</summary>
        public bool IsSupport { get; set; }

        /// <summary>Registration key, without hyphens.</summary>
        public string RegistrationKey { get; set; } = string.Empty;

        /// <summary>Remaining trial time in minutes (-2 is special).</summary>
        public int RemainTraialTime { get; set; }

        /// <summary>Activation key number.</summary>
        public string AkNo { get; set; } = string.Empty;

        /// <summary>Encryption number.</summary>
        public string CryptNo { get; set; } = string.Empty;

        /// <summary>Registration key of a partner app.</summary>
        public string PartnerRegistrationKey { get; set; } = string.Empty;

        /// <summary>Registration key state of a partner app.</summary>
        public int PartnerRegKeyState { get; set; }

        /// <summary>Names of a partner app per language; null or empty for other apps.</summary>
        public Dictionary<int, string> PartnerApplicationName { get; set; }

        /// <summary>The app offers a download.</summary>
        public bool EnableDownload { get; set; }

        /// <summary>The app offers an upload.</summary>
        public bool EnableUpload { get; set; }

        /// <summary>Word id of the app name.</summary>
        public int WordID { get; set; }

        #endregion

        #region メソッド

        /// <summary>Copy of the app information (the name table is copied too).</summary>
        public ExtensionAppInfo Clone()
        {
            ExtensionAppInfo copy = (ExtensionAppInfo)MemberwiseClone();
            copy.PartnerApplicationName = PartnerApplicationName == null ? null : new Dictionary<int, string>(PartnerApplicationName);
            return copy;
        }

        /// <summary>True when every field of the other information is equal.</summary>
        internal bool SameAs(ExtensionAppInfo other)
        {
            if (other == null)
            {
                return false;
            }
            return ExtKind == other.ExtKind && AplVersion == other.AplVersion && FuncId == other.FuncId
                && InstallId == other.InstallId && RegKeyState == other.RegKeyState && IsSupport == other.IsSupport
                && RegistrationKey == other.RegistrationKey && RemainTraialTime == other.RemainTraialTime
                && AkNo == other.AkNo && CryptNo == other.CryptNo && PartnerRegistrationKey == other.PartnerRegistrationKey
                && PartnerRegKeyState == other.PartnerRegKeyState && EnableDownload == other.EnableDownload
                && EnableUpload == other.EnableUpload && WordID == other.WordID
                && SameNames(PartnerApplicationName, other.PartnerApplicationName);
        }

        /// <summary>Equality of two name tables (null equals null).</summary>
        private static bool SameNames(Dictionary<int, string> a, Dictionary<int, string> b)
        {
            if (a == null || b == null)
            {
                return a == null && b == null;
            }
            if (a.Count != b.Count)
            {
                return false;
            }
            foreach (KeyValuePair<int, string> pair in a)
            {
                string name;
                if (!b.TryGetValue(pair.Key, out name) || name != pair.Value)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
