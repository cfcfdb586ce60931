using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    public abstract partial class ViewModelBase
    {
        #region Base sizes

        /// <summary>Base icon size in px before scaling.</summary>
        private const double DefaultIconSize = 30;

        /// <summary>Base size of a file or folder select button in px before scaling.</summary>
        private const double DefaultFileIconSize = 30;

        /// <summary>Base width of a page's action button in px before scaling.</summary>
        private const double DefaultButtonWidth = 130;

        /// <summary>Base height of a page's action button in px before scaling.</summary>
        private const double DefaultButtonHeight = 32;

        #endregion

        #region View size

        /// <summary>Backing field of ViewWidth; subclasses may write it and raise "ViewWidth".</summary>
        protected double _viewWidth;

        /// <summary>Backing field of ViewHeight; subclasses may write it and raise "ViewHeight".</summary>
        protected double _viewHeight;

        /// <summary>Width of the page's view (scaled).</summary>
        public double ViewWidth
        {
            get { return _viewWidth; }
            protected set { _viewWidth = value; this.RaisePropertyChanged(nameof(ViewWidth)); }
        }

        /// <summary>Height of the page's view (scaled).</summary>
        public double ViewHeight
        {
            get { return _viewHeight; }
            protected set { _viewHeight = value; this.RaisePropertyChanged(nameof(ViewHeight)); }
        }

        /// <summary>Sets ViewWidth to the base width times the display width ratio.</summary>
        protected void SetViewWidth(double baseWidth)
        {
            this.ViewWidth = baseWidth * this.CalculationWidthScalingRatio();
        }

        /// <summary>Sets ViewHeight to the base height times the display height ratio.</summary>
        protected void SetViewHeight(double baseHeight)
        {
            this.ViewHeight = baseHeight * this.CalculationHeightScalingRatio();
        }

        /// <summary>Display width scaling ratio (1.0 at 100 %).</summary>
        public double CalculationWidthScalingRatio()
        {
            return AcWpfUtility.CalculationWidthScalingRatio();
        }

        /// <summary>Display height scaling ratio (1.0 at 100 %).</summary>
        public double CalculationHeightScalingRatio()
        {
            return AcWpfUtility.CalculationHeightScalingRatio();
        }

        #endregion

        #region Margins

        /// <summary>No space (height).</summary>
        public double MarginNoSpaceH => 0;

        /// <summary>No space (width).</summary>
        public double MarginNoSpaceW => 0;

        /// <summary>2 px scaled by the display height ratio (AcWpfDefine.Margin2pxH).</summary>
        public double Margin2pxH => AcWpfDefine.Margin2pxH;

        /// <summary>2 px scaled by the display width ratio (AcWpfDefine.Margin2pxW).</summary>
        public double Margin2pxW => AcWpfDefine.Margin2pxW;

        /// <summary>3 px scaled by the display height ratio (AcWpfDefine.Margin3pxH).</summary>
        public double Margin3pxH => AcWpfDefine.Margin3pxH;

        /// <summary>4 px scaled by the display height ratio (AcWpfDefine.Margin4pxH).</summary>
        public double Margin4pxH => AcWpfDefine.Margin4pxH;

        /// <summary>4 px scaled by the display width ratio (AcWpfDefine.Margin4pxW).</summary>
        public double Margin4pxW => AcWpfDefine.Margin4pxW;

        /// <summary>5 px scaled by the display height ratio (AcWpfDefine.Margin5pxH).</summary>
        public double Margin5pxH => AcWpfDefine.Margin5pxH;

        /// <summary>5 px scaled by the display width ratio (AcWpfDefine.Margin5pxW).</summary>
        public double Margin5pxW => AcWpfDefine.Margin5pxW;

        /// <summary>6 px scaled by the display height ratio (AcWpfDefine.Margin6pxH).</summary>
        public double Margin6pxH => AcWpfDefine.Margin6pxH;

        /// <summary>6 px scaled by the display width ratio (AcWpfDefine.Margin6pxW).</summary>
        public double Margin6pxW => AcWpfDefine.Margin6pxW;

        /// <summary>8 px scaled by the display height ratio (AcWpfDefine.Margin8pxH).</summary>
        public double Margin8pxH => AcWpfDefine.Margin8pxH;

        /// <summary>8 px scaled by the display width ratio (AcWpfDefine.Margin8pxW).</summary>
        public double Margin8pxW => AcWpfDefine.Margin8pxW;

        /// <summary>10 px scaled by the display height ratio (AcWpfDefine.Margin10pxH).</summary>
        public double Margin10pxH => AcWpfDefine.Margin10pxH;

        /// <summary>10 px scaled by the display width ratio (AcWpfDefine.Margin10pxW).</summary>
        public double Margin10pxW => AcWpfDefine.Margin10pxW;

        /// <summary>11 px scaled by the display height ratio (AcWpfDefine.Margin11pxH).</summary>
        public double Margin11pxH => AcWpfDefine.Margin11pxH;

        /// <summary>12 px scaled by the display height ratio (AcWpfDefine.Margin12pxH).</summary>
        public double Margin12pxH => AcWpfDefine.Margin12pxH;

        /// <summary>12 px scaled by the display width ratio (AcWpfDefine.Margin12pxW).</summary>
        public double Margin12pxW => AcWpfDefine.Margin12pxW;

        /// <summary>13 px scaled by the display height ratio (AcWpfDefine.Margin13pxH).</summary>
        public double Margin13pxH => AcWpfDefine.Margin13pxH;

        /// <summary>13 px scaled by the display width ratio (AcWpfDefine.Margin13pxW).</summary>
        public double Margin13pxW => AcWpfDefine.Margin13pxW;

        /// <summary>14 px scaled by the display height ratio (AcWpfDefine.Margin14pxH).</summary>
        public double Margin14pxH => AcWpfDefine.Margin14pxH;

        /// <summary>14 px scaled by the display width ratio (AcWpfDefine.Margin14pxW).</summary>
        public double Margin14pxW => AcWpfDefine.Margin14pxW;

        /// <summary>15 px scaled by the display height ratio (AcWpfDefine.Margin15pxH).</summary>
        public double Margin15pxH => AcWpfDefine.Margin15pxH;

        /// <summary>15 px scaled by the display width ratio (AcWpfDefine.Margin15pxW).</summary>
        public double Margin15pxW => AcWpfDefine.Margin15pxW;

        /// <summary>16 px scaled by the display height ratio (AcWpfDefine.Margin16pxH).</summary>
        public double Margin16pxH => AcWpfDefine.Margin16pxH;

        /// <summary>16 px scaled by the display width ratio (AcWpfDefine.Margin16pxW).</summary>
        public double Margin16pxW => AcWpfDefine.Margin16pxW;

        /// <summary>20 px scaled by the display height ratio (AcWpfDefine.Margin20pxH).</summary>
        public double Margin20pxH => AcWpfDefine.Margin20pxH;

        /// <summary>20 px scaled by the display width ratio (AcWpfDefine.Margin20pxW).</summary>
        public double Margin20pxW => AcWpfDefine.Margin20pxW;

        /// <summary>24 px scaled by the display height ratio (AcWpfDefine.Margin24pxH).</summary>
        public double Margin24pxH => AcWpfDefine.Margin24pxH;

        /// <summary>24 px scaled by the display width ratio (AcWpfDefine.Margin24pxW).</summary>
        public double Margin24pxW => AcWpfDefine.Margin24pxW;

        /// <summary>30 px scaled by the display height ratio (AcWpfDefine.Margin30pxH).</summary>
        public double Margin30pxH => AcWpfDefine.Margin30pxH;

        /// <summary>36 px scaled by the display width ratio (AcWpfDefine.Margin36pxW).</summary>
        public double Margin36pxW => AcWpfDefine.Margin36pxW;

        /// <summary>40 px scaled by the display height ratio (AcWpfDefine.Margin40pxH).</summary>
        public double Margin40pxH => AcWpfDefine.Margin40pxH;

        /// <summary>40 px scaled by the display width ratio (AcWpfDefine.Margin40pxW).</summary>
        public double Margin40pxW => AcWpfDefine.Margin40pxW;

        /// <summary>48 px scaled by the display width ratio (AcWpfDefine.Margin48pxW).</summary>
        public double Margin48pxW => AcWpfDefine.Margin48pxW;

        /// <summary>80 px scaled by the display width ratio (AcWpfDefine.Margin80pxW).</summary>
        public double Margin80pxW => AcWpfDefine.Margin80pxW;
        #endregion

        #region Control sizes

        private double _iconSize;
        /// <summary>Icon size of the page.</summary>
        public double IconSize
        {
            get { return _iconSize; }
            set { _iconSize = value; this.RaisePropertyChanged(nameof(IconSize)); }
        }

        private double _fileIconSize;
        /// <summary>Size of a file or folder select button; width and height share it so the button stays square.</summary>
        public double FileIconSize
        {
            get { return _fileIconSize; }
            set { _fileIconSize = value; this.RaisePropertyChanged(nameof(FileIconSize)); }
        }

        private double _buttonWidth;
        /// <summary>Width of the page's action button (double.NaN: automatic).</summary>
        public double ButtonWidth
        {
            get { return _buttonWidth; }
            set { _buttonWidth = value; this.RaisePropertyChanged(nameof(ButtonWidth)); }
        }

        private double _buttonHeight;
        /// <summary>Height of the page's action button (double.NaN: automatic).</summary>
        public double ButtonHeight
        {
            get { return _buttonHeight; }
            set { _buttonHeight = value; this.RaisePropertyChanged(nameof(ButtonHeight)); }
        }

        private Thickness _controlMargin;
        /// <summary>Common margin of a control on the page.</summary>
        public Thickness ControlMargin
        {
            get { return _controlMargin; }
            set { _controlMargin = value; this.RaisePropertyChanged(nameof(ControlMargin)); }
        }

        private bool _isFocus;
        /// <summary>
        /// Bound one way to FocusExtension.IsFocused, so the view model can move keyboard focus.
        /// </summary>
        public bool IsFocus
        {
            get { return _isFocus; }
            set { _isFocus = value; this.RaisePropertyChanged(nameof(IsFocus)); }
        }

        private string _freeString;
        /// <summary>Free text a page hands to its parent page (e.g. the top text of a sub window).</summary>
        public string FreeString
        {
            get { return _freeString; }
            set { _freeString = value; this.RaisePropertyChanged(nameof(FreeString)); }
        }

        #endregion

        #region Fonts

        private double _fontSize;
        /// <summary>Standard font size of the page (14 px base of the current settings).</summary>
        public double FontSize
        {
            get { return _fontSize; }
            protected set { _fontSize = value; this.RaisePropertyChanged(nameof(FontSize)); }
        }

        private double _fontSize12px;
        /// <summary>12 px font size of the current settings.</summary>
        public double FontSize12px
        {
            get { return _fontSize12px; }
            protected set { _fontSize12px = value; this.RaisePropertyChanged(nameof(FontSize12px)); }
        }

        private double _fontSize13px;
        /// <summary>13 px font size of the current settings.</summary>
        public double FontSize13px
        {
            get { return _fontSize13px; }
            protected set { _fontSize13px = value; this.RaisePropertyChanged(nameof(FontSize13px)); }
        }

        private double _fontSize16px;
        /// <summary>16 px font size of the current settings.</summary>
        public double FontSize16px
        {
            get { return _fontSize16px; }
            protected set { _fontSize16px = value; this.RaisePropertyChanged(nameof(FontSize16px)); }
        }

        private double _fontSize18px;
        /// <summary>18 px font size of the current settings.</summary>
        public double FontSize18px
        {
            get { return _fontSize18px; }
            protected set { _fontSize18px = value; this.RaisePropertyChanged(nameof(FontSize18px)); }
        }

        /// <summary>
        /// Re-reads the font sizes of the current settings (after a language or font size change).
        /// </summary>
        public void MakeFont()
        {
            this.LoadFont();
        }

        /// <summary>Copies the shared font sizes into the font properties.</summary>
        private void LoadFont()
        {
            this.FontSize = SharedInstance.FontSize14px;
            this.FontSize12px = SharedInstance.FontSize12px;
            this.FontSize13px = SharedInstance.FontSize13px;
            this.FontSize16px = SharedInstance.FontSize16px;
            this.FontSize18px = SharedInstance.FontSize18px;
        }

        #endregion
    }
}
