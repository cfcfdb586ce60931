namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Words of a ViewModelBase_Window: title, time captions and the button captions.
    /// </summary>
    public class WordUIModel
    {
        #region Properties

        /// <summary>Window title.</summary>
        public string WindowTitle { get; set; }

        /// <summary>Caption of the start time.</summary>
        public string StartDateTitle { get; set; }

        /// <summary>Caption of the end time.</summary>
        public string EndDateTitle { get; set; }

        /// <summary>Caption of the completed count.</summary>
        public string CompleteCntTitle { get; set; }

        /// <summary>Caption of the cancel button.</summary>
        public string Cancel { get; set; }

        /// <summary>Caption of the complete button.</summary>
        public string Complete { get; set; }

        /// <summary>Caption of the start button of the flyout.</summary>
        public string Start { get; set; }

        #endregion
    }
}
