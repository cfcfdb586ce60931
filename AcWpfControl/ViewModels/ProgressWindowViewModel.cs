using System.Collections.Generic;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// View model of the modeless "processing" window (ProgressWindowView): title, a running
    /// progress indicator, a message and a sub message.
    /// </summary>
    public class ProgressWindowViewModel : ViewModelBase_Window
    {
        #region Constants

        /// <summary>Base width of the window before scaling.</summary>
        private const double VIEWWIDTHBASE = 420;

        /// <summary>Base height of the window before scaling.</summary>
        private const double VIEWHEIGHTBASE = 180;

        #endregion

        #region Constructor

        /// <summary>Sets the window size to the display scaling.</summary>
        public ProgressWindowViewModel()
        {
            this.SetViewWidth(VIEWWIDTHBASE);
            this.SetViewHeight(VIEWHEIGHTBASE);
            _horizontalAlignment = HorizontalAlignment.Left;
            _horizontalAlignmentSub = HorizontalAlignment.Left;
        }

        #endregion

        #region Properties

        private string _textMessage;
        /// <summary>Message under the progress indicator.</summary>
        public string TextMessage
        {
            get { return _textMessage; }
            set { _textMessage = value; this.RaisePropertyChanged(nameof(TextMessage)); }
        }

        private string _textSubMessage;
        /// <summary>Second message (for example the item being processed).</summary>
        public string TextSubMessage
        {
            get { return _textSubMessage; }
            set { _textSubMessage = value; this.RaisePropertyChanged(nameof(TextSubMessage)); }
        }

        private HorizontalAlignment _horizontalAlignment;
        /// <summary>Alignment of the message.</summary>
        public HorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { _horizontalAlignment = value; this.RaisePropertyChanged(nameof(HorizontalAlignment)); }
        }

        private HorizontalAlignment _horizontalAlignmentSub;
        /// <summary>Alignment of the sub message.</summary>
        public HorizontalAlignment HorizontalAlignmentSub
        {
            get { return _horizontalAlignmentSub; }
            set { _horizontalAlignmentSub = value; this.RaisePropertyChanged(nameof(HorizontalAlignmentSub)); }
        }

        #endregion

        #region ViewModelBase

        /// <summary>The title follows WindowTitleWordID; nothing else to set.</summary>
        public override void SetWord()
        {
            this.RaisePropertyChanged(nameof(WindowTitleWordID));
        }

        /// <summary>The window takes no items.</summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
        }

        /// <summary>The window gives no items.</summary>
        public override List<ViewItemData> GetItemData()
        {
            return new List<ViewItemData>();
        }

        #endregion
    }
}
