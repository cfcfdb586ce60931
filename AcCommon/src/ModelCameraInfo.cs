/*
 * Extends the base model entry with a camera type, a UniPhier type and a set of attribute bits,
 * all fixed at construction. The device-info predicates read UniPhierType and test Attributes bit
 * by bit. Equals and GetHashCode compare and hash the same five values, so equal entries always
 * produce the same hash and can serve as dictionary or set keys.
 */
using System;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// カメラの機種情報（種別・UniPhier種別・属性つき）。
    /// Two instances are equal when all their values are equal.
    /// </summary>
    public class ModelCameraInfo : ModelInfo
    {
        #region 列挙型

        /// <summary>
        /// カメラ種別（DBの model_types）
        /// </summary>
        public enum CameraTypes
        {
            /// <summary>内蔵型</summary>
            Internal = 0,
            /// <summary>STBカメラ</summary>
            STBCamera = 1,
        }

        /// <summary>
        /// UniPhier種別（DBの model_info）
        /// </summary>
        public enum UniPhierTypes
        {
            /// <summary>UniPhier-S系以外</summary>
            None = 0,
            /// <summary>UniPhier-S 第1世代</summary>
            UniPhierS1 = 1,
            /// <summary>UniPhier-S 第2世代</summary>
            UniPhierS2 = 2,
        }

        /// <summary>
        /// カメラ属性（DBの attributes。ビットの組み合わせ）
        /// </summary>
        [Flags]
        public enum CameraAttributes
        {
            /// <summary>属性なし</summary>
            None = 0,
            /// <summary>マルチチャンネル機</summary>
            MultiChannel = 0x0001,
            /// <summary>H.265対応機</summary>
            H265 = 0x0002,
            /// <summary>バリューカメラ</summary>
            ValueCam = 0x0004,
            /// <summary>BB系カメラ</summary>
            BB = 0x0008,
            /// <summary>KMS（拡張アプリ鍵管理）対応機</summary>
            KMS = 0x0010,
            /// <summary>初期Uシリーズ</summary>
            EarlyUSeries = 0x0020,
            /// <summary>Uシリーズ</summary>
            USeries = 0x0040,
            /// <summary>AIカメラ</summary>
            AI = 0x0080,
            /// <summary>AI-Xカメラ</summary>
            AiX = 0x0100,
            /// <summary>エンコーダー</summary>
            Encoder = 0x0200,
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// カメラの機種情報を作成する
        /// </summary>
        public ModelCameraInfo(int modelValue, string modelName, CameraTypes cameraType, UniPhierTypes uniPhierType, CameraAttributes attributes)
            : base(modelValue, modelName)
        {
            // The three values have getters only, so they cannot change after construction, which
            // keeps the hash stable.
            CameraType = cameraType;
            UniPhierType = uniPhierType;
            Attributes = attributes;
        }

        #endregion

        #region プロパティ

        /// <summary>カメラ種別</summary>
        public CameraTypes CameraType { get; }

        /// <summary>UniPhier種別</summary>
        public UniPhierTypes UniPhierType { get; }

        /// <summary>カメラ属性</summary>
        public CameraAttributes Attributes { get; }

        #endregion

        #region 比較

        /// <summary>
        /// 全ての値が等しいか
        /// </summary>
        public override bool Equals(object obj)
        {
            // as yields null for any object that is not a ModelCameraInfo, including a plain
            // ModelInfo with the same number and name, so such comparisons are false; names are
            // compared case-sensitively here, unlike the case-insensitive name lookups.
            ModelCameraInfo other = obj as ModelCameraInfo;
            return other != null
                && other.ModelValue == ModelValue
                && string.Equals(other.ModelName, ModelName, StringComparison.Ordinal)
                && other.CameraType == CameraType
                && other.UniPhierType == UniPhierType
                && other.Attributes == Attributes;
        }

        /// <summary>
        /// ハッシュ値
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap around on overflow instead of throwing when
            // the project checks arithmetic.
            unchecked
            {
                int hash = ModelValue;
                // ModelName is never null, because the base constructor replaces null with an
                // empty string, so this call cannot fail; the default string hash agrees with the
                // ordinal comparison in Equals.
                hash = hash * 31 + ModelName.GetHashCode();
                hash = hash * 31 + (int)CameraType;
                hash = hash * 31 + (int)UniPhierType;
                return hash * 31 + (int)Attributes;
            }
        }

        #endregion
    }
}
