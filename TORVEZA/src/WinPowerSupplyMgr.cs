using System.Runtime.InteropServices;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// PCの電源管理。
    /// 実行中にPCがスリープしないようにする: DisableSuspend keeps the system awake until
    /// EnableSuspend is called (SetThreadExecutionState; it applies to the calling thread).
    /// </summary>
    public static class WinPowerSupplyMgr
    {
        #region 定数

        /// <summary>状態を次の呼び出しまで保つ</summary>
        private const uint ES_CONTINUOUS = 0x80000000;

        /// <summary>システムのスリープを止める</summary>
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        #endregion

        #region Win32

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        #endregion

        #region Method

        /// <summary>
        /// スリープを禁止する
        /// </summary>
        public static void DisableSuspend()
        {
            SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED);
        }

        /// <summary>
        /// スリープの禁止を解除する
        /// </summary>
        public static void EnableSuspend()
        {
            SetThreadExecutionState(ES_CONTINUOUS);
        }

        #endregion
    }
}
