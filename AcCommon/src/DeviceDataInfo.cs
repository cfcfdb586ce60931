namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 装置処理結果コード（DLL戻り値）の共通処理。
    /// A result packs an error class (upper 16 bits) and a detail code (lower 16 bits) into one int.
    /// Class 200 (<see cref="SystemAdmin.RESPONSE_CLASS_OK"/>) means success, whatever the detail.
    /// Every library that builds or reads such results calls these methods.
    /// </summary>
    public static class DeviceDataInfo
    {
        #region 定数

        /// <summary>成功を表すエラークラス</summary>
        public const int SUCCESS_CLASS = 200;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// エラークラスと詳細コードから戻り値を作成する
        /// </summary>
        /// <param name="errClass">エラークラス (0..65535)</param>
        /// <param name="errDetail">詳細コード (0..65535)</param>
        /// <returns>戻り値</returns>
        public static int MakeDllRetCode(int errClass, int errDetail)
        {
            return unchecked((int)(((uint)errClass << 16) | ((uint)errDetail & 0xFFFFu)));
        }

        /// <summary>
        /// 戻り値からエラークラスを取り出す
        /// </summary>
        public static int GetDllErrClass(int retCode)
        {
            return (int)((uint)retCode >> 16);
        }

        /// <summary>
        /// 戻り値から詳細コードを取り出す
        /// </summary>
        public static int GetDllErrDetail(int retCode)
        {
            return (int)((uint)retCode & 0xFFFFu);
        }

        /// <summary>
        /// 戻り値が成功（クラス200）かどうか。成功でも詳細コードを持つことがある。
        /// </summary>
        public static bool IsSuccess(int retCode)
        {
            return GetDllErrClass(retCode) == SUCCESS_CLASS;
        }

        #endregion
    }
}
