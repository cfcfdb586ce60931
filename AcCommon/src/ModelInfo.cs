/*
 * Stores a model number and name pair that cannot change after construction.
 */
namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 機種情報（機種番号と機種名称）。DeviceInfoBasic.DeviceModelNames の要素。
    /// </summary>
    public class ModelInfo
    {
        #region コンストラクタ

        /// <summary>
        /// 機種情報を作成する
        /// </summary>
        /// <param name="modelValue">機種番号（列挙値）</param>
        /// <param name="modelName">機種名称</param>
        public ModelInfo(int modelValue, string modelName)
        {
            ModelValue = modelValue;
            // A null name becomes empty, so the name lookups can trim and compare ModelName
            // without null checks.
            ModelName = modelName ?? string.Empty;
        }

        #endregion

        #region プロパティ

        /// <summary>機種番号</summary>
        public int ModelValue { get; }

        /// <summary>機種名称</summary>
        public string ModelName { get; }

        #endregion
    }
}
