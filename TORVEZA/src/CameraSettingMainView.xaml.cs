/*
 * Builds a camera settings screen in code-behind: after the XAML is loaded, the constructor calls
 * AcWpfUtility.SetBindControl once per control property, passing a property path, a BindingMode
 * and an UpdateSourceTrigger. The paths cover a message flyout, a collapsible menu tree in a
 * SplitView, a column filter, an edit area and start and paste buttons. Captions come from paths
 * under WordModel, and layout sizes and margins come from their own paths. Each menu tree leaf
 * keeps a two-way selection flag plus icon visibility, width and content, so the data side decides
 * which page is selected and how each icon looks. Two handlers stay in code: the mouse wheel
 * scrolls the menu tree at half the wheel delta, and the message button toggles the flyout open or
 * closed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MahApps.Metro.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Interaction logic for CameraSettingMainView.xaml
    /// </summary>
    public partial class CameraSettingMainView : UserControl
    {
        /// <summary>
        /// Builds the view and wires every control property that is not set in XAML; it never sets
        /// a DataContext itself, so the paths resolve against whatever context the view is given or
        /// inherits.
        /// </summary>
        public CameraSettingMainView()
        {
            // Must run before any SetBindControl call, because the named fields used below
            // (flyMessagePanel, spvTree, tvBasic and the rest) are only assigned while the XAML is
            // loaded; called earlier they would still be null.
            InitializeComponent();

            // The flyout's width is read-only from the path, but its open state is TwoWay, so
            // closing the flyout from the UI writes false back to FlyoutPanelDraw and the click
            // handler below stays in step with the data side.
            AcWpfUtility.SetBindControl(flyMessagePanel, WidthProperty, "FlyoutPanelWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(flyMessagePanel, Flyout.IsOpenProperty, "FlyoutPanelDraw", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // Paths starting with WordModel are nested, so the text updates both when a caption on
            // the word model changes and when the WordModel object itself is replaced, as long as
            // each level raises change notification.
            AcWpfUtility.SetBindControl(lblFlyoutMessage, TextBlock.TextProperty, "WordModel.LblFlyoutMessage", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Width and height share one path, BtnSize, so the message button stays square; for
            // example BtnSize of 32 gives a 32 by 32 button.
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, WidthProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, HeightProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, ToolTipProperty, "WordModel.MessageFlyoutPnlDraw", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnMsgPnlDraw, MarginProperty, "Margin_btnMsgPnlDraw", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The close button only runs FlyoutCloseCommand; closing then depends on that command
            // changing FlyoutPanelDraw, which reaches IsOpen through the TwoWay binding above.
            AcWpfUtility.SetBindControl(btnClose, Button.CommandProperty, "FlyoutCloseCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The pane's open state is TwoWay, so if the SplitView closes its own pane,
            // MenuTreePanelDraw is set back to false.
            AcWpfUtility.SetBindControl(spvTree, SplitView.IsPaneOpenProperty, "MenuTreePanelDraw", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // The toggle button runs MenuTreeButtonCommand, while its IsChecked is bound OneWay to
            // the same MenuTreePanelDraw path that drives the pane.
            AcWpfUtility.SetBindControl(btnOpenClose, Button.CommandProperty, "MenuTreeButtonCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Being OneWay, IsChecked only mirrors the pane state; the click's own check change is
            // not written back, so the pane opens or closes only if the command changes
            // MenuTreePanelDraw.
            AcWpfUtility.SetBindControl(btnOpenClose, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "MenuTreePanelDraw", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblTopText, TextBlock.TextProperty, "WordModel.LblTopText", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblTopText, MarginProperty, "Margin_lblTopText", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The filter's list of columns flows only from the data side, while the selected
            // column id and the typed text are TwoWay so the user's choice and input flow back to
            // FilterColId and FilterString.
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.ItemListProperty, "FilterColItems", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.SelectItemIDProperty, "FilterColId", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.FilterTextProperty, "FilterString", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(filterCtrl, MarginProperty, "Margin_fltrDetectFilter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(filterCtrl, FilterCtrl.HintTextProperty, "WordModel.SearchFilter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ucDeviceList, MarginProperty, "Margin_ucDeviceList", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cdMenuTree, MarginProperty, "Margin_cdMenuTree", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Menu tree groups follow one pattern: a parent item gets a header caption and
            // padding, and each leaf item gets a TwoWay IsSelected flag, padding, an icon with
            // bound visibility and width, and a caption.
            AcWpfUtility.SetBindControl(lblBasicParent, TextBlock.TextProperty, "WordModel.TvBasicHead", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvBasicHead, PaddingProperty, "Padding_tvBasicHead", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TwoWay selection means clicking the leaf writes true to BaseSelected, and setting
            // BaseSelected to true from the data side selects the leaf.
            AcWpfUtility.SetBindControl(tvBasic, TreeViewItem.IsSelectedProperty, "BaseSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvBasic, PaddingProperty, "Padding_tvBasic", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconBasic, VisibilityProperty, "BaseVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Every leaf icon reads the same MenuTreeIconWidth path, so one value resizes all
            // icons in the tree together.
            AcWpfUtility.SetBindControl(iconBasic, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblBasic, TextBlock.TextProperty, "WordModel.TvBasic", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The SD card leaf is wired like the others, so its selection, icon and caption paths
            // stay live even though the item is collapsed just below.
            AcWpfUtility.SetBindControl(tvSDCard, TreeViewItem.IsSelectedProperty, "SdMemorySelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvSDCard, PaddingProperty, "Padding_tvSDCard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconSDCard, VisibilityProperty, "SdMemoryVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconSDCard, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblSDCard, TextBlock.TextProperty, "WordModel.TvSDCard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Visibility is assigned directly and not bound, so nothing in this constructor can
            // make the SD card item visible again.
            tvSDCard.Visibility = Visibility.Collapsed; // SDカードはIPRO360としては無くする。
            // Picture and sound header; the picture group below it has its own header caption and
            // padding before its leaves start.
            AcWpfUtility.SetBindControl(lblPicSndParent, TextBlock.TextProperty, "WordModel.TvPicSnd", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvPicSnd, PaddingProperty, "Padding_tvPicSnd", BindingMode.OneWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(lblPicParent, TextBlock.TextProperty, "WordModel.TvPic", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvPic, PaddingProperty, "Padding_tvPic", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Recording mode leaf, wired with the same selection, icon and caption set as the
            // other leaves.
            AcWpfUtility.SetBindControl(tvImgMode, TreeViewItem.IsSelectedProperty, "RecModeSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvImgMode, PaddingProperty, "Padding_tvImgMode", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconImgMode, VisibilityProperty, "RecModeVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconImgMode, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblImgMode, TextBlock.TextProperty, "WordModel.TvImgMode", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvJPEG, TreeViewItem.IsSelectedProperty, "JpegSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvJPEG, PaddingProperty, "Padding_tvJPEG", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconJPEG, VisibilityProperty, "JpegVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconJPEG, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblJPEG, TextBlock.TextProperty, "WordModel.TvJpeg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The four stream leaves differ only in their number; each has its own selection and
            // visibility paths, so any one stream page can be selected or have its icon shown on
            // its own.
            AcWpfUtility.SetBindControl(tvStrm1, TreeViewItem.IsSelectedProperty, "Stream1Selected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm1, PaddingProperty, "Padding_tvStrm1", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm1, VisibilityProperty, "Stream1Visible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm1, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblStrm1, TextBlock.TextProperty, "WordModel.TvStrm1", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm2, TreeViewItem.IsSelectedProperty, "Stream2Selected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm2, PaddingProperty, "Padding_tvStrm2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm2, VisibilityProperty, "Stream2Visible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm2, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblStrm2, TextBlock.TextProperty, "WordModel.TvStrm2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm3, TreeViewItem.IsSelectedProperty, "Stream3Selected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm3, PaddingProperty, "Padding_tvStrm3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm3, VisibilityProperty, "Stream3Visible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm3, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblStrm3, TextBlock.TextProperty, "WordModel.TvStrm3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm4, TreeViewItem.IsSelectedProperty, "Stream4Selected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvStrm4, PaddingProperty, "Padding_tvStrm4", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm4, VisibilityProperty, "Stream4Visible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm4, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblStrm4, TextBlock.TextProperty, "WordModel.TvStrm4", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Image quality leaf, the last leaf of the picture group in this sequence.
            AcWpfUtility.SetBindControl(tvImgQual, TreeViewItem.IsSelectedProperty, "ImgQualSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvImgQual, PaddingProperty, "Padding_tvImgQual", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconImgQual, VisibilityProperty, "ImgQualVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconImgQual, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblImgQual, TextBlock.TextProperty, "WordModel.TvImgQual", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Audio group: a header caption and padding, then input and output leaves with the
            // usual selection, icon and caption paths.
            AcWpfUtility.SetBindControl(lblAudioParent, TextBlock.TextProperty, "WordModel.TvVoice", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudio, PaddingProperty, "Padding_tvAudio", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudioInput, TreeViewItem.IsSelectedProperty, "AudioInputSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudioInput, PaddingProperty, "Padding_tvAudioInput", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioInput, VisibilityProperty, "AudioInputVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioInput, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblAudioInput, TextBlock.TextProperty, "WordModel.TvAudioInput", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudioOutput, TreeViewItem.IsSelectedProperty, "AudioOutputSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAudioOutput, PaddingProperty, "Padding_tvAudioOutput", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioOutput, VisibilityProperty, "AudioOutputVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioOutput, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblAudioOutput, TextBlock.TextProperty, "WordModel.TvAudioOutput", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Alarm group: a header, then the motion detection and own alarm leaves.
            AcWpfUtility.SetBindControl(lblAlarmParent, TextBlock.TextProperty, "WordModel.TvAlarm", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvAlarm, PaddingProperty, "Padding_tvAlarm", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvMotionDtct, TreeViewItem.IsSelectedProperty, "MotionDtctSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvMotionDtct, PaddingProperty, "Padding_tvMotionDtct", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconMotionDtct, VisibilityProperty, "MotionDtctVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconMotionDtct, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblMotionDtct, TextBlock.TextProperty, "WordModel.TvMotionDtct", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvOwnAlarm, TreeViewItem.IsSelectedProperty, "OwnAlarmSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvOwnAlarm, PaddingProperty, "Padding_tvOwnAlarm", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconOwnAlarm, VisibilityProperty, "OwnAlarmVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconOwnAlarm, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblOwnAlarm, TextBlock.TextProperty, "WordModel.TvOwnAlarm", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TreeViewItem.PaddingProperty here is the same dependency property as the unqualified
            // PaddingProperty used above, since TreeViewItem inherits Padding from Control.
            AcWpfUtility.SetBindControl(lblUserMngParent, TextBlock.TextProperty, "WordModel.TvUserMng", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvUserMng, TreeViewItem.PaddingProperty, "Padding_tvUserMng", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvUserAuth, TreeViewItem.IsSelectedProperty, "UserAuthSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvUserAuth, TreeViewItem.PaddingProperty, "Padding_tvUserAuth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconUserAuth, VisibilityProperty, "UserAuthVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconUserAuth, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblUserAuth, TextBlock.TextProperty, "WordModel.TvUserAuth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Network group header, followed by the network, QoS and MQTT leaves.
            AcWpfUtility.SetBindControl(lblNWHeadParent, TextBlock.TextProperty, "WordModel.TvNWHead", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvNWHead, TreeViewItem.PaddingProperty, "Padding_tvNWHead", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvNW, TreeViewItem.IsSelectedProperty, "NetWorkSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvNW, TreeViewItem.PaddingProperty, "Padding_tvNW", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconNW, VisibilityProperty, "NetWorkVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconNW, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblNW, TextBlock.TextProperty, "WordModel.TvNW", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvQos, TreeViewItem.IsSelectedProperty, "QosSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvQos, TreeViewItem.PaddingProperty, "Padding_tvQos", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconQos, VisibilityProperty, "QosVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconQos, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblQos, TextBlock.TextProperty, "WordModel.TvQos", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The MQTT leaf's padding path is spelled Padding_tvMqtt with lower-case letters,
            // unlike the control name; the path must match the source property exactly.
            AcWpfUtility.SetBindControl(tvMQTT, TreeViewItem.IsSelectedProperty, "MqttSelected", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(tvMQTT, TreeViewItem.PaddingProperty, "Padding_tvMqtt", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconMQTT, VisibilityProperty, "MqttVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconMQTT, WidthProperty, "MenuTreeIconWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblMQTT, TextBlock.TextProperty, "WordModel.TvMqtt", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The edit area takes both its margin and its visibility from paths, so the data side
            // can hide the whole area, for example while no page is selected.
            AcWpfUtility.SetBindControl(cdEditArea, MarginProperty, "Margin_cdEditArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cdEditArea, VisibilityProperty, "EditAreaChangeVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The paste button has both IsEnabled and a Command bound; a WPF button with a command
            // is usable only when AllPasteEnable is true and the command can also execute, so
            // either one alone can disable it.
            AcWpfUtility.SetBindControl(btn_AllPaste, Button.IsEnabledProperty, "AllPasteEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, ToolTipProperty, "WordModel.Btn_AllPaste", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, Button.CommandProperty, "AllPasteCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, MarginProperty, "Margin_btn_AllPaste", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Height and width share ButtonIconSize, keeping the paste button square.
            AcWpfUtility.SetBindControl(btn_AllPaste, HeightProperty, "ButtonIconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btn_AllPaste, WidthProperty, "ButtonIconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The start button's caption, command, width, margin and tooltip are all bound, so its
            // text and tooltip follow the WordModel captions like the rest of the screen.
            AcWpfUtility.SetBindControl(btnStart, Button.ContentProperty, "WordModel.BtnStart", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, Button.CommandProperty, "StartCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, WidthProperty, "ButtonWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, MarginProperty, "Margin_btnStart", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, ToolTipProperty, "WordModel.CamSettingStartTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each leaf icon takes its content from its own path, separate from its visibility, so
            // the data side can change one item's glyph (for example to mark a state) without
            // touching the others.
            AcWpfUtility.SetBindControl(iconBasic, ContentProperty, "IconBasicContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconSDCard, ContentProperty, "IconSDCardContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconImgMode, ContentProperty, "IconImgModeContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconJPEG, ContentProperty, "IconJPEGContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm1, ContentProperty, "IconStrm1Content", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm2, ContentProperty, "IconStrm2Content", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm3, ContentProperty, "IconStrm3Content", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconStrm4, ContentProperty, "IconStrm4Content", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconImgQual, ContentProperty, "IconImgQualContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioInput, ContentProperty, "IconAudioInputContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconAudioOutput, ContentProperty, "IconAudioOutputContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconMotionDtct, ContentProperty, "IconMotionDtctContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconOwnAlarm, ContentProperty, "IconOwnAlarmContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconUserAuth, ContentProperty, "IconUserAuthContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconNW, ContentProperty, "IconNWContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconQos, ContentProperty, "IconQosContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(iconMQTT, ContentProperty, "IconMqttContent", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // メッセージのFlyoutパネルを描画するボタン表示
            IconItemData iicon = new IconItemData("FirmNotExists", Brushes.Red);
            // FindResource throws if IconColorBase is not found, and the cast throws if the
            // resource is not a SolidColorBrush; the brush is read once, so a later change to that
            // resource does not recolor this icon.
            SolidColorBrush IconColor = (SolidColorBrush)Application.Current.FindResource("IconColorBase");
            // The message button's icon is built from the displayInfo glyph in the theme color and
            // placed as the button's content directly, with no binding, so it stays fixed for the
            // life of the view.
            iicon = new IconItemData("displayInfo", IconColor);
            btnMsgPnlDraw.Content = iicon.Icon;            
        }

        /// <summary>
        /// Scrolls the menu tree's outer ScrollViewer by half the wheel delta. Marking the event
        /// handled stops the tree from scrolling as well, which would scroll the tree twice.
        /// </summary>
        private void TreeView_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Positive delta (wheel away from the user) lowers the offset and scrolls up; for
            // example an offset of 300 with Delta 120 becomes 300 - 60 = 240, and Delta -240 gives
            // 300 + 120 = 420. ScrollViewer keeps the result between 0 and its scrollable height.
            svMenuTree.ScrollToVerticalOffset(svMenuTree.VerticalOffset - (e.Delta / 2));
            e.Handled = true;
        }

        /// <summary>
        /// Toggles the flyout directly from code; because IsOpen was bound TwoWay in the
        /// constructor, the new value is also written back to FlyoutPanelDraw, and the binding
        /// stays in place.
        /// </summary>
        private void btnMsgPnlDraw_Click(object sender, RoutedEventArgs e)
        {
            flyMessagePanel.IsOpen = !flyMessagePanel.IsOpen;
        }
    }
}
