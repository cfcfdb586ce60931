/*
 * Defines the data contract for firmware distribution JSON and a two-part version type used to
 * compare firmware versions. The JSON key names differ from the property names and are given by
 * the DataMember attributes. FirmVerData groups model names with their firmware entries, and each
 * FirmInfoData entry lists the destinations it applies to. VerClass parses a version through
 * DeviceCtrl.SplitVersion into Major and Minor and orders versions by Major first, then Minor. Its
 * instances are mutable and reused by callers, so Clone exists to take a snapshot of a value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファーム情報
    /// </summary>
    [DataContract]
    public class FirmVerData
    {
        /// <summary>型番</summary>
        [DataMember(Name = "modelName")]
        public List<string> ModelList { get; set; }

        /// <summary>ファーム情報</summary>
        [DataMember(Name = "fwInfo")]
        public List<FirmInfoData> FirmInfo { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmVerData()
        {
            // Both lists start empty, so a freshly constructed instance can be enumerated.
            this.ModelList = new List<string>();
            this.FirmInfo = new List<FirmInfoData>();
        }
    }

    /// <summary>
    /// ファーム情報
    /// </summary>
    [DataContract]
    public class FirmInfoData
    {
        /// <summary>仕向け</summary>
        [DataMember(Name = "area")]
        public List<string> Area { get; set; }

        /// <summary>FWバージョン</summary>
        [DataMember(Name = "fwVersion")]
        public string FwVersion { get; set; }

        /// <summary>FW格納場所(cloudのDL用PW)</summary>
        [DataMember(Name = "fwUri")]
        public string FwUri { get; set; }

        /// <summary>ファームID(FTPサーバに接続するのに使用している)</summary>
        [DataMember(Name = "firmID")]
        public string FirmID { get; set; }

        /// <summary>FW最終更新日</summary>
        [DataMember(Name = "lastModified")]
        public string LastModified { get; set; }

        /// <summary>最小FWバージョン(中間FWの判定に使用)</summary>
        [DataMember(Name = "minimalfwVersion")]
        public string MinimalfwVersion { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmInfoData()
        {
            // Only Area is initialised; the string fields stay null until set.
            this.Area = new List<string>();
        }
    }

    /// <summary>
    /// バージョンを受け取り、大小比較をできるようにする
    /// 後々Majorにもアルファベットが付くことを想定することと、セットでなければ変な動作になるから処理をまとめるために作る
    /// </summary>
    public class VerClass
    {
        /// <summary>メジャー</summary>
        public int Major { get; set; }

        /// <summary>マイナー</summary>
        public int Minor { get; set; }

        /// <summary>コンストラクタ</summary>
        public VerClass()
        {
            this.Major = 0;
            this.Minor = 0;
        }

        /// <summary>文字列からバージョンを設定</summary>
        /// <param name="verStr">文字列バージョン</param>
        /// <returns>設定結果</returns>
        public bool SetVerStr(string verStr)
        {
            // On a failed split, the current Major and Minor are left unchanged, so a reused
            // instance keeps its previous version and callers must check the return value.
            int major = 0;
            int minor = 0;

            bool result = DeviceCtrl.SplitVersion(verStr, ref major, ref minor);
            if (result)
            {
                this.Major = major;
                this.Minor = minor;
            }

            // True means Major and Minor now hold the parsed values.
            return result;
        }

        /// <summary>バージョンの小なり演算子</summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns></returns>
        public static bool operator <(VerClass ver1, VerClass ver2)
        {
            // The relational operators read both sides without a null check, so a null operand throws.
            if (ver1.Major < ver2.Major)
            {
                // Major decides first: 1.9 < 2.0 even though 9 > 0.
                return true;
            }
            else if ((ver1.Major == ver2.Major) && (ver1.Minor < ver2.Minor))
            {
                // Equal majors fall back to Minor, e.g. 2.3 < 2.5.
                return true;
            }

            // Equal versions return false.
            return false;
        }

        /// <summary>バージョンの大なり演算子</summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns></returns>
        public static bool operator >(VerClass ver1, VerClass ver2)
        {
            // Mirror of <: 3.0 > 2.9 by Major and 2.5 > 2.3 by Minor; equal versions give false
            // for both operators.
            if (ver1.Major > ver2.Major)
            {
                return true;
            }
            else if ((ver1.Major == ver2.Major) && (ver1.Minor > ver2.Minor))
            {
                return true;
            }

            return false;
        }

        /// <summary>バージョンの等価演算子</summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns></returns>
        public static bool operator ==(VerClass ver1, VerClass ver2)
        {
            // Two nulls are equal and a null never equals a version, so comparing with null does
            // not throw.
            if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return ReferenceEquals(ver1, ver2);
            }

            // Both sides non-null: equal only when Major and Minor both match, so 2.0 == 2.0 but
            // 2.0 != 2.1.
            if (ver1.Major == ver2.Major && ver1.Minor == ver2.Minor)
            {
                return true;
            }

            return false;
        }
        /// <summary>バージョンの非等価演算子</summary>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <returns></returns>
        public static bool operator !=(VerClass ver1, VerClass ver2)
        {
            // Always the negation of ==, null cases included.
            if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return !ReferenceEquals(ver1, ver2);
            }

            if (ver1.Major == ver2.Major && ver1.Minor == ver2.Minor)
            {
                return false;
            }

            return true;
        }

        /// <summary>バージョンのEquals</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Value equality on Major and Minor, matching ==.
            VerClass c = (VerClass)obj;

            if (this.Major == c.Major &&
                this.Minor == c.Minor)
            {
                return true;
            }

            return false;
        }

        /// <summary>バージョンのGetHashCode</summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>バージョンのClone</summary>
        /// <returns></returns>
        public VerClass Clone()
        {
            // Lets a caller keep a version while reusing the source instance for further parsing,
            // as SearchLatestFirmInfo does.
            VerClass clone = new VerClass();
            clone.Major = this.Major;
            clone.Minor = this.Minor;

            return clone;
        }
    }
}
