namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Captions of the values on an ExtSoftwareDevCard.
    /// </summary>
    public class ExtSoftwareDispWord
    {
        #region Properties

        /// <summary>Caption of the model name.</summary>
        public string Model { get; set; }

        /// <summary>Caption of the IP address.</summary>
        public string IpAddr { get; set; }

        /// <summary>Caption of the MAC address.</summary>
        public string MacAddr { get; set; }

        /// <summary>Caption of the serial number.</summary>
        public string SerialNo { get; set; }

        /// <summary>Caption of the camera title.</summary>
        public string CamTitle { get; set; }

        /// <summary>Caption of the firmware version.</summary>
        public string Version { get; set; }

        /// <summary>Caption of the SDK version.</summary>
        public string SDK { get; set; }

        /// <summary>Caption of the remaining ROM.</summary>
        public string ROM { get; set; }

        /// <summary>Caption of the remaining RAM.</summary>
        public string RAM { get; set; }

        /// <summary>Caption of the extension kind.</summary>
        public string ExtKind { get; set; }

        #endregion
    }
}
