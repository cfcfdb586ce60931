namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Values of the selected device shown on an ExtSoftwareDevCard.
    /// </summary>
    public class ExtSoftwareDevData
    {
        #region Properties

        /// <summary>Model name.</summary>
        public string Model { get; set; }

        /// <summary>IP address.</summary>
        public string IpAddr { get; set; }

        /// <summary>MAC address.</summary>
        public string MacAddr { get; set; }

        /// <summary>Serial number.</summary>
        public string SerialNo { get; set; }

        /// <summary>Camera title.</summary>
        public string CamTitle { get; set; }

        /// <summary>Firmware version.</summary>
        public string Version { get; set; }

        /// <summary>SDK version.</summary>
        public string SDK { get; set; }

        /// <summary>Remaining ROM.</summary>
        public string ROM { get; set; }

        /// <summary>Remaining RAM.</summary>
        public string RAM { get; set; }

        #endregion
    }
}
