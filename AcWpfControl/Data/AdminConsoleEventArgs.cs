using System;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Request and reply envelope of ViewModelBase.AdminConsoleEvent. The event is raised
    /// synchronously, so a handler writes its answer into Result_Bool / Result_Int and the raiser
    /// reads it right after the call.
    /// </summary>
    public class AdminConsoleEventArgs : EventArgs
    {
        #region Properties

        /// <summary>Event ID the host switches on (see ViewModelBase.MessageEventID).</summary>
        public int EventID { get; set; }

        /// <summary>
        /// Boolean answer of the handler. It starts as true, so a handler that accepts leaves it
        /// as it is and only a refusal sets it to false.
        /// </summary>
        public bool Result_Bool { get; set; } = true;

        /// <summary>Integer value passed along (for example a device id) or answered by the handler.</summary>
        public int Result_Int { get; set; }

        /// <summary>Text parameter (for example a file path or a start parameter).</summary>
        public string Parameter { get; set; }

        #endregion
    }
}
