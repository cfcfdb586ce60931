/*
 * Holds the state behind the rework wizard's firmware-source page: a folder path, a file path,
 * which of the two is chosen, and a connection-mode message. The setters for the paths and the
 * selection flags call StartEnableCheck, so StartEnable keeps following the current mode and path;
 * the selection setters also flip DirEnable and FileEnable. SetItemData loads values received as
 * ViewItemData, and GetItemData returns the paths and the chosen mode under the same IDs. The
 * start command hands control to the base class, and localized strings live in the nested
 * WordModel_ReworkWizard, refreshed by SetWord.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using System.Windows;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using MaterialDesignThemes.Wpf;
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using Lorvolin.Bus.AdminConsole.AcProtocol;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using static Lorvolin.Bus.AdminConsole.TORVEZA.Define;

    public class ReworkWizardViewModel : ViewModelBase
    {
        /// <summary>
        /// Passed once to base.SetViewWidth in the constructor.
        /// </summary>
        private const int VIEWWIDTHBASE = 650;

        private WordModel_ReworkWizard _wordModel;
        private string _firmSelectPath;
        private bool _startEnable;
        private string _firmFilePath;
        private bool _isDirSelect;
        private bool _isFileSelect;
        private bool _dirEnable;
        private bool _fileEnable;
        private string _connectMode;
        private string _connectModeMessage;

        public DelegateCommand FolderSelectCommand { get; private set; }
        public DelegateCommand FileSelectCommand { get; private set; }
        public DelegateCommand StartCommand { get; private set; }

        /// <summary>
        /// Plain setter with no change notification. SetWord raises "WordModel" after refilling the
        /// strings, so that bindings with WordModel.* paths re-read them.
        /// </summary>
        public WordModel_ReworkWizard WordModel
        {
            set
            {
                this._wordModel = value;
            }
            get
            {
                return this._wordModel;
            }
        }
        /// <summary>
        /// Must not be set to null, because the StartEnableCheck call after the notification reads
        /// its Length.
        /// </summary>
        public string FirmSelectPath
        {
            set
            {
                this._firmSelectPath = value;
                this.RaisePropertyChanged("FirmSelectPath");
                this.StartEnableCheck();
            }
            get
            {
                return this._firmSelectPath;
            }
        }
        public bool StartEnable
        {
            set
            {
                this._startEnable = value;
                this.RaisePropertyChanged("StartEnable");
            }
            get
            {
                return this._startEnable;
            }
        }
        public string FirmFilePath
        {
            set
            {
                this._firmFilePath = value;
                this.RaisePropertyChanged("FirmFilePath");
                this.StartEnableCheck();
            }
            get
            {
                return this._firmFilePath;
            }
        }
        /// <summary>
        /// Only the true branch switches the enable flags. Setting false leaves DirEnable and
        /// FileEnable as they were, so the other selection setter is what changes them.
        /// </summary>
        public bool IsDirSelect
        {
            set
            {
                this._isDirSelect = value;
                this.RaisePropertyChanged("IsDirSelect");
                if (_isDirSelect)
                {
                    this.DirEnable = true;
                    this.FileEnable = false;
                }
                this.StartEnableCheck();
            }
            get
            {
                return this._isDirSelect;
            }
        }
        public bool IsFileSelect
        {
            set
            {
                this._isFileSelect = value;
                this.RaisePropertyChanged("IsFileSelect");
                if (_isFileSelect)
                {
                    this.DirEnable = false;
                    this.FileEnable = true;
                }
                this.StartEnableCheck();
            }
            get
            {
                return this._isFileSelect;
            }
        }
        public bool DirEnable
        {
            set
            {
                this._dirEnable = value;
                this.RaisePropertyChanged("DirEnable");
            }
            get
            {
                return this._dirEnable;
            }
        }
        public bool FileEnable
        {
            set
            {
                this._fileEnable = value;
                this.RaisePropertyChanged("FileEnable");
            }
            get
            {
                return this._fileEnable;
            }
        }
        public string ConnectMode
        {
            set
            {
                this._connectMode = value;
                this.RaisePropertyChanged("ConnectMode");
            }
            get
            {
                return this._connectMode;
            }
        }
        /// <summary>
        /// Set only from SetItemData's CONNECT_MODE branch and shown through a one-way binding.
        /// </summary>
        public string ConnectModeMessage
        {
            set
            {
                this._connectModeMessage = value;
                this.RaisePropertyChanged("ConnectModeMessage");
            }
            get
            {
                return this._connectModeMessage;
            }
        }

        #region マージン
        /// <summary>
        /// These auto-properties raise no change notification, so the view sees whatever SetMargin
        /// stored before its bindings first read them.
        /// </summary>
        public Thickness Margin_txtConnectMode { set; get; }
        public Thickness Margin_cdFileSelectArea { set; get; }
        public Thickness Margin_txtFirmSelectPath { set; get; }
        public Thickness Margin_btnFolderSelect { set; get; }
        public Thickness Margin_btnStart { set; get; }
        public Thickness Margin_rbFirmDir { set; get; }
        public Thickness Margin_rbFirmFile { set; get; }
        public Thickness Margin_txtFirmFilePath { set; get; }
        public Thickness Margin_btnFileSelect { set; get; }
        #endregion

        #region *** Constructor ***
        public ReworkWizardViewModel()
        {
            // WordModel must exist and be filled before the commands or SetItemData use its
            // strings, such as FileFilter and the connection-mode words.
            this.WordModel = new WordModel_ReworkWizard();
            this.SetWord();

            this.FolderSelectCommand = new DelegateCommand(this.FolderSelectCommandProcess);
            this.FileSelectCommand = new DelegateCommand(this.FileSelectCommandProcess);
            this.StartCommand = new DelegateCommand(this.StartCommandProcess);

            base.SetViewWidth(VIEWWIDTHBASE);

            // Order matters here. With neither mode selected, StartEnableCheck reads FirmFilePath,
            // so FirmFilePath is made empty first; setting FirmSelectPath first would run the
            // check while FirmFilePath is still null. Afterwards StartEnable is false.
            this.FirmFilePath = string.Empty;
            this.FirmSelectPath = string.Empty;

            this.SetMargin();
        }

        /// <summary>
        /// Folder mode needs a non-empty FirmSelectPath, and every other state, including neither
        /// mode selected, falls back to FirmFilePath. For example, IsDirSelect false with a
        /// non-empty FirmFilePath enables start even when IsFileSelect is also false.
        /// </summary>
        private void StartEnableCheck()
        {
            bool enable = false;
            if (_isDirSelect)
            {
                if (FirmSelectPath.Length > 0)
                {
                    enable = true;
                }
            }
            else
            {
                if (FirmFilePath.Length > 0)
                {
                    enable = true;
                }
            }

            if (enable)
            {
                StartEnable = true;
            }
            else
            {
                StartEnable = false;
            }
        }
        #endregion *** Constructor ***

        #region *** Command処理 ***
        private void FolderSelectCommandProcess()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // Opens at the current folder. A cancelled dialog or an empty selection leaves
            // FirmSelectPath unchanged.
            dialog.SelectedPath = this.FirmSelectPath;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.SelectedPath.Length > 0)
                {
                    this.FirmSelectPath = dialog.SelectedPath;
                }
            }
        }
        private void FileSelectCommandProcess()
        {
            // Fully qualified because both System.Windows.Forms and Microsoft.Win32 are imported,
            // and each has an OpenFileDialog.
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.Filter = this.WordModel.FileFilter;
            // Starts in the current file's folder only when that file still exists; otherwise the
            // dialog chooses its own starting folder.
            if (File.Exists(this.FirmFilePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(this.FirmFilePath);
            }
            // ShowDialog returns bool?, so only an explicit true counts as a chosen file; false
            // and null both leave FirmFilePath as it was.
            var result = dialog.ShowDialog();

            if (result == true)
            {
                this.FirmFilePath = dialog.FileName;
            }
        }
        private void StartCommandProcess()
        {
            // Hands off to the base class without further checks here; the button can only fire
            // while StartEnable is true.
            base.ExecutOKCommand();
        }
        #endregion *** Command処理 ***

        #region *** Word関連 ***
        public override void SetWord()
        {
            this.WordModel.SetWord();

            base.RaisePropertyChanged("WordModel");
        }
        #endregion *** Word関連 ***

        /// <summary>
        /// The values come from Define's margin constants through the using static import. Call
        /// this before the view binds, because these properties do not notify.
        /// </summary>
        public void SetMargin()
        {
            this.Margin_txtConnectMode = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);
            this.Margin_cdFileSelectArea = new Thickness(Margin16pxW, Margin16pxH, Margin16pxW, Margin4pxH);
            this.Margin_txtFirmSelectPath = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);
            this.Margin_btnFolderSelect = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            this.Margin_btnStart = new Thickness(Margin8pxW, Margin4pxH, Margin8pxW, Margin16pxH);
            this.Margin_rbFirmDir = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);
            this.Margin_rbFirmFile = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);
            this.Margin_txtFirmFilePath = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);
            this.Margin_btnFileSelect = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
        }

        /// <summary>
        /// Items with unknown IDs are ignored. Each Value is cast directly, so a Value of the wrong
        /// type throws InvalidCastException.
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)RECEIVEDID.FIRM_DIR_SAVE_PATH:
                        this.FirmSelectPath = (string)itemData.Value;
                        break;
                    case (int)RECEIVEDID.FIRM_FILE_SAVE_PATH:
                        this.FirmFilePath = (string)itemData.Value;
                        break;
                    // The flag reads inverted: true selects the file option and false the folder
                    // option. This matches GetItemData, which writes IsFileSelect under this ID,
                    // so a page left in file mode sends true and is restored with IsFileSelect
                    // set.
                    case (int)RECEIVEDID.FIRM_DIR_IS_CHECK:
                        bool DirCheck = (bool)itemData.Value;
                        if (DirCheck)
                        {
                            this.IsFileSelect = true;
                        }
                        else
                        {
                            this.IsDirSelect = true;
                        }
                        break;
                    case (int)RECEIVEDID.CONNECT_MODE:
                        this.ConnectMode = (string)itemData.Value;
                        // Only "ADVANCED" and "DHCP" produce a message, formatted as label, colon,
                        // mode word. Any other mode keeps the previous ConnectModeMessage.
                        if (ConnectMode == "ADVANCED")
                        {
                            this.ConnectModeMessage = string.Format("{0}:{1}", WordModel.TxtConnectMode, WordModel.ConnectModeAdvanced);
                        }
                        if (ConnectMode == "DHCP")
                        {
                            this.ConnectModeMessage = string.Format("{0}:{1}", WordModel.TxtConnectMode, WordModel.ConnectModeDhcp);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns three items: both paths and the selection flag. ConnectMode is received but
        /// never returned.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            List<ViewItemData> getItemList = new List<ViewItemData>();

            ViewItemData viewitemdata = new ViewItemData();
            viewitemdata.ItemID = (int)RECEIVEDID.FIRM_DIR_SAVE_PATH;
            viewitemdata.Value = FirmSelectPath;
            getItemList.Add(viewitemdata);

            viewitemdata = new ViewItemData();
            viewitemdata.ItemID = (int)RECEIVEDID.FIRM_FILE_SAVE_PATH;
            viewitemdata.Value = FirmFilePath;
            getItemList.Add(viewitemdata);

            // True only when file mode is selected. Folder mode and no selection both send false,
            // which SetItemData turns into folder mode.
            bool selectedFile = false;
            if (IsFileSelect)
            {
                selectedFile = true;
            }
            viewitemdata = new ViewItemData();
            viewitemdata.ItemID = (int)RECEIVEDID.FIRM_DIR_IS_CHECK;
            viewitemdata.Value = selectedFile;
            getItemList.Add(viewitemdata);

            return getItemList;
        }

        /// <summary>
        /// Plain holder of localized UI strings with no change notification of its own; the owning
        /// view model raises the change for the whole object.
        /// </summary>
        public class WordModel_ReworkWizard
        {
            public string TxtFirmSelectPath { set; get; }
            public string BtnFolderSelect { set; get; }
            public string BtnStart { set; get; }
            public string TxtFirmSelectFile { set; get; }
            public string BtnFileSelect { set; get; }
            public string FileFilter { set; get; }
            public string TxtConnectMode { set; get; }
            public string ConnectModeDhcp { set; get; }
            public string ConnectModeAdvanced { set; get; }

            #region *** 外部からの設定 ***
            /// <summary>
            /// Each string is looked up by WORDID from the shared Wording instance. FileFilter goes
            /// straight to OpenFileDialog.Filter, so it must follow that property's label|pattern
            /// format.
            /// </summary>
            public void SetWord()
            {
                TxtFirmSelectPath = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.TEXT_FIRM_SELECT_PATH);
                BtnFolderSelect = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.BUTTON_FOLDER_SELECT);
                BtnStart = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.BUTTON_START);
                TxtFirmSelectFile = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.TEXT_FIRM_SELECT_FILE);
                BtnFileSelect = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.BUTTON_FILE_SELECT);
                FileFilter = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.FIRM_FILE_SELECT_FILTER);
                TxtConnectMode = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.TXT_NETWORK_CONNECTMODE);
                ConnectModeDhcp = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.TXT_NETWORK_DHCP);
                ConnectModeAdvanced = AcCommon.SharedInstance.Wording.GetWord((int)WORDID.TXT_NETWORK_ADVANCEDSETING);
            }
            #endregion *** 外部からの設定 ***
        }
    }
}
