/*
 * Builds a thumbnail tile in code: an image area whose single Grid cell stacks the image host, the
 * icon host and the zoom button, with the title and time texts below it. Each dependency property
 * callback pushes its value straight into a child element. ThumbnailId and IsIconType both go
 * through UpdateSlot, which chooses icon or image and hides the whole image area for an empty
 * slot. A left press raises ThumbnailClick or ThumbnailDoubleClick depending on its click count,
 * and the zoom button raises ZoomClickEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// One thumbnail: image (or a camera icon when IsIconType), title, capture time and a zoom
    /// button. A click raises ThumbnailClick, a double click ThumbnailDoubleClick and the zoom
    /// button ZoomClickEvent.
    /// </summary>
    public class ThumbnailCtrl : UserControl
    {
        #region Fields

        /// <summary>
        /// _imageHost holds the caller's Image and _iconHost the camera icon; UpdateSlot keeps at
        /// most one of them visible.
        /// </summary>
        private readonly ContentControl _imageHost;
        private readonly ContentControl _iconHost;
        private readonly TextBlock _title;
        private readonly TextBlock _time;
        private readonly Button _zoomButton;

        #endregion

        #region Dependency properties

        /// <summary>Title text.</summary>
        public static readonly DependencyProperty CtrlTitleProperty =
            DependencyProperty.Register(nameof(CtrlTitle), typeof(string), typeof(ThumbnailCtrl),
                new PropertyMetadata(null, (d, e) => ((ThumbnailCtrl)d)._title.Text = (string)e.NewValue));

        /// <summary>Title text.</summary>
        public string CtrlTitle
        {
            get { return (string)GetValue(CtrlTitleProperty); }
            set { SetValue(CtrlTitleProperty, value); }
        }

        /// <summary>Image element shown.</summary>
        public static readonly DependencyProperty DispImageProperty =
            DependencyProperty.Register(nameof(DispImage), typeof(Image), typeof(ThumbnailCtrl),
                new PropertyMetadata(null, (d, e) => ((ThumbnailCtrl)d).ShowImage((Image)e.NewValue)));

        /// <summary>Image element shown.</summary>
        public Image DispImage
        {
            get { return (Image)GetValue(DispImageProperty); }
            set { SetValue(DispImageProperty, value); }
        }

        /// <summary>Id of the device shown (-1: empty slot).</summary>
        public static readonly DependencyProperty ThumbnailIdProperty =
            DependencyProperty.Register(nameof(ThumbnailId), typeof(int), typeof(ThumbnailCtrl),
                new PropertyMetadata(-1, (d, e) => ((ThumbnailCtrl)d).UpdateSlot()));

        /// <summary>Id of the device shown (-1: empty slot).</summary>
        public int ThumbnailId
        {
            get { return (int)GetValue(ThumbnailIdProperty); }
            set { SetValue(ThumbnailIdProperty, value); }
        }

        /// <summary>Capture time text.</summary>
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register(nameof(Time), typeof(string), typeof(ThumbnailCtrl),
                new PropertyMetadata(null, (d, e) => ((ThumbnailCtrl)d)._time.Text = (string)e.NewValue));

        /// <summary>Capture time text.</summary>
        public string Time
        {
            get { return (string)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        /// <summary>Tool tip of the thumbnail.</summary>
        public static readonly DependencyProperty ThumbnailToolTipProperty =
            DependencyProperty.Register(nameof(ThumbnailToolTip), typeof(string), typeof(ThumbnailCtrl),
                new PropertyMetadata(null, (d, e) => ((ThumbnailCtrl)d).ToolTip = string.IsNullOrEmpty((string)e.NewValue) ? null : e.NewValue));

        /// <summary>Tool tip of the thumbnail.</summary>
        public string ThumbnailToolTip
        {
            get { return (string)GetValue(ThumbnailToolTipProperty); }
            set { SetValue(ThumbnailToolTipProperty, value); }
        }

        /// <summary>Font size of the texts.</summary>
        public static readonly DependencyProperty TextFontSizeProperty =
            DependencyProperty.Register(nameof(TextFontSize), typeof(double), typeof(ThumbnailCtrl),
                new PropertyMetadata(SystemFonts.MessageFontSize, (d, e) => ((ThumbnailCtrl)d).ApplyFont()));

        /// <summary>Font size of the texts.</summary>
        public double TextFontSize
        {
            get { return (double)GetValue(TextFontSizeProperty); }
            set { SetValue(TextFontSizeProperty, value); }
        }

        /// <summary>Font family of the texts.</summary>
        public static readonly DependencyProperty TextFontFamilyProperty =
            DependencyProperty.Register(nameof(TextFontFamily), typeof(FontFamily), typeof(ThumbnailCtrl),
                new PropertyMetadata(SystemFonts.MessageFontFamily, (d, e) => ((ThumbnailCtrl)d).ApplyFont()));

        /// <summary>Font family of the texts.</summary>
        public FontFamily TextFontFamily
        {
            get { return (FontFamily)GetValue(TextFontFamilyProperty); }
            set { SetValue(TextFontFamilyProperty, value); }
        }

        /// <summary>True: a camera icon is shown instead of the image.</summary>
        public static readonly DependencyProperty IsIconTypeProperty =
            DependencyProperty.Register(nameof(IsIconType), typeof(bool), typeof(ThumbnailCtrl),
                new PropertyMetadata(false, (d, e) => ((ThumbnailCtrl)d).UpdateSlot()));

        /// <summary>True: a camera icon is shown instead of the image.</summary>
        public bool IsIconType
        {
            get { return (bool)GetValue(IsIconTypeProperty); }
            set { SetValue(IsIconTypeProperty, value); }
        }

        #endregion

        #region Events

        /// <summary>The thumbnail was clicked.</summary>
        public event MouseButtonEventHandler ThumbnailClick;

        /// <summary>The thumbnail was double-clicked.</summary>
        public event EventHandler ThumbnailDoubleClick;

        /// <summary>The zoom button was clicked.</summary>
        public event EventHandler ZoomClickEvent;

        #endregion

        #region Constructor

        /// <summary>Builds the image area, the texts and the zoom button.</summary>
        public ThumbnailCtrl()
        {
            // Both hosts are not focusable, so Tab does not stop on the image area.
            _imageHost = new ContentControl { Focusable = false };
            var icon = new IconItemData("camera").Icon;
            icon.Width = 48;
            icon.Height = 48;
            // The icon starts collapsed; the UpdateSlot call at the end of the constructor decides
            // what is shown.
            _iconHost = new ContentControl { Content = icon, Focusable = false, Visibility = Visibility.Collapsed, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };

            var zoomIcon = new IconItemData("autoDetect").Icon;
            zoomIcon.Width = 16;
            zoomIcon.Height = 16;
            // The button shares the Grid cell with the hosts, so it sits over the image at the top
            // right.
            _zoomButton = new Button { Content = zoomIcon, Padding = new Thickness(2), HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Top, Focusable = false };
            // The sender is the tile itself, not the button; with no handler attached the click
            // does nothing.
            _zoomButton.Click += (s, e) => this.ZoomClickEvent?.Invoke(this, EventArgs.Empty);

            // MinHeight keeps the area 60 high even when the image is null and the icon is
            // collapsed.
            var imageArea = new Grid { MinHeight = 60 };
            imageArea.Children.Add(_imageHost);
            imageArea.Children.Add(_iconHost);
            imageArea.Children.Add(_zoomButton);

            _title = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis, Margin = new Thickness(2, 2, 2, 0) };
            _time = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis, Margin = new Thickness(2, 0, 2, 2) };
            // These resource references follow the theme's foreground until TextFontColor sets a
            // local value, which replaces them.
            _title.SetResourceReference(TextBlock.ForegroundProperty, WindowTheme.ForegroundKey);
            _time.SetResourceReference(TextBlock.ForegroundProperty, WindowTheme.ForegroundKey);

            var panel = new StackPanel();
            panel.Children.Add(imageArea);
            panel.Children.Add(_title);
            panel.Children.Add(_time);
            this.Content = panel;
            // A transparent background, unlike none, is hit-testable, so presses on empty parts of
            // the tile still reach OnMouseLeftButtonDown.
            this.Background = Brushes.Transparent;

            // Property callbacks run only on a change, so the default font and the default
            // ThumbnailId of -1 are applied here once.
            this.ApplyFont();
            this.UpdateSlot();
        }

        #endregion

        #region Properties

        /// <summary>Colour of the texts.</summary>
        public Brush TextFontColor
        {
            // Returns only the title's brush; the setter keeps both texts the same.
            get { return _title.Foreground; }
            set
            {
                _title.Foreground = value;
                _time.Foreground = value;
            }
        }

        #endregion

        #region Mouse

        /// <inheritdoc/>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // The base handling runs before either event is raised.
            base.OnMouseLeftButtonDown(e);
            // Each press of a double click arrives separately: the first (ClickCount 1) raises
            // ThumbnailClick, the second (ClickCount 2) raises ThumbnailDoubleClick, so a handler
            // sees both. A third quick press has ClickCount 3 and raises ThumbnailDoubleClick
            // again.
            if (e.ClickCount >= 2)
            {
                this.ThumbnailDoubleClick?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                // The original mouse event args are passed on, so a handler can read the position
                // or mark the event handled.
                this.ThumbnailClick?.Invoke(this, e);
            }
        }

        #endregion

        #region Private

        /// <summary>Hosts the image element (detached from an earlier host first).</summary>
        private void ShowImage(Image image)
        {
            // A WPF element can have only one logical parent, so an Image still set as content of
            // another ContentControl, such as another tile, is taken out of it first; otherwise
            // assigning it here would throw.
            if (image != null && image.Parent is ContentControl oldHost && oldHost != _imageHost)
            {
                oldHost.Content = null;
            }
            // A null image simply empties the host.
            _imageHost.Content = image;
        }

        /// <summary>Icon or image, and the zoom button only for a filled slot.</summary>
        private void UpdateSlot()
        {
            // Any id of 0 or more counts as a filled slot; only negative ids, like the default -1,
            // mean empty.
            bool filled = this.ThumbnailId >= 0;
            // Example: id 3 with IsIconType true shows the icon and the zoom button and collapses
            // the image; id -1 collapses all three, leaving only the texts.
            _iconHost.Visibility = filled && this.IsIconType ? Visibility.Visible : Visibility.Collapsed;
            _imageHost.Visibility = filled && !this.IsIconType ? Visibility.Visible : Visibility.Collapsed;
            _zoomButton.Visibility = filled ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Copies both font settings to both texts; each font property's callback calls this, so a
        /// change to either reapplies both.
        /// </summary>
        private void ApplyFont()
        {
            _title.FontSize = this.TextFontSize;
            _time.FontSize = this.TextFontSize;
            _title.FontFamily = this.TextFontFamily;
            _time.FontFamily = this.TextFontFamily;
        }

        #endregion
    }
}
