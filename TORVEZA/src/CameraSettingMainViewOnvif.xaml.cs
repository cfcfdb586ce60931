/*
 * Connects a camera settings screen's named controls to its data context in code, and handles two
 * UI events. The constructor runs InitializeComponent first and then passes each control, a
 * dependency property, a path and a mode to AcWpfUtility.SetBindControl. Layout values, commands
 * and selection flags come from CameraSettingMainViewModelOnvif members. Display text comes from
 * members of its nested word model, reached through a WordModel path prefix. Most paths are built
 * with GetPropertyName over a lambda, so they only compile if the member exists, while a few are
 * plain strings. The flyout panel's open state is shared between a TwoWay binding and a click
 * handler that flips it, and the menu tree's scroll viewer is scrolled by hand on wheel input.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MahApps.Metro.Controls;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using CameraSetting2ori = Lorvolin.Bus.AdminConsole.TORVEZA.CameraSettingMainViewModelOnvif;
    using FILTER_COLS = Lorvolin.Bus.AdminConsole.TORVEZA.CameraSettingMainViewModelOnvif.WordModel_DeviceListSubWindowView;
    public partial class CameraSettingMainViewOnvif : UserControl
    {
        /// <summary>
        /// No source object is passed to any SetBindControl call, so every path here has to be
        /// found on whatever data context this control ends up with; a member missing there gives
        /// an empty or default value rather than an error.
        /// </summary>
        public CameraSettingMainViewOnvif()
        {
            // InitializeComponent must run before the calls below because it creates the named
            // elements such as flyMessagePanel; calling SetBindControl earlier would hand it null
            // fields.
            InitializeComponent();

            //ポップアップパネル(パネル描画状態、状態メッセージ、開閉ボタンの見た目、開閉ボタンの大きさ、開閉ボタンのツールチップ)
            AcWpfUtility.SetBindControl(flyMessagePanel, WidthProperty, "FlyoutPanelWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This path is a plain string, unlike the lambda-built ones, so renaming
            // FlyoutPanelDraw is not caught by the compiler. TwoWay matters because
            // btnMsgPnlDraw_Click writes IsOpen directly, and that change has to flow back to
            // FlyoutPanelDraw.
            AcWpfUtility.SetBindControl(flyMessagePanel, Flyout.IsOpenProperty, "FlyoutPanelDraw", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // Text paths take the form WordModel.<name>, with the name taken from the FILTER_COLS
            // alias type, so for example this label reads WordModel.LblFlyoutMessage from a nested
            // object rather than from the view model itself.
            AcWpfUtility.SetBindControl(lblFlyoutMessage, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.LblFlyoutMessage)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Width and height both follow BtnSize, so the open/close button stays square at
            // whatever size the view model reports.
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.BtnSize), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, HeightProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.BtnSize), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, ToolTipProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.MessageFlyoutPnlDraw)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_btnMsgPnlDraw), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // btnClose goes through FlyoutCloseCommand in the view model, while btnMsgPnlDraw
            // flips the panel in btnMsgPnlDraw_Click; both act on the same flyout.
            AcWpfUtility.SetBindControl(btnClose, Button.CommandProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.FlyoutCloseCommand), BindingMode.OneWay, UpdateSourceTrigger.Default);
            //ツリー表示（ツリー表示状態、ボタンの描画状態、ボタンのツールチップ、タイトル、タイトルのマージン）
            AcWpfUtility.SetBindControl(spvTree, SplitView.IsPaneOpenProperty, "MenuTreePanelDraw", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // The command path is a plain string; a typo here silently leaves the button without a
            // command instead of failing the build.
            AcWpfUtility.SetBindControl(btnOpenClose, Button.CommandProperty, "MenuTreeButtonCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // IsChecked is OneWay from MenuTreePanelDraw, the same property the split view pane
            // binds TwoWay, so the checked look mirrors the pane state instead of writing to it.
            AcWpfUtility.SetBindControl(btnOpenClose, ToggleButton.IsCheckedProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.MenuTreePanelDraw), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblTopText, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.LblTopText)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblTopText, MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_lblTopText), BindingMode.OneWay, UpdateSourceTrigger.Default);
            //絞込みフィルター
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.ItemListProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.FilterColItems), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Selected column and filter text are TwoWay so choices made in filterCtrl reach
            // FilterColId and FilterString; the column list itself is only read from
            // FilterColItems.
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.SelectItemIDProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.FilterColId), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.FilterTextProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.FilterString), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_fltrDetectFilter), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.HintTextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _fc) => _fc.SearchFilter)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            //デバイスリストビュー
            AcWpfUtility.SetBindControl(ucDeviceList, MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_ucDeviceList), BindingMode.OneWay, UpdateSourceTrigger.Default);
            //メニューツリー
            AcWpfUtility.SetBindControl(cdMenuTree, MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_cdMenuTree), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Tree entries follow one pattern: a TwoWay IsSelected flag, a padding value, an icon
            // whose visibility and width come from the view model, and a label from the word
            // model. Header labels such as this one get only text, and their items only padding.
            AcWpfUtility.SetBindControl(lblBasicParent, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvBasicHead)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvBasicHead, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvBasicHead), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TwoWay selection means clicking the item sets BaseSelected, and setting BaseSelected
            // from the view model selects the item.
            AcWpfUtility.SetBindControl(tvBasic, TreeViewItem.IsSelectedProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.BaseSelected), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvBasic, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvBasic), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconBasic, VisibilityProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.BaseVisible), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // All five tree icons share MenuTreeIconWidth, so one value resizes them together.
            AcWpfUtility.SetBindControl(iconBasic, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.MenuTreeIconWidth), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblBasic, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvBasic)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The SD card item is bound like the others but collapsed right after these lines, so
            // it stays hidden whatever SdMemoryVisible says; that value drives only its icon.
            AcWpfUtility.SetBindControl(tvSDCard, TreeViewItem.IsSelectedProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.SdMemorySelected), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvSDCard, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvSDCard), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconSDCard, VisibilityProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.SdMemoryVisible), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconSDCard, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.MenuTreeIconWidth), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblSDCard, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvSDCard)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // SDカード設定は非表示
            tvSDCard.Visibility = Visibility.Collapsed;

            // lblPicSndParent, lblPicParent and lblAudioParent get text only, while tvJPEG,
            // tvStrm1 and tvAudioInput below carry the selection flags.
            AcWpfUtility.SetBindControl(lblPicSndParent, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvPicSnd)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvPicSnd, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvPicSnd), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblPicParent, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvPic)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvPic, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvPic), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvJPEG, TreeViewItem.IsSelectedProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.JpegSelected), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvJPEG, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvJPEG), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconJPEG, VisibilityProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.JpegVisible), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconJPEG, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.MenuTreeIconWidth), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblJPEG, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvJpeg)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm1, TreeViewItem.IsSelectedProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Stream1Selected), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm1, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvStrm1), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm1, VisibilityProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Stream1Visible), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm1, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.MenuTreeIconWidth), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblStrm1, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvStrm1)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblAudioParent, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvVoice)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudio, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvAudio), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudioInput, TreeViewItem.IsSelectedProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.AudioInputSelected), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudioInput, PaddingProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Padding_tvAudioInput), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioInput, VisibilityProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.AudioInputVisible), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioInput, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.MenuTreeIconWidth), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblAudioInput, TextBlock.TextProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.TvAudioInput)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            //設定変更エリア
            AcWpfUtility.SetBindControl(cdEditArea, MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_cdEditArea), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The whole edit area is shown or hidden by EditAreaChangeVisible, on top of its bound
            // margin.
            AcWpfUtility.SetBindControl(cdEditArea, VisibilityProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.EditAreaChangeVisible), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Enabled state is driven by AllPasteEnable, while the action itself is
            // AllPasteCommand bound two lines later.
            AcWpfUtility.SetBindControl(btn_AllPaste, IsEnabledProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.AllPasteEnable), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, ToolTipProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.Btn_AllPaste)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, Button.CommandProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.AllPasteCommand), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_btn_AllPaste), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Height and width both use ButtonIconSize, keeping this button square.
            AcWpfUtility.SetBindControl(btn_AllPaste, HeightProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.ButtonIconSize), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.ButtonIconSize), BindingMode.OneWay, UpdateSourceTrigger.Default);
            // btnStart takes its caption and tooltip from the word model and its command, width
            // and margin from the view model.
            AcWpfUtility.SetBindControl(btnStart, ContentProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.BtnStart)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, Button.CommandProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.StartCommand), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, WidthProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.ButtonWidth), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, MarginProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.Margin_btnStart), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, ToolTipProperty, $"WordModel.{AcWpfUtility.GetPropertyName((FILTER_COLS _cs2) => _cs2.CamSettingStartTooltip)}", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Icon content for each tree entry is bound here, apart from its visibility and width
            // above; the SD card icon gets content too even though its item is collapsed.
            AcWpfUtility.SetBindControl(iconBasic, ContentProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.IconBasicContent), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconSDCard, ContentProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.IconSDCardContent), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconJPEG, ContentProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.IconJPEGContent), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm1, ContentProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.IconStrm1Content), BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioInput, ContentProperty, AcWpfUtility.GetPropertyName((CameraSetting2ori _cs2) => _cs2.IconAudioInputContent), BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 初期表示の描画状態がTogglebuttonの描画状態と異なるため、初期値のアイコンを描画する。
            var iconInit = new IconItemData("FirmNotExists", Brushes.Red);
            // FindResource throws if IconColorBase cannot be found in the resources, and the cast
            // throws if that resource is not a SolidColorBrush, so the application has to define
            // it with that type before this control is built.
            SolidColorBrush solidColor = (SolidColorBrush)Application.Current.FindResource("IconColorBase");
            iconInit = new IconItemData("displayInfo", solidColor);
            // Content is set once here and is not among the bound properties, so nothing in this
            // file changes the button's icon when the flyout opens or closes.
            btnMsgPnlDraw.Content = iconInit.Icon;
        }
        /// <summary>
        /// Marking the event handled stops it bubbling to further handlers, so the wheel scrolls
        /// the menu tree only by the amount computed here.
        /// </summary>
        private void TreeView_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Half the wheel delta is subtracted from the current offset: one notch forward
            // usually gives Delta 120, so offset 300 becomes 300 - 60 = 240 (scrolling up), and a
            // notch back gives -120, moving to 360. The division is integer, so a delta of 15
            // moves 7 units.
            this.svMenuTree.ScrollToVerticalOffset(svMenuTree.VerticalOffset - (e.Delta / 2));
            e.Handled = true;
        }
        //2024.02.20 ポップアップパネル描画用
        private void btnMsgPnlDraw_Click(object sender, RoutedEventArgs e)
        {
            // Flips the flyout directly; through the TwoWay binding set in the constructor, the
            // new value also reaches FlyoutPanelDraw, keeping the view model and the panel in
            // step.
            flyMessagePanel.IsOpen = !flyMessagePanel.IsOpen;
        }
    }
}
