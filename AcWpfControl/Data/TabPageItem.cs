using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// One tab of a TabPageViewModel: header word and icon, and the page shown in the tab.
    /// </summary>
    public class TabPageItem
    {
        #region Properties

        /// <summary>Word id of the header text.</summary>
        public int HeaderWordID { get; set; }

        /// <summary>Icon shown before the header text.</summary>
        public Viewbox HeaderIcon { get; set; }

        /// <summary>Font size of the header text (0: the page's standard size).</summary>
        public double FontSize { get; set; }

        /// <summary>Page shown in the tab.</summary>
        public ViewModelBase PageViewModel { get; set; }

        #endregion
    }
}
