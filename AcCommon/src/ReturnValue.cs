/*
 * Classifies an error class, the class part of a DLL return code, by which module can report it.
 * File modules own classes from 30000 up to but not including 40000, other modules own every class
 * from 1000 up outside that band, and the success class counts for every module.
 */
namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 処理結果コードの分類
    /// </summary>
    public static class ReturnValue
    {
        #region 定数

        /// <summary>ファイル系エラークラスの下限</summary>
        public const int FILE_CLASS_MIN = 30000;

        /// <summary>ファイル系エラークラスの上限（含まない）</summary>
        public const int FILE_CLASS_MAX = 40000;

        /// <summary>装置系エラークラスの下限</summary>
        public const int DEVICE_CLASS_MIN = 1000;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// エラークラスが指定モジュールのものか（成功クラス 200 はどのモジュールでも true）
        /// </summary>
        /// <param name="module">モジュール</param>
        /// <param name="errClass">エラークラス（GetDllErrClass の値）</param>
        public static bool IsErrorClass(ModuleTypes module, int errClass)
        {
            // Checked first so the success class is accepted whatever the module.
            if (errClass == DeviceDataInfo.SUCCESS_CLASS)
            {
                return true;
            }
            // For example, 30104 gives isFile true, so AcFileIO accepts it and other modules
            // reject it, while 4101 is accepted only by the default branch.
            bool isFile = errClass >= FILE_CLASS_MIN && errClass < FILE_CLASS_MAX;
            switch (module)
            {
                case ModuleTypes.AcFileIO:
                case ModuleTypes.ErrSdk_FILE:
                    return isFile;
                default:
                    // Classes below 1000 other than success, such as 203, match no module.
                    return errClass >= DEVICE_CLASS_MIN && !isFile;
            }
        }

        #endregion
    }
}
