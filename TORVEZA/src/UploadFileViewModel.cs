/*
 * Backs an upload page: the user picks a category from a combo box, chooses a file or folder for
 * it, sets overwrite and camera-check options, and starts the upload by raising an admin-console
 * event. Values come in through SetItemData and go out through GetItemData as lists of
 * ViewItemData keyed by the ITEM_ constants. Setting SelectCategoryId drives the rest. It
 * recomputes which option panels are visible, then SetFileFilter clears the chosen path, swaps the
 * select command between a file dialog and a folder dialog, and picks the filter, title, icon and
 * tooltip. The chosen path in turn drives StartEnable. Display strings come from the nested
 * WordModel_UploadFileView, filled from the shared wording table.
 */
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Model
    /// View 表示
    /// </summary>
    public class UploadFileViewModel : AcWpfControl.ViewModelBase_ParentPage
    {
        #region 変数宣言

        /// <summary>
        /// Passed once to the inherited SetViewWidth from the constructor.
        /// </summary>
        private const Int32 VIEWWIDTHBASE = 340;

        /// <summary>
        /// These are the ItemIDs exchanged through SetItemData and GetItemData. SetItemData accepts
        /// all thirteen, but GetItemData returns only nine. The category list, group-upload flag,
        /// update category and extension-app data flow in only.
        /// </summary>
        private const Int32 ITEM_CATEGORY = 10146;
        private const Int32 ITEM_SELECTCATEGORY = 10147;
        private const Int32 ITEM_ISNETWORKOVERWRITE = 10148;
        private const Int32 ITEM_ISBASICOVERWRITE = 10149;
        private const Int32 ITEM_ISSTREAMOVERWRITE = 10150;
        private const Int32 ITEM_FILENAME = 10151;
        private const Int32 ITEM_ISGROUPFILEUP = 10152;
        private const Int32 ITEM_FILEUPDATECATEGORY = 10153;
        private const Int32 ITEM_CAMERA1CHECK = 10154;
        private const Int32 ITEM_CAMERA2CHECK = 10155;
        private const Int32 ITEM_CAMERA3CHECK = 10156;
        private const Int32 ITEM_CAMERA4CHECK = 10157;
        private const Int32 ITEM_EXTAPPSUPPORTDATA = 10310;

        /// <summary>
        /// SetFileFilter replaces this on every category change with a command that runs either
        /// FileSelectCommandProcess or FolderSelectCommandProcess. It stays null until
        /// SelectCategoryId is first assigned.
        /// </summary>
        private AcWpfControl.DelegateCommand _fileSelectCommand;

        private bool _isNetworkOverWrite;

        private bool _isBasicOverWrite;

        private bool _isStreamOverWrite;

        /// <summary>
        /// The constructor sets this to String.Empty. The FileLocation setter reads Length, so
        /// every value assigned must be non-null.
        /// </summary>
        private String _fileLocation;

        private Viewbox _fileIcon;

        private String _openBtnTooltip;

        private String _fileTitle;

        private Visibility _visibleRecAdvOption;

        private Visibility _visibleCameraAdvOption;

        /// <summary>
        /// Tracks whether _fileLocation is non-empty. The FileLocation setter keeps it in step.
        /// </summary>
        private bool _startEnable;


        private WordModel_UploadFileView _wordModel;

        private bool _isGroupFileUp;

        /// <summary>
        /// Visibility of the four camera checkboxes, decided by SetVisibleControl for extension-app
        /// categories.
        /// </summary>
        private Visibility _chkCamera;
        private bool _chkCamera1Check;
        private bool _chkCamera2Check;
        private bool _chkCamera3Check;
        private bool _chkCamera4Check;

        /// <summary>
        /// The setter raises a change notification so that the bound button picks up the handler
        /// SetFileFilter swaps in.
        /// </summary>
        public AcWpfControl.DelegateCommand FileSelectCommand
        {
            get
            {
                return _fileSelectCommand;
            }

            set
            {
                _fileSelectCommand = value;
                RaisePropertyChanged("FileSelectCommand");
            }
        }

        /// <summary>
        /// Created once in the constructor. Running it only raises UploadFileView_Start; whether
        /// Start is allowed is exposed separately through StartEnable.
        /// </summary>
        public AcWpfControl.DelegateCommand StartCommand { get; private set; }

        public bool IsNetworkOverWrite
        {
            get
            {
                return this._isNetworkOverWrite;
            }
            set
            {
                this._isNetworkOverWrite = value;
                this.RaisePropertyChanged("IsNetworkOverWrite");
            }
        }

        public bool IsBasicOverWrite
        {
            get
            {
                return this._isBasicOverWrite;
            }
            set
            {
                this._isBasicOverWrite = value;
                this.RaisePropertyChanged("IsBasicOverWrite");
            }
        }

        public bool IsStreamOverWrite
        {
            get
            {
                return this._isStreamOverWrite;
            }
            set
            {
                this._isStreamOverWrite = value;
                this.RaisePropertyChanged("IsStreamOverWrite");
            }
        }


        /// <summary>
        /// コンボボックスの選択肢
        /// </summary>
        private List<ComboItemInfo> _categoryItem { get; set; }

        /// <summary>
        /// コンボボックスの選択肢
        /// </summary>
        public List<ComboItemInfo> CategoryItem
        {
            get { return this._categoryItem; }
            set
            {
                this._categoryItem = value;
                this.RaisePropertyChanged("CategoryItem");
            }
        }

        /// <summary>
        /// コンボボックスの選択値
        /// </summary>
        private Int32 _selectCategoryId { get; set; }

        /// <summary>
        /// コンボボックスの選択値
        /// </summary>
        public Int32 SelectCategoryId
        {
            get { return this._selectCategoryId; }
            set
            {
                this._selectCategoryId = value;
                this.RaisePropertyChanged("SelectCategoryId");
                // The order matters. SetVisibleControl reads ExtAppSupportDataDic for extension
                // categories, and only then does SetFileFilter clear FileLocation, which drops
                // StartEnable to false. Assigning any category, even the current one, therefore
                // discards a previously chosen file.
                this.SetVisibleControl(this._selectCategoryId);
                this.SetFileFilter(this._selectCategoryId);

            }
        }

        /// <summary>
        /// ファイルのパス
        /// </summary>
        public string FileLocation
        {
            // Read by GetItemData, and by both dialogs to seed their starting location.
            get
            {
                return _fileLocation;
            }
            set
            {
                _fileLocation = value;
                this.RaisePropertyChanged("FileLocation");

                // Example: assigning "" gives StartEnable false. Any non-empty path, whether
                // chosen in a dialog or sent as ITEM_FILENAME, gives true.
                if (_fileLocation.Length > 0)
                {
                    this.StartEnable = true;
                }
                else
                {
                    this.StartEnable = false;
                }
            }
        }

        /// <summary>
        /// ファイル選択のアイコン
        /// </summary>
        public Viewbox FileIcon
        {
            // Receives the Viewbox of an IconItemData built in SetFileFilter: either the file
            // button icon or the folder button icon.
            get { return this._fileIcon; }
            set
            {
                this._fileIcon = value;
                this.RaisePropertyChanged("FileIcon");
            }
        }

        /// <summary>
        /// Set by SetFileFilter to the open-file or open-folder caption, matching the current
        /// select command.
        /// </summary>
        public String OpenBtnTooltip
        {
            get { return this._openBtnTooltip; }
            set
            {
                _openBtnTooltip = value;
                RaisePropertyChanged("OpenBtnTooltip");
            }
        }

        public String FileTitle
        {
            get { return this._fileTitle; }
            set
            {
                this._fileTitle = value;
                RaisePropertyChanged("FileTitle");
            }
        }

        /// <summary>
        /// Visible only while RecorderFirmVersion is selected. SetVisibleControl collapses it first
        /// on every change.
        /// </summary>
        public Visibility VisibleRecAdvOption
        {
            get { return this._visibleRecAdvOption; }
            set
            {
                this._visibleRecAdvOption = value;
                this.RaisePropertyChanged("VisibleRecAdvOption");
            }
        }

        /// <summary>
        /// Visible only while CameraFirmVersion is selected, under the same collapse-first rule.
        /// </summary>
        public Visibility VisibleCameraAdvOption
        {
            get { return this._visibleCameraAdvOption; }

            set
            {
                this._visibleCameraAdvOption = value;
                this.RaisePropertyChanged("VisibleCameraAdvOption");
            }
        }


        public Boolean StartEnable
        {
            get { return this._startEnable; }
            set
            {
                _startEnable = value;
                RaisePropertyChanged("StartEnable");
            }
        }

        /// <summary>
        /// The setter raises nothing. SetWord raises "WordModel" after refilling. SetFileFilter
        /// changes WordModel.FileFilter without a notification, and only FileSelectCommandProcess
        /// reads it, when the dialog opens.
        /// </summary>
        public WordModel_UploadFileView WordModel
        {
            get { return this._wordModel; }
            set { this._wordModel = value; }
        }

        /// <summary>
        /// ファイルのアップデートカテゴリー
        /// </summary>
        private Int32 fileUpdateCategory { get; set; }


        /// <summary>カメラ指定表示フラグ</summary>
        public Visibility ChkCamera
        {
            get { return this._chkCamera; }
            set
            {
                _chkCamera = value;
                // The raised name matches the property name, so a binding to ChkCamera refreshes
                // from this notification.
                this.RaisePropertyChanged("ChkCamera");
            }
        }

        /// <summary>カメラ指定①フラグ</summary>
        public bool ChkCamera1Check
        {
            // The four camera flags round-trip. SetItemData writes them from ITEM_CAMERA1CHECK
            // through ITEM_CAMERA4CHECK, and GetItemData returns them under the same IDs.
            get { return this._chkCamera1Check; }
            set
            {
                _chkCamera1Check = value;
                this.RaisePropertyChanged("ChkCamera1Check");
            }
        }

        /// <summary>カメラ指定②フラグ</summary>
        public bool ChkCamera2Check
        {
            get { return this._chkCamera2Check; }
            set
            {
                _chkCamera2Check = value;
                this.RaisePropertyChanged("ChkCamera2Check");
            }
        }

        /// <summary>カメラ指定③フラグ</summary>
        public bool ChkCamera3Check
        {
            get { return this._chkCamera3Check; }
            set
            {
                _chkCamera3Check = value;
                this.RaisePropertyChanged("ChkCamera3Check");
            }
        }

        /// <summary>カメラ指定④フラグ</summary>
        public bool ChkCamera4Check
        {
            get { return this._chkCamera4Check; }
            set
            {
                _chkCamera4Check = value;
                this.RaisePropertyChanged("ChkCamera4Check");
            }
        }

        /// <summary>
        /// Keyed by category id minus Define.UPCategory_ExtApp. SetVisibleControl reads it only at
        /// the moment a category is set. If one SetItemData list carries ITEM_SELECTCATEGORY before
        /// ITEM_EXTAPPSUPPORTDATA, the camera checkboxes stay collapsed until the category is set
        /// again.
        /// </summary>
        public Dictionary<Int32, ExtAppSupportData> ExtAppSupportDataDic { get; set; }

        #endregion

        #region margin

        /// <summary>
        /// These are plain auto-properties with no change notification. SetMargin fills them from
        /// the constructor, using the inherited Margin*px values, before any binding reads them.
        /// </summary>
        public Thickness Margin_pnlBase { get; set; }
        public Thickness Margin_lblInfoMessage { get; set; }
        public Thickness Margin_cdLayer { get; set; }
        public Thickness Margin_pnlLayer { get; set; }
        public Thickness Margin_cmbCategory { get; set; }
        public Thickness Margin_txtUploadFile { get; set; }
        public Thickness Margin_btnOpenFile { get; set; }
        public Thickness Margin_chkNetworkOverWrite { get; set; }
        public Thickness Margin_chkBasicOverWrite { get; set; }
        public Thickness Margin_chkStreamOverWrite { get; set; }

        public Thickness Margin_btnStart { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadFileViewModel()
        {
            // _fileLocation must be non-null before anything assigns or reads FileLocation.
            // _isNetworkOverWrite keeps its default of false.
            this._fileLocation = String.Empty;
            this._fileTitle = String.Empty;
            this._isBasicOverWrite = false;
            this._isStreamOverWrite = false;
            this._startEnable = false;
            this._isGroupFileUp = false;
            this.StartCommand = new AcWpfControl.DelegateCommand(StartCommandProcess);
            // WordModel must exist before SetWord, which dereferences it. The constructor never
            // sets a category or calls SetFileFilter. Until a category arrives, SelectCategoryId
            // is 0, FileSelectCommand is null, FileTitle is empty and FileFilter is the
            // recorder-firmware filter from WordModel.SetWord.
            this.WordModel = new WordModel_UploadFileView();
            this.SetWord();
            this.SetMargin();
            SetViewWidth(VIEWWIDTHBASE);
        }

        /// <summary>
        /// ファイルを選択
        /// </summary>
        private void FileSelectCommandProcess()
        {
            // Category ids 0 and 1 get a prompt before the dialog. For 0, the MsgGroupRecording
            // event is raised and the dialog opens whatever the handler does.
            if (0 == this.SelectCategoryId)
            {
                this.GenerateAdminConsoleEvent((Int32)TORVEZA_EventID.UploadFileView_MsgGroupRecording);
            }
            else if (1 == this.SelectCategoryId)
            {
                // For 1, the args go out with Result_Bool preset to true. A handler that sets it
                // to false cancels the selection, and one that leaves it alone lets the dialog
                // open.
                AdminConsoleEventArgs eventArgs = new AdminConsoleEventArgs();
                eventArgs.EventID = (Int32)TORVEZA_EventID.UploadFileView_MsgGrpUploadWarning;
                eventArgs.Result_Bool = true;
                this.GenerateAdminConsoleEvent(eventArgs);
                if (false == eventArgs.Result_Bool)
                {
                    return;
                }
            }

            // This is the Microsoft.Win32 dialog named through the alias at the top, not the
            // WinForms one. Its ShowDialog returns bool?, so comparing with true treats both false
            // and null as no choice.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            // The filter is whatever SetFileFilter or WordModel.SetWord last stored. A category
            // matched by no case in SetFileFilter keeps the previous category's filter.
            openFileDialog.Filter = this.WordModel.FileFilter;
            // Only an existing file seeds InitialDirectory. An empty path, or a folder path from
            // FolderSelectCommandProcess, fails File.Exists, so the dialog opens in its default
            // location.
            if (System.IO.File.Exists(this.FileLocation))
            {
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.FileLocation);
            }
            if (openFileDialog.ShowDialog() == true)
            {
                // Assigning through the property raises the notification and enables Start. On
                // cancel, the previous path and StartEnable stay as they were.
                this.FileLocation = openFileDialog.FileName;

            }
        }

        /// <summary>
        /// SetFileFilter installs this folder variant for CameraAppFirmVersion and
        /// RecorderAppFirmVersion. It skips the category 0 and 1 prompts and uses the WinForms
        /// FolderBrowserDialog.
        /// </summary>
        private void FolderSelectCommandProcess()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            // The dialog is pre-filled with the current path, which is empty right after a
            // category change because SetFileFilter cleared it.
            dialog.SelectedPath = this.FileLocation;
            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                string path = dialog.SelectedPath;
                // An OK with an empty SelectedPath leaves FileLocation untouched, so an empty
                // folder choice never enables Start.
                if(path.Length > 0 )
                {
                    this.FileLocation = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// スタート
        /// </summary>
        private void StartCommandProcess()
        {
            // The event carries no values. The current inputs are available through GetItemData.
            this.GenerateAdminConsoleEvent((Int32)TORVEZA_EventID.UploadFileView_Start);
        }

        /// <summary>
        /// 資料を設定する
        /// </summary>
        public override void SetWord()
        {
            // WordModel.SetWord also resets FileFilter to the recorder-firmware filter, whatever
            // the selected category, and that holds until the next SetFileFilter. Raising
            // "WordModel" refreshes every binding into its plain properties at once.
            this.WordModel.SetWord();
            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// マージンを設定する
        /// </summary>
        public void SetMargin()
        {
            // All margins scale with the inherited Margin*px values. Zero entries keep a control
            // flush on that side.
            this.Margin_pnlBase = new Thickness(Margin6pxW, 0, Margin6pxW, Margin4pxH);
            this.Margin_lblInfoMessage = new Thickness(0, 0, 0, Margin12pxH);
            this.Margin_cdLayer = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_pnlLayer = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin6pxH);
            this.Margin_cmbCategory = new Thickness(0, 0, 0, 0);
            this.Margin_txtUploadFile = new Thickness(0, Margin6pxH, 0, Margin8pxH);
            this.Margin_btnOpenFile = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_chkNetworkOverWrite = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_chkBasicOverWrite = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_chkStreamOverWrite = new Thickness(0, 0, 0, 0);
            this.Margin_btnStart = new Thickness(0, 0, 0, 0);
        }
        /// <summary>
        /// 画面外非同期の値変更用
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored. Items are applied in list order, and an ItemID with no
            // matching case is skipped.
            if (null == itemDataList)
            {
                return;
            }

            foreach (ViewItemData dataSender in itemDataList)
            {
                // Each case casts Value to the exact type it names. A Value of any other type
                // throws InvalidCastException and stops the rest of the list.
                switch (dataSender.ItemID)
                {
                    case ITEM_CATEGORY:
                        // Goes through SetComboItemData so that the current selection is checked
                        // against the new list.
                        this.SetComboItemData((List<ComboItemInfo>)dataSender.Value);
                        break;
                    case ITEM_SELECTCATEGORY:
                        // Setting the category runs SetFileFilter, which clears FileLocation. An
                        // ITEM_FILENAME placed earlier in the same list is wiped, so the file name
                        // must come after the category.
                        this.SelectCategoryId = (Int32)dataSender.Value;
                        break;
                    case ITEM_FILENAME:
                        this.FileLocation = (String)dataSender.Value;
                        break;
                    case ITEM_ISNETWORKOVERWRITE:
                        this.IsNetworkOverWrite = (Boolean)dataSender.Value;
                        break;
                    case ITEM_ISBASICOVERWRITE:
                        this.IsBasicOverWrite = (Boolean)dataSender.Value;
                        break;
                    case ITEM_ISSTREAMOVERWRITE:
                        this.IsStreamOverWrite = (Boolean)dataSender.Value;
                        break;
                    case ITEM_ISGROUPFILEUP:
                        // Written straight to the field, with no change notification.
                        this._isGroupFileUp = (Boolean)dataSender.Value;
                        break;
                    case ITEM_FILEUPDATECATEGORY:
                        this.fileUpdateCategory = (Int32)dataSender.Value;
                        break;
                    case ITEM_CAMERA1CHECK:
                        this.ChkCamera1Check = (Boolean)dataSender.Value;
                        break;
                    case ITEM_CAMERA2CHECK:
                        this.ChkCamera2Check = (Boolean)dataSender.Value;
                        break;
                    case ITEM_CAMERA3CHECK:
                        this.ChkCamera3Check = (Boolean)dataSender.Value;
                        break;
                    case ITEM_CAMERA4CHECK:
                        this.ChkCamera4Check = (Boolean)dataSender.Value;
                        break;
                    case ITEM_EXTAPPSUPPORTDATA:
                        this.ExtAppSupportDataDic = (Dictionary<int, ExtAppSupportData>)dataSender.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 画面の値すべてを取得して入力チェック用の値を返す
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Returns nine items in a fixed order: category, file, the three overwrite flags, then
            // the four camera flags. Each entry gets a fresh ViewItemData, so no two list elements
            // share an instance.
            List<ViewItemData> returnValues = new List<ViewItemData>();

            ViewItemData tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_SELECTCATEGORY;
            tmpItem.Value = this.SelectCategoryId;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_FILENAME;
            tmpItem.Value = this.FileLocation;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_ISNETWORKOVERWRITE;
            tmpItem.Value = this.IsNetworkOverWrite;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_ISBASICOVERWRITE;
            tmpItem.Value = this.IsBasicOverWrite;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_ISSTREAMOVERWRITE;
            tmpItem.Value = this.IsStreamOverWrite;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_CAMERA1CHECK;
            tmpItem.Value = this.ChkCamera1Check;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_CAMERA2CHECK;
            tmpItem.Value = this.ChkCamera2Check;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_CAMERA3CHECK;
            tmpItem.Value = this.ChkCamera3Check;
            returnValues.Add(tmpItem);

            tmpItem = new ViewItemData();
            tmpItem.ItemID = ITEM_CAMERA4CHECK;
            tmpItem.Value = this.ChkCamera4Check;
            returnValues.Add(tmpItem);

            return returnValues;
        }

        /// <summary>
        /// コンボボックスの値をセットする
        /// </summary>
        public void SetComboItemData(List<ComboItemInfo> comboItem)
        {
            // comboItem must be non-null, because both the loop and Count dereference it.
            this.CategoryItem = comboItem;

            //選択項目再セット
            int backupCategoryId = this.SelectCategoryId;
            this.SelectCategoryId = -1;//本当は-1にする必要はない。+1-1の時に通知されないため。
            this.SelectCategoryId = backupCategoryId;

            // Example: with values {2, 5} and 3 selected, the id goes to -1, then back to 3, finds
            // no match and ends at 2. With 5 selected it ends at 5. An empty list leaves the old
            // id selected even though the list does not offer it.
            bool hitFlag = false;
            foreach(ComboItemInfo combo in comboItem)
            {
                if(backupCategoryId == combo.Value)
                {
                    hitFlag = true;
                    break;
                }
            }

            if(!hitFlag && comboItem.Count > 0)
            {
                //候補から外れたら、先頭値に再設定
                this.SelectCategoryId = comboItem[0].Value;
            }
        }

        /// <summary>
        /// 表示コントロールを変更する
        /// </summary>
        private void SetVisibleControl(Int32 categoryId)
        {
            // All three are collapsed first, so after any change at most one of the recorder
            // panel, camera panel and camera checkboxes is visible.
            this.VisibleCameraAdvOption = Visibility.Collapsed;
            this.VisibleRecAdvOption = Visibility.Collapsed;
            this.ChkCamera = Visibility.Collapsed;

            switch (categoryId)
            {
                // 記録装置ファームウェアの場合は表示を切り替える
                case (Int32)ADMIN_FILE_CATEGORY.RecorderFirmVersion:
                    this.VisibleRecAdvOption = Visibility.Visible;
                    break;
                // カメラ本体ファームウェアの場合は表示を切り替える
                case (Int32)ADMIN_FILE_CATEGORY.CameraFirmVersion:
                    this.VisibleCameraAdvOption = Visibility.Visible;
                    break;
                default:
                    // Ids from Define.UPCategory_ExtApp upward are extension-app categories, and
                    // the offset becomes the dictionary key: UPCategory_ExtApp + 3 looks up key 3.
                    // The checkboxes appear only when the dictionary exists, holds that key and
                    // the entry is not an AI processing relay app. Every other case leaves them
                    // collapsed.
                    if (Define.UPCategory_ExtApp <= categoryId)
                    {
                        var extCategoryId = categoryId - Define.UPCategory_ExtApp;
                        if (null != this.ExtAppSupportDataDic
                            && this.ExtAppSupportDataDic.ContainsKey(extCategoryId)
                            && false == this.ExtAppSupportDataDic[extCategoryId].IsAiProcessingRelayApp())
                        {
                            this.ChkCamera = Visibility.Visible;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// ファイル選択画面の絞込みを設定する
        /// </summary>
        private void SetFileFilter(Int32 categoryId)
        {
            // Clearing the path disables Start until a new one is chosen. The defaults below suit
            // a file pick; only the two app-firmware cases switch to the folder command, title,
            // icon and tooltip.
            this.FileLocation = String.Empty;
            this.FileSelectCommand = new DelegateCommand(FileSelectCommandProcess);
            String fileTitle = this.WordModel.File;
            IconItemData staicIcon = new IconItemData("button_File");
            String tooltip = this.WordModel.BtnOpenFile;
            // Casting an int to the enum never fails, so an id with no named member falls to
            // default.
            switch ((ADMIN_FILE_CATEGORY)categoryId)
            {
                case ADMIN_FILE_CATEGORY.RecorderFirmVersion:
                    this.WordModel.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterRecFirm);
                    break;
                case ADMIN_FILE_CATEGORY.CameraFirmVersion:
                    this.WordModel.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterCameraFirm);
                    break;
                case ADMIN_FILE_CATEGORY.AutoSetting:
                    this.WordModel.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterAutoSetup);
                    break;
                case ADMIN_FILE_CATEGORY.NewSettingData:
                    this.WordModel.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterNewSetting);
                    break;
                case ADMIN_FILE_CATEGORY.AerialCameraFirmware:
                    this.WordModel.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterAerialCameraFirmware);
                    break;
                case ADMIN_FILE_CATEGORY.CameraAppFirmVersion:
                    // Folder categories leave WordModel.FileFilter as it was, since only the file
                    // dialog reads it.
                    FileSelectCommand = new AcWpfControl.DelegateCommand(FolderSelectCommandProcess);
                    fileTitle = this.WordModel.Directory;
                    staicIcon = new IconItemData("button_Folder");
                    tooltip = this.WordModel.BtnOpenFolder;
                    break;
                case ADMIN_FILE_CATEGORY.RecorderAppFirmVersion:
                    FileSelectCommand = new AcWpfControl.DelegateCommand(FolderSelectCommandProcess);
                    fileTitle = this.WordModel.Directory;
                    staicIcon = new IconItemData("button_Folder");
                    tooltip = this.WordModel.BtnOpenFolder;
                    break;
                case ADMIN_FILE_CATEGORY.CertificateFile:
                    this.WordModel.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterCertificateFile);
                    break;
                default:
                    // An id below UPCategory_ExtApp that matches no case changes nothing here
                    // beyond the defaults set above, so the earlier filter stays.
                    if (Define.UPCategory_ExtApp <= categoryId)
                    {
                        // その他ソフトファイル更新
                        this.WordModel.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterExtApp);
                    }
                    break;
            }
            // These are published only after the switch has chosen them, so the title, icon and
            // tooltip change together.
            this.FileTitle = fileTitle;
            this.FileIcon = staicIcon.Icon;
            this.OpenBtnTooltip = tooltip;
        }

        /// <summary>
        /// ViewModel用の資料
        /// </summary>
        public class WordModel_UploadFileView
        {
            /// <summary>
            /// 情報メッセージ
            /// </summary>
            public string InfoMessage { get; set; }

            /// <summary>
            /// サーバー情報設定の上書き
            /// </summary>
            public string NetworkOverWrite { get; set; }

            /// <summary>
            /// カメラ情報設定の上書き
            /// </summary>
            public string BasicCamTitleOverWrite { get; set; }

            /// <summary>
            /// F.Memory情報設定の上書き
            /// </summary>
            public string StreamMulticastOverWrite { get; set; }

            /// <summary>
            /// 種類
            /// </summary>
            public string Category { get; set; }

            /// <summary>
            /// ファイル名
            /// </summary>
            public string File { get; set; }

            /// <summary>
            /// フォルダ名
            /// </summary>
            public string Directory { get; set; }

            /// <summary>
            /// ファイルフィルタ
            /// </summary>
            public string FileFilter { get; set; }

            /// <summary>
            /// ファイルを開く
            /// </summary>
            public string BtnOpenFile { get; set; }

            /// <summary>
            /// フォルダを開く
            /// </summary>
            public string BtnOpenFolder { get; set; }

            /// <summary>
            /// 開始
            /// </summary>
            public string StartProcess { get; set; }

            /// <summary>
            /// タイトル部のキャプション
            /// </summary>
            public string UploadStartTooltip { get; set; }

            /// <summary>
            /// KMS更新の有無
            /// </summary>
            public string lblSelectKMS { get; set; }

            /// <summary>
            /// OX.x-0 のカメラ指定チェックボックス
            /// </summary>
            public string chkCamera1 { get; set; }
            /// <summary>
            /// OX.x-0 のカメラ指定チェックボックス
            /// </summary>
            public string chkCamera2 { get; set; }
            /// <summary>
            /// OX.x-0 のカメラ指定チェックボックス
            /// </summary>
            public string chkCamera3 { get; set; }
            /// <summary>
            /// OX.x-0 のカメラ指定チェックボックス
            /// </summary>
            public string chkCamera4 { get; set; }

            /// <summary>
            /// 単語を設定する
            /// </summary>
            public void SetWord()
            {
                // Every caption is read afresh from the shared wording table by word id on each
                // call.
                this.InfoMessage = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgInfomationUpload);
                this.NetworkOverWrite = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblNetworkOverWrite);
                this.BasicCamTitleOverWrite = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblBasicCamTitleOverWrite);
                this.StreamMulticastOverWrite = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblStreamMulticastOverWrite);
                this.Category = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblCategory);
                this.File = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblFile);
                this.Directory = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblDirectory);
                // FileFilter starts as the recorder-firmware filter, and SetFileFilter overwrites
                // it per category.
                this.FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.MsgFilterRecFirm);
                this.BtnOpenFile = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblBtnFileSelect);
                this.BtnOpenFolder = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblBtnFolderSelect);
                this.StartProcess = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblBtnStart);
                this.UploadStartTooltip = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblUploadStartTooltip);
                this.lblSelectKMS = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.LblSelectKMS);
                // The four camera labels share one word and differ only in the appended digit: the
                // ChkCameraSupport text followed by "1" through "4".
                this.chkCamera1 = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.ChkCameraSupport) + "1";
                this.chkCamera2 = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.ChkCameraSupport) + "2";
                this.chkCamera3 = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.ChkCameraSupport) + "3";
                this.chkCamera4 = AcCommon.SharedInstance.Wording.GetWord((int)Define.WORDID.ChkCameraSupport) + "4";
            }
        }
    }
}
