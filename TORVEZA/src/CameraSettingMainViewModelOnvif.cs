/*
 * Drives a WPF screen that edits the settings of many cameras at once. It keeps DevSettingData per
 * real camera ID, has a CameraSettingManager build an "All" table and an error-only table for the
 * selected menu, and shows them in two list view models on tabs. ReflectDevListStatus copies
 * checkbox and filter state back into that data and yields the checked, visible camera IDs. Edits
 * from the edit area go through UpdateDevListAndCamBase into the data and the list cells, either
 * for one row or, when pasting to all, for every checked camera. The start command checks user
 * authentication, gathers changed IDs and goes on only if the main window accepts a FocusOut
 * event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSecure;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AdminConsoleService;
using System.Security;
using System.Threading.Tasks;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// カメラ設定のメイン画面のViewModel
    /// </summary>
    public class CameraSettingMainViewModelOnvif : ViewModelBase
    {
        /// <summary>
        /// Set by AllPasteCommandProcess to the window whose IsActive is true, using
        /// SingleOrDefault. It is therefore null when no window is active, and SingleOrDefault
        /// throws if more than one is. OpenProgressWindow shows the progress window only while this
        /// is set, and CloseProgressWindow turns IsEnabled back on for it.
        /// </summary>
        Window _owner = null;               // カメラ設定画面のオーナーWindow

        /// <summary>
        /// List view model for the "All" tab. SetTable and ChangeTabPage fill it with the non-error
        /// table, and UpdateDevList edits its rows. ReflectDevListStatus reads its checkboxes while
        /// tab 0 is selected.
        /// </summary>
        private CameraSettingDevListViewModel _cameraSettingDevListVM { get; set; }
        /// <summary>
        /// A second instance of the same list type, used for the error tab. It gets the error-only
        /// table from MakeDeviceTable with its last argument true, and it gets the same filter
        /// object as the "All" list.
        /// </summary>
        private CameraSettingDevListViewModel _cameraSettingDevErrListVM { get; set; }
        /// <summary>
        /// Builds the device tables, the edit-area controls and the property ID list for each menu.
        /// It is created once in the constructor with the ONVIF mode flag.
        /// </summary>
        private CameraSettingManager _camSetManager { get; set; }

        /// <summary>
        /// Menu kind from the last SetTable call, 0 to 15. ChangeTabPage and MakeEditAreaControl
        /// reuse it, so a tab switch or a row change keeps showing the same menu's columns and edit
        /// items.
        /// </summary>
        int _selectMenuKind { get; set; } //どのメニューが押されているか判断する
        /// <summary>
        /// Null until a SelectedDataGrid item arrives in SetItemData. SetTable, the edit-area
        /// builder, ItemIntToStr and the summer-time wording all take it from here, so they see
        /// null until then.
        /// </summary>
        ItemWordCtrl _objItemWordCtrl { get; set; }
        /// <summary>
        /// Set by SetTable and cleared by TransVisibleChange 200 ms after the next row change.
        /// While it is set, RowChangeSelectChange and TransVisibleChange leave
        /// TreeAreaChangeVisible alone, so the first row change after a menu selection does not
        /// hide and re-show the tree area.
        /// </summary>
        bool _isTreeSelectEvent { get; set; }           // ツリーの選択イベントが発火したかどうか
        /// <summary>
        /// Theme received as a DarkTheme item in SetItemData. Every message box in this class gets
        /// it as ThemeType, and it stays null until such an item arrives.
        /// </summary>
        MaterialDesignThemes.Wpf.IBaseTheme _themeLorD { get; set; }

        /// <summary> ユーザー認証設定エラーのカメラリスト </summary>
        List<string> _adminNonErrList { get; set; }

        /// <summary> コピーでエラー発生リスト </summary>
        List<string> _copyErrDevList { get; set; }


        // ボタンサイズプロパティ
        private const int BUTTON_SIZE = 24;
        /// <summary>
        /// Set once in the constructor as BUTTON_SIZE times the width scaling ratio. It has no
        /// change notification, so later assignments do not reach bindings.
        /// </summary>
        public double BtnSize { get; set; }

        // 基準ビューポートサイズ
        private const int VIEWWIDTHBASE = 1280;
        /// <summary>
        /// Base viewport size given to SetViewWidth and SetViewHeight in the constructor before any
        /// scaling ratio is read. Every scaled size below is therefore relative to 1280 by 800.
        /// </summary>
        private const int VIEWHEIGHTBASE = 800;

        // メニューサイズ
        private const int MENU_VIEWWIDTHBASE = 340;
        /// <summary>
        /// Base menu widths. The constructor scales them by the height ratio into MenuWidthMax and
        /// MenuConpactWidth.
        /// </summary>
        private const int MENU_VIEWWIDTHBASE_MAX = 600;
        private const int MENU_COMPACT_WIDTH = 43;
        /// <summary>
        /// Public, but inside this class they only feed MenuTreeHeight and MenuTreeIconWidth, both
        /// through the height ratio.
        /// </summary>
        public const int MENUTREE_VIEWHEIGHTBASE = 236;
        public const int MENUTREE_ERRICONBASE = 16;


        // マージンプロパティ群
        public Thickness Margin_lblTopText { get; set; }
        /// <summary>
        /// The margin and padding properties have no change notification. SetMargin fills them once
        /// in the constructor, so bindings see the values set there and not later reassignments.
        /// </summary>
        public Thickness Margin_btnMsgPnlDraw { get; set; }
        public Thickness Margin_fltrDetectFilter { get; set; }
        public Thickness Margin_ucDeviceList { get; set; }
        public Thickness Margin_cdMenuTree { get; set; }
        public Thickness Margin_grdSpliter { get; set; }
        public Thickness Margin_cdEditArea { get; set; }
        public Thickness Margin_btn_AllPaste { get; set; }
        public Thickness Margin_btnStart { get; set; }
        //Padingプロパティ群
        public Thickness Padding_tvBasicHead { get; set; }
        /// <summary>
        /// Every tree-item padding gets the same Thickness: 12 px scaled by width on the left, 8 px
        /// scaled by height on top and bottom, and nothing on the right.
        /// </summary>
        public Thickness Padding_tvBasic { get; set; }
        public Thickness Padding_tvSDCard { get; set; }
        public Thickness Padding_tvPicSnd { get; set; }
        public Thickness Padding_tvPic { get; set; }
        public Thickness Padding_tvImgMode { get; set; }
        public Thickness Padding_tvJPEG { get; set; }
        public Thickness Padding_tvStrm1 { get; set; }
        public Thickness Padding_tvStrm2 { get; set; }
        public Thickness Padding_tvStrm3 { get; set; }
        public Thickness Padding_tvStrm4 { get; set; }
        public Thickness Padding_tvImgQual { get; set; }
        public Thickness Padding_tvAudio { get; set; }
        public Thickness Padding_tvAudioInput { get; set; }
        public Thickness Padding_tvAudioOutput { get; set; }
        public Thickness Padding_tvAlarm { get; set; }
        public Thickness Padding_tvMotionDtct { get; set; }
        public Thickness Padding_tvOwnAlarm { get; set; }
        public Thickness Padding_tvUserMng { get; set; }
        public Thickness Padding_tvUserAuth { get; set; }
        public Thickness Padding_tvNWHead { get; set; }
        public Thickness Padding_tvNW { get; set; }
        public Thickness Padding_tvQos { get; set; }


        // カメラリスト用コマンドプロパティ
        /// <summary>全て貼り付け用コマンド</summary>
        public DelegateCommand AllPasteCommand { get; private set; }
        /// <summary>スタートボタン押下時の処理</summary>
        public DelegateCommand StartCommand { get; private set; }
        /// <summary>
        /// Bound to closing the flyout. Its handler only sets FlyoutPanelDraw to false.
        /// </summary>
        public DelegateCommand FlyoutCloseCommand { get; private set; }
        /// <summary> メニューツリー表示、非表示コマンド </summary>
        public DelegateCommand MenuTreeButtonCommand { get; private set; }

        #region プロパティ

        /// <summary>変更のあったカメラ情報リスト</summary>
        public List<int> TargetSendDevIDList { get; set; }

        /// <summary> 画面表示用ワード </summary>
        public WordModel_DeviceListSubWindowView WordModel
        {
            // Neither accessor raises change notification. SetWord refreshes the words in place
            // and then raises "WordModel" itself.
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        private WordModel_DeviceListSubWindowView _wordModel;

        /// <summary> フィルター設定列数 </summary>
        private List<ComboItemInfo> _filterColItems;
        /// <summary>
        /// Column choices for the filter combo. FilterManager.MakeFilterItemList produces them
        /// whenever InitFilter runs, which happens after every table rebuild in SetTable.
        /// </summary>
        public List<ComboItemInfo> FilterColItems
        {
            get { return _filterColItems; }
            set
            {
                _filterColItems = value;
                RaisePropertyChanged("FilterColItems");
            }
        }
        /// <summary> フィルター設定列数 </summary>
        private int _filterColId;
        /// <summary>
        /// Every assignment, even of the same value, reruns FilteringProcess. While text is
        /// entered, this builds a filter with MakeFilterSetting for the new column and gives it to
        /// both lists.
        /// </summary>
        public int FilterColId
        {
            get { return _filterColId; }
            set
            {
                _filterColId = value;
                RaisePropertyChanged("FilterColId");

                FilteringProcess();
            }
        }

        /// <summary> フィルター入力文字 </summary>
        private string _filterString;
        /// <summary>
        /// An empty string removes the filter from both lists. A non-empty value builds one through
        /// _filterMgr, so InitFilter must have run before any text is entered.
        /// </summary>
        public string FilterString
        {
            get { return _filterString; }
            set
            {
                _filterString = value;
                RaisePropertyChanged("FilterString");

                FilteringProcess();
            }
        }

        /// <summary> 現在の表示カメラ DeviceIDリスト </summary>
        public List<int> DispDevIDList { get; set; }

        /// <summary> 高度な設定CAMセレクト 非対応カメラリスト </summary>
        public List<int> Multi1ChOffIDList { get; set; }


        /// <summary> カメラ設定データ情報マスター </summary>
        private Dictionary<int, DevSettingData> _camMasterData;
        /// <summary>
        /// Keyed by real camera ID. Sensor rows in the tables carry larger IDs, which are reduced
        /// with % 10000 before any lookup here. SetItemData replaces the whole dictionary, and
        /// GetItemData hands the same instance back out.
        /// </summary>
        public Dictionary<int, DevSettingData> CamMasterData
        {
            get
            {
                return _camMasterData;
            }
            set
            {
                _camMasterData = value;
                // While SuspendFlag is set, the data is replaced silently without notifying the
                // view.
                if (!SuspendFlag)
                {
                    RaisePropertyChanged("CamMasterData");
                }
            }
        }

        private TabPageViewModel _tabPageBaseVM;
        /// <summary>
        /// Owns the tab strip. Tab 0 is the "All" list set up in the constructor, and
        /// SelectTabIndex decides which list ReflectDevListStatus, ChangeTabPage and IsErrDispClass
        /// work on.
        /// </summary>
        public TabPageViewModel TabPageBaseVM       // メインウィンドウのタブページ用ViewModel インスタンス
        {
            get { return _tabPageBaseVM; }
            set
            {
                _tabPageBaseVM = value;
                RaisePropertyChanged("TabPageBaseVM");
            }
        }
        private String _topText;
        public String TopText                       // タイトル情報
        {
            get { return _topText; }
            set
            {
                _topText = value;
                RaisePropertyChanged("TopText");
            }
        }

        /// <summary>
        /// Created by InitFilter from the "All" list's columns and replaced on each SetTable.
        /// FilteringProcess uses it only when FilterString is non-empty.
        /// </summary>
        private FilterManager _filterMgr = null;

        // 各種Viewの表示・非表示用プロパティ群
        private double _menuWidth;
        public double MenuWidth
        {
            get { return _menuWidth; }
            set
            {
                _menuWidth = value;
                RaisePropertyChanged("MenuWidth");
            }
        }
        private double _menuTreeHeight;
        public double MenuTreeHeight
        {
            get { return _menuTreeHeight; }
            set
            {
                _menuTreeHeight = value;
                RaisePropertyChanged("MenuTreeHeight");
            }
        }
        private double _menuWidthMax;
        public double MenuWidthMax
        {
            get { return _menuWidthMax; }
            set
            {
                _menuWidthMax = value;
                RaisePropertyChanged("MenuWidthMax");
            }
        }
        private double _menuConpactWidth;
        public double MenuConpactWidth
        {
            get { return _menuConpactWidth; }
            set
            {
                _menuConpactWidth = value;
                RaisePropertyChanged("MenuConpactWidth");
            }
        }
        private bool _menuTreePanelDraw;
        /// <summary>
        /// Toggled by MenuTreeButtonCommand. SetTable and a SelectedDataGrid item force it to true,
        /// so choosing a menu reopens the tree panel.
        /// </summary>
        public bool MenuTreePanelDraw
        {
            get { return _menuTreePanelDraw; }
            set
            {
                _menuTreePanelDraw = value;
                RaisePropertyChanged("MenuTreePanelDraw");
            }
        }
        private bool _baseSelected;
        /// <summary>
        /// Setting any of these flags to true runs SetTable at once, and SetTable enumerates
        /// CamMasterData.Values. CamMasterData must therefore be set first: in SetItemData, the
        /// CameraMasterList item has to come before SelectedDataGrid. The setters do not compare
        /// with the old value, so assigning true again rebuilds the tables again. Nothing in this
        /// class clears the other flags.
        /// </summary>
        public bool BaseSelected
        {
            get { return _baseSelected; }
            set
            {
                _baseSelected = value;
                RaisePropertyChanged("BaseSelected");
                // Each menu flag loads its table only when set to true. The numbers 0 to 15 are
                // the menu kinds passed to SetTable and IsErrDispClass, and clearing a flag does
                // nothing.
                if (value)
                {
                    SetTable(0);
                }
            }
        }
        private bool _sdMemorySelected;
        public bool SdMemorySelected
        {
            get { return _sdMemorySelected; }
            set
            {
                _sdMemorySelected = value;
                RaisePropertyChanged("SdMemorySelected");
                if (value)
                {
                    SetTable(1);
                }
            }
        }
        private bool _recModeSelected;
        /// <summary>
        /// UpdateDevListAndCamBase assigns true here again while this flag is set and a
        /// multi-channel camera was edited. That reruns SetTable(2), which rebuilds the record-mode
        /// tables after adjusting channel counts.
        /// </summary>
        public bool RecModeSelected
        {
            get { return _recModeSelected; }
            set
            {
                _recModeSelected = value;
                RaisePropertyChanged("RecModeSelected");
                if (value)
                {
                    SetTable(2);
                }
            }
        }
        private bool _jpegSelected;
        public bool JpegSelected
        {
            get { return _jpegSelected; }
            set
            {
                _jpegSelected = value;
                RaisePropertyChanged("JpegSelected");
                if (value)
                {
                    SetTable(3);
                }
            }
        }
        private bool _stream1Selected;
        public bool Stream1Selected
        {
            get { return _stream1Selected; }
            set
            {
                _stream1Selected = value;
                RaisePropertyChanged("Stream1Selected");
                if (value)
                {
                    SetTable(4);
                }
            }
        }
        private bool _stream2Selected;
        public bool Stream2Selected
        {
            get { return _stream2Selected; }
            set
            {
                _stream2Selected = value;
                RaisePropertyChanged("Stream2Selected");
                if (value)
                {
                    SetTable(5);
                }
            }
        }
        private bool _stream3Selected;
        public bool Stream3Selected
        {
            get { return _stream3Selected; }
            set
            {
                _stream3Selected = value;
                RaisePropertyChanged("Stream3Selected");
                if (value)
                {
                    SetTable(6);
                }
            }
        }
        private bool _stream4Selected;
        public bool Stream4Selected
        {
            get { return _stream4Selected; }
            set
            {
                _stream4Selected = value;
                RaisePropertyChanged("Stream4Selected");
                if (value)
                {
                    SetTable(7);
                }
            }
        }
        private bool _imgQualSelected;
        public bool ImgQualSelected
        {
            get { return _imgQualSelected; }
            set
            {
                _imgQualSelected = value;
                RaisePropertyChanged("ImgQualSelected");
                if (value)
                {
                    SetTable(8);
                }
            }
        }
        private bool _audioInputSelected;
        public bool AudioInputSelected
        {
            get { return _audioInputSelected; }
            set
            {
                _audioInputSelected = value;
                RaisePropertyChanged("AudioInputSelected");
                if (value)
                {
                    SetTable(9);
                }
            }
        }
        private bool _audioOutputSelected;
        public bool AudioOutputSelected
        {
            get { return _audioOutputSelected; }
            set
            {
                _audioOutputSelected = value;
                RaisePropertyChanged("AudioOutputSelected");
                if (value)
                {
                    SetTable(10);
                }
            }
        }
        private bool _motionDtctSelected;
        public bool MotionDtctSelected
        {
            get { return _motionDtctSelected; }
            set
            {
                _motionDtctSelected = value;
                RaisePropertyChanged("MotionDtctSelected");
                if (value)
                {
                    SetTable(11);
                }
            }
        }
        private bool _ownAlarmSelected;
        public bool OwnAlarmSelected
        {
            get { return _ownAlarmSelected; }
            set
            {
                _ownAlarmSelected = value;
                RaisePropertyChanged("OwnAlarmSelected");
                if (value)
                {
                    SetTable(12);
                }
            }
        }
        private bool _userAuthSelected;
        public bool UserAuthSelected
        {
            get { return _userAuthSelected; }
            set
            {
                _userAuthSelected = value;
                RaisePropertyChanged("UserAuthSelected");
                if (value)
                {
                    SetTable(13);
                }
            }
        }
        private bool _netWorkSelected;
        public bool NetWorkSelected
        {
            get { return _netWorkSelected; }
            set
            {
                _netWorkSelected = value;
                RaisePropertyChanged("NetWorkSelected");
                if (value)
                {
                    SetTable(14);
                }
            }
        }
        private bool _qosSelected;
        public bool QosSelected
        {
            get { return _qosSelected; }
            set
            {
                _qosSelected = value;
                RaisePropertyChanged("QosSelected");
                if (value)
                {
                    SetTable(15);
                }
            }
        }

        private double _menuTreeIconWidth;
        public double MenuTreeIconWidth
        {
            get { return _menuTreeIconWidth; }
            set
            {
                _menuTreeIconWidth = value;
                RaisePropertyChanged("MenuTreeIconWidth");
            }
        }
        // ボタンアイコンサイズプロパティ
        public const int BUTTONICONSIZE = 35;
        /// <summary>
        /// Set once in the constructor from BUTTONICONSIZE (35). It has no change notification.
        /// </summary>
        public double ButtonIconSize { get; set; }

        // 最大画チャンネル数
        private const int multiSensorMaxStream = 2;

        // ツリー情報の表示・非表示プロパティ群
        private Visibility _baseVisible;
        /// <summary>
        /// These Visibility flags control the error mark next to each menu in the tree. The
        /// constructor collapses all of them. DispErrIcon recomputes all of them except
        /// SdMemoryVisible each time a row is selected and at the end of SetItemData.
        /// </summary>
        public Visibility BaseVisible
        {
            get { return _baseVisible; }
            set
            {
                _baseVisible = value;
                RaisePropertyChanged("BaseVisible");
            }
        }
        private Visibility _sdMemoryVisible;
        public Visibility SdMemoryVisible
        {
            get { return _sdMemoryVisible; }
            set
            {
                _sdMemoryVisible = value;
                RaisePropertyChanged("SdMemoryVisible");
            }
        }
        private Visibility _recModeVisible;
        public Visibility RecModeVisible
        {
            get { return _recModeVisible; }
            set
            {
                _recModeVisible = value;
                RaisePropertyChanged("RecModeVisible");
            }
        }
        private Visibility _jpegVisible;
        public Visibility JpegVisible
        {
            get { return _jpegVisible; }
            set
            {
                _jpegVisible = value;
                RaisePropertyChanged("JpegVisible");
            }
        }
        private Visibility _stream1Visible;
        public Visibility Stream1Visible
        {
            get { return _stream1Visible; }
            set
            {
                _stream1Visible = value;
                RaisePropertyChanged("Stream1Visible");
            }
        }
        private Visibility _stream2Visible;
        public Visibility Stream2Visible
        {
            get { return _stream2Visible; }
            set
            {
                _stream2Visible = value;
                RaisePropertyChanged("Stream2Visible");
            }
        }
        private Visibility _stream3Visible;
        public Visibility Stream3Visible
        {
            get { return _stream3Visible; }
            set
            {
                _stream3Visible = value;
                RaisePropertyChanged("Stream3Visible");
            }
        }
        private Visibility _stream4Visible;
        public Visibility Stream4Visible
        {
            get { return _stream4Visible; }
            set
            {
                _stream4Visible = value;
                RaisePropertyChanged("Stream4Visible");
            }
        }
        private Visibility _imgQualVisible;
        public Visibility ImgQualVisible
        {
            get { return _imgQualVisible; }
            set
            {
                _imgQualVisible = value;
                RaisePropertyChanged("ImgQualVisible");
            }
        }
        private Visibility _audioInputVisible;
        public Visibility AudioInputVisible
        {
            get { return _audioInputVisible; }
            set
            {
                _audioInputVisible = value;
                RaisePropertyChanged("AudioInputVisible");
            }
        }
        private Visibility _audioOutputVisible;
        public Visibility AudioOutputVisible
        {
            get { return _audioOutputVisible; }
            set
            {
                _audioOutputVisible = value;
                RaisePropertyChanged("AudioOutputVisible");
            }
        }
        private Visibility _motionDtctVisible;
        public Visibility MotionDtctVisible
        {
            get { return _motionDtctVisible; }
            set
            {
                _motionDtctVisible = value;
                RaisePropertyChanged("MotionDtctVisible");
            }
        }
        private Visibility _ownAlarmVisible;
        public Visibility OwnAlarmVisible
        {
            get { return _ownAlarmVisible; }
            set
            {
                _ownAlarmVisible = value;
                RaisePropertyChanged("OwnAlarmVisible");
            }
        }
        private Visibility _userAuthVisible;
        public Visibility UserAuthVisible
        {
            get { return _userAuthVisible; }
            set
            {
                _userAuthVisible = value;
                RaisePropertyChanged("UserAuthVisible");
            }
        }
        private Visibility _netWorkVisible;
        public Visibility NetWorkVisible
        {
            get { return _netWorkVisible; }
            set
            {
                _netWorkVisible = value;
                RaisePropertyChanged("NetWorkVisible");
            }
        }
        private Visibility _qosVisible;
        public Visibility QosVisible
        {
            get { return _qosVisible; }
            set
            {
                _qosVisible = value;
                RaisePropertyChanged("QosVisible");
            }
        }
        
        private CameraContentCreateViewModel _cameraContentCreateVM;
        /// <summary>
        /// Replaced with a new instance on every row selection, so the previous row's edit controls
        /// and their check states go with the old instance.
        /// </summary>
        public CameraContentCreateViewModel CameraContentCreateVM
        {
            get { return _cameraContentCreateVM; }
            set
            {
                _cameraContentCreateVM = value;
                RaisePropertyChanged("CameraContentCreateVM");
            }
        }

        //エラーアイコンのプロパティ
        private Viewbox _iconBasicContent;
        /// <summary>
        /// Each of these is a Viewbox shown in the tree beside its menu. IconDataInit sets them to
        /// red icons, and DispErrIcon then sets them for the selected row.
        /// </summary>
        public Viewbox IconBasicContent
        {
            get { return _iconBasicContent; }
            set
            {
                _iconBasicContent = value;
                RaisePropertyChanged("IconBasicContent");
            }
        }
        private Viewbox _iconSDCardContent;
        public Viewbox IconSDCardContent
        {
            get { return _iconSDCardContent; }
            set
            {
                _iconSDCardContent = value;
                RaisePropertyChanged("IconSDCardContent");
            }
        }
        private Viewbox _iconImgModeContent;
        public Viewbox IconImgModeContent
        {
            get { return _iconImgModeContent; }
            set
            {
                _iconImgModeContent = value;
                RaisePropertyChanged("IconImgModeContent");
            }
        }
        private Viewbox _iconJPEGContent;
        public Viewbox IconJPEGContent
        {
            get { return _iconJPEGContent; }
            set
            {
                _iconJPEGContent = value;
                RaisePropertyChanged("IconJPEGContent");
            }
        }
        private Viewbox _iconStrm1Content;
        public Viewbox IconStrm1Content
        {
            get { return _iconStrm1Content; }
            set
            {
                _iconStrm1Content = value;
                RaisePropertyChanged("IconStrm1Content");
            }
        }
        private Viewbox _iconStrm2Content;
        public Viewbox IconStrm2Content
        {
            get { return _iconStrm2Content; }
            set
            {
                _iconStrm2Content = value;
                RaisePropertyChanged("IconStrm2Content");
            }
        }
        private Viewbox _iconStrm3Content;
        public Viewbox IconStrm3Content
        {
            get { return _iconStrm3Content; }
            set
            {
                _iconStrm3Content = value;
                RaisePropertyChanged("IconStrm3Content");
            }
        }
        private Viewbox _iconStrm4Content;
        public Viewbox IconStrm4Content
        {
            get { return _iconStrm4Content; }
            set
            {
                _iconStrm4Content = value;
                RaisePropertyChanged("IconStrm4Content");
            }
        }
        private Viewbox _iconImgQualContent;
        public Viewbox IconImgQualContent
        {
            get { return _iconImgQualContent; }
            set
            {
                _iconImgQualContent = value;
                RaisePropertyChanged("IconImgQualContent");
            }
        }
        private Viewbox _iconAudioInputContent;
        public Viewbox IconAudioInputContent
        {
            get { return _iconAudioInputContent; }
            set
            {
                _iconAudioInputContent = value;
                RaisePropertyChanged("IconAudioInputContent");
            }
        }
        private Viewbox _iconAudioOutputContent;
        public Viewbox IconAudioOutputContent
        {
            get { return _iconAudioOutputContent; }
            set
            {
                _iconAudioOutputContent = value;
                RaisePropertyChanged("IconAudioOutputContent");
            }
        }
        private Viewbox _iconMotionDtctContent;
        public Viewbox IconMotionDtctContent
        {
            get { return _iconMotionDtctContent; }
            set
            {
                _iconMotionDtctContent = value;
                RaisePropertyChanged("IconMotionDtctContent");
            }
        }
        private Viewbox _iconOwnAlarmContent;
        public Viewbox IconOwnAlarmContent
        {
            get { return _iconOwnAlarmContent; }
            set
            {
                _iconOwnAlarmContent = value;
                RaisePropertyChanged("IconOwnAlarmContent");
            }
        }
        private Viewbox _iconUserAuthContent;
        public Viewbox IconUserAuthContent
        {
            get { return _iconUserAuthContent; }
            set
            {
                _iconUserAuthContent = value;
                RaisePropertyChanged("IconUserAuthContent");
            }
        }
        private Viewbox _iconNWContent;
        public Viewbox IconNWContent
        {
            get { return _iconNWContent; }
            set
            {
                _iconNWContent = value;
                RaisePropertyChanged("IconNWContent");
            }
        }
        private Viewbox _iconQosContent;
        public Viewbox IconQosContent
        {
            get { return _iconQosContent; }
            set
            {
                _iconQosContent = value;
                RaisePropertyChanged("IconQosContent");
            }
        }

        /// <summary> ツリーエリア切り替え演出用プロパティ </summary>
        private Visibility _treeAreaChangeVisible;
        public Visibility TreeAreaChangeVisible
        {
            get { return _treeAreaChangeVisible; }
            set
            {
                _treeAreaChangeVisible = value;
                RaisePropertyChanged("TreeAreaChangeVisible");
            }
        }
        /// <summary> 編集エリア切り替え演出用プロパティ </summary>
        private Visibility _editAreaChangeVisible;
        /// <summary>
        /// Hidden on a filter change, a tab change, a SetTable with no selected row and at the
        /// start of every row change. TransVisibleChange makes it visible again 200 ms after a row
        /// change.
        /// </summary>
        public Visibility EditAreaChangeVisible
        {
            get { return _editAreaChangeVisible; }
            set
            {
                _editAreaChangeVisible = value;
                RaisePropertyChanged("EditAreaChangeVisible");
            }
        }
        double _flyoutPanelWidth;
        /// <summary>
        /// Fixed at 640 in the constructor and, unlike the menu sizes, not scaled by the viewport
        /// ratio.
        /// </summary>
        public double FlyoutPanelWidth
        {
            get { return _flyoutPanelWidth; }
            set
            {
                _flyoutPanelWidth = value;
                RaisePropertyChanged("FlyoutPanelWidth");
            }
        }
        bool _flyoutPanelDraw;
        public bool FlyoutPanelDraw
        {
            get { return _flyoutPanelDraw; }
            set
            {
                _flyoutPanelDraw = value;
                RaisePropertyChanged("FlyoutPanelDraw");
            }
        }
        bool _allPasteEnable;
        /// <summary>
        /// Enables the paste-all button. MakeEditAreaControl clears it for each new row, and
        /// Control_CheckChanged recomputes it from the edit area's checkboxes.
        /// </summary>
        public bool AllPasteEnable
        {
            get { return _allPasteEnable; }
            set
            {
                _allPasteEnable = value;
                RaisePropertyChanged("AllPasteEnable");
            }
        }


        /// <summary> 設定更新防止 </summary>
        public bool SuspendFlag { get; set; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// This class passes it only to the CameraSettingManager constructor.
        /// </summary>
        private bool _bOnvifMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraSettingMainViewModelOnvif(bool bOnvifMode)
        {
            // Order matters in this constructor. The viewport base size is set before any scaled
            // size is computed, the word model exists before SetWord, and both list view models
            // exist before the tab page refers to the "All" list. CamMasterData stays null until
            // SetItemData delivers it.
            _bOnvifMode = bOnvifMode;
            _progressWindowVM = new ProgressWindowViewModel();

            //初期化
            this.AllPasteCommand = new DelegateCommand(this.AllPasteCommandProcess);
            this.StartCommand = new DelegateCommand(this.StartCommandProcess);
            FlyoutCloseCommand = new DelegateCommand(FlyoutCloseCommandProcess);
            MenuTreeButtonCommand = new DelegateCommand(MenuTreeButtonCommandProcess);

            // 基準となるビューポートサイズを設定する。
            this.SetViewWidth(VIEWWIDTHBASE);
            // The scaling ratios read the sizes set by these two calls. For example, with a height
            // ratio of 1.5, MenuTreeHeight becomes 236 × 1.5 = 354 and MenuWidth becomes 340 × 1.5
            // = 510.
            this.SetViewHeight(VIEWHEIGHTBASE);

            // ビューポートの高さ及び幅から、縦横比を求め、スケーリングする。
            this.MenuTreeHeight = MENUTREE_VIEWHEIGHTBASE * this.CalculationHeightScalingRatio();
            // All menu sizes scale with the height ratio, except button icons, which scale with
            // the width ratio. The base viewport is 1280x800.
            this.MenuWidth = MENU_VIEWWIDTHBASE * this.CalculationHeightScalingRatio();
            this.MenuWidthMax = MENU_VIEWWIDTHBASE_MAX * this.CalculationHeightScalingRatio();
            this.MenuConpactWidth = MENU_COMPACT_WIDTH * this.CalculationHeightScalingRatio();
            this.MenuTreeIconWidth = MENUTREE_ERRICONBASE * this.CalculationHeightScalingRatio();
            this.ButtonIconSize = BUTTONICONSIZE * this.CalculationWidthScalingRatio();
            this.FlyoutPanelWidth = 640;

            // ワードときの表示を初期値としてセットする。
            this.WordModel = new WordModel_DeviceListSubWindowView();
            // Loads all screen words from the shared wording table and raises the WordModel
            // change. TabPageBaseVM gets its own SetWord call below.
            this.SetWord();

            // マージンサイズをセットする
            this.SetMargin();



            // カメラ設定 リストカメラ設定画面VM インスタンス化
            _cameraSettingDevListVM = new CameraSettingDevListViewModel();
            // Both list view models, the tab page and the content view model all report to the
            // same handler. That handler reacts only to ChangeTabPage and CHANGE_ROW_SELECTED
            // events.
            _cameraSettingDevListVM.AdminConsoleEvent += AdminConsoleEvent_CamSetting;

            // カメラ設定 エラーリスト画面VM インスタンス化
            _cameraSettingDevErrListVM = new CameraSettingDevListViewModel();
            _cameraSettingDevErrListVM.AdminConsoleEvent += AdminConsoleEvent_CamSetting;


            // メインウィンドウ タブ情報VM インスタンス化
            this.TabPageBaseVM = new TabPageViewModel();
            this.TabPageBaseVM.AdminConsoleEvent += AdminConsoleEvent_CamSetting;

            // 一括変更コンテンツVM インスタンス化
            this.CameraContentCreateVM = new CameraContentCreateViewModel();
            this.CameraContentCreateVM.AdminConsoleEvent += AdminConsoleEvent_CamSetting;

            _camSetManager = new CameraSettingManager(_bOnvifMode);



            // 初期カメラ設定
            List<TabPageItem> allTabItem = new List<TabPageItem>();

            // 全てタブ目
            TabPageItem tabpage1 = new TabPageItem();
            // The "All" tab is always tab index 0, matching TABPAGE_INDEX.All. The error tab is
            // added later.
            tabpage1.HeaderWordID = 20000000; // 全てヘッダーワードID
            // IconItemData builds the tab icon from the name "entire" with a null brush, and only
            // its Icon Viewbox is kept.
            IconItemData icon = new IconItemData("entire", null);  // 全てアイコン
            tabpage1.HeaderIcon = icon.Icon;
            tabpage1.PageViewModel = _cameraSettingDevListVM; // リストView

            allTabItem.Add(tabpage1);

            BtnSize = BUTTON_SIZE * this.CalculationWidthScalingRatio();

            // Installs only the "All" tab and selects index 0. CheckErrTabMake appends the error
            // tab later; until then UpdateDevList sees one tab and skips the error list.
            this.TabPageBaseVM.SetTabPage(allTabItem, 0);
            this.TabPageBaseVM.SetWord();

            FlyoutPanelDraw = false;

            //エラー記号は全て描画しない
            BaseVisible = Visibility.Collapsed;
            SdMemoryVisible = Visibility.Collapsed;
            RecModeVisible = Visibility.Collapsed;
            JpegVisible = Visibility.Collapsed;
            Stream1Visible = Visibility.Collapsed;
            Stream2Visible = Visibility.Collapsed;
            Stream3Visible = Visibility.Collapsed;
            Stream4Visible = Visibility.Collapsed;
            ImgQualVisible = Visibility.Collapsed;
            AudioInputVisible = Visibility.Collapsed;
            AudioOutputVisible = Visibility.Collapsed;
            MotionDtctVisible = Visibility.Collapsed;
            OwnAlarmVisible = Visibility.Collapsed;
            UserAuthVisible = Visibility.Collapsed;
            NetWorkVisible = Visibility.Collapsed;
            QosVisible = Visibility.Collapsed;

            // Empty lists let the validation loops and the paste loop run over nothing until
            // ReflectDevListStatus fills them.
            DispDevIDList = new List<int>();
            Multi1ChOffIDList = new List<int>();

            // Gives each tree-icon property red content, so the bindings have something to show
            // before any row is selected.
            IconDataInit();
        }

        /// <summary>
        /// Runs from the constructor and again before DispErrIcon on each row selection, so every
        /// icon starts red before the selected row's errors are checked.
        /// </summary>
        private void IconDataInit()
        {
            //エラーアイコンの初期化
            SolidColorBrush sBrush = Brushes.Red;
            // Each property gets the Icon of its own IconItemData instance, and all instances
            // share the same red brush.
            IconItemData icon = new IconItemData("FirmNotExists", sBrush);
            IconBasicContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconSDCardContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconImgModeContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconJPEGContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconStrm1Content = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconStrm2Content = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconStrm3Content = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconStrm4Content = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconImgQualContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconAudioInputContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconAudioOutputContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconMotionDtctContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconOwnAlarmContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconUserAuthContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconNWContent = icon.Icon;
            icon = new IconItemData("FirmNotExists", sBrush);
            IconQosContent = icon.Icon;
        }

        /// <summary>
        /// ワード情報を更新します。
        /// </summary>
        public override void SetWord()
        {
            // ワード情報を更新した新しい情報でModelを作り直す
            this.WordModel.SetWord();
            // 変更通知する
            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// マージン情報を更新する
        /// </summary>
        public void SetMargin()
        {
            // マージン情報をセットする
            this.Margin_lblTopText = new Thickness(
                this.Margin12pxW,
                this.Margin12pxH,
                this.Margin12pxW,
                this.Margin12pxH);
            // The MarginNpxW and MarginNpxH values are inherited from ViewModelBase. The W values
            // go on the left and right sides and the H values on top and bottom, so margins follow
            // the width and height scaling separately.
            this.Margin_btnMsgPnlDraw = new Thickness(
                0,
                this.Margin4pxH,
                this.Margin8pxW,
                0);
            this.Margin_fltrDetectFilter = new Thickness(
                0,
                this.Margin4pxH,
                this.Margin12pxW,
                this.Margin2pxH);
            this.Margin_ucDeviceList = new Thickness(
                this.Margin12pxW,
                0,
                this.Margin12pxW,
                0);
            this.Margin_cdMenuTree = new Thickness(
                this.Margin2pxW,
                this.Margin4pxH,
                this.Margin12pxW,
                this.Margin12pxH);
            this.Margin_grdSpliter = new Thickness(
                this.Margin20pxW,
                0,
                this.Margin20pxW,
                0);
            this.Margin_cdEditArea = new Thickness(
                this.Margin12pxW,
                this.Margin12pxH,
                this.Margin12pxW,
                0);
            // The right margin adds the 16 px and 12 px width values, which places the paste-all
            // button 28 scaled pixels from the right edge.
            this.Margin_btn_AllPaste = new Thickness(
                0,
                this.Margin8pxH,
                Margin16pxW + Margin12pxW,
                0);
            this.Margin_btnStart = new Thickness(
                this.Margin12pxW,
                this.Margin12pxH,
                this.Margin12pxW,
                this.Margin10pxH);
            this.Padding_tvBasicHead = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvBasic = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvSDCard = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvPicSnd = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvPic = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvImgMode = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvJPEG = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvStrm1 = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvStrm2 = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvStrm3 = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvStrm4 = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvImgQual = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvAudio = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvAudioInput = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvAudioOutput = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvAlarm = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvMotionDtct = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvOwnAlarm = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvUserMng = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvUserAuth = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvNWHead = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvNW = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
            this.Padding_tvQos = new Thickness(
                Margin12pxW,
                this.Margin8pxH,
                0,
                this.Margin8pxH);
        }

        #endregion

        #region VM からのイベント伝達処理

        /// <summary>
        /// AdminConsoleの他のViewからデータを受ける
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // 共通情報
            foreach (ViewItemData viewItem in itemDataList)
            {
                // Items are handled in list order. SelectedDataGrid starts SetTable(0) through
                // BaseSelected, using CamMasterData and _objItemWordCtrl as they are at that
                // moment. Unknown item IDs are ignored.
                switch (viewItem.ItemID)
                {
                    case AcCommon.ItemID.CameraMasterList:
                        // The cast throws if Value is not a Dictionary<int, DevSettingData>. The
                        // dictionary is kept by reference, so the sender and this view model share
                        // it.
                        this.CamMasterData = (Dictionary<int, DevSettingData>)viewItem.Value; // 全カメラ情報のセット
                        break;
                    case AcCommon.ItemID.SelectedDataGrid:
                        // カメラ設定ボタンが押されたので、設定を開始する
                        this._objItemWordCtrl = (ItemWordCtrl)viewItem.Value; // WORDのセット

                        // This first fills the tables: it runs SetTable(0), which builds both
                        // lists for the basic menu and resets the filter.
                        BaseSelected = true; // 初期表示は基本情報
                        MenuTreePanelDraw = true;

                        break;
                    // The value means "close": true hides the flyout and false shows it.
                    // GetItemData sends true.
                    case AcCommon.ItemID.CamSetFlyoutClose:
                        // フライアウトを表示させるかどうか
                        if ((bool)viewItem.Value)
                        {
                            FlyoutPanelDraw = false;
                        }
                        else
                        {

                            FlyoutPanelDraw = true;
                        }
                        break;
                    // Only stored here. Every message box takes it as its theme.
                    case AcCommon.ItemID.DarkTheme:
                        _themeLorD = (MaterialDesignThemes.Wpf.IBaseTheme)viewItem.Value;
                        break;
                    default:
                        break;
                }
            }

            // エラー状況の確認
            CheckErrTabMake();
        }

        /// <summary>
        /// AdminConsoleの他のViewへデータを渡す
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // Sends the master data back by reference, together with a request to close the
            // flyout. The receiver therefore gets every edit already written into DevSettingData.
            List<ViewItemData> retValue = new List<ViewItemData>();

            // 共通情報
            ViewItemData viewItem = new ViewItemData();
            viewItem.ItemID = AcCommon.ItemID.CameraMasterList;
            viewItem.Value = this.CamMasterData;
            retValue.Add(viewItem);

            // フライアウトクローズ
            viewItem = new ViewItemData();
            viewItem.ItemID = AcCommon.ItemID.CamSetFlyoutClose;
            // GetItemData always asks the receiver to close the flyout.
            viewItem.Value = true;
            retValue.Add(viewItem);

            return retValue;
        }

        #endregion

        #region 書式指定及びプロパティ関連の処理
        /// <summary>
        /// フィルター初期化
        /// </summary>
        /// <param name="colDataList">データグリッドカラム一覧</param>
        private void InitFilter(List<DataGridCustomColumnData> colDataList)
        {
            // フィルター対象列データ作成
            _filterMgr = new FilterManager(colDataList);

            // フィルター列選択データ生成
            FilterColItems = _filterMgr.MakeFilterItemList();

            // フィルター文字列
            FilterString = String.Empty;

            // フィルター対象列インデックス
            FilterColId = Int32.MinValue;   // 通知無効化のため最小値を入れとく
            // FilterString was emptied just above, so each of these two assignments runs
            // FilteringProcess down its empty-text branch and clears the filter on both lists.
            FilterColId = -1;               // すべてフィルター対象列に設定
        }

        /// <summary>
        /// フィルタリング処理
        /// </summary>
        private void FilteringProcess()
        {
            // FilterString must not be null here. InitFilter sets it to empty before any column ID
            // is set.
            if (FilterString.Length <= 0)
            {
                // 入力が無いのでフィルター無し
                _cameraSettingDevListVM.FilterSet = null;
                _cameraSettingDevErrListVM.FilterSet = null;
                return;
            }

            // The same filter object goes to both lists, so the "All" and error tabs are filtered
            // alike. Each list's FilterUniqueIdList then supplies the IDs that
            // ReflectDevListStatus treats as visible.
            DataGridCustomFilterSetting filter = _filterMgr.MakeFilterSetting(FilterColId, FilterString);

            _cameraSettingDevListVM.FilterSet = filter;
            _cameraSettingDevErrListVM.FilterSet = filter;


            // フィルタ変更時は編集エリアを非表示にする
            EditAreaChangeVisible = Visibility.Hidden;
        }

        /// <summary>
        /// ユーザー認証情報の重複チェック（同一IID 且つ 同一ユーザー名）
        /// </summary>
        /// <returns></returns>
        private bool SecUserAdminDoubleCheck()
        {
            // Only DispDevIDList is checked: cameras whose rows are checked and pass the filter.
            // StartCommandProcess rebuilds that list just before, so it holds real camera IDs that
            // are keys of _camMasterData.
            bool retStatus = true;

            // 送信対象のMasterData
            foreach (int devID in DispDevIDList)
            {
                // Cameras at any support level other than LEVEL2_ADMIN skip all user checks, here
                // and in the two methods below.
                if (_camMasterData[devID].SupportedLevel != (int)NewSecurityResult.LEVEL.LEVEL2_ADMIN)
                {// Adminでないものはチェックしない
                    continue;
                }
                // Only the first duplicate is reported, and the loop stops there.
                if (_camMasterData[devID].SecurityUserDuplicationCheck())
                {
                    // 重複エラー
                    MsgUserDouble();
                    retStatus = false;
                    break;
                }
            }

            return retStatus;
        }


        /// <summary>
        /// ユーザー認証情報の初期値からの変更チェック
        /// </summary>
        /// <returns></returns>
        private bool SecUserAdminChangeCheck()
        {
            // Returns true when no admin camera has changed its user settings, or when the user
            // answers Yes. A No answer stops StartCommandProcess before anything is sent.
            bool retStatus = true;

            // 送信対象のMasterData
            foreach (int devID in DispDevIDList)
            {
                if (_camMasterData[devID].SupportedLevel != (int)NewSecurityResult.LEVEL.LEVEL2_ADMIN)
                {// Adminでないものはチェックしない
                    continue;
                }

                // MsgUserChangeCheck gets no list here, so the dialog shows only the confirmation
                // text.
                if (_camMasterData[devID].SecurityAdminChangeCheck())
                {
                    // 初期値からの変更チェック
                    retStatus = MsgUserChangeCheck();
                    // Only the first admin camera with a changed setting asks the question, and
                    // that one answer applies to all cameras.
                    break;   // ダイアログで確認したら、以降はチェックしない
                }
            }

            return retStatus;
        }



        /// <summary>
        /// ユーザー認証属性がAdminで、認証情報の揃ったユーザーが一つも無いカメラを調べる。
        /// Onvif_AUTH_USER/Onvif_AUTH_PASS/Onvif_USE_AUTH
        /// </summary>
        /// <returns></returns>
        private bool UserAuthCheck()
        {
            // A camera fails when none of its 18 user slots passes UserAuthCheckLevelAdmin. The
            // loop does not stop at a failure, so every failing camera ends up in _adminNonErrList
            // and in the message.
            bool retStatus = true;

            // Rebuilt on each call, so the error message shows only cameras from this run.
            _adminNonErrList = new List<string>();

            // 送信対象のMasterData
            foreach (int devID in DispDevIDList)
            {
                if (_camMasterData[devID].SupportedLevel != (int)NewSecurityResult.LEVEL.LEVEL2_ADMIN)
                {// Adminでないものはチェックしない
                    continue;
                }


                //ユーザ名&パスがあるか調べる
                if (!UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_1, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_1, DevSettingData.DeviceProperty.Onvif_USE_AUTH_1)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_2, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_2, DevSettingData.DeviceProperty.Onvif_USE_AUTH_2)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_3, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_3, DevSettingData.DeviceProperty.Onvif_USE_AUTH_3)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_4, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_4, DevSettingData.DeviceProperty.Onvif_USE_AUTH_4)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_5, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_5, DevSettingData.DeviceProperty.Onvif_USE_AUTH_5)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_6, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_6, DevSettingData.DeviceProperty.Onvif_USE_AUTH_6)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_7, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_7, DevSettingData.DeviceProperty.Onvif_USE_AUTH_7)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_8, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_8, DevSettingData.DeviceProperty.Onvif_USE_AUTH_8)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_9, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_9, DevSettingData.DeviceProperty.Onvif_USE_AUTH_9)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_10, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_10, DevSettingData.DeviceProperty.Onvif_USE_AUTH_10)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_11, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_11, DevSettingData.DeviceProperty.Onvif_USE_AUTH_11)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_12, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_12, DevSettingData.DeviceProperty.Onvif_USE_AUTH_12)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_13, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_13, DevSettingData.DeviceProperty.Onvif_USE_AUTH_13)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_14, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_14, DevSettingData.DeviceProperty.Onvif_USE_AUTH_14)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_15, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_15, DevSettingData.DeviceProperty.Onvif_USE_AUTH_15)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_16, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_16, DevSettingData.DeviceProperty.Onvif_USE_AUTH_16)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_17, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_17, DevSettingData.DeviceProperty.Onvif_USE_AUTH_17)
                    && !UserAuthCheckLevelAdmin(_camMasterData[devID], DevSettingData.DeviceProperty.Onvif_AUTH_USER_18, DevSettingData.DeviceProperty.Onvif_AUTH_PASS_18, DevSettingData.DeviceProperty.Onvif_USE_AUTH_18))
                {
                    // PropertyValue is an object[] indexed by DeviceProperty. ModelName and
                    // IpAddress must be non-null here, because ToString is called on them. Each
                    // entry reads "model / IP".
                    _adminNonErrList.Add(((object[])_camMasterData[devID].PropertyValue)[(int)DevSettingData.DeviceProperty.ModelName].ToString() + " / " + ((object[])_camMasterData[devID].PropertyValue)[(int)DevSettingData.DeviceProperty.IpAddress].ToString());
                    retStatus = false;
                }
            }

            return retStatus;
        }


        /// <summary>
        /// 認証を使用するユーザーに、ユーザー名とパスワードが揃っているかを調べる
        /// </summary>
        /// <returns></returns>
        private bool UserAuthCheckLevelAdmin(DevSettingData camData
            , DevSettingData.DeviceProperty propIdUser
            , DevSettingData.DeviceProperty propIdPass
            , DevSettingData.DeviceProperty propIdAccess)
        {
            // A slot passes only when its access setting is AUTHMODE_ENABLE_SET_PASS and its user
            // and password meet the rules below. For example, an enabled slot with the name "op"
            // and the password both unchanged passes. The same slot with its name changed to "op2"
            // and an empty password fails.
            bool retCheck = false;

            // A null access setting means the camera does not report this slot, so the slot cannot
            // make the camera pass.
            if (((object[])camData.PropertyValue)[(int)propIdAccess] == null)
            {// １．認証設定が無いものは対象外
                return retCheck;
            }


            // A value other than null must be a boxed int, because the cast below would throw for
            // any other type.
            if ((int)((object[])camData.PropertyValue)[(int)propIdAccess] != (int)DevSettingData.PassAuthMode.AUTHMODE_ENABLE_SET_PASS)
            {// ２．認証を使用する設定でないものは対象外
                return retCheck;
            }


            // A changed user name needs a non-empty password. An unchanged name with an unchanged
            // password counts as complete, since the stored password is presumably already set. A
            // changed password must be non-empty.
            if (camData.GetValueChangeFlag(propIdUser))
            {// ３．ユーザー名に変更があった場合
                // The user value must be non-null, because ToString is called on it without a
                // check. A null password makes the slot fail.
                if (((object[])camData.PropertyValue)[(int)propIdUser].ToString().Length > 0
                    && ((object[])camData.PropertyValue)[(int)propIdPass] != null
                    && ((object[])camData.PropertyValue)[(int)propIdPass].ToString().Length > 0)
                {
                    retCheck = true;
                }
            }
            else
            {
                if (((object[])camData.PropertyValue)[(int)propIdUser].ToString().Length > 0)
                {// ３．ユーザー名が在ること。
                    if (camData.GetValueChangeFlag(propIdPass))
                    {
                        if (((object[])camData.PropertyValue)[(int)propIdPass] != null
                        && ((object[])camData.PropertyValue)[(int)propIdPass].ToString().Length > 0)
                        {// ４．ユーザー名を持ちつつパスワードが在ること。
                            retCheck = true;
                        }
                    }
                    else
                    {
                        retCheck = true;
                    }

                    
                }
            }

            return retCheck;
        }
        #endregion


        #region コマンド関連の処理
        /// <summary>
        /// 「すべて貼り付け」ボタン押下時の処理
        /// </summary>
        protected async virtual void AllPasteCommandProcess()
        {
            // 処理で起こったエラー
            _copyErrDevList = new List<string>();

            // オーナー情報格納
            _owner = System.Linq.Enumerable.SingleOrDefault<Window>(System.Linq.Enumerable.OfType<Window>(Application.Current.Windows), (Window w) => w.IsActive);


            // コピー中の「処理中・・・」ウィンドウ表示
            OpenProgressWindow(AcCommon.WID.Win11140036, string.Empty);

            //編集エリアの内容をパラメータ用リストに登録
            List<SettingInputItem> editDataList = new List<SettingInputItem>();
            // The edit area is copied into plain SettingInputItem objects before the await. The
            // values pasted are therefore those on screen when the button was pressed.
            MakeEditDataList(ref editDataList);

            // The paste is queued on the UI thread, because UpdateDevListAndCamBase writes DataTable rows
            // and, through RecModeSelected, bound properties. The progress window is opened before
            // this and closed after it.
            await Application.Current.Dispatcher.InvokeAsync(() =>
            {
                // DispatcherPriority.Background is below Render, so pending layout and rendering,
                // such as for the progress window just opened, is processed before the paste work
                // starts.
                foreach (SettingInputItem inputItem in editDataList)
                {
                    // Items whose paste checkbox is clear are skipped. Each applied item calls
                    // UpdateDevListAndCamBase with isAllUpdate. That call re-reads the checked
                    // cameras through ReflectDevListStatus, writes the item to each one and
                    // records failures in _copyErrDevList.
                    if (inputItem.AllCopyChecked)
                    {
                        UpdateDevListAndCamBase(inputItem, true);
                    }
                }
            }, System.Windows.Threading.DispatcherPriority.Background);


            // 処理中・・・ウィンドウのクローズ
            CloseProgressWindow();


            //エラーが在ったら、メッセージボックスを表示
            if (_copyErrDevList.Count > 0)
            {
                // Each entry names a target camera that returned NG for at least one item, as
                // "model / IP", with a channel suffix for sensor rows.
                MsgCopyFailed();
            }
        }
        /// <summary>
        /// 「設定を開始」ボタン押下時の処理
        /// </summary>
        protected virtual void StartCommandProcess()
        {
            // The checks run in a fixed order, and each one stops the command on failure. First
            // the master data is refreshed from the checkboxes, then duplicate users are rejected,
            // then cameras without a complete admin user are listed, and then a changed user setup
            // must be confirmed. Only after all of these is TargetSendDevIDList built.
            AdminConsoleEventArgs ar = null;


            // 編集内容をカメラ設定情報に反映
            ReflectDevListStatus();


            // 送信対象のMasterData
            if (!SecUserAdminDoubleCheck())
            {// 内部ユーザー名、パスワード、アクセスレベルで判定
                return;
            }

            // 認証設定と認証情報
            if (!UserAuthCheck())
            {
                // The list holds the failing cameras found by UserAuthCheck just above.
                MsgAdminLevelNone(_adminNonErrList);
                return;
            }

            // カメラ設定ユーザー認証の初期値からの変更確認を行う
            if (!SecUserAdminChangeCheck())
            {
                return;
            }



            // Rebuilt on each start, so it lists only cameras that currently report a change
            // through CheckChangeItem.
            this.TargetSendDevIDList = new List<int>();

            // 変更のあった箇所
            foreach (int dispDevID in this.DispDevIDList)
            {
                int devID = dispDevID;
                // A list ID of 10000 or more encodes a sensor channel on top of the real camera
                // ID: the real ID is ID % 10000, and ReflectDevListStatus derives the sensor
                // number as (ID / 10000) - 1. For example, 20005 is camera 5 on sensor 1. The
                // sensor-encoded ID, not the real one, is what goes into TargetSendDevIDList.
                if (devID >= 10000)
                {
                    // センサー付きIDは実カメラIDに戻す
                    devID %= 10000;
                }

                // IDs with no master entry are skipped rather than looked up.
                if (!_camMasterData.ContainsKey(devID))
                {
                    continue;
                }

                // 変更したカメラ一覧の登録
                if (_camMasterData[devID].CheckChangeItem())
                {
                    this.TargetSendDevIDList.Add(dispDevID);
                }
            }

            // 設定開始をメインウィンドウに通知する
            ar = new AdminConsoleEventArgs();
            // The main window answers through Result_Bool on the same args object. A false answer
            // stops here, after TargetSendDevIDList has already been filled.
            ar.EventID = (int)AcCommon.ConstantID.AdminConsoleEventID.FocusOut;
            GenerateAdminConsoleEvent(ar);
            if (!ar.Result_Bool)
            {
                return;
            }

            // ExecutOKCommand is inherited from ViewModelBase. It runs only after all checks and
            // the FocusOut event have passed.
            this.ExecutOKCommand();
        }

        /// <summary>
        /// フライアウト閉時の処理
        /// </summary>
        protected virtual void FlyoutCloseCommandProcess()
        {
            // フライアウトCLOSE
            FlyoutPanelDraw = false;
        }

        protected virtual void MenuTreeButtonCommandProcess()
        {
            // A plain toggle. SetTable and SelectedDataGrid force it back to true.
            MenuTreePanelDraw = !MenuTreePanelDraw;
        }

        #endregion

        /// <summary>
        /// Each menu flag calls this with its menu kind. The order of steps matters: the outgoing
        /// table's checkboxes are saved into master data first, then channel counts are adjusted,
        /// then both tables are rebuilt from that data, and last the filter is reset from the new
        /// columns. Rebuilding before the save would drop checks not yet written to master data.
        /// </summary>
        protected void SetTable(int eventId)
        {
            MenuTreePanelDraw = true;

            //ツリー選択イベント
            this._isTreeSelectEvent = true;

            // Stored so that ChangeTabPage and MakeEditAreaControl can later rebuild with the same
            // menu.
            this._selectMenuKind = eventId;
            // 編集用のデータを共通データに反映させる
            ReflectDevListStatus();

            List<ViewItemData> retList = new List<ViewItemData>();  // DeviceListVewModelの SetItemDataに渡して、貼りつける

            //高度な設定CAMセレクトの場合、チャンネル数を切り替える
            foreach (DevSettingData devItem in this.CamMasterData.Values)
            {
                // Runs over every camera, not only the checked ones. Only multi-channel models are
                // touched; their ChannelNum is set to 1 or restored from ChannelNumSave before the
                // tables are built.
                if (DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)devItem.ModelNo))
                {
                    object value = null;
                    // GetItemValue writes the DeviceType into value by reference. value.Equals
                    // compares it with boxed ints, so a match needs DeviceType stored as an int.
                    devItem.GetItemValue(DevSettingData.DeviceProperty.DeviceType, ref value);
                    if (value != null)
                    {
                        // For a multi-channel model, these DeviceType values are shown with only
                        // one channel. All other types get back their saved channel count. When
                        // DeviceType is null, ChannelNum is left as it is.
                        if (value.Equals(135)
                            || value.Equals(136)
                            || value.Equals(137)
                            || value.Equals(138)
                            || value.Equals(139)
                            || value.Equals(140)
                            || value.Equals(141)
                            || value.Equals(142)
                            || value.Equals(143)
                            || value.Equals(144)
                            || value.Equals(145)
                            || value.Equals(146))
                        {
                            devItem.ChannelNum = 1;
                        }
                        else
                        {
                            devItem.ChannelNum = devItem.ChannelNumSave;
                        }
                    }

                }

            }
            
            // The "All" table and the error table are both rebuilt from the same master data. The
            // final argument picks the error-only rows.
            _camSetManager.MakeDeviceTable(eventId, retList, this.CamMasterData, _objItemWordCtrl, false);

            // Built with the same menu kind and master data, but with the last argument true for
            // the error table.
            List<ViewItemData> retListErr = new List<ViewItemData>();  // DeviceErrListVewModelの SetItemDataに渡して、貼りつける
            _camSetManager.MakeDeviceTable(eventId, retListErr, this.CamMasterData, _objItemWordCtrl, true);
            // SetItemData gives each list its own table and column set.
            this._cameraSettingDevListVM.SetItemData(retList);
            this._cameraSettingDevErrListVM.SetItemData(retListErr);
            // RowSelIndex -1 means no row is selected after the rebuild, so the edit area is
            // hidden. If a row is selected, its edit area is left as it is.
            if (this._cameraSettingDevListVM.RowSelIndex == -1) // 編集領域の表示を行うかどうか
            {
                this.EditAreaChangeVisible = Visibility.Hidden;
            }

            // フィルタコレクション取得
            List<DataGridCustomColumnData> curSet = new List<DataGridCustomColumnData>();
            // If retList has no DataGridColDataSet item, curSet stays empty and the filter is
            // built with no columns.
            foreach (ViewItemData vtem in retList)
            {
                // 全てリスト側のデータに
                if (vtem.ItemID == AcCommon.ItemID.DataGridColDataSet)
                {
                    curSet = (List<DataGridCustomColumnData>)vtem.Value;
                }
            }
            // The filter is rebuilt from the "All" list's columns on every menu change. This
            // clears the filter text, because the column set differs from menu to menu.
            InitFilter(curSet);
        }



        /// <summary>
        /// カメラ設定リストの対象カメラID一覧に、編集内容を反映する
        /// requires[in]  devListVM          :対象のカメラリストViewModel
        /// </summary>
        public void ReflectDevListStatus(CameraSettingDevListViewModel devListVM = null)
        {
            // Both lists are new objects on every call. Any list obtained earlier keeps its old
            // content and is not affected by this rebuild.
            DispDevIDList = new List<int>();
            Multi1ChOffIDList = new List<int>();

            DataTable tempTable = null;
            List<int> targetIdList = null;

            // With no list given, the list for the currently selected tab is used. ChangeTabPage
            // passes the other tab's list on purpose, so the checks made before the tab switch are
            // kept.
            if (devListVM == null)
            {
                if (_tabPageBaseVM.SelectTabIndex == (int)TABPAGE_INDEX.All)
                {
                    devListVM = this._cameraSettingDevListVM;
                }
                else
                {
                    devListVM = this._cameraSettingDevErrListVM;
                }
            }

            // FilterUniqueIdList is read once here and consulted only while FilterString is
            // non-empty.
            tempTable = devListVM.DeviceDataTable;
            targetIdList = devListVM.FilterUniqueIdList;


            // If the device list has no table yet, the method stops here. DispDevIDList and
            // Multi1ChOffIDList have already been reset above, so they stay empty and callers see
            // no selected cameras.
            if (tempTable == null)
            {
                return;
            }

            List<int> DispDevIDListDev = new List<int>();  // DispDevIDListの実カメラ側のみ
            int devID; // DeviceID
            // Column names in the device tables are DeviceProperty numbers written as strings, so
            // the DevID and IsSelect columns are found by their enum numbers.
            string valueName_Dev = ((int)DevSettingData.DeviceProperty.DevID).ToString();
            string mValueName_Dev = ((int)DevSettingData.DeviceProperty.IsSelect).ToString();

            foreach (DataRow tempRow in tempTable.Rows)
            {
                // The DevID cell must hold an int and the IsSelect cell a bool, because both are
                // unboxed without checks.
                devID = (int)tempRow[valueName_Dev];    // DeviceID

                bool check = false;

                check = (bool)tempRow[mValueName_Dev];       // check フラグ

                //フィルタ
                bool viewCheck = true;
                // A row counts as visible when no filter text is entered or when its ID is in the
                // filter result. targetIdList is only read when FilterString is non-empty, so a
                // null list does not fail while the filter is blank.
                if (!((FilterString.Length == 0)
                        || (targetIdList.IndexOf(devID) >= 0)))
                {
                    viewCheck = false;
                }
                
                // A sensorNum of 3 means the row is the camera itself, not a sensor channel. Every
                // DevSettingData call in this class that takes a channel treats 3 as "no channel",
                // so the value must stay 3.
                int sensorNum = 3;
                if (devID >= 10000)
                {
                    // This decodes a sensor row ID: 30012 gives sensor (30012 / 10000) - 1 = 2 on
                    // camera 30012 % 10000 = 12. The real ID is needed because _camMasterData is
                    // keyed only by real camera IDs.
                    sensorNum = (devID / 10000) - 1;
                    devID %= 10000;
                }

                // Rows whose real ID has no master entry are skipped and reach neither list.
                if (_camMasterData.ContainsKey(devID))
                {
                    if (sensorNum == 3)
                    {
                        // 実カメラ
                        _camMasterData[devID].SetItemValue(DevSettingData.DeviceProperty.IsSelect, (object)check);   // selectフラグ更新

                        // The master select flag is written for every real-camera row, checked or
                        // not. A row enters DispDevIDList only when it is both checked and visible
                        // under the filter, so a checked row hidden by the filter stays selected
                        // in master data without becoming a target.
                        if (check)
                        {
                            if (viewCheck)
                            {
                                DispDevIDList.Add(devID);
                            }
                        }
                    }
                    else
                    {
                        // For HD951A_1, sensor rows never write their select flag and are forced
                        // to unselected. Their checkbox state is therefore dropped, and they are
                        // never added to Multi1ChOffIDList.
                        if (_camMasterData[devID].ModelNo != (int)SystemAdmin.ModelCamera.HD951A_1)
                        {
                            // The decoded sensor number chooses which channel's IsSelect is
                            // written.
                            _camMasterData[devID].SetItemValue(DevSettingData.DevicePropertyCh.IsSelect, (object)check, sensorNum);   // selectフラグ更新
                        }
                        else
                        {
                            check = false;
                        }

                        if (check)
                        {
                            if (viewCheck)
                            {

                                //重複を排除
                                if (!(DispDevIDListDev.IndexOf(devID) >= 0))
                                {
                                    // The sensor offset is added back, so Multi1ChOffIDList holds
                                    // sensor-encoded IDs. For example, camera 12 on sensor 0
                                    // becomes 12 + 1 * 10000 = 10012. UpdateDevListAndCamBase
                                    // decodes them again when pasting to all cameras.
                                    devID += ((sensorNum + 1) * 10000);
                                    Multi1ChOffIDList.Add(devID); // 高度な設定CAMセレクト非対応カメラ
                                }
                            }
                        }
                    }
                }
            }
        }
        #region イベントハンドラ
        /// <summary>
        /// Handles events from the two lists, the tab page and the content view model. Other event
        /// IDs are ignored.
        /// </summary>
        private void AdminConsoleEvent_CamSetting(object sender, AdminConsoleEventArgs args)
        {
            int eventId = args.EventID;
            switch (eventId)
            {
                case (int)AcCommon.ConstantID.AdminConsoleEventID.ChangeTabPage:
                    ChangeTabPage(); // タブページ切替
                    this.EditAreaChangeVisible = Visibility.Hidden;
                    break;
                case (int)AcWpfControl.ListBoxCustom.LIST_BOX_CUSTOM_EVENT_ID.CHANGE_ROW_SELECTED:
                    // 行選択変更発生
                    this.CameraContentCreateVM = new CameraContentCreateViewModel();
                    if (_tabPageBaseVM.SelectTabIndex == (int)TABPAGE_INDEX.All)
                    {
                        this.CameraContentCreateVM.SelectRowData = this._cameraSettingDevListVM.SelectRowData;
                    }
                    else
                    {
                        this.CameraContentCreateVM.SelectRowData = this._cameraSettingDevErrListVM.SelectRowData;
                    }
                    // Order matters here. The edit area is built for the new row first, then every
                    // icon goes back to red, and then DispErrIcon shows only this row's marks.
                    MakeEditAreaControl();
                    IconDataInit();
                    DispErrIcon();
                    
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs from the ChangeTabPage event, when SelectTabIndex already holds the new tab. Only
        /// the newly shown list is rebuilt, from master data for _selectMenuKind; the filter is not
        /// reset here.
        /// </summary>
        private void ChangeTabPage()
        {
            // Without master data there is nothing to rebuild, so switching tabs does nothing.
            if (CamMasterData == null)
            {
                return;   // カメラ情報を未だ受け取って無い場合は、抜ける
            }
            // 切替前のリスト情報を反映
            CameraSettingDevListViewModel targetDevListVM = null;
            // The list being left is the other tab's. Its checks are reflected into master data
            // before the newly shown tab is rebuilt.
            if (_tabPageBaseVM.SelectTabIndex == (int)TABPAGE_INDEX.All)
            {
                targetDevListVM = _cameraSettingDevErrListVM;
            }
            else
            {
                targetDevListVM = _cameraSettingDevListVM;
            }
            // Saving the other list first keeps the checks made on it before the switch. The
            // rebuilt list then shows them from master data.
            ReflectDevListStatus(targetDevListVM);

            if (_tabPageBaseVM.SelectTabIndex == (int)TABPAGE_INDEX.All)
            {
                // 全てタブ作成
                List<ViewItemData> retList = new List<ViewItemData>();  // DeviceListVewModelの SetItemDataに渡して、貼りつける
                // The same call as in SetTable, but for one table only. ChannelNum values set by
                // the last SetTable still apply.
                _camSetManager.MakeDeviceTable(_selectMenuKind
                    , retList
                    , this.CamMasterData
                    , _objItemWordCtrl
                    , false);
                this._cameraSettingDevListVM.SetItemData(retList);
            }
            else
            {
                // エラータブ作成
                List<ViewItemData> retListErr = new List<ViewItemData>();  // DeviceErrListVewModelの SetItemDataに渡して、貼りつける
                _camSetManager.MakeDeviceTable(_selectMenuKind
                    , retListErr
                    , this.CamMasterData
                    , _objItemWordCtrl
                    , true);
                this._cameraSettingDevErrListVM.SetItemData(retListErr);
            }
        }
        /// <summary>
        /// async void, so callers do not wait for the transition. The tree area is hidden only when
        /// the change did not follow a menu selection.
        /// </summary>
        public async void RowChangeSelectChange()
        {
            if (!this._isTreeSelectEvent)
            {
                this.TreeAreaChangeVisible = Visibility.Hidden;
            }

            // The edit area is hidden at once and shown again by TransVisibleChange, so every row
            // change hides it and shows it again 200 ms later.
            this.EditAreaChangeVisible = Visibility.Hidden;

            // TransVisibleChange runs on a worker thread after a 200 ms delay and then sets bound
            // Visibility properties. It clears the tree-select flag, so only the row change right
            // after a menu selection keeps the tree area visible.
            await Task.Run(() => this.TransVisibleChange());

        }

        /// <summary>
        /// Task.Run gets a void-returning lambda here, so its task completes when this method
        /// reaches its first await. The rest runs after Task.Delay on a thread-pool thread, because
        /// no synchronization context is present there.
        /// </summary>
        public async void TransVisibleChange()
        {
            await Task.Delay(200);
            this.EditAreaChangeVisible = Visibility.Visible;

            if (!this._isTreeSelectEvent)
            {
                this.TreeAreaChangeVisible = Visibility.Visible;
            }
            // Cleared here, so the tree-select state covers only the first row change after
            // SetTable.
            this._isTreeSelectEvent = false;



        }


        /// <summary>
        /// 編集エリアの作成
        /// </summary>
        private void MakeEditAreaControl()
        {
            // DevListDataToEditArea builds the controls for _selectMenuKind and the selected row
            // from master data, and adds them to retList by reference.
            List<ViewItemData> retList = new List<ViewItemData>();  // DeviceEditAreaVewModelの SetItemDataに渡して、貼りつける

            this._camSetManager.DevListDataToEditArea(this.CamMasterData, this._objItemWordCtrl, _selectMenuKind, this.CameraContentCreateVM.SelectRowData, ref retList);

            foreach (ViewItemData tempItem in retList)
            {
                // Only UIContents items carry controls. Other items pass unchanged to the content
                // view model.
                if (tempItem.ItemID == AcCommon.ItemID.UIContents)
                {
                    // コントロールからの変更イベントの登録場所
                    SettingInputCtrl uiControl = (SettingInputCtrl)tempItem.Value;
                    // Handlers are added to every new control from the manager. Controls from
                    // earlier rows are not unsubscribed here.
                    uiControl.ContentValueChanged += new SettingInputCtrl.ContentValueChangedEvent(this.Control_ValueChanged);
                    uiControl.CheckChanged += new SettingInputCtrl.CheckChangedEvent(this.Control_CheckChanged);
                }
            }

            // The content view model receives every item first, and then the row-change transition
            // starts.
            CameraContentCreateVM.SetItemData(retList);
            this.RowChangeSelectChange();
            // Paste-all starts disabled for each new row. Checking any item enables it again.
            AllPasteEnable = false;
        }

        /// <summary>
        /// Each change in the edit area is written at once to the edited camera's master data and
        /// list row.
        /// </summary>
        private void Control_ValueChanged(object sender, RoutedEventArgs e)
        {
            SettingInputCtrl uiControl = (SettingInputCtrl)sender;
            this.EditAreaToCambase(uiControl);
        }

        private void Control_CheckChanged(object sender, RoutedEventArgs e)
        {


            // 一つでも当該項目がチェックされていたら、全て貼り付けを有効にする
            if (((SettingInputCtrl)sender).chkControl.IsChecked == true)
            {
                // One checked item is enough, so the list scan below is skipped.
                AllPasteEnable = true;
                return;
            }

            // 各項目がすべてチェック外れていたら、外す
            bool signal = false;
            // The sender was already found unchecked, so the button stays enabled only if another
            // item is still checked.
            foreach (var ctrl in CameraContentCreateVM.ConChkCtrlList)
            {
                if (ctrl.chkControl.IsChecked == true)
                {
                    signal = true;
                    break;
                }
            }
            AllPasteEnable = signal;

        }



        /// <summary>
        /// 編集エリアから共通データへ書き込む場所
        /// </summary>
        private void EditAreaToCambase(SettingInputCtrl inputCtrl)
        {
            // Copies the control into a fresh SettingInputItem and applies it only to that
            // control's camera, with isAllUpdate false.
            SettingInputItem curControl = new SettingInputItem();
            ReplaceSettingInputItem(inputCtrl, ref curControl);

            this.UpdateDevListAndCamBase(curControl);
        }

        /// <summary>
        /// 編集エリアで変更したパラメータを
        /// カメラ一覧と、カメラ設定情報に反映
        /// </summary>
        /// <param name="inputItem"></param>
        /// <param name="isAllUpdate"></param>
        private void UpdateDevListAndCamBase(SettingInputItem inputItem, bool isAllUpdate = false)
        {
            // For a single edit the list holds only the edited camera. For paste-all it is
            // DispDevIDList plus the sensor rows from Multi1ChOffIDList.
            List<int> devID_List = new List<int>();
            if (isAllUpdate)
            {
                // Fresh target lists are built from the current tab's checkboxes and filter, once
                // for each pasted item.
                ReflectDevListStatus();
                // devID_List is the same object as DispDevIDList, so adding the Multi1ChOffIDList
                // entries also adds them to DispDevIDList. Any later reader of DispDevIDList will
                // see both sets until the next ReflectDevListStatus call.
                devID_List = DispDevIDList;
                if (Multi1ChOffIDList.Count > 0)
                {
                    foreach (int id in Multi1ChOffIDList)
                    {
                        devID_List.Add(id);
                    }
                }
            }
            else
            {
                devID_List.Add(inputItem.DevID);
            }

            // Indexed loop over devID_List. When RecModeSelected triggers SetTable below,
            // ReflectDevListStatus assigns new lists to DispDevIDList and Multi1ChOffIDList.
            // devID_List still points to the old list, so the loop keeps its targets.
            for (int i = 0; i < devID_List.Count; i++)
            {
                int curDevID = devID_List[i];
                // curDevID identifies the list row and is sensor-encoded where needed. applyDevID
                // is the real camera ID used for master data.
                int applyDevID = curDevID;

                // センサ情報取得
                int devSensor = 3;
                // Set when any write for this target returns NG. It decides whether the camera
                // goes into _copyErrDevList.
                bool isMulti1ChOff = false;  // 設定エラー
                // For a single edit, the channel comes from the input item, and curDevID is
                // re-encoded only to find the matching list row. The master data is still looked
                // up by applyDevID, which keeps the real camera ID.
                if (!isAllUpdate)
                {
                    // A ChNo below 3 means a sensor channel. The list row ID is (ChNo + 1) * 10000
                    // + camera ID; for example, ChNo 1 on camera 7 gives 20007.
                    if (inputItem.ChNo < 3)
                    {
                        curDevID += ((inputItem.ChNo + 1) * 10000);
                        devSensor = inputItem.ChNo;
                    }
                }
                else if (curDevID >= 10000)
                {
                    // Example: curDevID 20005 gives applyDevID 5 and devSensor 1, while the row
                    // lookups keep using 20005.
                    applyDevID %= 10000;
                    devSensor = (curDevID / 10000) - 1;
                }

                // applyDevID must be a key of the dictionary; a missing key throws
                // KeyNotFoundException here.
                DevSettingData curData = this.CamMasterData[applyDevID];
                // string.Format on an enum gives the member name, so curKey is the property's
                // name, the same form as the summer-time keys built with ToString below.
                // UpdateDevList finds the row through the numeric DevID column and writes to this
                // named column.
                string curKey = string.Format("{0}", inputItem.ColKind);

                // -1 matches no SETTABLE_RESULT value. It remains for an ItemKind the switch does
                // not handle, so such an item changes nothing.
                int setResult = -1; //設定結果

                // The three simple kinds below share one pattern. Each writes through
                // SetValueDevSettingData, shows the same value in the list on OK, marks a copy
                // failure on NG, and leaves the cell alone on Unchanged or NoType.
                switch (inputItem.ItemKind)
                {
                    case (int)ItemIF.ITEM_STRING:
                        // 文字列
                        setResult = SetValueDevSettingData(curData, inputItem.ColKind, devSensor, inputItem.Value);
                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            // The text box gives its text (SettingInputCtrl.GetValue), shown as typed.
                            this.UpdateDevList(curDevID, curKey, inputItem.Value);
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        break;
                    case (int)ItemIF.ITEM_COMBO:
                        // コンボボックス
                        setResult = SetValueDevSettingData(curData, inputItem.ColKind, devSensor, inputItem.Value);
                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            this.UpdateDevList(curDevID, curKey, inputItem.Value);
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        break;
                    case (int)ItemIF.ITEM_CHECKBOX:
                        // チェックボックス
                        setResult = SetValueDevSettingData(curData, inputItem.ColKind, devSensor, inputItem.Value);
                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            this.UpdateDevList(curDevID, curKey, inputItem.Value);
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        break;
                    // The master data gets the current time, while the list cell gets a fixed word
                    // from the wording table instead of a formatted time.
                    case (int)ItemIF.ITEM_DATETIME:
                        // 日時
                        DateTime vDate = DateTime.Now;
                        string dispDate = AcCommon.SharedInstance.Wording.GetWord(13100023);
                        setResult = SetValueDevSettingData(curData, inputItem.ColKind, devSensor, vDate);

                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            this.UpdateDevList(curDevID, curKey, dispDate);
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        break;
                    // The SecureString is turned into a plain string before it is stored, so the
                    // master data holds the password as text. Value must be a SecureString, or the
                    // cast throws.
                    case (int)ItemIF.ITEM_PASSWDBOX:
                        string setStrValue = "";

                        //パスワードの場合
                        setStrValue = SecureStringEx.ConvertToString((SecureString)inputItem.Value);

                        setResult = SetValueDevSettingData(curData, inputItem.ColKind, devSensor, setStrValue);
                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            // The password column never shows the real text. It shows a fixed mask
                            // when the stored value is non-empty and an empty cell otherwise, so
                            // the list cannot reveal length or content.
                            if (((object[])curData.PropertyValue)[(int)inputItem.ColKind].ToString().Length > 0)
                            {
                                this.UpdateDevList(curDevID, curKey, "●●●●●");
                            }
                            else
                            {
                                this.UpdateDevList(curDevID, curKey, string.Empty);
                            }
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        break;
                    // Start and end are written separately. The end's result overwrites setResult,
                    // but an NG from either one sets isMulti1ChOff. The cells show text from
                    // Utility.GetSummerTimeWord, not the raw values.
                    case (int)ItemIF.ITEM_SUMMERTIME:
                        // 夏時間開始
                        object objSummerTimeStart = inputItem.SummerTimeStart;
                        setResult = SetValueDevSettingData(curData, DevSettingData.DeviceProperty.Basic_SummerTimeStart, devSensor, objSummerTimeStart);
                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            this.UpdateDevList(curDevID, DevSettingData.DeviceProperty.Basic_SummerTimeStart.ToString(), Utility.GetSummerTimeWord(this._objItemWordCtrl, (DayTimeInfo)objSummerTimeStart));
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }

                        // 夏時間終了
                        objSummerTimeStart = inputItem.SummerTimeEnd;
                        setResult = SetValueDevSettingData(curData, DevSettingData.DeviceProperty.Basic_SummerTimeEnd, devSensor, objSummerTimeStart);
                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            this.UpdateDevList(curDevID, DevSettingData.DeviceProperty.Basic_SummerTimeEnd.ToString(), Utility.GetSummerTimeWord(this._objItemWordCtrl, (DayTimeInfo)objSummerTimeStart));
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        break;

                    // BitrateSelId chooses between a fixed rate and free entry. For free entry,
                    // GetItemInputType must succeed for the column; then the selection ID is
                    // written, and the typed value goes into the stream's Free property. The cell
                    // shows the typed value followed by a word from the wording table.
                    case (int)ItemIF.ITEM_BITRATE:
                        // ビットレートのフリー選択
                        if (inputItem.BitrateSelId == (int)ItemWordCtrl.BitrateID.FREE_BITRATE_ID)
                        {
                            int inputType = -1;
                            if (curData.GetItemInputType(inputItem.ColKind, ref inputType))
                            {
                                setResult = SetValueDevSettingData(curData, inputItem.ColKind, devSensor, inputItem.BitrateSelId);
                                // Unchanged also continues here. Retyping only the free value
                                // while the selector already says free therefore still updates the
                                // Free property and the cell.
                                if (setResult == (int)SETTABLE_RESULT.OK || setResult == (int)SETTABLE_RESULT.Unchanged)
                                {
                                    // Free項目を保持しなければ成らないので、"BitrateFree"設定項目を見つける
                                    DevSettingData.DeviceProperty targetColKind = inputItem.ColKind;
                                    // Each stream has its own Free property. Any other ColKind
                                    // falls through to default and writes the free value back onto
                                    // the same property.
                                    switch (inputItem.ColKind)
                                    {
                                        case DevSettingData.DeviceProperty.Stream_Encoder_BitRate_1:
                                            targetColKind = DevSettingData.DeviceProperty.Stream_Encoder_BitRateFree_1;
                                            break;
                                        case DevSettingData.DeviceProperty.Stream_Encoder_BitRate_2:
                                            targetColKind = DevSettingData.DeviceProperty.Stream_Encoder_BitRateFree_2;
                                            break;
                                        case DevSettingData.DeviceProperty.Stream_Encoder_BitRate_3:
                                            targetColKind = DevSettingData.DeviceProperty.Stream_Encoder_BirRateFree_3;
                                            break;
                                        case DevSettingData.DeviceProperty.Stream_Encoder_BitRate_4:
                                            targetColKind = DevSettingData.DeviceProperty.Stream_Encoder_BirRateFree_4;
                                            break;
                                        default:
                                            break;
                                    }
                                    // 対象Freeプロパティに入力値をセットする
                                    setResult = SetValueDevSettingData(curData, targetColKind, devSensor, inputItem.BitrateFreeWord);

                                    // Only the Free write's result decides the cell update. The
                                    // cell is still addressed by the selection column's key,
                                    // curKey.
                                    if (setResult == (int)SETTABLE_RESULT.OK)
                                    {
                                        string dispFreeWord = inputItem.BitrateFreeWord + AcCommon.SharedInstance.Wording.GetWord(13100021);
                                        this.UpdateDevList(curDevID, curKey, dispFreeWord);
                                    }
                                    else if (setResult == (int)SETTABLE_RESULT.NG)
                                    {
                                        isMulti1ChOff = true;
                                    }
                                }
                                else if (setResult == (int)SETTABLE_RESULT.NG)
                                {
                                    isMulti1ChOff = true;
                                }
                            }
                            else
                            {
                                // If the camera has no input type for this item, nothing is
                                // written, and the camera is not reported as a copy failure.
                                setResult = (int)SETTABLE_RESULT.NoType;
                            }
                        }
                        else
                        {
                            // A fixed rate stores its selection ID and shows the matching word
                            // from ItemIntToStr.
                            setResult = SetValueDevSettingData(curData, inputItem.ColKind, devSensor, inputItem.BitrateSelId);
                            if (setResult == (int)SETTABLE_RESULT.OK)
                            {
                                this.UpdateDevList(curDevID, curKey, this.ItemIntToStr(inputItem.ColKind, inputItem.BitrateSelId));
                            }
                            else if (setResult == (int)SETTABLE_RESULT.NG)
                            {
                                isMulti1ChOff = true;
                            }
                        }
                        break;
                    // change starts false and becomes true once the selector write succeeds. That
                    // forces the following address write even when the address text is unchanged.
                    case (int)ItemIF.ITEM_MULTICAST:
                        bool change = false;
                        // Stays -1 for a ColKind outside the four streams. In that case the
                        // selector is not written and setResult stays -1, so the auto branch below
                        // is skipped and the typed address is written as it is.
                        int parseOffset = -1;
                        switch (inputItem.ColKind)
                        {
                            // ビデオマルチキャストアドレス
                            case DevSettingData.DeviceProperty.Stream_Encoder_Mlticast_Addr_1:
                                setResult = SetValueDevSettingDataMulti(curData, DevSettingData.DeviceProperty.Stream_Encoder_Mltcast_AddrSel_1, devSensor, inputItem.MulticastType, ref change);
                                // parseOffset is 1 to 4 for streams 1 to 4 and is added to the
                                // second octet when the address is derived automatically.
                                parseOffset = 1;
                                break;
                            case DevSettingData.DeviceProperty.Stream_Encoder_Mlticast_Addr_2:
                                setResult = SetValueDevSettingDataMulti(curData, DevSettingData.DeviceProperty.Stream_Encoder_Mltcast_AddrSel_2, devSensor, inputItem.MulticastType, ref change);
                                parseOffset = 2;
                                break;
                            case DevSettingData.DeviceProperty.Stream_Encoder_Mlticast_Addr_3:
                                setResult = SetValueDevSettingDataMulti(curData, DevSettingData.DeviceProperty.Stream_Encoder_Mltcast_AddrSel_3, devSensor, inputItem.MulticastType, ref change);
                                parseOffset = 3;
                                break;
                            case DevSettingData.DeviceProperty.Stream_Encoder_Mlticast_Addr_4:
                                setResult = SetValueDevSettingDataMulti(curData, DevSettingData.DeviceProperty.Stream_Encoder_Mltcast_AddrSel_4, devSensor, inputItem.MulticastType, ref change);
                                parseOffset = 4;
                                break;
                            default:
                                break;
                        }
                        // マルチキャストアドレス設定
                        string addrString = inputItem.MulticastAddress;

                        // 入力方法が自動の場合は、カメラIPアドレスとマルチキャストIPアドレスから演算する
                        if (setResult == (int)SETTABLE_RESULT.OK || (setResult == (int)SETTABLE_RESULT.Unchanged && inputItem.MulticastType == (int)ItemWordCtrl.MulticastID.MULTICAST_AUTO_ID))
                        {
                            // In auto mode the address is derived; in manual mode the typed
                            // address is used.
                            if (inputItem.MulticastType == (int)ItemWordCtrl.MulticastID.MULTICAST_AUTO_ID)
                            {
                                // Device情報からIPアドレスを取得
                                object objIpAddr = null;
                                // IpAddress must be a string with at least two dots, because the
                                // cast and the Substring calls below rely on that form.
                                curData.GetItemValue(DevSettingData.DeviceProperty.IpAddress, ref objIpAddr);
                                string devStringIpAddr = (string)objIpAddr;

                                // カメラIPアドレスの下位部分を取得する
                                string endAddrString = devStringIpAddr.Substring(devStringIpAddr.IndexOf(".") + 1);
                                // From a camera address A.B.C.D this keeps ".C.D" and drops the
                                // first two octets.
                                endAddrString = endAddrString.Substring(endAddrString.IndexOf("."));

                                // センサーなしの時は0、それ以外はセンサーNoに１を足した数値を掛ける
                                int sensorMulti = -1;
                                // Channel multipliers: the camera itself uses 0, sensor 0 uses 1,
                                // sensor 1 uses 2, and so on.
                                if (devSensor == 3)
                                {
                                    sensorMulti = 0;
                                }
                                else
                                {
                                    sensorMulti = devSensor + 1;
                                }

                                // マルチキャストIPアドレスの分岐アドレス値を取得する
                                string multiAddrString = addrString;
                                // The multicast address keeps its first octet and dot, and its
                                // second octet is parsed as an int. For 239.100.x.x this gives
                                // "239." and 100. There is no check here on octet format or range.
                                addrString = multiAddrString.Substring(0, multiAddrString.IndexOf(".") + 1);
                                multiAddrString = multiAddrString.Substring(multiAddrString.IndexOf(".") + 1);
                                multiAddrString = multiAddrString.Substring(0, multiAddrString.IndexOf("."));
                                // The typed address needs at least two dots, and int.Parse throws
                                // on a non-numeric second octet.
                                int multiIpAddrEnd = int.Parse(multiAddrString);

                                // 演算して、最終アドレスに戻す
                                multiIpAddrEnd += (sensorMulti * 2);// Streamで送信出来る数 = 2
                                // Worked example: with a typed second octet of 100, stream 2
                                // (parseOffset 2) and sensor 1 (multiplier 2), the result is 100 +
                                // 2 × 2 + 2 = 106. The camera itself on stream 1 gives 100 + 0 + 1
                                // = 101.
                                multiIpAddrEnd += parseOffset;
                                multiAddrString = multiIpAddrEnd.ToString();
                                // The result is the typed first octet, the computed second octet
                                // and the camera's last two octets. For example, "239." + "106" +
                                // ".C.D".
                                addrString = addrString + multiAddrString + endAddrString;
                            }
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        // The address write always runs, even when the selector write was NG. In
                        // manual mode addrString is the typed address unchanged.
                        setResult = SetValueDevSettingDataMulti(curData, inputItem.ColKind, devSensor, addrString, ref change);
                        if (setResult == (int)SETTABLE_RESULT.OK)
                        {
                            // The cell shows the final address, whether derived or typed.
                            this.UpdateDevList(curDevID, curKey, addrString);
                        }
                        else if (setResult == (int)SETTABLE_RESULT.NG)
                        {
                            isMulti1ChOff = true;
                        }
                        break;

                    default:
                        break;
                }

                //コピー先カメラ一覧で、エラーの発生したカメラを登録する
                if (isMulti1ChOff)
                {
                    // The source is the edited row's camera (inputItem.DevID), and the target is
                    // applyDevID. A failure is listed only when their IP addresses differ, so
                    // failures on the edited camera or its own sensor rows are not listed. For a
                    // single edit both are the same camera, so nothing is added.
                    string sourceIp = ((object[])this.CamMasterData[inputItem.DevID].PropertyValue)[(int)DevSettingData.DeviceProperty.IpAddress].ToString();
                    string targetIp = ((object[])this.CamMasterData[applyDevID].PropertyValue)[(int)DevSettingData.DeviceProperty.IpAddress].ToString();
                    if (sourceIp != targetIp)
                    {
                        string errCameraData = ((object[])this.CamMasterData[applyDevID].PropertyValue)[(int)DevSettingData.DeviceProperty.ModelName].ToString()
                                            + " / "
                                            + targetIp;
                        // Sensor 0 is shown as "- 2ch" and sensor 1 as "- 3ch"; the camera itself
                        // gets no suffix.
                        if (devSensor < 3)
                        {
                            errCameraData += " - " + (devSensor + 2) + "ch";
                        }

                        // Each camera and channel appears once, even when several pasted items
                        // fail on it.
                        if (!_copyErrDevList.Contains(errCameraData))
                        {
                            _copyErrDevList.Add(errCameraData);
                        }
                    }
                }

                //マルチチャンネルカメラの場合は、記録モードを再表示する
                if (RecModeSelected)
                {
                    // Setting the flag to true again reruns SetTable(2) once for each
                    // multi-channel target. That rebuilds both tables from master data and resets
                    // the filter text.
                    if (DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)curData.ModelNo))
                    {
                        RecModeSelected = true;
                    }

                }

            }
        }

        /// <summary>
        /// 編集エリアの要素をSettingInputItemに入れなおす
        /// </summary>
        /// <param name="editDataList"></param>
        private void MakeEditDataList(ref List<SettingInputItem> editDataList)
        {
            // Takes every control in ConChkCtrlList, checked or not. AllPasteCommandProcess then
            // picks the checked ones.
            foreach (var cItem in CameraContentCreateVM.ConChkCtrlList)
            {
                SettingInputItem item = new SettingInputItem();
                ReplaceSettingInputItem(cItem, ref item);
                editDataList.Add(item);
            }


        }

        /// <summary>
        /// 編集エリアの情報からSettingInputItemを作る
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="item"></param>
        private void ReplaceSettingInputItem(SettingInputCtrl ctrl, ref SettingInputItem item)
        {
            // Every field is copied whatever the ItemKind is. UpdateDevListAndCamBase reads only
            // the fields its branch needs.
            item.DevID = ctrl.DevID;
            item.ItemKind = ctrl.ItemKind;
            item.ChNo = ctrl.ChNo;
            item.ColKind = ctrl.ColKind;
            item.Value = ctrl.Value;
            // IsChecked is a bool?, so the checkbox must not be in the indeterminate state, or
            // this cast throws InvalidOperationException.
            item.AllCopyChecked = (bool)ctrl.chkControl.IsChecked;
            item.SummerTimeStart = ctrl.GetSummerTimeValue(true);
            item.SummerTimeEnd = ctrl.GetSummerTimeValue(false);
            int bitrateSelId = -1;
            string bitrateFreeWord = string.Empty;
            // If a getter leaves its ref arguments unchanged, the item keeps the defaults -1 and
            // the empty string.
            ctrl.GetBitrateValue(ref bitrateSelId, ref bitrateFreeWord);
            item.BitrateSelId = bitrateSelId;
            item.BitrateFreeWord = bitrateFreeWord;
            string multicastAddress = string.Empty;
            int multicastType = -1;
            ctrl.GetMulticastValue(ref multicastAddress, ref multicastType);
            item.MulticastAddress = multicastAddress;
            item.MulticastType = multicastType;


        }



        /// <summary>
        /// カメラ一覧の該当セルを更新
        /// </summary>
        /// <param name="id"></param>
        /// <param name="colName"></param>
        /// <param name="newData"></param>
        private void UpdateDevList(int id, string colName, object newData)
        {
            // セルのスタイル変更用キーの取得
            String cellStyleKey = String.Format("{0}{1}", colName, "_CellStyleInfo");

            // Only the first row with a matching ID is updated. The cell is shown in bold to mark
            // it as edited.
            foreach (DataRow tempRow in this._cameraSettingDevListVM.DeviceDataTable.Rows)
            {
                // 対象カメラの情報を更新
                if (tempRow != null)
                {

                    // id is compared as given, so sensor rows are matched by their encoded ID and
                    // real cameras by their plain ID.
                    if ((int)tempRow[((int)DevSettingData.DeviceProperty.DevID).ToString()] == id)
                    {
                        // colName must exist as a column, or the DataRow indexer throws. The same
                        // holds for the matching "_CellStyleInfo" column.
                        tempRow[colName] = newData;
                        tempRow[cellStyleKey] = DataGridCustom.CELLSTYLE_BOLD;
                        break;
                    }
                }
            }

            // エラータブ側
            if (this._tabPageBaseVM.TabPageItems.Count > 1)
            {
                // Reached only when the tab page holds more than the "All" tab, which in this
                // class happens once CheckErrTabMake has added the error tab.
                if (this._cameraSettingDevErrListVM != null)
                {
                    foreach (DataRow tempRow in this._cameraSettingDevErrListVM.DeviceDataTable.Rows)
                    {
                        // 対象カメラの情報を更新
                        if (tempRow != null)
                        {

                            if ((int)tempRow[((int)DevSettingData.DeviceProperty.DevID).ToString()] == id)
                            {
                                tempRow[colName] = newData;
                                tempRow[cellStyleKey] = DataGridCustom.CELLSTYLE_BOLD;
                                break;
                            }
                        }
                    }

                }
            }
        }
        #endregion

        #region private関数（処理）
        /// <summary>
        /// カメラ情報データ内容変更処理
        /// return:  0:変更完了;1:変更失敗;2:変更不要;3:対象プロパティ無し
        /// </summary>
        /// <param name="devData"></param>
        /// <param name="propID"></param>
        /// <param name="chNo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int SetValueDevSettingData(DevSettingData devData, DevSettingData.DeviceProperty propID, int chNo, object value)
        {
            // Return codes follow SETTABLE_RESULT. Protected properties come back as Unchanged,
            // not NG, so they are never reported as copy failures.
            int ret = -1;
            // 変更できないプロパティか調べる
            if (!this.CheckChangeableProperty(devData, propID))
            {
                ret = (int)SETTABLE_RESULT.Unchanged;
                return ret;
            }

            object objSourceValue = null;
            // Channel 3 means the camera-level property. Any other value writes the per-channel
            // form for that sensor.
            if (chNo == 3)
            {
                devData.GetItemValue(propID, ref objSourceValue);
                // A null current value is treated as Unchanged. A property the camera does not
                // report is therefore never written, and its change flag is never set.
                if (objSourceValue != null && !objSourceValue.Equals(value))
                {
                    // Example: a stored 5 and a new 5 give Unchanged and no write. A stored 5 and
                    // a new 6 call SetItemValueFlag, and its return value gives OK or NG. Equals
                    // compares boxed values, so an int 5 and the string "5" count as different.
                    if (devData.SetItemValueFlag(propID, value))
                    {
                        ret = (int)SETTABLE_RESULT.OK;
                    }
                    else
                    {
                        ret = (int)SETTABLE_RESULT.NG;
                    }

                }
                else
                {
                    ret = (int)SETTABLE_RESULT.Unchanged;
                }
                return ret;

            }
            else
            {
                //マルチ
                DevSettingData.DevicePropertyCh propCh = (DevSettingData.DevicePropertyCh)DevSettingData.DevicePropertyChChange(propID);

                // If the property has no per-channel form, the result is NoType. Callers treat
                // NoType as neither success nor failure.
                if ((int)propCh == -1)
                {
                    ret = (int)SETTABLE_RESULT.NoType;
                    return ret;
                }
                //  値が変更していたら、フラグを立ち上げて変更を促す
                devData.GetItemValue(propCh, ref objSourceValue, chNo);
                if (objSourceValue != null && !objSourceValue.Equals(value))
                {
                    // Same rule as the camera-level branch, applied to the sensor's per-channel
                    // property.
                    if (devData.SetItemValueFlag(propCh, value, chNo))
                    {
                        //登録完了
                        ret = (int)SETTABLE_RESULT.OK;
                    }
                    else
                    {
                        ret = (int)SETTABLE_RESULT.NG;
                    }
                }
                else
                {
                    ret = (int)SETTABLE_RESULT.Unchanged;
                }

                return ret;
            }
        }

        /// <summary>
        /// カメラ情報データ内容変更処理（マルチキャスト用）
        /// </summary>
        /// <param name="devData"></param>
        /// <param name="propID"></param>
        /// <param name="chNo"></param>
        /// <param name="value"></param>
        /// <param name="rbChange"></param>
        /// <returns></returns>
        private int SetValueDevSettingDataMulti(DevSettingData devData, DevSettingData.DeviceProperty propID, int chNo, object value, ref bool rbChange)
        {
            // Same result codes and checks as SetValueDevSettingData, plus rbChange. The multicast
            // branch shares rbChange between its selector write and its address write.
            int ret = -1;
            // 変更できないプロパティか調べる
            if (!this.CheckChangeableProperty(devData, propID))
            {
                ret = (int)SETTABLE_RESULT.Unchanged;
                return ret;
            }

            object objSourceValue = null;
            if (chNo == 3)
            {
                devData.GetItemValue(propID, ref objSourceValue);
                // rbChange forces the write even when the value is equal. This lets the address
                // follow a selector change. Once any write succeeds, rbChange stays true for the
                // caller.
                if (objSourceValue != null && (!objSourceValue.Equals(value) || (objSourceValue.Equals(value) && rbChange != false)))
                {
                    if (devData.SetItemValueFlag(propID, value))
                    {
                        ret = (int)SETTABLE_RESULT.OK;
                        rbChange = true;
                    }
                    else
                    {
                        ret = (int)SETTABLE_RESULT.NG;
                    }
                }
                else
                {
                    ret = (int)SETTABLE_RESULT.Unchanged;
                }
                return ret;
            }
            else
            {
                DevSettingData.DevicePropertyCh propCh = (DevSettingData.DevicePropertyCh)DevSettingData.DevicePropertyChChange(propID);
                if ((int)propCh == -1)
                {
                    ret = (int)SETTABLE_RESULT.NoType;
                    return ret;
                }

                devData.GetItemValue(propCh, ref objSourceValue, chNo);
                if (objSourceValue != null && (!objSourceValue.Equals(value) || (objSourceValue.Equals(value) && rbChange != false)))
                {
                    if (devData.SetItemValueFlag(propCh, value, chNo))
                    {
                        //登録完了
                        ret = (int)SETTABLE_RESULT.OK;
                        rbChange = true;
                    }
                    else
                    {
                        ret = (int)SETTABLE_RESULT.NG;
                    }
                }
                else
                {
                    ret = (int)SETTABLE_RESULT.Unchanged;
                }

                return ret;
            }
        }

        /// <summary>
        /// 設定可能プロパティ調査
        /// サポートレベルによって設定できないプロパティを判定する
        /// </summary>
        /// <param name="devData"></param>
        /// <param name="propID"></param>
        /// <returns></returns>
        private bool CheckChangeableProperty(DevSettingData devData, DevSettingData.DeviceProperty propID)
        {
            // Both setters call this before any write, and a false result turns the write into
            // Unchanged.
            bool ret = true;
            // For the LEVEL1_USER and LEVEL3_ADMINEX support levels, the recording format is
            // read-only. All other properties and levels stay changeable.
            if (devData.SupportedLevel == (int)NewSecurityResult.LEVEL.LEVEL1_USER
                || devData.SupportedLevel == (int)NewSecurityResult.LEVEL.LEVEL3_ADMINEX)
            {
                // 記録モード
                if (propID == DevSettingData.DeviceProperty.Sd_RecordFormat)
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// カメラ情報データ内容変更確認
        /// </summary>
        /// <param name="devData"></param>
        /// <param name="propID"></param>
        /// <param name="chNo"></param>
        /// <returns></returns>
        private bool GetChangeFlagDevSettingData(DevSettingData devData, DevSettingData.DeviceProperty propID, int chNo)
        {
            // Follows the setters' channel rule. Channel 3 reads the camera-level change flag, and
            // any other channel reads the per-channel flag. A property with no per-channel form
            // counts as unchanged.
            if (chNo == 3)
            {
                return devData.GetValueChangeFlag(propID);
            }

            DevSettingData.DevicePropertyCh propCh = (DevSettingData.DevicePropertyCh)DevSettingData.DevicePropertyChChange(propID);
            if ((int)propCh == -1)
            {
                return false;
            }

            return devData.GetValueChangeFlag(propCh, chNo);
        }

        /// <summary>
        /// 項目文字列を項目IDに変換する
        /// </summary>
        private int ItemStrToInt(DevSettingData.DeviceProperty deviceProperty, string strValue)
        {
            // ret starts at 0, and that is the result if GetItemStringValue leaves it untouched.
            int ret = 0;
            this._objItemWordCtrl.GetItemStringValue(deviceProperty, strValue, ref ret);
            return ret;
        }
        /// <summary>
        /// 項目IDを項目文字列に変換する
        /// </summary>
        private string ItemIntToStr(DevSettingData.DeviceProperty deviceProperty, int intValue)
        {
            // Returns the word for a selection ID and is used to show a fixed bitrate in the list.
            // ret stays empty if GetItemStringValue leaves it untouched.
            string ret = string.Empty;
            this._objItemWordCtrl.GetItemStringValue(deviceProperty, intValue, ref ret);
            return ret;
        }
        #endregion

        #region メッセージ関連
        /// <summary>
        /// ユーザー認証変更チェックメッセージ
        /// </summary>
        /// <param name="targetErrDevList"></param>
        /// <returns></returns>
        private bool MsgUserChangeCheck(List<string> targetErrDevList = null)
        {
            // A Yes/No dialog: only Yes returns true.
            bool retAns = false;

            MessageBoxManager msgObj = new MessageBoxManager();
            msgObj.ThemeType = _themeLorD;
            msgObj.WindowTitle = this.WordModel.MessageConfirm;
            string targetMsg = this.WordModel.MessageUserDuplication;

            // Within this class it is called without a list, so this branch is skipped and the
            // text is the plain confirmation message.
            if (targetErrDevList != null)
            {
                if (targetErrDevList.Count > 0)
                {
                    // This loop reads _adminNonErrList, not the parameter. The parameter only
                    // decides whether the list is appended at all.
                    foreach (string errItem in _adminNonErrList)
                    {
                        targetMsg += "\n" + errItem;
                    }
                }
            }

            msgObj.TextMessage = targetMsg;
            msgObj.MsgBoxButton = MessageBoxButton.YesNo;
            msgObj.MsgBoxImage = MessageBoxImage.Asterisk;
            if (msgObj.OpenMessageBox() == MessageBoxResult.Yes)
            {
                retAns = true;
            }
            else
            {
                retAns = false;
            }

            return retAns;
        }

        /// <summary>
        /// ユーザー属性メッセージ
        /// </summary>
        /// <param name="targetErrDevList"></param>
        private void MsgAdminLevelNone(List<string> targetErrDevList = null)
        {
            // The fixed text is shown on top, and the camera list goes into ScrollTextMessage.
            MessageBoxManager msgObj = new MessageBoxManager();
            msgObj.ThemeType = _themeLorD;
            msgObj.WindowTitle = this.WordModel.MessageTitleError;
            msgObj.TextMessage = this.WordModel.MessageNotAdminLevel;

            // Entries are joined with "\n" and no trailing newline, so two entries give "A\nB". A
            // null or empty list gives an empty scroll text.
            StringBuilder messageBuilder = new StringBuilder();
            if (targetErrDevList != null)
            {
                if (targetErrDevList.Count > 0)
                {
                    for (int i = 0; i < targetErrDevList.Count; i++)
                    {
                        if (i != 0)
                        {
                            messageBuilder.Append("\n");
                        }
                        messageBuilder.Append(targetErrDevList[i]);
                    }
                }
            }

            msgObj.ScrollTextMessage = messageBuilder.ToString();
            msgObj.MsgBoxButton = MessageBoxButton.OK;
            msgObj.MsgBoxImage = MessageBoxImage.Exclamation;
            msgObj.OpenMessageBox();
        }

        private void MsgCopyFailed()
        {
            // Shows every collected copy failure in the scroll text. It is called only when
            // _copyErrDevList has entries.
            MessageBoxManager msgObj = new MessageBoxManager();
            msgObj.ThemeType = _themeLorD;
            msgObj.WindowTitle = this.WordModel.MessageTitleError;
            msgObj.TextMessage = this.WordModel.MessageCopyFailed;

            StringBuilder messageBuilder = new StringBuilder();
            for (int i = 0; i < this._copyErrDevList.Count; i++)
            {
                if (i != 0)
                {
                    messageBuilder.Append("\n");
                }
                messageBuilder.Append(this._copyErrDevList[i]);
            }
            msgObj.ScrollTextMessage = messageBuilder.ToString();
            msgObj.MsgBoxButton = MessageBoxButton.OK;
            msgObj.MsgBoxImage = MessageBoxImage.Exclamation;
            msgObj.OpenMessageBox();
        }

        private void MsgUserDouble()
        {
            // Shows no camera list. SecUserAdminDoubleCheck calls it at the first duplicate it
            // finds.
            MessageBoxManager msgObj = new MessageBoxManager();
            msgObj.ThemeType = _themeLorD;
            msgObj.WindowTitle = this.WordModel.MessageTitleError;
            msgObj.TextMessage = this.WordModel.MessageUserDouble;
            msgObj.MsgBoxButton = MessageBoxButton.OK;
            msgObj.MsgBoxImage = MessageBoxImage.Exclamation;
            msgObj.OpenMessageBox();
        }
        #endregion

        #region エラー部分記号描画

        /// <summary>
        /// Called on each row selection and at the start of CheckErrTabMake. It reflects only the
        /// selected row's errors.
        /// </summary>
        protected virtual void DispErrIcon()
        {
            // The same Viewbox is passed through every call. A menu with no error keeps the icon
            // from the previous menu but gets Collapsed.
            Viewbox iconItem = new Viewbox();
            // The menu kinds here match the numbers passed to SetTable, so the mark for menu N
            // depends on the property IDs MakeIDList returns for N.
            BaseVisible = IsErrDispClass(0, ref iconItem);
            IconBasicContent = iconItem;
            // The memory card entry has no check of its own. It shares the basic menu's icon, and
            // SdMemoryVisible is left as it is.
            IconSDCardContent = iconItem;
            RecModeVisible = IsErrDispClass(2, ref iconItem);
            IconImgModeContent = iconItem;
            JpegVisible = IsErrDispClass(3, ref iconItem);
            IconJPEGContent = iconItem;
            Stream1Visible = IsErrDispClass(4, ref iconItem);
            IconStrm1Content = iconItem;
            Stream2Visible = IsErrDispClass(5, ref iconItem);
            IconStrm2Content = iconItem;
            Stream3Visible = IsErrDispClass(6, ref iconItem);
            IconStrm3Content = iconItem;
            Stream4Visible = IsErrDispClass(7, ref iconItem);
            IconStrm4Content = iconItem;
            ImgQualVisible = IsErrDispClass(8, ref iconItem);
            IconImgQualContent = iconItem;
            AudioInputVisible = IsErrDispClass(9, ref iconItem);
            IconAudioInputContent = iconItem;
            AudioOutputVisible = IsErrDispClass(10, ref iconItem);
            IconAudioOutputContent = iconItem;
            MotionDtctVisible = IsErrDispClass(11, ref iconItem);
            IconMotionDtctContent = iconItem;
            OwnAlarmVisible = IsErrDispClass(12, ref iconItem);
            IconOwnAlarmContent = iconItem;
            UserAuthVisible = IsErrDispClass(13, ref iconItem);
            IconUserAuthContent = iconItem;
            NetWorkVisible = IsErrDispClass(14, ref iconItem);
            IconNWContent = iconItem;
            QosVisible = IsErrDispClass(15, ref iconItem);
            IconQosContent = iconItem;
        }

        /// <summary>
        /// An error tab is added whenever some camera has a non-empty DiffErrorCodeList. This runs
        /// on every SetItemData call, and nothing here checks whether the tab already exists.
        /// </summary>
        private void CheckErrTabMake()
        {

            // エラー記号の描画
            DispErrIcon();
            // CamMasterData must not be null here, because its Values are enumerated.
            bool errExist = false;
            foreach (DevSettingData tempData in CamMasterData.Values)
            {
                if (tempData != null)
                {
                    // DiffErrorCodeList must be non-null for every camera, because ToString is
                    // called on it. An empty string means no error.
                    if (((object[])tempData.PropertyValue)[(int)DevSettingData.DeviceProperty.DiffErrorCodeList].ToString().Length > 0)
                    {
                        errExist = true;
                        break;
                    }
                }
            }
            // エラーのカメラが一つでもいたら、エラーページ作成
            if (errExist)
            {
                // The error tab uses _cameraSettingDevErrListVM as its page and follows the "All"
                // tab, matching TABPAGE_INDEX.Error.
                TabPageItem tI = new TabPageItem();
                tI.HeaderWordID = 20000014;
                IconItemData icon = new IconItemData("statusNG", null);
                tI.HeaderIcon = icon.Icon;
                tI.PageViewModel = _cameraSettingDevErrListVM;
                this._tabPageBaseVM.AddTabPage(tI);
            }


        }
        /// <summary>
        /// エラー記号を表示するかどうかの判定を行う
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="targetIcon"></param>
        /// <returns></returns>
        protected Visibility IsErrDispClass(int eventId, ref Viewbox targetIcon)
        {
            // Icon colour depends on the error word: word 11150026 gives a DeepSkyBlue icon, and
            // any other word gives red.
            IconItemData signal = new IconItemData("FirmNotExists", Brushes.DeepSkyBlue);
            // Both icons are built first. targetIcon is replaced only when a mark is shown, so a
            // Collapsed result leaves the caller's Viewbox as it was.
            IconItemData nonSignal = new IconItemData("FirmNotExists", Brushes.Red);
            // Property IDs that belong to this menu kind. An error on any of them marks the menu.
            List<int> IDList = _camSetManager.MakeIDList(eventId);
            // Stays -1 when no row is selected on the current tab.
            int curDevID = -1;
            //選択中のカメラIDをセッティング
            if (_tabPageBaseVM.SelectTabIndex == (int)TABPAGE_INDEX.All)
            {
                if (this._cameraSettingDevListVM.SelectRowData != null)
                {
                    // The selected row's ID is read by column index through
                    // DataTablePropertyName.DeviceID and unboxed as an int.
                    curDevID = (int)this._cameraSettingDevListVM.SelectRowData.Row[(int)DataTablePropertyName.DeviceID];
                }
            }
            else
            {
                if (this._cameraSettingDevErrListVM.SelectRowData != null)
                {
                    curDevID = (int)this._cameraSettingDevErrListVM.SelectRowData.Row[(int)DataTablePropertyName.DeviceID];
                }

            }
            foreach (DevSettingData rowData in this.CamMasterData.Values)
            {
                // The selected camera is found by comparing each entry's DevID property, not the
                // dictionary key.
                if (curDevID == (int)((object[])rowData.PropertyValue)[(int)DevSettingData.DeviceProperty.DevID])
                {

                    //エラー項目がメニューの対象か調べる
                    foreach (DevSettingData.DeviceProperty property in rowData.DiffErrorDeviceProperty)
                    {
                        // Three checks run in turn: the error property itself, the original
                        // property it maps back to, and then each per-channel error mapped to its
                        // camera-level property. The first hit decides the icon and ends the
                        // search.
                        if (IDList.IndexOf((int)property) >= 0)
                        {
                            // The colour depends on the camera's single DiffErrorWordID, not on
                            // which property matched.
                            if (((object[])rowData.PropertyValue)[(int)DevSettingData.DeviceProperty.DiffErrorWordID].ToString() == "11150026")
                            {
                                targetIcon = signal.Icon;
                            }
                            else
                            {
                                targetIcon = nonSignal.Icon;
                            }
                            return Visibility.Visible;
                        }

                        // Property IDs that do not match are mapped back to their original
                        // property before the menu lookup. Channel-specific errors are checked
                        // after that, so the camera is matched in either form.
                        int PropIdToOriginal = DevSettingData.DevicePropertyFromGXE500ChChange(property);
                        if (PropIdToOriginal != -1)
                        {
                            if (IDList.IndexOf(PropIdToOriginal) >= 0)
                            {

                                if (((object[])rowData.PropertyValue)[(int)DevSettingData.DeviceProperty.DiffErrorWordID].ToString() == "11150026")
                                {
                                    targetIcon = signal.Icon;
                                }
                                else
                                {
                                    targetIcon = nonSignal.Icon;
                                }
                                return Visibility.Visible;
                            }

                        }
                    }

                    foreach (List<DevSettingData.DevicePropertyCh> pList in rowData.DiffErrorDevicePropertyCh.Values)
                    {
                        foreach (DevSettingData.DevicePropertyCh pCh in pList)
                        {
                            int targetProp = DevSettingData.DevicePropertyChange(pCh);
                            if (IDList.IndexOf(targetProp) >= 0)
                            {
                                if (((object[])rowData.PropertyValue)[(int)DevSettingData.DeviceProperty.DiffErrorWordID].ToString() == "11150026")
                                {
                                    targetIcon = signal.Icon;
                                }
                                else
                                {
                                    targetIcon = nonSignal.Icon;
                                }
                                return Visibility.Visible;
                            }
                        }
                    }


                    // Only the selected camera is examined, and the search stops after it.
                    break;
                }
            }
            // Returned when the selected camera has no error in this menu, or when no camera
            // matches the selected ID.
            return Visibility.Collapsed;
        }

        #endregion

        #region 別ウィンドウオープン関連

        /// <summary>
        /// プログレスバーウィンドウオープン
        /// </summary>
        /// <param name="titleWordID"></param>
        /// <param name="message"></param>
        private void OpenProgressWindow(int titleWordID, string message)
        {
            // オーナー指定はここで！
            if (this._owner != null)
            {
                // 最大化中は位置計算のため一時的に座標を原点にする
                double ownerWindowTop = this._owner.Top;
                // The owner's position is saved first, so it can be put back after the temporary
                // move below.
                double ownerWindowLeft = this._owner.Left;
                // The owner is moved to the origin while the window is maximized. The progress
                // window is centred from that position, and the owner's real position is restored
                // afterwards.
                if (this._owner.WindowState == WindowState.Maximized)
                {
                    this._owner.Top = 0;
                    this._owner.Left = 0;
                }

                // A new view is created on each call, and its DataContext replaces the view model
                // made in the constructor.
                ProgressWindowView progressWindowView = new ProgressWindowView();
                this._progressWindowVM = (ProgressWindowViewModel)progressWindowView.DataContext;
                this._progressWindowVM.WindowTitleWordID = titleWordID;
                this._progressWindowVM.TextMessage = message;
                this._progressWindowVM.TitleForeGround = (SolidColorBrush)Application.Current.Resources["TitleForeGroundBase"];
                progressWindowView.Owner = this._owner;
                progressWindowView.Icon = Utility.GetWindowIcon();
                // Centres the window on the owner. Example: with owner top 100, owner height 800
                // and progress height 200, the top is 100 + 400 - 100 = 400. The int casts
                // truncate each half to a whole number.
                progressWindowView.Top = this._owner.Top + (int)(this._owner.Height / 2) - (int)(_progressWindowVM.ViewHeight / 2);
                progressWindowView.Left = this._owner.Left + (int)(this._owner.Width / 2) - (int)(_progressWindowVM.ViewWidth / 2);

                // 座標をもとに戻しておく
                this._owner.Top = ownerWindowTop;
                this._owner.Left = ownerWindowLeft;
                // The owner stays disabled until CloseProgressWindow enables it again.
                this._owner.IsEnabled = false;

                // The window opens with the owner only after its position is set and the owner is
                // disabled.
                this._progressWindowVM.OpenWindow(this._owner);
            }
        }

        private void CloseProgressWindow()
        {
            // The view model is dropped after closing, so the next OpenProgressWindow works with a
            // new one.
            this._progressWindowVM.CloseWindow();
            this._progressWindowVM = null;
            this._owner.IsEnabled = true;
        }

        /// <summary>
        /// Created in the constructor, replaced by the view's own DataContext in OpenProgressWindow
        /// and set to null in CloseProgressWindow.
        /// </summary>
        ProgressWindowViewModel _progressWindowVM = null;       // 処理中表示用ウィンドウ

        #endregion

        /// <summary>
        /// 当該画面で使用するワード情報を表示モデル
        /// </summary>
        public class WordModel_DeviceListSubWindowView
        {
            #region プロパティ
            /// <summary>
            /// Plain properties without notification. The outer class raises "WordModel" after
            /// SetWord refreshes them in place.
            /// </summary>
            public string LblTopText { get; set; }   // 画面一番上部のテキスト
            public string SelectOrRegist { get; set; }  // 「選択中」and 「登録済み」
            public string SearchFilter { get; set; }    //「検索フィルタ」
            public string TvBasicHead { get; set; }      // 基本情報ノードヘッダー
            public string TvBasic { get; set; }          // 基本情報ノード
            public string TvSDCard { get; set; }         // メモリーカードノード
            public string TvPicSnd { get; set; }         // 映像と音声ノードヘッダー
            public string TvPic { get; set; }            // 映像ノード
            public string TvImgMode { get; set; }        // 記録モードノード
            public string TvJpeg { get; set; }           // JPEGノード
            public string TvStrm1 { get; set; }          // ストリーム1ノード
            public string TvStrm2 { get; set; }          // ストリーム2ノード
            public string TvStrm3 { get; set; }          // ストリーム3ノード
            public string TvStrm4 { get; set; }          // ストリーム4ノード
            public string TvImgQual { get; set; }        // 画質ノード
            public string TvVoice { get; set; }          // 音声ノード
            public string TvAudioInput { get; set; }     // 音声入力
            public string TvAudioOutput { get; set; }   // 音声出力
            public string TvAlarm { get; set; }          // アラーム/転送ノードヘッダー
            public string TvMotionDtct { get; set; }     // モーション検知ノード
            public string TvOwnAlarm { get; set; }       // 独自アラームノード     
            public string TvUserMng { get; set; }        // ユーザー認証ノードヘッダー
            public string TvUserAuth { get; set; }       // ユーザー認証ノード
            public string TvNWHead { get; set; }         // ネットワークノードヘッダー
            public string TvNW { get; set; }             // ネットワークノード
            public string TvQos { get; set; }            // QOSノード
            public string Btn_AllPaste { get; set; }     // 全て貼り付け


            public string BtnStart { get; set; }         // 設定を開始

            public string LblFlyoutMessage { get; set; }    // フライアウトに出る表示テキスト

            public string MessageTitleError { get; set; } // エラー
            public string MessageNotAdminLevel { get; set; } // 管理者権限が無い
            public string MessageConfirm { get; set; } // 確認
            public string MessageUserDuplication { get; set; } // ユーザー認証情報の変更確認
            public string MessageCopyFailed { get; set; } // すべて貼り付け失敗
            public string MessageUserDouble { get; set; } // ユーザー認証情報が重複しています。

            public string MessageFlyoutPnlDraw { get; set; } // フライアウト描画

            public string CamSettingStartTooltip { get; set; } // カメラ設定開始

            public void SetWord()
            {
                // Every text comes from the shared wording table by numeric word ID, so the
                // language follows that table. TvBasicHead and TvBasic share one ID, and so do
                // TvNWHead and TvNW.
                LblTopText = AcCommon.SharedInstance.Wording.GetWord(13100003);
                SelectOrRegist = AcCommon.SharedInstance.Wording.GetWord(13050005);
                SearchFilter = AcCommon.SharedInstance.Wording.GetWord(11140009); // 検索フィルタ
                TvBasicHead = AcCommon.SharedInstance.Wording.GetWord(11200001); // 基本情報
                TvBasic = AcCommon.SharedInstance.Wording.GetWord(11200001); // 基本情報
                TvSDCard = AcCommon.SharedInstance.Wording.GetWord(13100004); // メモリーカード
                TvPicSnd = AcCommon.SharedInstance.Wording.GetWord(13100005); // 映像と音声
                TvPic = AcCommon.SharedInstance.Wording.GetWord(13100006); // 映像
                TvImgMode = AcCommon.SharedInstance.Wording.GetWord(13100007); // 記録モード
                TvJpeg = AcCommon.SharedInstance.Wording.GetWord(13100008); // JPEG
                TvStrm1 = AcCommon.SharedInstance.Wording.GetWord(13100009); // ストリーム1
                TvStrm2 = AcCommon.SharedInstance.Wording.GetWord(13100010); // ストリーム2
                TvStrm3 = AcCommon.SharedInstance.Wording.GetWord(13100011); // ストリーム3
                TvStrm4 = AcCommon.SharedInstance.Wording.GetWord(13100012); // ストリーム4
                TvImgQual = AcCommon.SharedInstance.Wording.GetWord(13100013); // 画質
                TvVoice = AcCommon.SharedInstance.Wording.GetWord(13100014); // 音声
                TvAudioInput = AcCommon.SharedInstance.Wording.GetWord(11340001); // 音声入力
                TvAudioOutput = AcCommon.SharedInstance.Wording.GetWord(11340007); // 音声出力
                TvAlarm = AcCommon.SharedInstance.Wording.GetWord(11200005); // アラーム/転送
                TvMotionDtct = AcCommon.SharedInstance.Wording.GetWord(13100015); // モーション検知
                TvOwnAlarm = AcCommon.SharedInstance.Wording.GetWord(11250001); // 独自アラーム
                TvUserMng = AcCommon.SharedInstance.Wording.GetWord(11140029); // ユーザー認証
                TvUserAuth = AcCommon.SharedInstance.Wording.GetWord(11260001); // ユーザー認証
                TvNWHead = AcCommon.SharedInstance.Wording.GetWord(11200008); // ネットワーク
                TvNW = AcCommon.SharedInstance.Wording.GetWord(11200008); // ネットワーク
                TvQos = AcCommon.SharedInstance.Wording.GetWord(11270003); // QOS
                Btn_AllPaste = AcCommon.SharedInstance.Wording.GetWord(11140031); // 全て貼り付け
                BtnStart = AcCommon.SharedInstance.Wording.GetWord(11140005); // 設定を開始

                LblFlyoutMessage = AcCommon.SharedInstance.Wording.GetWord(13100016);
                MessageTitleError = AcCommon.SharedInstance.Wording.GetWord(11130050); // エラー
                MessageNotAdminLevel = AcCommon.SharedInstance.Wording.GetWord(13100024); // 管理者権限が無い
                MessageConfirm = AcCommon.SharedInstance.Wording.GetWord(11130047); // 確認
                MessageUserDuplication = AcCommon.SharedInstance.Wording.GetWord(13100026); // ユーザー認証情報の変更確認
                MessageCopyFailed = AcCommon.SharedInstance.Wording.GetWord(13100025); // 全て貼り付け失敗
                MessageUserDouble = AcCommon.SharedInstance.Wording.GetWord(11150117); // ユーザー認証情報が重複しています。

                MessageFlyoutPnlDraw = AcCommon.SharedInstance.Wording.GetWord(13100027);

                CamSettingStartTooltip = AcCommon.SharedInstance.Wording.GetWord(13100029);     // "設定を開始"
            }
            #endregion
        }

        /// <summary> 設定ステータス </summary>
        enum SETTABLE_RESULT
        {
            /// <summary>
            /// UpdateDevListAndCamBase counts only NG as a copy failure. OK updates the cell, while
            /// Unchanged and NoType leave the cell untouched and report no error.
            /// </summary>
            OK = 0,
            NG = 1,
            Unchanged = 2,
            NoType = 3,
        }

        /// <summary> ビューのタブ名 </summary>
        enum TABPAGE_INDEX
        {
            /// <summary>
            /// All is the tab added in the constructor, and Error is the tab CheckErrTabMake
            /// appends.
            /// </summary>
            All = 0,
            Error = 1,
        }


    }



}
