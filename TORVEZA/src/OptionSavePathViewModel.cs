/*
 * Backs the save-location options view: it holds the folder where images are saved, the selected
 * resolution id and their localized labels, plus scaled sizes and margins that the view binds to.
 * The constructor creates the command, loads the words, builds the margins and sizes, and fills
 * the resolution combo list. The host passes stored values in through SetItemData and reads the
 * edited ones back through GetItemData, which returns only the folder path and the resolution id.
 * The folder button runs GeneralFolderCommandProcess, which opens a folder browser and keeps a new
 * path only if a non-empty one is chosen and Utility.EnableWriteFolder accepts it.
 */
using System.Collections.Generic;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Class for "OptionSavePathView"
    /// </summary>
    public class OptionSavePathViewModel : AcWpfControl.ViewModelBase
    {
        #region "Constant values"
        /// <summary>
        /// Width of the view at base scale
        /// </summary>
        private const int VIEWWIDTHBASE = 830;
        /// <summary>
        /// Height of the view at base scale
        /// </summary>
        private const int VIEWHEIGHTBASE = 600;
        /// <summary>
        /// Width of Combo at base scale
        /// </summary>
        private const int COMBO_WIDHT_BIG = 200;
        /// <summary>
        /// Size of each icon in width and height at base scale
        /// </summary>
        private const int ICON_SIZE = 30;
        #endregion

        #region "Define classes"
        /// <summary>
        /// Class contain words used in the view
        /// </summary>
        public class WordModel_OptionSavePathView
        {
            public string LvlGeneralTitle
            {
                get;
                set;
            }
            public string LvlGeneralHeader
            {
                get;
                set;
            }
            public string SavePlace
            {
                get;
                set;
            }
            public string OpenFolder
            {
                get;
                set;
            }
            public string LvlResolutionTitle
            {
                get;
                set;
            }
            public string MsgTitle_Error
            {
                get;
                set;
            }
            public string MsgErrorDisableWriteFolder
            {
                get;
                set;
            }
            /// <summary>
            /// Set words of the view
            /// </summary>
            public void SetWord()
            {
                // Each label is looked up by a numeric id in the shared wording table. These
                // properties raise no change notification, so the outer SetWord raises one for
                // WordModel after calling this.
                LvlGeneralTitle = AcCommon.SharedInstance.Wording.GetWord(13200019);
                LvlGeneralHeader = AcCommon.SharedInstance.Wording.GetWord(13200017);
                SavePlace = AcCommon.SharedInstance.Wording.GetWord(13160011);
                OpenFolder = AcCommon.SharedInstance.Wording.GetWord(11140016);
                LvlResolutionTitle = AcCommon.SharedInstance.Wording.GetWord(13200042);
                MsgTitle_Error = AcCommon.SharedInstance.Wording.GetWord(11130050);
                MsgErrorDisableWriteFolder = AcCommon.SharedInstance.Wording.GetWord(13280010);
            }
        }
        #endregion

        #region "Define commands"
        /// <summary>
        /// Command for when select folder button is clicked
        /// </summary>
        public AcWpfControl.DelegateCommand GeneralFolderCommand
        {
            // Assigned once in the constructor; the private setter keeps the view from swapping
            // the command.
            get;
            private set;
        }
        #endregion

        #region "Define variables"
        private WordModel_OptionSavePathView _wordModel;
        private string _generalFolderPath;
        private List<AcWpfControl.ComboItemInfo> _lesolutionListItem;
        private double _comboWidth;
        private double _middleTitleFontSize;
        private double _folderIconSize;
        #endregion

        #region "Define properties"
        /// <summary>
        /// Words
        /// </summary>
        public WordModel_OptionSavePathView WordModel
        {
            // The getter returns the field as is and the setter raises no notification, so
            // bindings refresh only through the explicit RaisePropertyChanged in SetWord.
            get
            {
                return _wordModel;
            }
            set
            {
                _wordModel = value;
            }
        }
        /// <summary>
        /// Filled by SetItemData from the MessageBoxTheme item and stays null until then;
        /// FolderSelect hands it unchanged to the error message box.
        /// </summary>
        private MaterialDesignThemes.Wpf.IBaseTheme _themeLorD { get; set; }
        /// <summary>
        /// Value of General Folder Path
        /// </summary>
        public string GeneralFolderPath
        {
            get
            {
                return _generalFolderPath;
            }
            set
            {
                _generalFolderPath = value;
                // Notifying here lets the bound text box show a path chosen through the dialog or
                // pushed in by SetItemData.
                RaisePropertyChanged("GeneralFolderPath");
            }
        }
        /// <summary>
        /// List
        /// </summary>
        public List<AcWpfControl.ComboItemInfo> ResolutionListItem
        {
            get
            {
                return _lesolutionListItem;
            }
            set
            {
                _lesolutionListItem = value;
                RaisePropertyChanged("ResolutionListItem");
            }
        }
        /// <summary>
        /// Private backing auto-property for SelectResolutionListId; only the public property below
        /// raises the change notification.
        /// </summary>
        private int _selectResolutionListId { get; set; }
        /// <summary>
        /// ID of combo
        /// </summary>
        public int SelectResolutionListId
        {
            get
            {
                return _selectResolutionListId;
            }
            set
            {
                _selectResolutionListId = value;
                RaisePropertyChanged("SelectResolutionListId");
            }
        }
        /// <summary>
        /// Width of combo
        /// </summary>
        public double ComboWidth
        {
            get
            {
                return _comboWidth;
            }
            set
            {
                _comboWidth = value;
                RaisePropertyChanged("ComboWidth");
            }
        }
        /// <summary>
        /// Font size of middle title
        /// </summary>
        public double MiddleTitleFontSize
        {
            get
            {
                return _middleTitleFontSize;
            }
            set
            {
                _middleTitleFontSize = value;
                RaisePropertyChanged("MiddleTitleFontSize");
            }
        }
        /// <summary>
        /// Size of folder icon
        /// </summary>
        public double FolderIconSize
        {
            get
            {
                return _folderIconSize;
            }
            set
            {
                _folderIconSize = value;
                RaisePropertyChanged("FolderIconSize");
            }
        }
        /// <summary>
        /// Margin of general area
        /// </summary>
        public Thickness Margin_cdGeneralArea { get; set; }
        /// <summary>
        /// Margin of general title
        /// </summary>
        public Thickness Margin_lvlGeneralTitle { get; set; }
        /// <summary>
        /// Margin of general middle title
        /// </summary>
        public Thickness Margin_lvlGeneralHeader { get; set; }
        /// <summary>
        /// Margin of general textbox
        /// </summary>
        public Thickness Margin_tbGeneral { get; set; }
        /// <summary>
        /// Margin of general button
        /// </summary>
        public Thickness Margin_btnGeneral { get; set; }
        /// <summary>
        /// Margin of resolution area
        /// </summary>
        public Thickness Margin_cdResolution { get; set; }
        /// <summary>
        /// Margin of resolution title
        /// </summary>
        public Thickness Margin_lvlResolutionTitle { get; set; }
        /// <summary>
        /// Margin of resolution combo
        /// </summary>
        public Thickness Margin_cmbResolutionList { get; set; }
        #endregion
        #region "CONSTRUCTOR/DESTRUCTOR"
        /// <summary>
        /// Construnctor of <see cref="OptionSavePathViewModel"/> class
        /// </summary>
        public OptionSavePathViewModel()
        {
            // The command is bound to GeneralFolderCommandProcess, so each click opens the folder
            // browser.
            GeneralFolderCommand = new AcWpfControl.DelegateCommand(GeneralFolderCommandProcess);
            // WordModel must exist before SetWord runs, because SetWord dereferences it; swapping
            // these two lines would throw a NullReferenceException.
            WordModel = new WordModel_OptionSavePathView();
            SetWord();
            SetMargin();
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);
            // Base sizes are scaled by the width ratio; with a ratio of 1.5, for example, the icon
            // becomes 30 * 1.5 = 45 and the combo width below becomes 200 * 1.5 = 300.
            FolderIconSize = ICON_SIZE * CalculationWidthScalingRatio();
            MiddleTitleFontSize = FontSize16px;
            ComboWidth = COMBO_WIDHT_BIG * CalculationWidthScalingRatio();
            // The combo list comes from ComboItemManager under the ResolutionList id, and
            // SelectResolutionListId picks an entry from it.
            ResolutionListItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.ResolutionList);
        }
        #endregion
        #region "Public method"
        /// <summary>
        /// Set words
        /// </summary>
        public override void SetWord()
        {
            WordModel.SetWord();
            // Raising the change for the whole WordModel makes the view re-read every label,
            // because the word class itself does not notify.
            RaisePropertyChanged("WordModel");
        }
        /// <summary>
        /// Set margin of view
        /// </summary>
        public void SetMargin()
        {
            // The margins use the base class's scaled pixel values, with W for horizontal and H
            // for vertical. These Thickness properties raise no notification, but SetMargin runs
            // from the constructor, so the values are set before any view can bind to a new
            // instance.
            Margin_cdGeneralArea = new Thickness((Margin8pxW),(Margin8pxH),(Margin8pxW),(Margin10pxH));
            Margin_lvlGeneralTitle = new Thickness((Margin10pxW),(Margin8pxH),(Margin10pxW),(Margin4pxH));
            Margin_lvlGeneralHeader = new Thickness((Margin20pxW),(Margin2pxH),(Margin10pxW),(Margin4pxH));
            // The text box and the button get a top margin of 0, so they sit directly under the
            // header, whose bottom margin already sets the gap.
            Margin_tbGeneral = new Thickness((Margin20pxW),0,(Margin12pxW),(Margin8pxH));
            Margin_btnGeneral = new Thickness((Margin20pxW),0,(Margin12pxW),(Margin8pxH));
            Margin_cdResolution = new Thickness((Margin8pxW),(Margin8pxH),(Margin8pxW),(Margin10pxH));
            Margin_lvlResolutionTitle = new Thickness((Margin10pxW),(Margin8pxH),(Margin10pxW),(Margin4pxH));
            Margin_cmbResolutionList = new Thickness((Margin20pxW),(Margin2pxH),(Margin10pxW),(Margin4pxH));
        }
        /// <summary>
        /// Set item value to the view
        /// </summary>
        /// <param name="itemDataList">List Item data</param>
        public override void SetItemData(List<AcWpfControl.ViewItemData> itemDataList)
        {
            // A null list throws when enumerated. Items with other IDs are skipped, and if an ID
            // appears twice, the later value wins.
            foreach (AcWpfControl.ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case UserItemID.ImageSaveFolderPath: // 10041
                        // A null value is accepted; a value that is not a string throws
                        // InvalidCastException.
                        GeneralFolderPath = ((string)itemData.Value);
                        break;
                    case UserItemID.RecordSavedResolution: // picture resolution: 10042
                        // Unboxing needs a boxed int exactly; a boxed long or short, for example,
                        // throws InvalidCastException even when the number would fit.
                        SelectResolutionListId = (int)itemData.Value;
                        break;
                    case UserItemID.MessageBoxTheme:
                        // Only kept for later use by the error message box; GetItemData does not
                        // return it.
                        _themeLorD = (MaterialDesignThemes.Wpf.IBaseTheme)itemData.Value;
                        break;
                }
            }
        }
        /// <summary>
        /// Get item value from the view
        /// </summary>
        /// <returns>List of item of User data</returns>
        public override List<AcWpfControl.ViewItemData> GetItemData()
        {
            // The result always has two entries, folder path first and resolution id second, under
            // the same IDs that SetItemData reads.
            List<AcWpfControl.ViewItemData> itemDataList = new List<AcWpfControl.ViewItemData>();
            AcWpfControl.ViewItemData itemData;

            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = UserItemID.ImageSaveFolderPath;
            itemData.Value = GeneralFolderPath;
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = UserItemID.RecordSavedResolution;
            itemData.Value = SelectResolutionListId;
            itemDataList.Add(itemData);

            return itemDataList;
        }


        #endregion
        #region "Private method"
        /// <summary>
        /// Rocess when select folder button is clicked
        /// </summary>
        private void GeneralFolderCommandProcess()
        {
            // A property cannot be passed by ref, so the path is copied to a local. The setter,
            // and with it the change notification, runs only when FolderSelect reports success.
            string temp = this.GeneralFolderPath;
            if (FolderSelect(ref temp))
            {
                GeneralFolderPath = temp;
            }
        }
        /// <summary>
        /// Open during to select folder
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private bool FolderSelect(ref string folderPath)
        {
            bool ret = false;
            // The dialog opens at the current path because SelectedPath is seeded with it.
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.SelectedPath = folderPath;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // If OK is pressed with an empty selection, folderPath keeps the value that was
                // passed in and ret stays false.
                if (dialog.SelectedPath.Length > 0)
                {
                    folderPath = dialog.SelectedPath;
                    ret = true;
                }
                // DisableWriteFolder
                if (!Utility.EnableWriteFolder(folderPath))
                {
                    // Reached when Utility.EnableWriteFolder rejects folderPath, which here is
                    // either the new selection or, after an empty one, the path passed in. The
                    // message box uses the stored theme and the localized error texts.
                    AcWpfControl.MessageBoxManager msgBox = new AcWpfControl.MessageBoxManager();
                    msgBox.ThemeType = _themeLorD;
                    msgBox.WindowTitle = WordModel.MsgTitle_Error;
                    msgBox.MsgBoxButton = MessageBoxButton.OK;
                    msgBox.MsgBoxImage = MessageBoxImage.Exclamation;
                    msgBox.TextMessage = WordModel.MsgErrorDisableWriteFolder;
                    msgBox.OpenMessageBox();
                    // Resetting ret makes the caller keep its previous path even though folderPath
                    // itself was already overwritten.
                    ret = false;
                }
            }
            // Cancel or any result other than OK skips the writability check and returns false, so
            // the bound path stays unchanged.
            return ret;
        }     
        #endregion
    }
}
