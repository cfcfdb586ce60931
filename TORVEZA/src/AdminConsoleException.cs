using System;

namespace Lorvolin.Bus.AdminConsole.TORVEZA.CameraSetting
{
    /// <summary>
    /// 管理コンソールの処理例外。
    /// Thrown by the program's own checks to leave a setting operation; the catch that surrounds
    /// the operation treats it as a failed item.
    /// </summary>
    public class AdminConsoleException : Exception
    {
        #region コンストラクタ

        /// <summary>
        /// 例外を作成する
        /// </summary>
        public AdminConsoleException()
        {
        }

        #endregion
    }
}
