namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Progress window with a device list: the result levels a device's progress message is given.
    /// </summary>
    public interface IProgressDevListWindow
    {
        /// <summary>
        /// Result level of a device (compared with the window's progress states, where OK is 2).
        /// </summary>
        public enum StateOKNG
        {
            /// <summary>The device ended normally.</summary>
            Level_OK = 2,
        }
    }
}
