/*
 * Backs the firmware update screen: it holds a target IP address and a firmware file path, and
 * turns the execute flag on only when both are usable. Each setter of IpAddress, IpFormatChk and
 * FirmSelectFilePath reruns ExecuteEnableCheck. That check asks InputCheckIp for the IP verdict,
 * which also adds or clears the format error, and then requires a non-empty path. The path comes
 * from an open-file dialog or from SetItemData, and GetItemData hands both values back under item
 * IDs 10159 and 10160. Display words come from a nested word model loaded through
 * SharedInstance.Wording, and margins are set once in the constructor.
 */
using Microsoft.Win32;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Within this class ExecuteEnable is written only by ExecuteEnableCheck, so it always reflects
    /// the latest IP and path state after any of the three watched setters runs.
    /// </summary>
    public class FirmVersionUpCU980ViewModel : ViewModelBase
    {
        /// <summary>表示部横サイズデフォルト値</summary>
        private const int VIEWWIDTHBASE = 650;

        /// <summary>命令画面 表示文言格納Model</summary>
        private WordModel_FirmVersionUpCU980View _wordModel;

        /// <summary>対象IP アドレス</summary>
        private string _ipAddress;

        /// <summary>IP形式チェック</summary>
        private bool _ipFormatChk;

        /// <summary>ファームバージョンアップ対象のファームファイル</summary>
        private string _firmSelectFilePath;

        /// <summary>実行ボタン制御フラグ</summary>
        private bool _executeEnable;

        /// <summary>
        /// ファイル選択 DelegateCommand
        /// </summary>
        public DelegateCommand FileSelectCommand { get; private set; }

        /// <summary>
        /// 実行ボタン DelegateCommand
        /// </summary>
        public DelegateCommand ExecuteCommand { get; private set; }

        /// <summary>
        /// 命令画面 表示文言格納Model
        /// </summary>
        public WordModel_FirmVersionUpCU980View WordModel
        {
            get { return this._wordModel; }
            // Raises no change notification; SetWord raises one for WordModel after refreshing its
            // texts instead.
            set { this._wordModel = value; }
        }

        /// <summary>
        /// 対象IP アドレス
        /// </summary>
        public string IpAddress
        {
            get { return this._ipAddress; }
            set 
            { 
                this._ipAddress = value;
                this.RaisePropertyChanged("IpAddress");
                // Any IP change, including to null, recomputes whether execution is allowed.
                this.ExecuteEnableCheck();
            }
        }

        /// <summary>
        /// IP形式チェック
        /// </summary>
        public bool IpFormatChk
        {
            get { return this._ipFormatChk; }
            set
            {
                // Unlike IpAddress, this setter raises no PropertyChanged; it only stores the flag
                // and reruns ExecuteEnableCheck, which reaches _ipFormatChk through InputCheckIp.
                this._ipFormatChk = value;
                this.ExecuteEnableCheck();
            }
        }

        /// <summary>
        /// IPエラー表示文言
        /// </summary>
        public string IpErrTxt { get; set; }

        /// <summary>
        /// ファームバージョンアップ対象のファームファイル
        /// </summary>
        public string FirmSelectFilePath
        {
            get { return this._firmSelectFilePath; }
            set 
            { 
                this._firmSelectFilePath = value;
                this.RaisePropertyChanged("FirmSelectFilePath");
                // Recomputes the execute flag; reached from the file dialog, from SetItemData and
                // from the constructor's initial empty value.
                this.ExecuteEnableCheck();
            }
        }

        /// <summary>
        /// 実行ボタン制御フラグ
        /// </summary>
        public bool ExecuteEnable
        {
            get { return this._executeEnable; }
            set 
            { 
                this._executeEnable = value;
                // Raised on every set, even when the value is unchanged, since ExecuteEnableCheck
                // writes the flag on each check.
                this.RaisePropertyChanged("ExecuteEnable");
            }
        }

        /// <summary>
        /// ファイル選択エリア Margin
        /// </summary>
        public Thickness Margin_cdFileSelectArea { get; set; }

        /// <summary>
        /// IPアドレス Margin
        /// </summary>
        public Thickness Margin_txtIpAddress { get; set; }

        /// <summary>
        /// IPアドレスエラー表示 Margin
        /// </summary>
        public Thickness Margin_txtIpErr { get; set; }

        /// <summary>
        /// ファイルパス Margin
        /// </summary>
        public Thickness Margin_txtFirmSelectFilePath { get; set; }

        /// <summary>
        /// ファイル選択ボタン Margin
        /// </summary>
        public Thickness Margin_btnFileSelect { get; set; }

        /// <summary>
        /// 実行ボタン Margin
        /// </summary>
        public Thickness Margin_btnExecute { get; set; }

        /// <summary>
        /// ViewModel初期処理
        /// <para>変数初期化</para>
        /// <para>基本情報採取</para>
        /// </summary>
        public FirmVersionUpCU980ViewModel()
        {
            // The word model must exist before SetWord fills it, and before InputCheckIp and
            // FileSelectCommandProcess read its error message and file filter.
            this.WordModel = new WordModel_FirmVersionUpCU980View();

            this.SetWord();

            // ファーム更新 DelegateCommand
            this.FileSelectCommand = new DelegateCommand(this.FileSelectCommandProcess);
            this.ExecuteCommand = new DelegateCommand(this.ExecuteCommandProcess);

            // 表示部横サイズ初期値設定
            this.SetViewWidth(VIEWWIDTHBASE);

            // ファーム更新 設定
            this.FirmSelectFilePath = string.Empty;
            // IpErrTxt starts empty; the IP error itself is recorded through AddError and
            // RemoveError under the key "IpErrTxt", not by assigning this property.
            this.IpErrTxt = string.Empty;

            // Margin
            this.SetMargin();
        }

        /// <summary>
        /// 実行ボタン制御
        /// <para>IP入力チェック済み かつ ファイル選択 済み</para>
        /// </summary>
        private void ExecuteEnableCheck()
        {
            // Worked case: IP set and IpFormatChk true but path empty gives false; choosing a file
            // sets the path, its setter reruns this check and ExecuteEnable becomes true. If
            // either condition fails later, control falls through to the false assignment.
            if (this.InputCheckIp())
            {
                // Reading Length needs a non-null path; the constructor's string.Empty provides
                // one, and while the IP is still null this line is not reached at all.
                if (this.FirmSelectFilePath.Length > 0)
                {
                    this.ExecuteEnable = true;
                    return;
                }
            }

            this.ExecuteEnable = false;
        }

        /// <summary>
        /// IP入力チェック
        /// <para>IP入力チェック</para>
        /// <para>形式チェック</para>
        /// </summary>
        /// <returns>入力チェック結果判定</returns>
        private bool InputCheckIp()
        {
            // A null address returns false before any error is added or removed, so an IP never
            // entered shows no format error.
            if (this._ipAddress == null)
            {
                return false;
            }

            #region 入力チェック
            // 表示項目 エラー変数
            string errkey_1 = "IpErrTxt";

            // IP形式チェック
            if (!_ipFormatChk)
            {
                // The error is keyed by the IpErrTxt property name and carries the word model's
                // format message; the format verdict comes only from _ipFormatChk, not from
                // parsing _ipAddress here.
                this.AddError(errkey_1, this.WordModel.ErrMes_FormatErr);
                return false;
            }
            else
            {
                // Clears the same key so a corrected address removes the earlier message.
                this.RemoveError(errkey_1);
            }
            #endregion
            return true;
        }

        /// <summary>
        /// ファイル選択クリックイベント
        /// <para>ファームファイル選択ウィンドウを表示する</para>
        /// </summary>
        private void FileSelectCommandProcess()
        {
            var openFileDialog = new OpenFileDialog();
            // Restores the process's current directory after the dialog closes, so browsing does
            // not change it for later relative paths.
            openFileDialog.RestoreDirectory = true;
            // フィルター
            openFileDialog.Filter = WordModel.FileFilter;
            // ファイルが選択済の場合、選択済ファイルのパスを開く
            if (File.Exists(this.FirmSelectFilePath))
            {
                // Only an existing file seeds the start folder; an empty or stale path makes
                // File.Exists false and leaves the dialog's default folder.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(this.FirmSelectFilePath);
            }
            // ShowDialog returns bool?, so comparing with true treats both false and null as
            // cancel and leaves the current path unchanged.
            if (openFileDialog.ShowDialog() == true)
            {
                // Goes through the property setter so the path notification and the execute-flag
                // recheck both run.
                this.FirmSelectFilePath = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// 実行ボタンクリックイベント
        /// </summary>
        private void ExecuteCommandProcess()
        {
            // The run itself is handed to ExecutOKCommand with no arguments; the IP and path are
            // not passed here.
            this.ExecutOKCommand();
        }

        /// <summary>
        /// ワード対応
        /// </summary>
        public override void SetWord()
        {
            this.WordModel.SetWord();
            // Needed because the WordModel setter does not notify; this makes bound texts re-read
            // after the words are reloaded.
            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// 画面要素 Margin対応
        /// </summary>
        public void SetMargin()
        {
            // ファイル選択エリア
            this.Margin_cdFileSelectArea = new Thickness(Margin12pxW, Margin8pxH, Margin12pxW, Margin4pxH);

            // IPアドレス入力欄
            this.Margin_txtIpAddress = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);

            // IPアドレスエラー表示
            this.Margin_txtIpErr = new Thickness(Margin8pxW, 0, Margin8pxW, 0);

            // ファイルパス表示
            this.Margin_txtFirmSelectFilePath = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, 0);

            // ファイル選択ボタン
            this.Margin_btnFileSelect = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);

            // 実行ボタン
            this.Margin_btnExecute = new Thickness(Margin8pxW, Margin4pxH, Margin8pxW, Margin4pxH);
        }

        /// <summary>
        /// 表示情報 設定
        /// <para>入力情報表示を行うための設定を行う</para>
        /// </summary>
        /// <param name="itemDataList">表示情報 設定用リスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order through the property setters, so each one reruns
            // ExecuteEnableCheck; unknown IDs match no case and are skipped, and an empty list
            // changes nothing.
            foreach (var itemData in itemDataList)
            {
                // 対象外の項目は無視
                switch (itemData.ItemID)
                {
                    // IP
                    case 10159:
                        // The cast accepts a string or null; a value of any other type throws
                        // InvalidCastException.
                        this.IpAddress = (string)itemData.Value;
                        break;
                    // ファームファイル
                    case 10160:
                        // A repeated ID simply overwrites the earlier value, so the last one in
                        // the list wins.
                        this.FirmSelectFilePath = (string)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 表示情報 取得
        /// </summary>
        /// <returns>表示情報</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds a fresh list of exactly two items, IP first and file path second, under the
            // same IDs SetItemData reads, so the two methods round-trip.
            List<ViewItemData> retItemList = new List<ViewItemData>();

            ViewItemData viewItemData = new ViewItemData();

            // IPアドレス
            viewItemData.ItemID = 10159;
            viewItemData.Value = this.IpAddress;
            retItemList.Add(viewItemData);

            // ファーム更新ファイル
            viewItemData = new ViewItemData();
            // A new ViewItemData was created just above so this entry does not overwrite the IP
            // item already added to the list.
            viewItemData.ItemID = 10160;
            viewItemData.Value = this.FirmSelectFilePath;
            retItemList.Add(viewItemData);

            return retItemList;
        }

        /// <summary>
        /// 命令画面に表示する文言を格納する
        /// </summary>
        public class WordModel_FirmVersionUpCU980View
        {
            /// <summary>ファームファイル選択用フィルター</summary>
            public string FileFilter { get; set; }

            /// <summary>IP入力時 フォーマットエラー用メッセージ</summary>
            public string ErrMes_FormatErr { get; set; }

            /// <summary>IPアドレス ワード</summary>
            public string TxtIpAddress { get; set; }

            /// <summary>ファーム更新ファイル ワード</summary>
            public string TxtFirmSelectFilePath { get; set; }

            /// <summary>ファイル選択 ワード</summary>
            public string BtnFileSelect { get; set; }

            /// <summary>実行 ワード</summary>
            public string BtnExecute { get; set; }

            /// <summary>
            /// ワードセット
            /// </summary>
            public void SetWord()
            {
                // ファイルフィルター
                this.FileFilter = SharedInstance.Wording.GetWord(AcCommon.WordID.W11160009);

                // フォーマットエラー用メッセージ
                this.ErrMes_FormatErr = SharedInstance.Wording.GetWord(AcCommon.WordID.W11150055);

                // 項目名用
                this.TxtIpAddress = SharedInstance.Wording.GetWord(AcCommon.WordID.W13161001);
                this.TxtFirmSelectFilePath = SharedInstance.Wording.GetWord(AcCommon.WordID.W13161002);

                // ボタン用
                this.BtnFileSelect = SharedInstance.Wording.GetWord(AcCommon.WordID.W11140015);
                // Six texts are filled, one lookup by word ID each; the outer SetWord raises
                // PropertyChanged for WordModel afterwards so bindings pick up the new values.
                this.BtnExecute = SharedInstance.Wording.GetWord(AcCommon.WordID.W11140014);
            }
        }
    }
}
