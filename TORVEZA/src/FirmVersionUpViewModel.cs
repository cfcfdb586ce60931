/*
 * Backs the firmware update screen: it holds the chosen firmware folder path, enables the Next
 * button whenever that path is non-empty, shows or hides the CU980 area, and exposes scaled
 * widths, margins and wording for binding. The constructor loads the wording, wires the three
 * commands, collapses the CU980 area and computes sizes. The buttons do no work here; they raise
 * admin console events 1069 and 1071 for the surrounding console. Data moves to and from the
 * operation model through SetItemData and GetItemData, keyed by item IDs 10158 and 10161. A path
 * arriving from either the dialog or SetItemData goes through the FirmSelectFolderPath setter, so
 * the Next button state always follows it.
 */
using System.Collections.Generic;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファームバージョン更新画面クラス
    /// </summary>
    public class FirmVersionUpViewModel : ViewModelBase
    {
        #region 定数定義

        /// <summary> 画面幅</summary>
        private const int VIEWWIDTHBASE = 240;

        /// <summary> ボタン幅</summary>
        private const int BUTTONWIDTH   = 80;

        #endregion

        #region プロパティ定義

        /// <summary> 
        /// ボタンコマンド：フォルダ選択
        /// </summary>
        public DelegateCommand FolderSelectCommand { get; private set; }

        /// <summary> 
        /// ボタンコマンド：CU980
        /// </summary>
        public DelegateCommand Cu980NextCommand { get; private set; }

        /// <summary> 
        /// ボタンコマンド：次へ
        /// </summary>
        public DelegateCommand ConfirmButtonCommand { get; private set; }

        /// <summary> 文言モデル </summary>
        private WordModel_FirmVersionUpView _wordModel;
        /// <summary> 文言モデル </summary>
        public WordModel_FirmVersionUpView WordModel
        {
            // The setter raises no change notification, so bound labels refresh only when SetWord
            // raises "WordModel" after filling the strings.
            set { this._wordModel = value; }
            get { return this._wordModel; }
        }

        /// <summary> 
        /// 画面：ファーム格納場所
        /// </summary>
        private string _firmSelectFolderPath;
        /// <summary> 
        /// 画面：ファーム格納場所
        /// </summary>
        public string FirmSelectFolderPath
        {
            get { return this._firmSelectFolderPath; }
            set
            {
                this._firmSelectFolderPath = value;
                // Notification for the path goes out before ConfirmEnable changes, so the text box
                // updates first and the Next button state follows in the same call.
                RaisePropertyChanged("FirmSelectFolderPath");
                //未入力の場合次へボタン非活性
                if (this._firmSelectFolderPath.Length > 0)
                {
                    // Any string with at least one character enables Next, including one made only
                    // of spaces; the setter does not check that the folder exists.
                    this.ConfirmEnable = true;
                }
                else
                {
                    this.ConfirmEnable = false;
                }
            }
        }

        /// <summary> 
        /// CU980エリアの可視性
        /// </summary>
        private Visibility _cu980AreaVisible;
        /// <summary> 
        /// CU980エリアの可視性
        /// </summary>
        public Visibility Cu980AreaVisible
        {
            get { return this._cu980AreaVisible; }
            set
            {
                this._cu980AreaVisible = value;
                // The name passed must match the property name exactly, because a misspelled name
                // raises without error but leaves the bound CU980 area stale.
                RaisePropertyChanged("Cu980AreaVisible");
            }
        }

        /// <summary> 
        /// 次へボタン活性フラグ
        /// </summary>
        private bool _confirmEnable;
        /// <summary> 
        /// 次へボタン活性フラグ
        /// </summary>
        public bool ConfirmEnable
        {
            // Starts as false by default, and the constructor never sets a path, so Next stays
            // disabled until a path arrives from the dialog or from SetItemData.
            get { return this._confirmEnable; }
            set
            {
                this._confirmEnable = value;
                RaisePropertyChanged("ConfirmEnable");
            }
        }

        #region 各マージン値プロパティ

        /// <summary> 
        /// 設置ボタン幅
        /// </summary>
        public double Cu980ButtonWidth { get; set; }
        
        /// <summary> 
        /// 全体レイヤーマージン値
        /// </summary>
        public Thickness Margin_pnlBaseLayer { get; set; }

        /// <summary> 
        /// ラベル：操作説明マージン値
        /// </summary>
        public Thickness Margin_lblOperationMessaage { get; set; }

        /// <summary> 
        /// グループ：フォルダ選択マージン値
        /// </summary>
        public Thickness Margin_cdFolderSelectArea { get; set; }
        
        /// <summary> 
        /// レイヤー：FW選択設置マージン値
        /// </summary>
        public Thickness Margin_pnlCdFirmSelect { get; set; }

        /// <summary> 
        /// ラベル：選択依頼メッセージマージン値
        /// </summary>
        public Thickness Margin_lblFirmSelectMessage { get; set; }

        /// <summary> 
        ///テキストボックス：ファームフォルダパスマージン値
        /// </summary>
        public Thickness Margin_txtFirmSelectFolderPath { get; set; }

        /// <summary> 
        /// ボタン：フォルダ選択マージン値
        /// </summary>
        public Thickness Margin_btnFolderSelect { get; set; }

        /// <summary> 
        /// ラベル：ファーム更新メッセージマージン値
        /// </summary>
        public Thickness Margin_lblFirmUpdateMessage { get; set; }
        
        /// <summary> 
        /// グループ：CU980操作エリアマージン値
        /// </summary>
        public Thickness Margin_cdCu980Area { get; set; }

        /// <summary> 
        /// ラベル：CU980の設置マージン値
        /// </summary>
        public Thickness Margin_lblCu980 { get; set; }

        /// <summary> 
        /// ボタン：CU980の設置マージン値
        /// </summary>
        public Thickness Margin_btnCu980Next { get; set; }

        /// <summary> 
        /// ボタン：次へマージン値
        /// </summary>
        public Thickness Margin_btnConfirm { get; set; }

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmVersionUpViewModel()
        {
            //プロパティ初期化
            this.WordModel = new WordModel_FirmVersionUpView();
            // WordModel must be created on the line before, because SetWord dereferences it and
            // would throw on a null model.
            SetWord();

            //フォルダ選択ボタンクリック
            FolderSelectCommand = new DelegateCommand(FolderSelectCommandProcess);
            //OKダイアログON
            ConfirmButtonCommand = new DelegateCommand(ConfirmButtonCommandProcess);
            //次ボタンクリック
            Cu980NextCommand = new DelegateCommand(Cu980NextCommandProcess);
            //CU980エリア非表示
            Cu980AreaVisible = Visibility.Collapsed;

            // Passes the 240 base width to the base class. The CU980 button width below is scaled
            // separately: for example, a ratio of 1.25 gives 80 × 1.25 = 100.
            this.SetViewWidth(VIEWWIDTHBASE);
            //80px × 幅倍率
            this.Cu980ButtonWidth = BUTTONWIDTH * AcWpfUtility.CalculationWidthScalingRatio();

            //マージン設定処理呼び出し
            SetMargin();
        }

        #endregion

        #region コマンド処理

        /// <summary>
        /// フォルダ選択ボタンコマンド処理
        /// </summary>
        private void FolderSelectCommandProcess()
        {
            //インスタンス生成
            System.Windows.Forms.FolderBrowserDialog inFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

            //初期パスをフォルダ登録ボタン押下時のファームパスへる
            inFolderBrowserDialog.SelectedPath = this.FirmSelectFolderPath;

            //フォルダダイアログ起動
            if (inFolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //フォルダ選択後、作成データに選択されたフォルダを格納
                if (inFolderBrowserDialog.SelectedPath.Length > 0)
                {
                    // Assigning through the property rather than the field raises the change
                    // notification and re-evaluates ConfirmEnable. On Cancel, or an empty
                    // selection, the previous path and button state stay as they were.
                    this.FirmSelectFolderPath = inFolderBrowserDialog.SelectedPath;
                }
            }
        }
        /// <summary>
        /// 次へボタンコマンド処理
        /// 
        /// OKダイアログ表示イベント実行
        /// </summary>
        private void ConfirmButtonCommandProcess()
        {
            // The Next button only raises event 1069; whatever handles it must read the path back
            // through GetItemData.
            GenerateAdminConsoleEvent(1069);
        }
        /// <summary>
        /// CU980設置ボタンコマンド処理
        /// 
        /// CU980設置イベント実行
        /// </summary>
        private void Cu980NextCommandProcess()
        {
            // Raises event 1071 and passes no data; the CU980 area's visibility is changed only
            // through SetItemData.
            GenerateAdminConsoleEvent(1071);
        }

        #endregion

        #region 文言設定

        /// <summary>
        /// 文言設定
        /// </summary>
        public override void SetWord()
        {
            this.WordModel.SetWord();
            // The nested model has no change notification of its own, so this single notification
            // makes every binding on its strings re-read, for example after a wording reload.
            RaisePropertyChanged("WordModel");
        }
        
        #endregion

        #region マージン値設定

        /// <summary>
        /// マージン値設定
        /// </summary>
        public void SetMargin()
        {
            // Thickness takes left, top, right, bottom. Here that is the 8px-width margin on both
            // sides, no top margin and the 4px-height margin at the bottom. These auto-properties
            // raise no change notification, so values set after the view has bound are not picked
            // up.
            Margin_pnlBaseLayer            = new Thickness(base.Margin8pxW, 0           , base.Margin8pxW, base.Margin4pxH );
            Margin_lblOperationMessaage    = new Thickness(0              , 0           , 0              , base.Margin12pxH);
            Margin_cdFolderSelectArea      = new Thickness(0              , 0           , 0              , base.Margin4pxH );
            Margin_pnlCdFirmSelect         = new Thickness(base.Margin8pxW, base.Margin6pxH, base.Margin8pxW, base.Margin6pxH);
            Margin_lblFirmSelectMessage    = new Thickness(0              , 0           , 0              , base.Margin4pxH );
            Margin_txtFirmSelectFolderPath = new Thickness(0              ,base.Margin4pxH, 0              , base.Margin4pxH);
            Margin_btnFolderSelect         = new Thickness(0              , base.Margin4pxH, 0             , 0              );
            Margin_lblFirmUpdateMessage    = new Thickness(0              , base.Margin8pxH, 0             , base.Margin4pxH);
            Margin_cdCu980Area             = new Thickness(0              , base.Margin4pxH   , 0              , base.Margin4pxH);
            Margin_lblCu980                = new Thickness(base.Margin8pxW, base.Margin4pxH   , base.Margin8pxW, base.Margin4pxH);
            // Unlike the other buttons, this one has right and bottom margins, taken from the
            // 8px-width and 8px-height base values.
            Margin_btnCu980Next            = new Thickness(0              , base.Margin4pxH , base.Margin8pxW, base.Margin8pxH);
            Margin_btnConfirm              = new Thickness(0              , base.Margin4pxH , 0              , 0);
        }

        #endregion

        #region 画面-動作モデル間IF

        /// <summary>
        /// 画面のコントロール情報セット
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is treated as "nothing to apply", and the current values are kept.
            if (itemDataList == null)
            {
                return;   //Stubで渡されてくるので。
            }

            // Entries are applied in list order, so if an ID appears twice, the later entry wins.
            // IDs other than 10158 and 10161 fall through the switch and are ignored.
            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case 10158: // CU980エリアの可視性
                        // The cast unboxes directly, so the value must be a boxed Visibility; any
                        // other type throws InvalidCastException.
                        Cu980AreaVisible = (Visibility)item.Value;
                        break;
                    case 10161: // ファームフォルダ格納場所
                        // Goes through the property setter, so a path pushed from the model also
                        // enables or disables Next; for example, an empty string disables it.
                        FirmSelectFolderPath = item.Value.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// ビューのコントロールから情報取得
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds a new list on each call. Only the folder path, under 10161, is reported back;
            // CU980 visibility is accepted by SetItemData but never returned.
            List<ViewItemData> itemData = new List<ViewItemData>
            {
                new ViewItemData
                {
                    ItemID = 10161,
                    Value  = FirmSelectFolderPath
                }
            };

            // The caller gets its own list, so changes it makes to that list do not affect this
            // view model.
            return itemData;
        }

        #endregion

        #region 文言用モデル

        /// <summary>
        /// ファームバージョン更新文言Modelクラス
        /// </summary>
        public class WordModel_FirmVersionUpView
        {
            /// <summary>
            /// 操作説明メッセージ
            /// </summary>
            public string OperationMessaage { get; set; }

            /// <summary>
            /// ファーム選択依頼メッセージ
            /// </summary>
            public string FirmSelectMessage { get; set; }

            /// <summary>
            /// ファームフォルダ選択
            /// </summary>
            public string SelectFolder { get; set; }

            /// <summary>
            /// ファームフォルダ選択
            /// </summary>
            public string FolderSelect { get; set; }

            /// <summary>
            /// ファーム更新メッセージ
            /// </summary>
            public string FirmUpdateMessage { get; set; }

            /// <summary>
            /// CU980操作メッセージ
            /// </summary>
            public string LblCu980 { get; set; }

            /// <summary>
            /// 次へボタン
            /// </summary>
            public string BtnCu980Next { get; set; }

            ///<summary>
            ///確定ボタン
            ///</summary>
            public string Confirm { get; set; }

            ///<summary>
            ///確定ボタンツールチップ
            ///</summary>
            public string ConfirmTooltip { get; set; }

            /// <summary>
            /// 文言設定
            /// </summary>
            public void SetWord()
            {
                // 操作説明メッセージ
                OperationMessaage = SharedInstance.Wording.GetWord(13160002);
                // ファーム選択メッセージ
                FirmSelectMessage = SharedInstance.Wording.GetWord(13160003);
                // フォルダ選択
                SelectFolder = SharedInstance.Wording.GetWord(13160011);
                // フォルダ選択
                FolderSelect = SharedInstance.Wording.GetWord(11140016);
                // ファーム更新メッセージ
                FirmUpdateMessage = SharedInstance.Wording.GetWord(13160012);
                // CU980 操作メッセージ
                LblCu980 = SharedInstance.Wording.GetWord(13161000);
                // 次へボタン
                BtnCu980Next = SharedInstance.Wording.GetWord(11140003);
                // 確定ボタン
                Confirm = SharedInstance.Wording.GetWord(11140008);
                // 確定ボタンツールチップ
                ConfirmTooltip = SharedInstance.Wording.GetWord(13160019);
            }
        }

        #endregion
    }
}
