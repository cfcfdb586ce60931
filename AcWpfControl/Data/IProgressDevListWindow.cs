namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Progress window with a device list: the result levels a device's progress message is given.
    /// </summary>
    public interface IProgressDevListWindow
    {
        /// <summary>
        /// Result level of a device, on the scale of the program's progress result (0 error, 1 normal,
        /// 2 a later step decides): the window turns 1 into its OK state and 2 into scheduled OK.
        /// </summary>
        public enum StateOKNG
        {
            /// <summary>The device ended normally.</summary>
            Level_OK = 1,
        }
    }
}
