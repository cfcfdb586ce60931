/*
 * Backs the extension software settings panel for one device: it shows the device's software
 * details, takes an MPR-ID, offers a choice of extension kind and decides when the confirm button
 * can be used. Data arrives through SetItemData and SetComboItemData and goes through the property
 * setters, which do the follow-up work. Assigning ExtSoftDevData picks the MPR-ID or RAM error
 * layout. Assigning AppMprId validates the text and, in input mode, sends it to the device list as
 * a column change. Assigning SelectExtKindId or DevCheckCnt recomputes ConfirmEnable.
 * ChangeTabPageEditArea picks which edit panel is shown, and the confirm command sends an event
 * type based on that panel and the selected kind.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフトウェア設定ViewModel
    /// </summary>
    public class ExtSoftSettingViewModel : ViewModelBase
    {
        #region 親Viewの横幅、高さ（ベース）
        /// <summary>
        /// Base view size in unscaled units, passed to SetViewWidth and SetViewHeight by the
        /// constructor.
        /// </summary>
        private const int VIEWWIDTHBASE = 320;
        private const int VIEWHEIGHTBASE = 770;
        #endregion

        #region 描画カード高さ
        private double _extCardHeight;
        /// <summary>
        /// Unscaled card height; the constructor multiplies it by the height scaling ratio, so a
        /// ratio of 0.5 gives an ExtCardHeight of 110.
        /// </summary>
        private const int EXTCARDHEIGHTMAX = 220;
        #endregion

        #region 拡張ソフトウェア情報表示ワード
        private ExtSoftwareDispWord _extSoftDispWord;
        #endregion

        #region 拡張ソフトウェア機器情報
        private ExtSoftwareDevData _extSoftDevData;
        #endregion

        #region 拡張機能MPR-ID
        /// <summary>
        /// Holds whatever text was last assigned, even text that failed validation; validation only
        /// records an error against it.
        /// </summary>
        private string _appMprId;
        #endregion

        #region 拡張機能MPR-ID入力欄制御
        private bool _appMprIdEnable;
        private Visibility _appMprIdVisible;
        #endregion

        #region ソフト再生ファイル体況異常警告
        private Visibility _appRamErrorMessageVisible;
        #endregion

        #region 拡張機能選択
        /// <summary>
        /// The constructor sets this to -1 to mean nothing is selected yet, and SetComboItemData
        /// briefly sets -1 again to force a change.
        /// </summary>
        private int _selectExtKindId { get; set; }
        public int SelectExtKindId
        {
            get { return _selectExtKindId; }
            // ReloacteScroll fires only when the value actually changes, but the notification, the
            // confirm check and the caution update run on every assignment, including a repeat of
            // the same value.
            set
            {
                if (_selectExtKindId != value)
                {
                    _selectExtKindId = value;
                    ReloacteScroll();
                }
                else
                {
                    _selectExtKindId = value;
                }
                RaisePropertyChanged("SelectExtKindId");

                CheckConfirmBtnEnable();

                //AIカメラの場合はAIカメラ注意文表示
                if (2 <= _selectExtKindId && _selectExtKindId <= 7)
                {
                    AiCameraCautionVisible = Visibility.Visible;
                }
                else
                {
                    AiCameraCautionVisible = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Each item's Value is compared against SelectExtKindId in SetComboItemData.
        /// </summary>
        private List<ComboItemInfo> _extSelectItem { get; set; }
        public List<ComboItemInfo> ExtSelectItem
        {
            get { return _extSelectItem; }
            set
            {
                _extSelectItem = value;
                RaisePropertyChanged("ExtSelectItem");
            }
        }
        #endregion

        #region 確定ボタン制御
        private bool _confirmEnable;
        public bool ConfirmEnable
        {
            get { return _confirmEnable; }
            set
            {
                _confirmEnable = value;
                RaisePropertyChanged("ConfirmEnable");
            }
        }

        /// <summary>
        /// When false, a validated MPR-ID is not sent to the device list; SetItemData clears it
        /// only while it loads a stored value.
        /// </summary>
        private bool _isInputMode = true;
        /// <summary>
        /// Read only by CheckConfirmBtnEnable, where 0 and 1 have the meanings given in that
        /// method's comments.
        /// </summary>
        private int _devCheckCnt = 0;
        /// <summary>
        /// The setter raises no change notification of its own; it only recomputes ConfirmEnable
        /// for the current kind.
        /// </summary>
        public int DevCheckCnt
        {
            get { return _devCheckCnt; }
            set
            {
                _devCheckCnt = value;
                CheckConfirmBtnEnable();
            }
        }
        #endregion

        #region AIカメラ注意文(前段)可視
        private Visibility _aiCameraCautionVisible;
        #endregion

        #region 機器名入力欄
        private bool _isNumberCatch = false;
        #endregion

        #region コマンド
        /// <summary>
        /// Created in the constructor and bound to ConfirmButtonCommandProcess.
        /// </summary>
        public DelegateCommand ConfirmButtonCommand { get; private set; }

        #region Property
        /// <summary>
        /// 描画カード高さプロパティ
        /// </summary>
        public double ExtCardHeight
        {
            get { return _extCardHeight; }
            set
            {
                _extCardHeight = value;
                this.RaisePropertyChanged("ExtCardHeight");
            }
        }

        /// <summary>
        /// 拡張ソフトウェア情報表示ワードプロパティ
        /// </summary>
        public ExtSoftwareDispWord ExtSoftDispWord
        {
            get { return _extSoftDispWord; }
            set
            {
                _extSoftDispWord = value;
                this.RaisePropertyChanged("ExtSoftDispWord");
            }
        }

        /// <summary>
        /// 拡張ソフトウェア機器情報プロパティ
        /// </summary>
        public ExtSoftwareDevData ExtSoftDevData
        {
            get { return _extSoftDevData; }
            set
            {
                // Because the setter calls ChangeMprIdVisibility, the assigned value and its RAM
                // text must be non-null.
                _extSoftDevData = value;
                this.RaisePropertyChanged("ExtSoftDevData");

                ChangeMprIdVisibility();
            }
        }

        /// <summary>
        /// 拡張機能MPR-IDプロパティ
        /// </summary>
        public string AppMprId
        {
            get { return _appMprId; }
            set
            {
                // The value is stored before validation so AppMprIdValidate reads the new text,
                // and the notification comes after so any error is already recorded.
                _appMprId = value;
                AppMprIdValidate();
                this.RaisePropertyChanged("AppMprId");
            }
        }

        /// <summary>
        /// 拡張機能MPR-ID入力欄可制御
        /// </summary>
        public bool AppMprIdEnable
        {
            get { return _appMprIdEnable; }
            set
            {
                _appMprIdEnable = value;
                this.RaisePropertyChanged("AppMprIdEnable");
            }
        }

        /// <summary>
        /// 拡張機能MPR-ID可視プロパティ
        /// </summary>
        public Visibility AppMprIdVisible
        {
            get { return _appMprIdVisible; }
            set
            {
                _appMprIdVisible = value;
                this.RaisePropertyChanged("AppMprIdVisible");
            }
        }

        /// <summary>
        /// アプリ再生不可メッセージ可視プロパティ
        /// </summary>
        public Visibility AppRamErrorMessageVisible
        {
            get { return _appRamErrorMessageVisible; }
            set
            {
                _appRamErrorMessageVisible = value;
                this.RaisePropertyChanged("AppRamErrorMessageVisible");
            }
        }

        /// <summary>
        /// AIカメラ注意文(前段)可視プロパティ
        /// </summary>
        public Visibility AiCameraCautionVisible
        {
            get { return _aiCameraCautionVisible; }
            set
            {
                _aiCameraCautionVisible = value;
                this.RaisePropertyChanged("AiCameraCautionVisible");
            }
        }

        /// <summary>
        /// MPR-ID入力制限プロパティ
        /// </summary>
        public InputLimitSettings ExtMprId_InputLimit { get; set; }

        /// <summary>
        /// Editエリア表示切替プロパティ
        /// </summary>
        private Visibility _pnliPROAppVisible { get; set; }
        public Visibility PnliPROAppVisible
        {
            get { return _pnliPROAppVisible; }
            set
            {
                _pnliPROAppVisible = value;
                this.RaisePropertyChanged("PnliPROAppVisible");
            }
        }

        /// <summary>
        /// Editエリア(AiRelay)表示切替プロパティ
        /// </summary>
        private Visibility _pnlAiRelayVisible { get; set; }
        /// <summary>
        /// ConfirmButtonCommandProcess checks this first, so while the AiRelay panel is visible the
        /// selected kind has no effect on the event sent.
        /// </summary>
        public Visibility PnlAiRelayVisible
        {
            get { return _pnlAiRelayVisible; }
            set
            {
                _pnlAiRelayVisible = value;
                this.RaisePropertyChanged("PnlAiRelayVisible");
            }
        }

        /// <summary>
        /// Editエリア(PairApp)表示切替プロパティ
        /// </summary>
        private Visibility _pnlPartnerAppVisible { get; set; }
        public Visibility PnlPartnerAppVisible
        {
            get { return _pnlPartnerAppVisible; }
            set
            {
                _pnlPartnerAppVisible = value;
                this.RaisePropertyChanged("PnlPartnerAppVisible");
            }
        }

        /// <summary>
        /// 確定ボタン表示有無フラグプロパティ
        /// </summary>
        public Visibility ButtonConfirmVisible
        {
            get { return _buttonConfirmVisible; }
            set
            {
                _buttonConfirmVisible = value;
                this.RaisePropertyChanged("ButtonConfirmVisible");
            }
        }
        private Visibility _buttonConfirmVisible;

        /// <summary>
        /// 辞書リソースプロパティ
        /// </summary>
        public WordModel_ExtensionEditView WordModel
        {
            // The setter raises no notification; the outer SetWord raises "WordModel" after the
            // strings are filled.
            get { return _wordModel; }
            set { _wordModel = value; }
        }
        private WordModel_ExtensionEditView _wordModel;
        #endregion

        /// <summary>
        /// サイズ拡大・縮小プロパティ
        /// </summary>
        public Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>
        /// These margins are assigned only in SetMargin and raise no change notification, so
        /// bindings see the values present when they first read them.
        /// </summary>
        public Thickness Margin_card { get; set; }
        public Thickness Margin_extSoftDevCard { get; set; }
        public Thickness Margin_InnerCard { get; set; }
        public Thickness Margin_grdSplitter { get; set; }
        public Thickness Margin_txtMprId { get; set; }
        public Thickness Margin_lblExtDesc { get; set; }
        public Thickness Margin_cdExtSelect { get; set; }
        public Thickness Margin_cmbExtSelect { get; set; }
        public Thickness Margin_lblAiCameraCaution { get; set; }
        public Thickness Margin_lblRamErrorMsg { get; set; }
        #endregion

        /// <summary>
        /// プロパティ生成
        /// </summary>
        public ExtSoftSettingViewModel()
        {
            // Backing fields are set directly below so the SelectExtKindId setter's scroll event
            // and confirm check do not run during construction.
            this.AiCameraCautionVisible = Visibility.Collapsed;
            this.ExtSoftDispWord = new ExtSoftwareDispWord();
            this.ExtMprId_InputLimit = Utility.CreateInputLimit(10389, null);
            this._isNumberCatch = false;
            this._selectExtKindId = -1;
            this._isInputMode = true;
            // Confirm stays disabled until a SelectExtKindId or DevCheckCnt assignment runs
            // CheckConfirmBtnEnable.
            this.ConfirmEnable = false;

            this.WordModel = new WordModel_ExtensionEditView();
            this.SetWord();     //必ずWordを生成後に通す

            this.ConfirmButtonCommand = new DelegateCommand(ConfirmButtonCommandProcess);

            this.SetViewWidth(VIEWWIDTHBASE);
            this.SetViewHeight(VIEWHEIGHTBASE);

            // For example, a scaling ratio of 1.25 gives 220 × 1.25 = 275.
            this.ExtCardHeight = EXTCARDHEIGHTMAX * this.CalculationHeightScalingRatio();

            this.AppMprIdVisible = Visibility.Visible;
            // The MPR-ID layout is the default until an ExtSoftDevData assignment chooses based on
            // its RAM text.
            this.AppRamErrorMessageVisible = Visibility.Collapsed;

            SetMargin();
        }

        /// <summary>辞書を生成します。</summary>
        public override void SetWord()
        {
            // Strings are filled before the display words are rebuilt, and the "WordModel"
            // notification comes last so bound text is read once everything is in place.
            this.WordModel.SetWord();
            this.SetExtSoftDispWord();

            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// 初期表示の各種項目を反映
        /// </summary>
        /// <param name="itemDataList">項目データリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored. Items with unknown IDs are skipped, and items are applied in
            // list order, so a later duplicate ID overwrites an earlier one.
            if (itemDataList == null)
            {
                return;
            }

            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    //拡張ソフトウェア機器情報取得反映
                    case 10244:
                        // A Value of another type makes this cast throw, and the setter then runs
                        // ChangeMprIdVisibility on the new data.
                        this.ExtSoftDevData = (ExtSoftwareDevData)data.Value;
                        break;

                    //MPR-ID
                    case 10245:
                        // Input mode is turned off around the assignment so the loaded value is
                        // validated and flagged but not sent back to the device list as if it had
                        // been edited.
                        this._isInputMode = false;
                        this.AppMprId = (string)data.Value;
                        this._isInputMode = true;
                        break;

                    //MPR-ID有効/無効
                    case 10246:
                        this.AppMprIdEnable = (bool)data.Value;
                        break;

                    //選択拡張機能
                    case 10247:
                        // Assigning through the setter means a changed value sends the scroll
                        // event and recomputes ConfirmEnable and the caution.
                        this.SelectExtKindId = (int)data.Value;
                        break;

                    //拡張機能リスト
                    case 10248:
                        // Unlike SetComboItemData, this assignment does not reselect or check that
                        // the current selection exists in the new list.
                        this.ExtSelectItem = (List<ComboItemInfo>)data.Value;
                        break;
                }
            }
        }
        /// <summary>
        /// 確定時の各種項目データを返す
        /// </summary>
        /// <returns>項目データリスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // The result always has exactly one entry, item ID 10209, whose Value is the
            // ExtSelectItem list reference itself.
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            ViewItemData itemData = new ViewItemData();

            //機器種別
            itemData.ItemID = 10209;
            itemData.Value = this.ExtSelectItem;
            itemDataList.Add(itemData);

            return itemDataList;
        }

        /// <summary>
        /// 拡張機能リスト反映
        /// </summary>
        /// <param name="comboItem">拡張機能リスト</param>
        public void SetComboItemData(List<ComboItemInfo> comboItem)
        {
            // The selection is set to -1 and then back to the old value so the setter's side
            // effects always run against the new list, even if the ID is unchanged.
            ExtSelectItem = comboItem;

            int oldId = SelectExtKindId;
            //同一値の場合は再設定
            SelectExtKindId = -1;
            SelectExtKindId = oldId;

            //プロパティの部分は表示された時に更新される処理のため、入れておく
            bool selectItemFlag = false;
            // If the old ID is found the selection stays. For example, with old ID 3 and values
            // {5, 3} it stays 3, and with {5, 6} it becomes 5.
            foreach (var item in comboItem)
            {
                // 検査対象の製品がリストの中にあるかチェック
                if (oldId == item.Value)
                {
                    selectItemFlag = true;
                    break;
                }
            }

            //無ければリストの一番上を選択
            if (!selectItemFlag && comboItem.Count > 0)
            {
                // With an empty list nothing matches and nothing is chosen, so the old ID stays
                // selected.
                SelectExtKindId = comboItem[0].Value;
            }
        }

        /// <summary>
        /// Editエリアの表示を切り替える処理
        /// </summary>
        /// <param name="wordID">拡張ソフトウェアフォルダ名</param>
        public override void ChangeTabPageEditArea(int wordID)
        {
            //PairAppの対応
            if (wordID == 13600247)
            {
                // Each recognised wordID shows exactly one of the three edit panels; any other
                // wordID leaves all panels and the confirm button as they were.
                this.PnliPROAppVisible = Visibility.Collapsed;

                this.PnlAiRelayVisible = Visibility.Collapsed;
                this.PnlPartnerAppVisible = Visibility.Visible;

                // Only the PairApp branch hides the confirm button; the other two branches show
                // it.
                this.ButtonConfirmVisible = Visibility.Collapsed;
            }
            //AiRelay
            else if (wordID == 13600252)
            {
                this.PnliPROAppVisible = Visibility.Collapsed;

                this.PnlAiRelayVisible = Visibility.Visible;
                this.PnlPartnerAppVisible = Visibility.Collapsed;

                this.ButtonConfirmVisible = Visibility.Visible;
            }
            //proアプリ動画選択
            else if (wordID == 13050003 || wordID == 13050004 || wordID == 13600214
                || wordID == 20000000 || wordID == 20000014)
            {
                this.PnliPROAppVisible = Visibility.Visible;

                this.PnlAiRelayVisible = Visibility.Collapsed;
                this.PnlPartnerAppVisible = Visibility.Collapsed;

                this.ButtonConfirmVisible = Visibility.Visible;
            }
        }

        #region メソッド
        /// <summary>
        /// 機器設定ウィンドウ-拡張機能MPR-ID バリデーション
        /// </summary>
        private void AppMprIdValidate()
        {
            // A null value skips validation entirely, so any error already recorded for AppMprId
            // is left in place.
            if (this.AppMprId == null)
            {
                return;
            }

            // 半角数字かチェック
            if (!Utility.ExtTextBoxValidate(this.AppMprId, 16))
            {
                // Invalid text gets an error but is not sent to the device list; the limit passed
                // to the check is 16.
                AddError("AppMprId", this.WordModel.ErrMsg_NoMatchType);
            }
            else
            {                
                // Valid text clears any previous error before it is sent to the device list.
                RemoveError("AppMprId");
                // 編集になってないかチェック
                if (this._isInputMode)
                {
                    // データテーブルに値を反映
                    ChangeDataTable(Define.DataGridColumnName.MprId, this.AppMprId);
                }
            }
        }

        /// <summary>
        /// 機器設定ウィンドウ-データテーブル変更
        /// </summary>
        private void ChangeDataTable(string colName, Object value)
        {
            // Empty text sends no event, so clearing the field leaves the device list column as it
            // was. A null value would throw here, but the only caller never passes one.
            if (value.ToString().Length == 0)
            {
                return;
            }
            //データテーブル変更通知
            DeviceListSubWindowViewEventArgs message = new DeviceListSubWindowViewEventArgs();
            // The column name and the text form of the value are passed on through
            // GenerateDeviceListSubWindowViewEvent.
            message.DevListColName = colName;
            message.DevListColValue = value.ToString();
            GenerateDeviceListSubWindowViewEvent(message);
        }

        /// <summary>
        /// 機器設定ウィンドウ-拡張ソフトウェア情報表示ワード設定
        /// </summary>
        private void SetExtSoftDispWord()
        {
            // The words are built on a new object and assigned once, so bindings get a single
            // ExtSoftDispWord notification with every field set.
            ExtSoftwareDispWord word = new ExtSoftwareDispWord();
            //型番
            word.Model = SharedInstance.Wording.GetWord((int)Define.WordId.Model);
            //IPアドレス
            word.IpAddr = SharedInstance.Wording.GetWord((int)Define.WordId.IPAddress);
            //MACアドレス
            word.MacAddr = SharedInstance.Wording.GetWord((int)Define.WordId.MacAddress);
            //製造番号
            word.SerialNo = SharedInstance.Wording.GetWord(11130038);
            //機校番号
            word.CamTitle = SharedInstance.Wording.GetWord(11210001);
            //バージョン
            word.Version = SharedInstance.Wording.GetWord((int)Define.WordId.Version);
            //ソフト種別 (SDK)
            word.SDK = SharedInstance.Wording.GetWord((int)Define.WordId.SoftType);
            //ソフト運転状態(ROM)
            word.ROM = SharedInstance.Wording.GetWord((int)Define.WordId.SoftStat);
            //ソフト再生状態(RAM)
            word.RAM = SharedInstance.Wording.GetWord((int)Define.WordId.SoftPlayback);

            this.ExtSoftDispWord = word;
        }

        /// <summary>
        /// 機器設定ウィンドウ-MPR-ID入力欄表示切替
        /// </summary>
        private void ChangeMprIdVisibility()
        {
            // Only a leading '-' counts: a RAM text of "-1" hides the MPR-ID input and shows the
            // error message, while "1" or "1-2" keeps the input.
            if (this.ExtSoftDevData.RAM.StartsWith("-"))
            {
                //RAMが-異常を含んでいる場合
                this.AppMprIdVisible = Visibility.Collapsed;
                this.AppRamErrorMessageVisible = Visibility.Visible;
            }
            else
            {
                //RAMが-異常を含んでいない場合
                this.AppMprIdVisible = Visibility.Visible;
                this.AppRamErrorMessageVisible = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 確定ボタン押下処理
        /// </summary>
        private void ConfirmButtonCommandProcess()
        {
            // The AiRelay panel takes priority and sends the ProAppConfirm event type whatever
            // kind is selected.
            if (this.PnlAiRelayVisible == Visibility.Visible)
            {
                GenerateAdminConsoleEvent((int)Define.AdminConsoleEventType.ProAppConfirm);
                return;
            }

            // Kind 98 sends AiCameraConfirm and 99 sends EyeAppConfirm; every other value,
            // including -1, sends ProAppConfirm.
            switch (_selectExtKindId)
            {
                // AIカメラ
                case 98:
                    GenerateAdminConsoleEvent((int)Define.AdminConsoleEventType.AiCameraConfirm);
                    break;

                // 眼科機器連携
                case 99:
                    GenerateAdminConsoleEvent((int)Define.AdminConsoleEventType.EyeAppConfirm);
                    break;

                default:
                    GenerateAdminConsoleEvent((int)Define.AdminConsoleEventType.ProAppConfirm);
                    break;
            }
        }

        /// <summary>
        /// サイズ拡大・縮小マージン決定
        /// </summary>
        public void SetMargin()
        {
            // Each margin is built from the inherited scaled pixel values; calling this again
            // rebuilds them, but bindings are not notified.
            Margin_pnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_card = new Thickness(Margin5pxW, Margin8pxH, Margin5pxW, Margin8pxH);
            Margin_extSoftDevCard = new Thickness(Margin5pxW, 0, Margin5pxW, Margin8pxH);
            Margin_InnerCard = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_grdSplitter = new Thickness(Margin10pxW, Margin4pxH, Margin10pxW, Margin4pxH);
            Margin_txtMprId = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin16pxH);
            Margin_lblExtDesc = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_cdExtSelect = new Thickness(Margin5pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_cmbExtSelect = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin12pxH);
            Margin_lblAiCameraCaution = new Thickness(Margin8pxW, Margin16pxH, Margin8pxW, Margin4pxH);
            Margin_lblRamErrorMsg = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
        }

        /// <summary>
        /// 確定ボタン押下可制御
        /// </summary>
        private void CheckConfirmBtnEnable()
        {
            // With a DevCheckCnt of 2, kind 98 is enabled while 99 and every other kind are
            // disabled. With 0, kinds 98 and 99 are enabled and the rest are disabled.
            switch (_selectExtKindId)
            {
                // AIカメラの場合
                case 98:
                    if (_devCheckCnt != 0)  //UnRegistと不一致はEnable
                    {
                        ConfirmEnable = true;
                    }
                    else
                    {
                        ConfirmEnable = false;
                    }
                    break;

                // 眼科機器連携の場合
                case 99:
                    if (_devCheckCnt == 0 || _devCheckCnt == 1)  //UnRegistまたは反映済はEnable
                    {
                        ConfirmEnable = true;
                    }
                    else
                    {
                        ConfirmEnable = false;
                    }
                    break;

                default:
                    if (_devCheckCnt == 1)  //反映済はEnable
                    {
                        ConfirmEnable = true;
                    }
                    else
                    {
                        ConfirmEnable = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// 切り替え表示処理用Boxのポジションセットイベントを呼び出し
        /// </summary>
        private void ReloacteScroll()
        {
            // Sends only the scroll reposition event; the SelectExtKindId setter calls it when the
            // selected kind changes.
            GenerateAdminConsoleEvent((int)Define.AdminConsoleEventType.ReLoacteExtEditPageScroll);
        }
        #endregion

        /// <summary>
        /// Holds the panel's UI strings, all filled by SetWord from the shared wording source, and
        /// raises no notifications itself.
        /// </summary>
        public class WordModel_ExtensionEditView 
        {
            public string MprID { get; set; }

            public string lblRamErrorMsg { get; set; }

            public string lblExtDesc { get; set; }

            public string cmbExtSelect { get; set; }

            public string btnConfirm { get; set; }

            public string btnConfirmTooltip { get; set; }

            public string ErrMsg_NoMatchType { get; set; }

            public string lblAiCameraCaution { get; set; }

            public string lblAiRelayExtDesc { get; set; }

            public string lblPartnerAppExtDesc { get; set; }

            /// <summary>
            /// Each property is fetched by its word ID, so calling this again replaces every string
            /// with the current wording.
            /// </summary>
            public void SetWord()
            {
                MprID = SharedInstance.Wording.GetWord((int)Define.WordId.AppMPRID);
                lblRamErrorMsg = SharedInstance.Wording.GetWord((int)Define.WordId.RamErrorMsg);
                lblExtDesc = SharedInstance.Wording.GetWord((int)Define.WordId.lblExtDesc);
                cmbExtSelect = SharedInstance.Wording.GetWord((int)Define.WordId.cmbExtSelect);
                btnConfirm = SharedInstance.Wording.GetWord((int)Define.WordId.btnConfirm);
                btnConfirmTooltip = SharedInstance.Wording.GetWord((int)Define.WordId.btnConfirmTooltip);
                ErrMsg_NoMatchType = SharedInstance.Wording.GetWord((int)Define.WordId.ErrMsg_NoMatchType);
                lblAiCameraCaution = SharedInstance.Wording.GetWord((int)Define.WordId.lblAiCameraCaution);
                lblAiRelayExtDesc = SharedInstance.Wording.GetWord((int)Define.WordId.lblAiRelayExtDesc);
                lblPartnerAppExtDesc = SharedInstance.Wording.GetWord((int)Define.WordId.lblPartnerAppExtDesc);
            }
        }

    }
}
