using System;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Handler of ViewModelBase.DeviceListSubWindowViewEvent.
    /// </summary>
    public delegate void DeviceListSubWindowViewEventHandler(object sender, DeviceListSubWindowViewEventArgs e);

    /// <summary>
    /// Asks the device list to write one cell (column name and value) of the selected device.
    /// </summary>
    public class DeviceListSubWindowViewEventArgs : EventArgs
    {
        #region Properties

        /// <summary>Name of the device list column to write.</summary>
        public string DevListColName { get; set; }

        /// <summary>Value to write into the column.</summary>
        public string DevListColValue { get; set; }

        #endregion
    }
}
