/*
 * Backs a settings panel where the user chooses between launching an offline editor and running a
 * data conversion tool. The editor mode has recorder and version pickers, the conversion mode a
 * recorder picker, and both share a language picker and a file path. The host fills lists and
 * initial selections through SetItemData, can replace lists later through SetComboItemData, and
 * reads all six selections back through GetItemData. Mode and path changes, and SetWord, funnel
 * into ViewDispUpdate, which switches the visible section, sets the start tooltip and enables
 * starting only in editor mode or when the chosen file exists. The start command raises one of two
 * events by mode.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using System.IO;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class RecorderSettingsViewModel : AcWpfControl.ViewModelBase_ParentPage
    {
        #region フィールド
        /// <summary>
        /// Only a width is set for this panel; no height is passed to the base sizing methods.
        /// </summary>
        const int VIEWWIDTHBASE = 240;      // 設定画面表示基準幅

        /// <summary>
        /// Maps a recorder ID to its list of version choices. ChangeVerRecId indexes it with
        /// EditorRecId, so it must be filled before an editor recorder ID other than -1 is
        /// assigned. Every such ID must be a key, or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, List<ComboItemInfo>> _recVerCmbDic;

        private string _btnStartTooltip;

        
        private WordModel_RecorderSettingsView _wordModel;
        
        #endregion

        /// <summary>
        /// コマンドプロパティ
        /// </summary>
        public DelegateCommand FileSelectCommnd { get; set; }
        /// <summary>
        /// Its handler raises an event chosen by SelectEditor at the moment it runs.
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }

        /// <summary>
        /// 操作権限
        /// </summary>

        private bool _selectEditor { get; set; }
        /// <summary>
        /// SelectEditor and SelectConvert are always set as a pair by this class. Only SelectEditor
        /// is read by ViewDispUpdate, GetItemData and the start handler.
        /// </summary>
        public bool SelectEditor
        {
            get { return _selectEditor; }
            set
            {
                // The field must be updated before ViewDispUpdate runs because that method reads
                // _selectEditor directly.
                _selectEditor = value;
                ViewDispUpdate();
                RaisePropertyChanged(nameof(SelectEditor));
            }
        }

        private bool _selectConvert { get; set; }
        public bool SelectConvert
        {
            get { return _selectConvert; }
            set
            {
                _selectConvert = value;
                ViewDispUpdate();
                RaisePropertyChanged(nameof(SelectConvert));
            }
        }

        /// <summary>
        /// 表示・非表示
        /// </summary>
        private Visibility _editorVisible { get; set; }
        /// <summary>
        /// Set only by ViewDispUpdate. One of EditorVisible and ConvertVisible is Visible and the
        /// other Collapsed, so the hidden section takes no layout space.
        /// </summary>
        public Visibility EditorVisible
        {
            get { return _editorVisible; }
            set
            {
                _editorVisible = value;
                RaisePropertyChanged(nameof(EditorVisible));
            }
        }

        private Visibility _convertVisible { get; set; }
        public Visibility ConvertVisible
        {
            get { return _convertVisible; }
            set
            {
                _convertVisible = value;
                RaisePropertyChanged(nameof(ConvertVisible));
            }
        }

        /// <summary>
        /// オフラインEditor
        /// </summary>
        private List<ComboItemInfo> _recorderItem { get; set; }
        public List<ComboItemInfo> RecorderItem
        {
            get { return _recorderItem; }
            set
            {
                _recorderItem = value;
                RaisePropertyChanged(nameof(RecorderItem));
            }
        }

        private int _editorRecId { get; set; }
        /// <summary>
        /// Setting -1 skips the version lookup, so callers can clear the value without a dictionary
        /// entry for -1. Any other value reloads EditorVerItem from _recVerCmbDic and resets
        /// EditorVerId to the first version.
        /// </summary>
        public int EditorRecId
        {
            get { return _editorRecId; }
            set
            {
                _editorRecId = value;

                if (EditorRecId != -1)
                {
                    ChangeVerRecId();
                }

                RaisePropertyChanged(nameof(EditorRecId));
            }
        }

        private List<ComboItemInfo> _editorVerItem { get; set; }
        public List<ComboItemInfo> EditorVerItem
        {
            get { return _editorVerItem; }
            set
            {
                _editorVerItem = value;
                RaisePropertyChanged(nameof(EditorVerItem));
            }
        }

        private int _editorVerId { get; set; }
        /// <summary>
        /// ChangeVerRecId assigns this twice, first -1 and then the first entry. An InitEditorVerId
        /// item that follows InitEditorRecId then overrides that default.
        /// </summary>
        public int EditorVerId
        {
            get { return _editorVerId; }
            set
            {
                _editorVerId = value;
                RaisePropertyChanged(nameof(EditorVerId));
            }
        }

        /// <summary>
        /// 解析データ変換
        /// </summary>
        private List<ComboItemInfo> _convertRecItem { get; set; }
        public List<ComboItemInfo> ConvertRecItem
        {
            get { return _convertRecItem; }
            set
            {
                _convertRecItem = value;
                RaisePropertyChanged(nameof(ConvertRecItem));
            }
        }

        private int _convertRecId { get; set; }
        public int ConvertRecId
        {
            get { return _convertRecId; }
            set
            {
                _convertRecId = value;
                RaisePropertyChanged(nameof(ConvertRecId));
            }
        }

        /// <summary>
        /// 共通設定
        /// </summary>
        public List<ComboItemInfo> _languageItem {  get; set; }
        public List<ComboItemInfo> LanguageItem
        {
            get { return _languageItem; }
            set
            {
                _languageItem = value;
                RaisePropertyChanged(nameof(LanguageItem));
            }
        }
        private int _languageId { get; set; }
        public int LanguageId
        {
            get { return _languageId; }
            set 
            {
                _languageId = value;
                RaisePropertyChanged(nameof(LanguageId));
            }
        }

        private string _saveLocation { get; set; }
        public string SaveLocation
        {
            get { return _saveLocation; }
            set
            {
                // The field is set first because ViewDispUpdate checks File.Exists on
                // _saveLocation, not on the property.
                _saveLocation = value;
                ViewDispUpdate();
                RaisePropertyChanged(nameof(SaveLocation));
            }
        }

        private bool _enableBtnStart { get; set; }
        public bool EnableBtnStart
        {
            get { return _enableBtnStart; }
            set
            {
                _enableBtnStart = value;
                RaisePropertyChanged(nameof(EnableBtnStart));
            }
        }

        /// <summary>
        /// Set by ViewDispUpdate to one of two WordModel tooltip texts depending on the mode.
        /// </summary>
        public string BtnStartTooltip
        {
            get { return _btnStartTooltip; }
            set
            {
                _btnStartTooltip = value;
                RaisePropertyChanged(nameof(BtnStartTooltip));
            }
        }

        #region プロパティ
        //ワードモデル
        public WordModel_RecorderSettingsView WordModel
        {
            get { return _wordModel; }
            // No notification here; SetWord raises one for WordModel after refilling it.
            set { _wordModel = value; }
        }

        //余白定義
        //背景Pnl
        public Thickness Margin_PnlBaseLayer { get; set; }
        public Thickness Margin_Rb { get; set; }
        public Thickness Margin_Ctrl { get; set; }
        public Thickness Margin_CardPanel { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RecorderSettingsViewModel()
        {
            // WordModel must be created before SetWord, which reads its tooltip and error texts
            // through ViewDispUpdate.
            WordModel = new WordModel_RecorderSettingsView();
            // _selectEditor is still false here, so ViewDispUpdate takes the conversion branch.
            // With no path, File.Exists returns false, so an error is recorded and the button
            // disabled.
            SetWord();

            // Runs ViewDispUpdate again in editor mode, which removes that SaveLocation error and
            // re-enables the button.
            SelectEditor = true;
            SelectConvert = false;
            FileSelectCommnd = new DelegateCommand(FileSelectCommandProcess);
            StartCommand = new DelegateCommand(StartCommandProcess);
            //設定画面表示サイズ設定
            SetViewWidth(VIEWWIDTHBASE);

            SetMargin();
        }

        //表示データ設定
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored, leaving all current values in place.
            if (itemDataList == null)
            {
                return;
            }

            // Items are applied in list order, and that order matters. RelatedInfoCmb must come
            // before InitEditorRecId, because assigning a recorder ID looks it up in
            // _recVerCmbDic. InitEditorVerId must come after InitEditorRecId, or that lookup's
            // first-version default replaces it.
            foreach (var data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.SelectRecMode:
                        // True selects editor mode. GetItemData reports the mode back with the
                        // same meaning through SelectEditor.
                        if ((bool)data.Value)
                        {
                            SelectEditor = true;
                            SelectConvert = false;
                        }
                        else
                        {
                            SelectEditor = false;
                            SelectConvert = true;
                        }
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.EditorRec:
                        RecorderItem = (List<ComboItemInfo>)data.Value;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.RelatedInfoCmb:
                        // Only stored here; versions are loaded when an editor recorder ID is
                        // assigned.
                        _recVerCmbDic = (Dictionary<int, List<ComboItemInfo>>)data.Value;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.InitEditorRecId:
                        EditorRecId = (int)data.Value;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.InitEditorVerId:
                        EditorVerId = (int)data.Value;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.ConvertRecItem:
                        ConvertRecItem = (List<ComboItemInfo>)data.Value;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.InitConvertRecId:
                        ConvertRecId = (int)data.Value;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.InitLanguageId:
                        LanguageId = (int)data.Value;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.InitFileSaveLocation:
                        SaveLocation = (string)data.Value;
                        break;

                    default:
                        break;
                }
            }
        }

        //入力データ取得
        public override List<ViewItemData> GetItemData()
        {
            // Six items are returned in a fixed order, each carrying the current selection.
            // SaveLocation may be null if no path was ever set.
            List<ViewItemData> list = new List<ViewItemData>();

            //操作権限:Editorを起動
            ViewItemData data = new ViewItemData();
            data.ItemID
                    = (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Input.SelectMode;
            data.Value = SelectEditor;
            list.Add(data);

            //オフラインEditor:ReordId
            data = new ViewItemData();
            data.ItemID
                    = (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Input.EditorRecId;
            data.Value = EditorRecId;
            list.Add(data);

            //オフラインEditor:Version
            data = new ViewItemData();
            data.ItemID
                    = (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Input.EditorVerId;
            data.Value = EditorVerId;
            list.Add(data);

            //解析データ変換:Recorder
            data = new ViewItemData();
            data.ItemID
                    = (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Input.ConvertRecId;
            data.Value = ConvertRecId;
            list.Add(data);

            //共通設定 表示言語
            data = new ViewItemData();
            data.ItemID
                    = (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Input.LanguageId;
            data.Value = LanguageId;
            list.Add(data);

            //共通設定 ファイル
            data = new ViewItemData();
            data.ItemID
                    = (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Input.FileSaveLocation;
            data.Value = SaveLocation;
            list.Add(data);

            return list;
        }

        //コンボボックス項目設定
        public void SetComboItemData(List<ViewItemData> itemDataList)
        {
            if (itemDataList == null)
            {
                return;
            }

            // Replaces list contents after the first display while keeping the current selections
            // where possible.
            foreach (var data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.EditorRec:
                        RecorderItem = (List<ComboItemInfo>)data.Value;
                        int nEditID = EditorRecId;
                        // Going to -1 and back raises two change notifications, so bindings see a
                        // change even though the final ID is the same. Restoring a real ID also
                        // reruns ChangeVerRecId. For example, with ID 3 the versions become
                        // _recVerCmbDic[3] and EditorVerId their first value, dropping the earlier
                        // version choice.
                        EditorRecId = -1;
                        EditorRecId = nEditID;
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.RelatedInfoCmb:
                        _recVerCmbDic = (Dictionary<int, List<ComboItemInfo>>)data.Value;
                        // Reloads versions for the current recorder ID at once, which also resets
                        // EditorVerId to the first version. The current ID must be a key of the
                        // new dictionary.
                        ChangeVerRecId();
                        break;

                    case (int)DataKind.UD009.RecorderSettingsView.RecorderSettingsView.Display.ConvertRecItem:
                        ConvertRecItem = (List<ComboItemInfo>)data.Value;
                        int nConvID = ConvertRecId;
                        // The same -1-and-back step for the conversion recorder. ConvertRecId has
                        // no lookup, so only notifications result.
                        ConvertRecId = -1;
                        ConvertRecId = nConvID;
                        break;

                    default:
                        break;
                }
            }
        }

        //言語切り替え
        public override void SetWord()
        {
            // Refills the labels and announces the whole model, since the word model does not
            // notify.
            WordModel.SetWord();
            RaisePropertyChanged(nameof(WordModel));

            // Runs again so the tooltip, and in conversion mode the missing-file error, use the
            // newly loaded wording.
            ViewDispUpdate();

            // The language choices are rebuilt for the new language. The ID is then cycled through
            // -1 so the selection is matched again in the new list.
            LanguageItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.LanguageRec);
            int nLangeID = LanguageId;
            LanguageId = -1;
            LanguageId = nLangeID;
        }

        //コマンド実行処理
        private void FileSelectCommandProcess()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.RestoreDirectory = true;
            // The filter comes from the wording service and must follow dialog filter syntax,
            // since OpenFileDialog rejects a malformed filter with ArgumentException.
            dlg.Filter = WordModel.FilterOpenFile;

            //既にパスが入っている場合はファイル選択画面を変える
            if (File.Exists(SaveLocation))
            {
                // An existing file opens the dialog in its folder. Otherwise the dialog chooses
                // its own starting folder.
                dlg.InitialDirectory = Path.GetDirectoryName(SaveLocation);
            }

            //ダイアログ出力結果
            bool? result = dlg.ShowDialog();
            // Only a confirmed choice is kept; cancelling leaves SaveLocation and its error state
            // unchanged. Assigning through the property rechecks the new path.
            if (result == true)
            {
                SaveLocation = dlg.FileName;
            }
        }

        //コマンド実行処理
        private void StartCommandProcess()
        {
            // The mode at the moment of the click decides which event is raised; no other data
            // goes with it.
            if (SelectEditor == true)
            {
                // オフラインEditor起動
                GenerateAdminConsoleEvent((uint)EventKind.StartOfflineEditor);
            }
            else
            {
                // 解析データ変換ツールの起動
                GenerateAdminConsoleEvent((uint)EventKind.StartDataConvertTool);
            }
        }

        /// <summary>
        /// Loads the versions for the current editor recorder. If the list is non-empty, it selects
        /// the first entry by way of -1, so a notification fires even when that value equals the
        /// old one. An empty list leaves EditorVerId as it was. A null dictionary throws
        /// NullReferenceException, and a missing key throws KeyNotFoundException.
        /// </summary>
        public void ChangeVerRecId()
        {
            EditorVerItem = _recVerCmbDic[EditorRecId];

            if (EditorVerItem.Count > 0)
            {
                EditorVerId = -1;
                EditorVerId = EditorVerItem[0].Value;
            }
        }

        /// <summary>
        /// 画面更新
        /// </summary>
        public void ViewDispUpdate()
        {
            // Editor mode needs no file, so it always clears the error and enables starting.
            // Conversion mode needs an existing file. For example, a path to a deleted file fails
            // File.Exists, so the FileNotFound text is attached to "SaveLocation" and the button
            // is disabled.
            if (_selectEditor)
            {
                EditorVisible = Visibility.Visible;
                ConvertVisible = Visibility.Collapsed;

                // The key matches the SaveLocation property name, so both branches add and remove
                // the same entry.
                RemoveError("SaveLocation");
                EnableBtnStart = true;
                BtnStartTooltip = WordModel.LaunchEditorTooltip;
            }
            else
            {
                EditorVisible = Visibility.Collapsed;
                ConvertVisible = Visibility.Visible;
                BtnStartTooltip = WordModel.ConvertFileTooltip;

                if (File.Exists(_saveLocation))
                {
                    RemoveError("SaveLocation");
                    EnableBtnStart = true;
                }
                else
                {
                    AddError("SaveLocation", WordModel.FileNotFound);
                    EnableBtnStart = false;
                }
            }
        }

        /// <summary>
        /// 余白定義
        /// </summary>
        private void SetMargin()
        {
            //【背景Pnl】
            Margin_PnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            // Margin_Rb and Margin_Ctrl add only bottom spacing, 12px and 8px, to separate stacked
            // items.
            Margin_Rb = new Thickness(0, 0, 0, Margin12pxH);
            Margin_Ctrl = new Thickness(0, 0, 0, Margin8pxH);
            //【カードパネル】
            Margin_CardPanel = new Thickness(Margin8pxW, Margin4pxH, Margin8pxW, Margin8pxH);
        }//SetMargin
    }
}
