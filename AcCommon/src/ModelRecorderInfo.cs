/*
 * Adds to the base model entry a flag that tells whether the recorder's IP address can be changed,
 * fixed at construction.
 */
namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// レコーダーの機種情報（IPアドレス変更可否つき）
    /// </summary>
    public class ModelRecorderInfo : ModelInfo
    {
        #region 列挙型

        /// <summary>
        /// IPアドレス変更可否（DBの model_info）
        /// </summary>
        public enum IPAddrChangeable
        {
            /// <summary>変更不可</summary>
            Disable = 0,
            /// <summary>変更可</summary>
            Enable = 1,
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// レコーダーの機種情報を作成する
        /// </summary>
        public ModelRecorderInfo(int modelValue, string modelName, IPAddrChangeable ipAddrChangeable)
            : base(modelValue, modelName)
        {
            // The IP-change check in DeviceInfoBasic reads this flag and treats only Enable as
            // changeable.
            IpAddrChangeable = ipAddrChangeable;
        }

        #endregion

        #region プロパティ

        /// <summary>IPアドレス変更可否</summary>
        public IPAddrChangeable IpAddrChangeable { get; }

        #endregion
    }
}
