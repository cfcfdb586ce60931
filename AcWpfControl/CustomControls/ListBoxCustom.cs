using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// List box of the camera setting lists, with the event id its host raises when the selected
    /// row changes.
    /// </summary>
    public class ListBoxCustom : ListBox
    {
        #region Enums

        /// <summary>Event ids of the list (AdminConsoleEventArgs.EventID, cast to int).</summary>
        public enum LIST_BOX_CUSTOM_EVENT_ID
        {
            /// <summary>The selected row changed.</summary>
            CHANGE_ROW_SELECTED = 1054,
        }

        #endregion
    }
}
