/*
 * Holds one device's status (ID, model number, type code, packed result, ten step flags, firmware
 * and reboot state) and answers model questions from the shared static model table. Every lookup
 * goes through GetModels, which returns the list for one device kind or an empty sequence.
 * FindByName, FindCameras, HasAttribute and RecorderNameContains build on GetModels, and the
 * public ChangeModelNo overloads and predicates call those helpers. Camera predicates test
 * attribute bits or the UniPhier type of matching ModelCameraInfo entries. Recorder predicates
 * test names or the IP-change flag, and the MNO check matches MAC prefixes. The table is read on
 * each call and nothing is cached, so replacing DeviceModelNames changes every later answer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 装置情報の基本部分と、機種判定の共通処理。
    /// The model predicates read the model table <see cref="DeviceModelNames"/>, which the
    /// application fills from the database (table t_model_info). Before it is set, every
    /// predicate answers false/None and no model name is known.
    /// </summary>
    public class DeviceInfoBasic
    {
        #region 列挙型

        /// <summary>
        /// エンコーダー対応レベル（DevSettingData.SupportedLevel と比較）
        /// </summary>
        public enum EncoderFactor
        {
            /// <summary>対応なし</summary>
            DEVICE_NO_FACTOR = 0,
            /// <summary>第2世代の対応</summary>
            DEVICE_VER_2_FACTOR = 2,
        }

        /// <summary>
        /// 機器種別コード（DevSettingData.ModelType と比較）
        /// </summary>
        public enum ModelType
        {
            /// <summary>カメラ</summary>
            TypeCAM = (int)SystemAdmin.ModelRecorder.Cam,
            /// <summary>ONVIF機器</summary>
            TypeONVIF = (int)SystemAdmin.ModelRecorder.Onvif,
        }

        /// <summary>
        /// エッジモジュール種別（IsModelUniphierS の戻り値と比較する定数）
        /// </summary>
        public static class ModuleType
        {
            /// <summary>エッジ系以外</summary>
            public const UniphierS NONE = UniphierS.None;
        }

        /// <summary>
        /// 暗号化状態（TargetDeviceInfo.EncryptState と比較）
        /// </summary>
        public enum eEncryptState
        {
            /// <summary>暗号化なし</summary>
            Off = 0,
            /// <summary>暗号化あり</summary>
            On = 1,
        }

        #endregion

        #region 機種テーブル

        /// <summary>
        /// 機器種別ごとの機種情報（アプリがDBから作成して設定する）
        /// </summary>
        public static Dictionary<SystemAdmin.eSaDeviceKinds, ReadOnlyCollection<ModelInfo>> DeviceModelNames { get; set; }

        #endregion

        #region プロパティ

        /// <summary>装置ID</summary>
        public int Id { get; set; }

        /// <summary>機種番号</summary>
        public int ModelNo { get; set; } = -1;

        /// <summary>機器種別コード（0:レコーダー 1:カメラ 5:ONVIF）</summary>
        public int DevType { get; set; } = -1;

        /// <summary>処理結果（DeviceDataInfo.MakeDllRetCode で作成した値）</summary>
        public int Result { get; set; }

        /// <summary>工程結果1</summary>
        public bool Result1 { get; set; }
        /// <summary>工程結果2</summary>
        public bool Result2 { get; set; }
        /// <summary>工程結果3</summary>
        public bool Result3 { get; set; }
        /// <summary>工程結果4</summary>
        public bool Result4 { get; set; }
        /// <summary>工程結果5</summary>
        public bool Result5 { get; set; }
        /// <summary>工程結果6</summary>
        public bool Result6 { get; set; }
        /// <summary>工程結果7</summary>
        public bool Result7 { get; set; }
        /// <summary>工程結果8</summary>
        public bool Result8 { get; set; }
        /// <summary>工程結果9</summary>
        public bool Result9 { get; set; }
        /// <summary>工程結果10</summary>
        public bool Result10 { get; set; }

        /// <summary>ファーム更新あり</summary>
        public bool FirmUpdate { get; set; }

        /// <summary>再起動確認の開始時刻（MinValue は未設定）</summary>
        public DateTime RebootConfirm { get; set; } = DateTime.MinValue;

        /// <summary>再起動確認済み</summary>
        public bool RebootOK { get; set; }

        #endregion

        #region 機種番号の変換

        /// <summary>
        /// 機種名称から機器種別と機種番号を求める（大文字小文字・前後の空白は区別しない）
        /// </summary>
        /// <param name="modelName">機種名称</param>
        /// <param name="devType">機器種別コード（見つかった場合のみ設定）</param>
        /// <param name="modelNo">機種番号（見つかった場合のみ設定）</param>
        /// <returns>見つかったか</returns>
        public static bool ChangeModelNo(string modelName, ref int devType, ref int modelNo)
        {
            // The search stops here when no table has been set or the name is null, empty or
            // whitespace; devType and modelNo then keep the values the caller passed in.
            Dictionary<SystemAdmin.eSaDeviceKinds, ReadOnlyCollection<ModelInfo>> table = DeviceModelNames;
            if (table == null || string.IsNullOrWhiteSpace(modelName))
            {
                return false;
            }
            // Kinds are searched in this fixed order and the first hit wins, so a name listed
            // under both Recorder and Camera resolves to Recorder; kinds outside these four are
            // never searched by this overload.
            foreach (SystemAdmin.eSaDeviceKinds kind in new[] { SystemAdmin.eSaDeviceKinds.Recorder, SystemAdmin.eSaDeviceKinds.Camera, SystemAdmin.eSaDeviceKinds.Decoder, SystemAdmin.eSaDeviceKinds.MNO })
            {
                ModelInfo info = FindByName(kind, modelName);
                if (info != null)
                {
                    // devType receives the eSaDeviceKinds value of the table that matched and
                    // modelNo the entry's ModelValue; both are written only on success.
                    devType = (int)kind;
                    modelNo = info.ModelValue;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 機種名称から求め、見つからなければ異名機種名称から求める
        /// </summary>
        /// <param name="modelName">機種名称</param>
        /// <param name="altName">異名機種名称</param>
        /// <param name="devType">機器種別コード</param>
        /// <param name="modelNo">機種番号</param>
        /// <returns>見つかったか</returns>
        public static bool ChangeModelNo(string modelName, string altName, ref int devType, ref int modelNo)
        {
            // The || short-circuits: altName is tried only when modelName finds nothing, and if
            // both fail the ref values stay untouched; a blank modelName, for example, fails at
            // once and the search moves on to altName.
            return ChangeModelNo(modelName, ref devType, ref modelNo) || ChangeModelNo(altName, ref devType, ref modelNo);
        }

        /// <summary>
        /// 指定の機器種別で機種名称から機種番号を求める
        /// </summary>
        /// <param name="kind">機器種別</param>
        /// <param name="modelName">機種名称</param>
        /// <returns>機種番号（見つからなければ -1）</returns>
        public static int ChangeModelNo(SystemAdmin.eSaDeviceKinds kind, string modelName)
        {
            // Only the given kind's table is searched, and -1 marks not found, including the cases
            // of no table or a blank name.
            ModelInfo info = FindByName(kind, modelName);
            return info != null ? info.ModelValue : -1;
        }

        /// <summary>
        /// 指定の機器種別で機種名称（なければ異名機種名称）から機種番号を求める
        /// </summary>
        /// <param name="kind">機器種別</param>
        /// <param name="modelName">機種名称</param>
        /// <param name="altName">異名機種名称</param>
        /// <returns>機種番号（見つからなければ -1）</returns>
        public static int ChangeModelNo(SystemAdmin.eSaDeviceKinds kind, string modelName, string altName)
        {
            int modelNo = ChangeModelNo(kind, modelName);
            // altName is looked up only when the first lookup gives -1.
            return modelNo != -1 ? modelNo : ChangeModelNo(kind, altName);
        }

        #endregion

        #region カメラ機種の判定

        /// <summary>マルチチャンネル機か</summary>
        public static bool IsModelMultiChannel(SystemAdmin.ModelCamera model)
        {
            // Each camera predicate is true when any camera entry with this model number has the
            // bit set; with no table or no matching entry it is false.
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.MultiChannel);
        }

        /// <summary>H.265対応機か（最低ビットレートの制限が別になる）</summary>
        public static bool IsModelH265(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.H265);
        }

        /// <summary>バリューカメラか</summary>
        public static bool IsModelCameraValueCam(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.ValueCam);
        }

        /// <summary>BB系カメラか</summary>
        public static bool IsModelCameraBB(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.BB);
        }

        /// <summary>KMS対応機か</summary>
        public static bool IsModelKMS(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.KMS);
        }

        /// <summary>初期Uシリーズか</summary>
        public static bool IsModelEarlyUSeries(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.EarlyUSeries);
        }

        /// <summary>Uシリーズか</summary>
        public static bool IsModelUSeries(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.USeries);
        }

        /// <summary>AIカメラか</summary>
        public static bool IsModelAI(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.AI);
        }

        /// <summary>AI-Xカメラか</summary>
        public static bool IsModelAiX(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.AiX);
        }

        /// <summary>エンコーダーか</summary>
        public static bool IsModelEncoder(SystemAdmin.ModelCamera model)
        {
            return HasAttribute(model, ModelCameraInfo.CameraAttributes.Encoder);
        }

        /// <summary>
        /// UniPhier-S系（エッジ系）の種別。エッジ系以外は None。
        /// </summary>
        public static UniphierS IsModelUniphierS(SystemAdmin.ModelCamera model)
        {
            // Camera entries with this number are scanned in table order; entries of type None are
            // skipped, and the first S1 or S2 entry decides the result.
            foreach (ModelCameraInfo info in FindCameras(model))
            {
                switch (info.UniPhierType)
                {
                    case ModelCameraInfo.UniPhierTypes.UniPhierS1:
                        return UniphierS.S1;
                    case ModelCameraInfo.UniPhierTypes.UniPhierS2:
                        return UniphierS.S2;
                }
            }
            // Reached when no camera entry has this number or all of them are of type None.
            return UniphierS.None;
        }

        /// <summary>UniPhier-S 第2世代か</summary>
        public static bool IsModelUniphierS2(SystemAdmin.ModelCamera model)
        {
            // S1 models and models that are not edge models both give false.
            return IsModelUniphierS(model) == UniphierS.S2;
        }

        #endregion

        #region レコーダー機種の判定

        /// <summary>NX系レコーダーか（機種名称に "NX" を含む）</summary>
        public static bool IsModelRecorderNx(SystemAdmin.ModelRecorder model)
        {
            // The test is a case-insensitive substring match on the recorder entry's name, so a
            // name containing a lowercase "nx" anywhere also counts.
            return RecorderNameContains((int)model, "NX");
        }

        /// <summary>NX系レコーダーか（機種番号で判定）</summary>
        public static bool IsModelRecorderNx(int modelNo)
        {
            // The int is cast to the enum and back to int for the comparison, so any number is
            // checked against the table, whether or not the enum lists it.
            return IsModelRecorderNx((SystemAdmin.ModelRecorder)modelNo);
        }

        /// <summary>HD616系レコーダーか（機種名称に "HD616" を含む）</summary>
        public static bool IsModelHD616(SystemAdmin.ModelRecorder model)
        {
            return RecorderNameContains((int)model, "HD616");
        }

        /// <summary>デコーダーか（デコーダーの機種表にある番号か）</summary>
        public static bool IsModelDecoder(SystemAdmin.ModelRecorder model)
        {
            // The number is looked up in the Decoder table, not the Recorder table, so a decoder
            // number passed through the recorder enum type still matches.
            return GetModels(SystemAdmin.eSaDeviceKinds.Decoder).Any(m => m.ModelValue == (int)model);
        }

        /// <summary>IPアドレスを変更できるレコーダーか</summary>
        public static bool IsModelRecorderIPAddrChangeable(SystemAdmin.ModelRecorder model)
        {
            // Only entries that are ModelRecorderInfo count: a plain ModelInfo entry in the
            // Recorder table has no flag and yields false.
            return GetModels(SystemAdmin.eSaDeviceKinds.Recorder).OfType<ModelRecorderInfo>()
                .Any(m => m.ModelValue == (int)model && m.IpAddrChangeable == ModelRecorderInfo.IPAddrChangeable.Enable);
        }

        #endregion

        #region MNOスイッチの判定

        /// <summary>
        /// MNOスイッチか。MNOの機種表の機種名称をMACアドレスの先頭（ベンダー部、"-" 区切り）として照合する。
        /// </summary>
        /// <param name="macAddr">MACアドレス（"00-11-22-33-44-55" 形式）</param>
        public static bool IsMNOSwitch(string macAddr)
        {
            // A null or empty address is never a switch.
            if (string.IsNullOrEmpty(macAddr))
            {
                return false;
            }
            // The address and each table name are trimmed and have ':' turned into '-', so
            // "00:11:22:33:44:55" matches a table name "00-11-22" as a case-insensitive prefix.
            string mac = macAddr.Trim().Replace(':', '-');
            // Entries with an empty name are skipped, because an empty prefix would match every
            // address.
            return GetModels(SystemAdmin.eSaDeviceKinds.MNO)
                .Any(m => m.ModelName.Length > 0 && mac.StartsWith(m.ModelName.Trim().Replace(':', '-'), StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 指定種別の機種表（未設定なら空）
        /// </summary>
        private static IEnumerable<ModelInfo> GetModels(SystemAdmin.eSaDeviceKinds kind)
        {
            // The stored list is returned only when the table exists, holds the kind and the list
            // is not null. Every other case gives an empty sequence, so callers can enumerate
            // without null checks.
            Dictionary<SystemAdmin.eSaDeviceKinds, ReadOnlyCollection<ModelInfo>> table = DeviceModelNames;
            ReadOnlyCollection<ModelInfo> list;
            if (table != null && table.TryGetValue(kind, out list) && list != null)
            {
                return list;
            }
            return Enumerable.Empty<ModelInfo>();
        }

        /// <summary>
        /// 機種名称で検索する
        /// </summary>
        private static ModelInfo FindByName(SystemAdmin.eSaDeviceKinds kind, string modelName)
        {
            // Blank names find nothing and never reach the table.
            if (string.IsNullOrWhiteSpace(modelName))
            {
                return null;
            }
            string name = modelName.Trim();
            // Both sides are trimmed and compared ordinally, ignoring case, and the first match in
            // table order is returned; ModelName is never null because the ModelInfo constructor
            // replaces null with an empty string.
            return GetModels(kind).FirstOrDefault(m => string.Equals(m.ModelName.Trim(), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 機種番号に一致するカメラの機種情報
        /// </summary>
        private static IEnumerable<ModelCameraInfo> FindCameras(SystemAdmin.ModelCamera model)
        {
            // OfType drops entries that are not ModelCameraInfo, so plain ModelInfo entries in the
            // Camera table never satisfy a camera predicate; the query is lazy and reads the table
            // only when enumerated.
            return GetModels(SystemAdmin.eSaDeviceKinds.Camera).OfType<ModelCameraInfo>().Where(m => m.ModelValue == (int)model);
        }

        /// <summary>
        /// カメラが属性を持つか
        /// </summary>
        private static bool HasAttribute(SystemAdmin.ModelCamera model, ModelCameraInfo.CameraAttributes attribute)
        {
            // The mask test needs every bit of attribute: with Attributes 0x0082 (H265|AI), asking
            // for AI gives 0x0082 & 0x0080 = 0x0080, so true, while asking for KMS gives 0x0082 &
            // 0x0010 = 0, so false.
            return FindCameras(model).Any(m => (m.Attributes & attribute) == attribute);
        }

        /// <summary>
        /// レコーダーの機種名称が文字列を含むか
        /// </summary>
        private static bool RecorderNameContains(int modelNo, string part)
        {
            // Any recorder entry whose number matches and whose name contains part, ignoring case,
            // makes the answer true.
            return GetModels(SystemAdmin.eSaDeviceKinds.Recorder)
                .Any(m => m.ModelValue == modelNo && m.ModelName.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        #endregion
    }
}
