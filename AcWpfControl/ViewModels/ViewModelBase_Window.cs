using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Base of a view model that has its own window. The view subscribes OpenSubWindowEvent and
    /// CloseSubWindowEvent, so the view model can show and close the window without holding a
    /// reference to it. It also carries the members of a progress window (message, complete and
    /// cancel buttons, closing flyout).
    /// </summary>
    public abstract class ViewModelBase_Window : ViewModelBase
    {
        #region Constructor

        /// <summary>Creates the commands and the word model.</summary>
        protected ViewModelBase_Window()
        {
            this.OkCommand = new DelegateCommand(this.OkCommandProcess);
            this.CancelCommand = new DelegateCommand(this.CancelCommandProcess);
            this.FlyoutBtnCommand = new DelegateCommand(this.FlyoutBtnCommandProcess);
            this.WordModel = new WordUIModel();
            this.IsFlyoutWidth = 360 * this.CalculationWidthScalingRatio();
            this.FlyoutButtonDraw = Visibility.Collapsed;
        }

        #endregion

        #region Events

        /// <summary>Asks the view to show the window; sender is the owner window (or null).</summary>
        public event EventHandler OpenSubWindowEvent;

        /// <summary>Asks the view to close the window (may be raised from a worker thread).</summary>
        public event EventHandler CloseSubWindowEvent;

        #endregion

        #region Window

        private int _windowTitleWordID;
        /// <summary>Word id of the window title.</summary>
        public int WindowTitleWordID
        {
            get { return _windowTitleWordID; }
            set { _windowTitleWordID = value; this.RaisePropertyChanged(nameof(WindowTitleWordID)); }
        }

        /// <summary>Shows the window over the owner (owner may be null).</summary>
        public void OpenWindow(Window owner)
        {
            ViewTemplates.Register(this.GetType(), owner);
            this.OpenSubWindowEvent?.Invoke(owner, EventArgs.Empty);
        }

        /// <summary>Closes the window.</summary>
        public void CloseWindow()
        {
            this.CloseSubWindowEvent?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Commands

        /// <summary>Complete (OK) button.</summary>
        public ICommand OkCommand { get; private set; }

        /// <summary>Cancel button.</summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>Start button of the closing flyout.</summary>
        public ICommand FlyoutBtnCommand { get; private set; }

        /// <summary>Complete (OK): the page finishes with OK and the window closes.</summary>
        protected virtual void OkCommandProcess()
        {
            this.ExecutOKCommand();
            this.CloseWindow();
        }

        /// <summary>Cancel: the page is cancelled and the window closes.</summary>
        protected virtual void CancelCommandProcess()
        {
            this.ExecutCancelCommand();
            this.CloseWindow();
        }

        /// <summary>Start button of the flyout: closes the flyout.</summary>
        protected virtual void FlyoutBtnCommandProcess()
        {
            this.IsFlyoutMessage = false;
        }

        #endregion

        #region Presentation

        private WordUIModel _wordModel;
        /// <summary>Words of the window.</summary>
        public WordUIModel WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; this.RaisePropertyChanged(nameof(WordModel)); }
        }

        private SolidColorBrush _titleForeGround;
        /// <summary>Colour of the title text.</summary>
        public SolidColorBrush TitleForeGround
        {
            get { return _titleForeGround; }
            set { _titleForeGround = value; this.RaisePropertyChanged(nameof(TitleForeGround)); }
        }

        private string _dispMessage;
        /// <summary>Message shown in the window.</summary>
        public string DispMessage
        {
            get { return _dispMessage; }
            set { _dispMessage = value; this.RaisePropertyChanged(nameof(DispMessage)); }
        }

        private string _flyoutCompMsg;
        /// <summary>Message of the closing flyout.</summary>
        public string FlyoutCompMsg
        {
            get { return _flyoutCompMsg; }
            set { _flyoutCompMsg = value; this.RaisePropertyChanged(nameof(FlyoutCompMsg)); }
        }

        private bool _isFlyoutMessage;
        /// <summary>True: the flyout is open.</summary>
        public bool IsFlyoutMessage
        {
            get { return _isFlyoutMessage; }
            set { _isFlyoutMessage = value; this.RaisePropertyChanged(nameof(IsFlyoutMessage)); }
        }

        private double _isFlyoutWidth;
        /// <summary>Width of the flyout.</summary>
        public double IsFlyoutWidth
        {
            get { return _isFlyoutWidth; }
            set { _isFlyoutWidth = value; this.RaisePropertyChanged(nameof(IsFlyoutWidth)); }
        }

        private Visibility _flyoutButtonDraw;
        /// <summary>Visibility of the flyout's start button.</summary>
        public Visibility FlyoutButtonDraw
        {
            get { return _flyoutButtonDraw; }
            set { _flyoutButtonDraw = value; this.RaisePropertyChanged(nameof(FlyoutButtonDraw)); }
        }

        /// <summary>Margin of the message.</summary>
        public Thickness Margion_lblMessagee { get; set; }

        /// <summary>Margin of the cancel button.</summary>
        public Thickness Margion_btnCancel { get; set; }

        /// <summary>Margin of the complete button.</summary>
        public Thickness Margion_btnComplete { get; set; }

        /// <summary>Margin of the flyout message.</summary>
        public Thickness Margion_lblFlyoutMessage { get; set; }

        /// <summary>Margin of the flyout's start button.</summary>
        public Thickness Margion_btnFlyoutStart { get; set; }

        #endregion
    }
}
