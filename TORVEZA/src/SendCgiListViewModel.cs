/*
 * Backs the CGI list send page with the file path, HTTP method ID and save-response flag the view
 * binds to, and hands the work on by raising an event. Every change to SelectFilePath, typed,
 * picked in the file dialog or restored from item data, goes through FilePathValidate, which
 * records or clears an error and then sets BtnStartEnabled from HasErrors. SetItemData and
 * GetItemData carry the three saved values under fixed item IDs, and SetWord reloads text and the
 * method list, then revalidates.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Microsoft.Win32;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class SendCgiListViewModel : ViewModelBase_ParentPage
    {
        #region const value
        // view width
        private const int VIEWWIDTHBASE = 240;
        // item id of cgi send file
        private const int ItemCgiSendFile = 10187;
        // item id of cgi responce save
        private const int ItemCgiResponceSave = 10188;
        // item id of cgi http method
        private const int ItemCgiHttpMethod = 10189;
        #endregion // const value

        #region Commands
        /// <summary>
        /// command execute when select file
        /// </summary>
        public DelegateCommand FileSelectCommand { get; private set; }
        /// <summary>
        /// command execute when send button push
        /// </summary>
        public DelegateCommand StartButtonCommand { get; private set; }
        #endregion Commands

        #region Model
        private bool _btnEnabled;
        /// <summary>
        /// btnenabled
        /// </summary>
        public bool BtnEnabled
        {
            get { return _btnEnabled; }
            set
            {
                _btnEnabled = value;
                RaisePropertyChanged("BtnEnabled");
            }
        }

        private string _selectFilePath;
        /// <summary>
        /// path of select file
        /// </summary>
        public string SelectFilePath
        {
            get { return _selectFilePath; }
            set
            {
                // Validation runs before the field is stored, so an invalid path is still kept and
                // shown, only flagged with an error and with the start button disabled.
                this.FilePathValidate(value, "SelectFilePath");
                _selectFilePath = value;
                RaisePropertyChanged("SelectFilePath");
            }
        }

        /// <summary>
        /// list of http request
        /// </summary>
        private List<ComboItemInfo> _httpRequestItem { get; set; }
        /// <summary>
        /// list of http request
        /// </summary>
        public List<ComboItemInfo> HttpRequestItem
        {
            get { return _httpRequestItem; }
            set
            {
                // Replacing the whole list raises a change so the combo box picks up new entries;
                // adding to the same List instance would not notify.
                _httpRequestItem = value;
                RaisePropertyChanged("HttpRequestItem");
            }
        }

        /// <summary>
        /// HTTP request id
        /// </summary>
        private int _selectHttpMethodId { get; set; }
        /// <summary>
        /// HTTP request id
        /// </summary>
        public int SelectHttpMethodId
        {
            get { return _selectHttpMethodId; }
            set
            {
                _selectHttpMethodId = value;
                RaisePropertyChanged("SelectHttpMethodId");
            }
        }

        /// <summary>
        /// write or not write response
        /// </summary>
        private bool _isSaveResponse { get; set; }
        /// <summary>
        /// write or not write response
        /// </summary>
        public bool IsSaveResponse
        {
            get { return _isSaveResponse; }
            set
            {
                _isSaveResponse = value;
                RaisePropertyChanged("IsSaveResponse");
            }
        }

        private bool _btnStartEnabled;
        /// <summary>
        /// btnstartenabled
        /// </summary>
        public bool BtnStartEnabled
        {
            get { return _btnStartEnabled; }
            set
            {
                _btnStartEnabled = value;
                RaisePropertyChanged("BtnStartEnabled");
            }
        }

        /// <summary>
        /// The setter raises no change; bindings on WordModel paths are refreshed by the explicit
        /// RaisePropertyChanged in SetWord.
        /// </summary>
        private WordModel_SendCgiListView _wordModel;
        /// <summary>
        /// wordmodel
        /// </summary>
        public WordModel_SendCgiListView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        /// <summary>
        /// pnlbaselayer global margin of arm
        /// </summary>
        public Thickness Margin_PnlBaseLayer { get; set; }
        /// <summary>
        /// lblselectsendcgilist global margin of arm
        /// </summary>
        public Thickness Margin_lblSelectSendCgiList { get; set; }
        /// <summary>
        /// cdeditarea global margin of arm
        /// </summary>
        public Thickness Margin_cdEditArea { get; set; }
        /// <summary>
        /// tbcgilistfile global margin of arm
        /// </summary>
        public Thickness Margin_tbCgiListFile { get; set; }
        /// <summary>
        /// btnopenfile global margin of arm
        /// </summary>
        public Thickness Margin_btnOpenFile { get; set; }
        /// <summary>
        /// cmbhttprequest global margin of arm
        /// </summary>
        public Thickness Margin_cmbHttpRequest { get; set; }
        /// <summary>
        /// chksaveresponce global margin of arm
        /// </summary>
        public Thickness Margin_chkSaveResponce { get; set; }
        #endregion Model

        #region Constractor
        /// <summary>
        /// InitializeComponent And SetInitialValue
        /// </summary>
        public SendCgiListViewModel()
        {
            // WordModel must exist before SetWord, because SetWord fills its text and
            // FilePathValidate reads its error message from it.
            WordModel = new WordModel_SendCgiListView();
            this.SetWord();
            // The margin properties raise no change notifications, so they are set here in the
            // constructor; assigning them later would not reach bound controls.
            this.SetMargin();

            this.FileSelectCommand = new DelegateCommand(FileSelectCommandProcess);
            this.StartButtonCommand = new DelegateCommand(StartButtonCommandProcess);

            // view size set
            this.SetViewWidth(VIEWWIDTHBASE);
        }

        #endregion Constractor

        #region Method

        /// <summary>
        /// Margin set
        /// </summary>
        public void SetMargin()
        {
            this.Margin_PnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            this.Margin_lblSelectSendCgiList = new Thickness(0, 0, 0, Margin12pxH);
            this.Margin_cdEditArea = new Thickness(Margin8pxW, 0, Margin8pxW, Margin8pxH);
            this.Margin_tbCgiListFile = new Thickness(0, Margin6pxH, 0, Margin8pxH);
            this.Margin_btnOpenFile = new Thickness(0,0,0,0);
            this.Margin_cmbHttpRequest = new Thickness(0, Margin8pxH, 0, Margin8pxH);
        }

        /// <summary>
        /// Set item data
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            if (itemDataList == null)
            {
                return;
            }

            // Entries with other item IDs are skipped, and if an ID appears more than once the
            // last entry wins.
            foreach (var dat in itemDataList)
            {
                switch (dat.ItemID)
                {
                    case ItemCgiSendFile:
                        // A null value casts to a null string, but a non-string value throws
                        // InvalidCastException.
                        string tmpCgiSendFilePath = (string)dat.Value;
                        // A null path is skipped, so it neither overwrites the current path nor
                        // triggers validation.
                        if (tmpCgiSendFilePath != null)
                        {
                            this.SelectFilePath = tmpCgiSendFilePath;
                        }
                        break;
                    case ItemCgiResponceSave:
                        // Unboxing needs a boxed bool here, and a boxed int for the method ID
                        // below; a null value throws NullReferenceException and another type
                        // throws InvalidCastException.
                        this.IsSaveResponse = (bool)dat.Value;
                        break;
                    case ItemCgiHttpMethod:
                        this.SelectHttpMethodId = (int)dat.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// return itemdata of save item
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds exactly three entries, one per item ID that SetItemData reads, so saved data
            // can be fed back; the path may be null if none was ever set.
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            var tgData = new ViewItemData();

            tgData.ItemID = ItemCgiSendFile;
            tgData.Value = this.SelectFilePath;
            itemDataList.Add(tgData);

            tgData = new ViewItemData();
            tgData.ItemID = ItemCgiResponceSave;
            tgData.Value = this.IsSaveResponse;
            itemDataList.Add(tgData);

            tgData = new ViewItemData();
            tgData.ItemID = ItemCgiHttpMethod;
            tgData.Value = this.SelectHttpMethodId;
            itemDataList.Add(tgData);

            return itemDataList;
        }

        /// <summary>
        /// Specify the destination file to send
        /// </summary>
        private void FileSelectCommandProcess()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            // The filter comes from the word model, so it must already be in the dialog's
            // description|pattern form; an invalid one throws ArgumentException here.
            openFileDialog.Filter = WordModel.txtFilter;
            
            // File.Exists is false for a null or empty path, so GetFullPath never sees one; a
            // relative path resolves against the current directory, so "lists\a.txt" with current
            // directory C:\work opens the dialog in C:\work\lists.
            if (File.Exists(this.SelectFilePath))
            {
                // set store directory
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(this.SelectFilePath));
            }
            
            // ShowDialog returns false or null on cancel, leaving the path as it was.
            if (openFileDialog.ShowDialog() == true)
            {
                // Assigning through the property, not the field, validates the chosen path and
                // refreshes the start button.
                this.SelectFilePath = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Request execution of processing
        /// </summary>
        private void StartButtonCommandProcess()
        {
            // Only the event type is passed; the path, method and flag are not sent along here.
            GenerateAdminConsoleEvent(ViewEventType.CgiListSend);
        }

        /// <summary>
        /// The error is keyed by the property name given; File.Exists also returns false for a
        /// directory, a malformed path or one the process cannot access.
        /// </summary>
        private void FilePathValidate(string path,String prop)
        {
            if (!File.Exists(path))
            {
                this.AddError(prop, WordModel.ErrMes_NotExistsFile);
            }
            else
            {
                this.RemoveError(prop);
            }

            ChangeEnabledBtnStart();
        }

        private void ChangeEnabledBtnStart()
        {
            // HasErrors comes from the base class, so an error recorded for any property keeps the
            // start button disabled, not only the path error.
            if (HasErrors)
            {
                BtnStartEnabled = false;
            }
            else
            {
                BtnStartEnabled = true;
            }
        }

        #endregion Method

        public override void SetWord()
        {
            // set word
            WordModel.SetWord();

            // The word model changes its strings in place without notifying, so this one change
            // makes every WordModel.* binding read them again.
            this.RaisePropertyChanged("WordModel");

            this.HttpRequestItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.HttpMethod);

            // Passing through -1 makes the selection change twice, from the old ID to -1 and back,
            // so the combo gets a real change to act on against the new list; at construction the
            // ID is 0, so it goes 0, -1, 0.
            int selectedId = this.SelectHttpMethodId;
            this.SelectHttpMethodId = -1;
            this.SelectHttpMethodId = selectedId;

            // Revalidating records the error again with the current message text; at construction
            // the path is null, File.Exists is false, and the start button starts disabled.
            FilePathValidate(this.SelectFilePath, "SelectFilePath");
        }
    }
}
