using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// ファイル入出力の処理結果コード。
    /// File results use the one packed class/detail scheme of <see cref="DeviceDataInfo"/>.
    /// </summary>
    public static class FileCtrl
    {
        #region 公開メソッド

        /// <summary>
        /// 戻り値からエラークラスを取り出す
        /// </summary>
        /// <param name="code">戻り値</param>
        /// <returns>エラークラス</returns>
        public static int GetDllErrClass(int code)
        {
            return DeviceDataInfo.GetDllErrClass(code);
        }

        /// <summary>
        /// 戻り値が成功かどうか（詳細コードは問わない）
        /// </summary>
        /// <param name="code">戻り値</param>
        /// <returns>true:成功</returns>
        public static bool IsSuccess(int code)
        {
            return DeviceDataInfo.IsSuccess(code);
        }

        #endregion
    }
}
