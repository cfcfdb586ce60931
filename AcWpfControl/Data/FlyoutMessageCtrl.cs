using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// One notice of the flyout message panel: its texts (word ids with format arguments), its
    /// button and check box, and the event ids they raise.
    /// </summary>
    public class FlyoutMessageCtrl
    {
        #region Enums

        /// <summary>Kind of notice (MessageKind).</summary>
        public enum FlyMessageType
        {
            /// <summary>New firmware can be downloaded.</summary>
            UpdateMessage = 0,
            /// <summary>Firmware version-up (tree of devices).</summary>
            TreeMessage = 1,
            /// <summary>A new version of the tool exists.</summary>
            ToolVerUp = 2,
            /// <summary>Free disk space is low.</summary>
            DiskCapacity = 3,
            /// <summary>Advertisement with a "do not show again" check box.</summary>
            Advertise = 4,
            /// <summary>Request to send user information, with an agreement check box.</summary>
            SendUserInfo = 5,
        }

        #endregion

        #region Properties

        /// <summary>Name of the notice.</summary>
        public string Name { get; set; }

        /// <summary>Message word ids with their format arguments (null: none), in display order.</summary>
        public Dictionary<int, object[]> CtrlMessageID { get; set; }

        /// <summary>Word id of the button caption (-1: no button).</summary>
        public int CtrlControlID { get; set; } = -1;

        /// <summary>Event id raised by the button.</summary>
        public int EventID { get; set; }

        /// <summary>Kind of notice (FlyMessageType as int).</summary>
        public int MessageKind { get; set; }

        /// <summary>Word id of the check box caption (0: no check box).</summary>
        public int CtrlChkNextDispID { get; set; }

        /// <summary>Event id raised when "do not show again" is checked.</summary>
        public int ChkNextDispPostEventID { get; set; }

        /// <summary>Event id raised when sending user information is agreed.</summary>
        public int ChkSendUserInfoEventID { get; set; }

        /// <summary>Event id raised when sending user information is not agreed.</summary>
        public int NoChkSendUserInfoEventID { get; set; }

        #endregion
    }
}
