/*
 * View model for a settings screen with three modes: people-flow data acquisition, report creation
 * and data editing. Three radio flags choose the mode, and each of their setters calls
 * ViewDispUpdate to show one input area, set the header text and label the action button. A host
 * window pushes state in through SetItemData as (item ID, value) pairs and reads it back through
 * GetItemData, which returns the same IDs for the radio flags, dates, combo selections and
 * checkboxes. Date and hour setters rerun their range checks and then ChangeEnableBtnStart, which
 * enables the button only when the base class reports no errors. Nickname and group edits are
 * forwarded as device-list change events, gated by _isEditMode so values loaded from a device row
 * are not sent back as edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Markup;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// KazooⅬ設定画面
    /// </summary>
    public class KazooLSettingViewModel : ViewModelBase
    {

        #region Member

        // ビューの大きさの基準サイズ
        private const int VIEWWIDTHBASE = 300;
        /// <summary>
        /// The width and height bases are passed to SetViewWidth and SetViewHeight in the
        /// constructor.
        /// </summary>
        private const int VIEWHEIGHTBASE = 770;

        /// <summary>
        /// 日付表示の言語設定
        /// </summary>
        private XmlLanguage _datePickerLang = null;

        /// <summary>
        /// 人流データ取得のラジオボタン状態
        /// </summary>
        private bool _radioKazGetData = false;

        /// <summary>
        /// 人流データ取得エリアの表示状態
        /// </summary>
        private Visibility _visibilKazGetDataArea = Visibility.Collapsed;

        /// <summary>
        /// 人流データ取得の開始日
        /// </summary>
        private System.DateTime _startDate;

        /// <summary>
        /// 人流データ取得の終了日
        /// </summary>
        private DateTime _endDate;

        /// <summary>
        /// 人流データ取得後にレポート作成のON/OFF状態
        /// </summary>
        private bool _isGetAfterReport;

        /// <summary>
        /// レポート作成のラジオボタン状態
        /// </summary>
        private bool _radioKazReporting = false;

        /// <summary>
        /// レポート作成のラジオボタン活性状態
        /// </summary>
        private bool _enabledKazReporting = false;

        /// <summary>
        /// レポート作成エリアの表示状態
        /// </summary>
        private Visibility _visibilKazReportingArea = Visibility.Collapsed;

        /// <summary>
        /// 入場カウント出力で前回値を保持するか
        /// </summary>
        private bool _isStayCntOutput;

        /// <summary>
        /// 出力対象日
        /// </summary>
        private DateTime _dateTargetData;

        /// <summary>
        /// 差分データの取得のON/OFF状態
        /// </summary>
        private bool _isDiffData;

        /// <summary>
        /// 差分データの取得の対象日
        /// </summary>
        private DateTime _dateDiffTarget;

        /// <summary>
        /// 拡張ソフトウェア装置情報の表示名称
        /// </summary>
        private ExtSoftwareDispWord _extSoftDispWord = null;

        /// <summary>
        /// 拡張ソフトウェア装置情報
        /// </summary>
        private ExtSoftwareDevData _extSoftDevData = null;

        /// <summary>
        /// データ編集ラジオボタン状態
        /// </summary>
        private bool _radioEditData = false;

        /// <summary>
        /// データ編集エリアの表示状態
        /// </summary>
        private Visibility _visibilEditDataArea = Visibility.Collapsed;

        /// <summary>
        /// ボタン幅の一時格納
        /// </summary>
        protected double _buttonTmpWidth = 0;

        /// <summary>
        /// ボタン高さの一時格納
        /// </summary>
        protected double _buttonTmpHeight = 0;

        /// <summary>
        /// 設定/編集ボタン操作可能状態
        /// </summary>
        private bool _btnEnabled = false;
        /// <summary>
        /// 各ラジオボタンの文言
        /// </summary>
        private WordModel_KazooLSettingView _wordModel = null;

        /// <summary>
        /// 設定/編集ボタンの文言
        /// </summary>
        private string _btnString = string.Empty;

        /// <summary>
        /// 現在画面が編集中か
        /// </summary>
        private bool _isEditMode = false;
        #endregion

        #region properties

        /// <summary>
        /// 設定/編集ボタンを押したときの押下処理
        /// </summary>
        public DelegateCommand StartButtonCommand { get; private set; }

        /// <summary>
        /// 日付表示の言語設定
        /// </summary>
        public XmlLanguage DatePickerLang
        {
            get { return _datePickerLang; }
            set
            {
                _datePickerLang = value;
                RaisePropertyChanged(nameof(DatePickerLang));
            }
        }

        /// <summary>
        /// 人流データ取得のラジオボタン状態
        /// </summary>
        public bool RadioKazGetData
        {
            get { return _radioKazGetData; }
            set
            {
                _radioKazGetData = value;
                RaisePropertyChanged(nameof(RadioKazGetData));
                // Recomputes which mode area is visible; see ViewDispUpdate for which flag wins
                // when more than one is true.
                ViewDispUpdate();
            }
        }

        /// <summary>
        /// 人流データ取得エリアの表示状態
        /// </summary>
        public Visibility VisibilKazGetDataArea
        {
            get { return _visibilKazGetDataArea; }
            set
            {
                _visibilKazGetDataArea = value;
                RaisePropertyChanged(nameof(VisibilKazGetDataArea));
            }
        }

        /// <summary>
        /// 人流データ取得の開始日
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(nameof(StartDate));
                // Validation runs before ChangeEnableBtnStart because the enabled state reads
                // HasErrors, which the check has just updated.
                DatedValidate();
                ChangeEnableBtnStart();
            }
        }

        /// <summary>
        /// 人流データ取得の終了日
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(nameof(EndDate));
                // Same order as StartDate. The pair is rechecked whenever either end changes, so
                // correcting one end clears the error recorded through the other.
                DatedValidate();
                ChangeEnableBtnStart();
            }
        }

        /// <summary>
        /// 日付のエラー格納用
        /// </summary>
        public string DateErrTxt { get; set; }

        /// <summary>
        /// 人流データ取得後にレポート作成のON/OFF状態
        /// </summary>
        public bool IsGetAfterReport
        {
            get { return _isGetAfterReport; }
            set
            {
                _isGetAfterReport = value;
                RaisePropertyChanged(nameof(IsGetAfterReport));

            }
        }

        /// <summary>
        /// レポート作成のラジオボタン状態
        /// </summary>
        public bool RadioKazReporting
        {
            get { return _radioKazReporting; }
            set
            {
                _radioKazReporting = value;
                RaisePropertyChanged(nameof(RadioKazReporting));
                // The reporting area is shown only if RadioKazGetData is false, because
                // ViewDispUpdate tests the acquisition flag first.
                ViewDispUpdate();
            }
        }

        /// <summary>
        /// レポート作成のラジオボタン活性状態
        /// </summary>
        public bool EnabledKazReporting
        {
            get { return _enabledKazReporting; }
            set
            {
                // Only the host sets this and only the view reads it; GetItemData does not send it
                // back.
                _enabledKazReporting = value;
                RaisePropertyChanged(nameof(EnabledKazReporting));
            }
        }

        /// <summary>
        /// レポート作成エリアの表示状態
        /// </summary>
        public Visibility VisibilKazReportingArea
        {
            get { return _visibilKazReportingArea; }
            set
            {
                _visibilKazReportingArea = value;
                RaisePropertyChanged(nameof(VisibilKazReportingArea));
            }
        }

        /// <summary>
        /// Private auto-property used as the backing store. It starts as an empty list until
        /// SetWord loads items from ComboItemManager.
        /// </summary>
        List<ComboItemInfo> _enterCntOutputItem { get; set; } = new List<ComboItemInfo>();

        /// <summary>
        /// 入場カウント出力での出力タイミング
        /// </summary>
        public List<ComboItemInfo> EnterCntOutputItem
        {
            get { return _enterCntOutputItem; }
            set
            {
                _enterCntOutputItem = value;
                RaisePropertyChanged(nameof(EnterCntOutputItem));
            }
        }

        /// <summary>
        /// Backing store for the selected output timing. It starts at -1, and SetWord passes it
        /// through -1 when the item list is reloaded.
        /// </summary>
        int _selectEnterCntOutputId { get; set; } = -1;

        /// <summary>
        /// 入場カウント出力での出力タイミング
        /// </summary>
        public int SelectEnterCntOutputId
        {
            get { return _selectEnterCntOutputId; }
            set
            {
                _selectEnterCntOutputId = value;
                RaisePropertyChanged(nameof(SelectEnterCntOutputId));
            }
        }

        /// <summary>
        /// 入場カウント出力で前回値を保持するか
        /// </summary>
        public bool IsStayCntOutput
        {
            get { return _isStayCntOutput; }
            set
            {
                _isStayCntOutput = value;
                RaisePropertyChanged(nameof(IsStayCntOutput));
            }
        }

        /// <summary>
        /// Backing store for the output-target items, reloaded in SetWord like the other combo
        /// lists.
        /// </summary>
        List<ComboItemInfo> _outputTagertItem { get; set; } = new List<ComboItemInfo>();

        /// <summary>
        /// 出力対象日
        /// </summary>
        public List<ComboItemInfo> OutputTagertItem
        {
            get { return _outputTagertItem; }
            set
            {
                _outputTagertItem = value;
                RaisePropertyChanged(nameof(OutputTagertItem));
            }
        }

        int _selectOutputTagertId { get; set; } = -1;

        /// <summary>
        /// 出力対象日
        /// </summary>
        public int SelectOutputTagertId
        {
            get { return _selectOutputTagertId; }
            set
            {
                _selectOutputTagertId = value;
                RaisePropertyChanged(nameof(SelectOutputTagertId));
            }
        }

        /// <summary>
        /// 出力対象日の日付型
        /// </summary>
        public DateTime DateTargetData
        {
            get { return _dateTargetData; }
            set
            {
                _dateTargetData = value;
                RaisePropertyChanged(nameof(DateTargetData));
            }
        }

        List<ComboItemInfo> _startHourItem { get; set; } = new List<ComboItemInfo>();

        /// <summary>
        /// 開始時間
        /// </summary>
        public List<ComboItemInfo> StartHourItem
        {
            get { return _startHourItem; }
            set
            {
                _startHourItem = value;
                RaisePropertyChanged(nameof(StartHourItem));
            }
        }

        /// <summary>
        /// HourValidate compares this raw id with the end id, not the text of the items.
        /// </summary>
        int _selectStartHourId { get; set; } = -1;

        /// <summary>
        /// 開始時間
        /// </summary>
        public int SelectStartHourId
        {
            get { return _selectStartHourId; }
            set
            {
                _selectStartHourId = value;
                RaisePropertyChanged(nameof(SelectStartHourId));
                // Both hour setters revalidate the pair. With start 10 and end 8 the check fails;
                // with start 8 and end 8 it passes.
                HourValidate();
                ChangeEnableBtnStart();
            }
        }

        List<ComboItemInfo> _endHourItem { get; set; } = new List<ComboItemInfo>();

        /// <summary>
        /// 終了時間
        /// </summary>
        public List<ComboItemInfo> EndHourItem
        {
            get { return _endHourItem; }
            set
            {
                _endHourItem = value;
                RaisePropertyChanged(nameof(EndHourItem));
            }
        }

        int _selectEndHourId { get; set; } = -1;

        /// <summary>
        /// 終了時間
        /// </summary>
        public int SelectEndHourId
        {
            get { return _selectEndHourId; }
            set
            {
                _selectEndHourId = value;
                RaisePropertyChanged(nameof(SelectEndHourId));
                // If the start id is set while the end id is still -1, an error is recorded (for
                // example 5 > -1) until the end id arrives.
                HourValidate();
                ChangeEnableBtnStart();
            }
        }

        /// <summary>
        /// 開始時刻の終了時刻エラー格納用
        /// </summary>
        public string HourErrTxt { get; set; }

        /// <summary>
        /// 差分データの取得のON/OFF状態
        /// </summary>
        public bool IsDiffData
        {
            get { return _isDiffData; }
            set
            {
                _isDiffData = value;
                RaisePropertyChanged(nameof(IsDiffData));
            }
        }

        /// <summary>
        /// 差分データの取得の対象日の日付型
        /// </summary>
        public DateTime DateDiffTarget
        {
            get { return _dateDiffTarget; }
            set
            {
                _dateDiffTarget = value;
                RaisePropertyChanged(nameof(DateDiffTarget));
            }
        }

        /// <summary>
        /// 装置情報の表示内容用名称
        /// </summary>
        public ExtSoftwareDispWord ExtSoftDispWord
        {
            get { return _extSoftDispWord; }
            set
            {
                _extSoftDispWord = value;
                RaisePropertyChanged(nameof(ExtSoftDispWord));
            }
        }

        /// <summary>
        /// 拡張ソフトウェア装置情報
        /// </summary>
        public ExtSoftwareDevData ExtSoftDevData
        {
            get { return _extSoftDevData; }
            set
            {
                _extSoftDevData = value;
                RaisePropertyChanged(nameof(ExtSoftDevData));
            }
        }

        /// <summary>
        /// データ編集ラジオボタン状態
        /// </summary>
        public bool RadioEditData
        {
            get { return _radioEditData; }
            set
            {
                _radioEditData = value;
                RaisePropertyChanged(nameof(RadioEditData));
                ViewDispUpdate();
            }
        }

        /// <summary>
        /// データ編集エリアの表示状態
        /// </summary>
        public Visibility VisibilEditDataArea
        {
            get { return _visibilEditDataArea; }
            set
            {
                _visibilEditDataArea = value;
                RaisePropertyChanged(nameof(VisibilEditDataArea));
            }
        }

        /// <summary>
        /// 設定/編集ボタン操作可能状態
        /// </summary>
        public bool BtnEnabled
        {
            get { return _btnEnabled; }
            set
            {
                _btnEnabled = value;
                RaisePropertyChanged(nameof(BtnEnabled));
            }
        }

        /// <summary>
        /// Backing store for Nickname; it starts as an empty string, not null.
        /// </summary>
        string _nickname { get; set; } = System.String.Empty;

        /// <summary>
        /// ニックネーム
        /// </summary>
        public string Nickname
        {
            get { return _nickname; }
            set
            {
                _nickname = value;
                RaisePropertyChanged(nameof(Nickname));
                // Forwards the new text to the nickname column of the device list. Nothing is sent
                // while _isEditMode is false, which is the case during construction and while
                // SetItemData loads a device row.
                ChangeDataTable(Define.DataGridColumnName.Kazool_Nickname, _nickname);
            }
        }

        /// <summary>
        /// ニックネームの入力制限
        /// </summary>
        public InputLimitSettings Nickname_InputLimit { get; set; }

        string _groupName { get; set; } = System.String.Empty;

        /// <summary>
        /// グループのツリー上表示名称
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                _groupName = value;
                RaisePropertyChanged(nameof(GroupName));
                // Same forwarding as Nickname, to the group-name column.
                ChangeDataTable(Define.DataGridColumnName.Kazool_GroupName, _groupName);
            }
        }

        /// <summary>
        /// グループ名称の入力制限
        /// </summary>
        public InputLimitSettings GroupName_InputLimit { get; set; }

        /// <summary>
        /// ボタン幅の一時格納
        /// </summary>
        public double ButtonTmpWidth
        {
            get { return _buttonTmpWidth; }
            // Plain setter with no change notification. It holds the button width the base class
            // had before the constructor set it to NaN.
            set { _buttonTmpWidth = value; }
        }


        /// <summary>
        /// ボタン高さの一時格納
        /// </summary>
        public double ButtonTmpHeight
        {
            get { return _buttonTmpHeight; }
            set { _buttonTmpHeight = value; }
        }

        /// <summary>
        /// 各ラジオボタンの文言
        /// </summary>
        public WordModel_KazooLSettingView WordModel
        {
            get { return _wordModel; }
            set
            {
                // No change notification here; SetWord raises the change for WordModel after the
                // strings are refilled in place.
                _wordModel = value;
            }
        }

        /// <summary>
        /// 設定/編集ボタンの文言
        /// </summary>
        public string BtnString
        {
            get { return _btnString; }
            set
            {
                _btnString = value;
                RaisePropertyChanged(nameof(BtnString));
            }
        }
        /// <summary>
        /// メインDockPanelの余白
        /// </summary>
        public Thickness Margin_pnlBaseLayer { get; set; }

        /// <summary>
        /// 各部WrapPanelの余白
        /// </summary>
        public Thickness Margin_card { get; set; }

        /// <summary>
        /// 人流データ取得、レポート作成、データ編集の余白
        /// </summary>
        public Thickness Margin_DatePicker { get; set; }

        /// <summary>
        /// 人流データ取得ラジオボタンの余白
        /// </summary>
        public Thickness Margin_rbKazGetData { get; set; }

        /// <summary>
        /// 人流データ取得開始日の余白
        /// </summary>
        public Thickness Margin_dateStart { get; set; }

        /// <summary>
        /// 人流データ取得終了日の余白
        /// </summary>
        public Thickness Margin_dateEnd { get; set; }

        /// <summary>
        /// 人流データ取得後にレポート作成するチェックボックスの余白
        /// </summary>
        public Thickness Margin_chkGetAfterReport { get; set; }

        /// <summary>
        /// レポート作成ラジオボタンの余白
        /// </summary>
        public Thickness Margin_rbKazReporting { get; set; }

        /// <summary>
        /// 「レポート作成はストレージに存在するデータを使用します」の余白
        /// </summary>
        public Thickness Margin_lblKazReportingComment { get; set; }

        /// <summary>
        /// 入場カウント出力の余白
        /// </summary>
        public Thickness Margin_cmbEnterCntOutput { get; set; }

        /// <summary>
        /// 入場カウント出力で前回値保持のチェックボックスの余白
        /// </summary>
        public Thickness Margin_chkStayCntOutput { get; set; }

        /// <summary>
        /// 出力対象日の余白
        /// </summary>
        public Thickness Margin_cmbOutputTagert { get; set; }

        /// <summary>
        /// 出力対象日の余白
        /// </summary>
        public Thickness Margin_dateTargetData { get; set; }

        /// <summary>
        /// 対象時間帯（開始時間）の余白
        /// </summary>
        public Thickness Margin_cmbStartHour { get; set; }

        /// <summary>
        /// 対象時間帯（終了時間）の余白
        /// </summary>
        public Thickness Margin_cmbEndHour { get; set; }

        /// <summary>
        /// 差分データを取得するチェックボックスの余白
        /// </summary>
        public Thickness Margin_chkDiffData { get; set; }

        /// <summary>
        /// 差分データの対象日の余白
        /// </summary>
        public Thickness Margin_dateDiffTarget { get; set; }

        /// <summary>
        /// ソフトウェアデバイス情報カードの余白
        /// </summary>
        public Thickness Margin_extSoftDevCard { get; set; }

        /// <summary>
        /// キャプション「ニックネーム」とニックネーム入力テキストボックスの余白
        /// </summary>
        public Thickness Margin_txtNickname { get; set; }

        /// <summary>
        /// キャプション「グループ」とグループ入力テキストボックスの余白
        /// </summary>
        public Thickness Margin_txtGroupName { get; set; }


        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KazooLSettingViewModel()
        {
            // SetWord, called below, replaces this with a filled label set.
            ExtSoftDispWord = new ExtSoftwareDispWord();

            //ニックネームの入力制限
            Nickname_InputLimit = Utility.CreateInputLimit(10432, null);
            //グループ名称の入力制限
            GroupName_InputLimit = Utility.CreateInputLimit(10434, null);

            // WordModel must exist before SetWord runs, because SetWord calls WordModel.SetWord.
            WordModel = new WordModel_KazooLSettingView();

            // ワード情報設定
            SetWord();

            // ボタンプロセス定義
            StartButtonCommand = new DelegateCommand(StartButtonCommandProcess);

            // ビューの大きさを調整
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            // ボタンの大きさを一時退避
            ButtonTmpWidth = ButtonWidth;
            // The base-class button size is saved before being overwritten, so it stays readable
            // through ButtonTmpWidth and ButtonTmpHeight.
            ButtonTmpHeight = ButtonHeight;

            // ボタンの大きさは１行実装のためAuto調整
            ButtonWidth = double.NaN;
            ButtonHeight = double.NaN;

            // The margin properties raise no change notification, so they are filled here in the
            // constructor, before a view reads them.
            SetMargin();

            // Turned on last so nothing set during construction is forwarded as a device-list
            // change. From here on, Nickname and GroupName edits are forwarded.
            _isEditMode = true;
        }
        #endregion

        #region override

        /// <summary>
        /// ワード情報設定
        /// </summary>
        public override void SetWord()
        {
            // Refreshes the label strings in place; the RaisePropertyChanged for WordModel below
            // is what makes bound labels read them again.
            WordModel.SetWord();

            SetExtSoftDispWord();
            RaisePropertyChanged(nameof(WordModel));


            // 入場カウント出力での出力タイミングのドロップダウン再取込
            EnterCntOutputItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.KazoolSet_EnterCntOutput);
            // Each list is replaced, then the saved selection is set to -1 and back, so bindings
            // see a change after the new items arrive. For the hour lists, both steps also rerun
            // validation and the button state.
            var id = SelectEnterCntOutputId;
            SelectEnterCntOutputId = -1;
            SelectEnterCntOutputId = id;

            // 出力対象日のドロップダウン再取込
            OutputTagertItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.KazoolSet_OutputTagert);
            id = SelectOutputTagertId;
            SelectOutputTagertId = -1;
            SelectOutputTagertId = id;

            // 対象時間帯（開始時間）のドロップダウン再取込
            StartHourItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.KazoolSet_Hour);
            // For hours, the -1 step can clear the error and the restore can bring it back. With
            // end 8, start -1 passes; restoring start 10 records the error again.
            id = SelectStartHourId;
            SelectStartHourId = -1;
            SelectStartHourId = id;

            // 対象時間帯（終了時間）のドロップダウン再取込
            EndHourItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.KazoolSet_Hour);
            id = SelectEndHourId;
            SelectEndHourId = -1;
            SelectEndHourId = id;

        }

        /// <summary>
        /// メインウィンドウから情報を取得
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list leaves every property unchanged, and IDs not listed in the switch are
            // ignored.
            if (itemDataList == null) { return; }

            //拡張ソフトウェア装置情報格納
            DataRow dataRow = null;

            // Items are applied in list order, and each setter runs its side effects
            // (ViewDispUpdate, validation, forwarding) as it is reached, so the order of items in
            // the list can change the result.
            foreach (var data in itemDataList)
            {
                switch (data.ItemID)
                {
                    // The value is cast to DataRow. A null row still produces an empty device
                    // record with an empty nickname and group.
                    case 10235: //拡張ソフトウェア装置情報
                        dataRow = (DataRow)data.Value;
                        ExtSoftwareDevData extSoftDevData = new ExtSoftwareDevData();
                        string nickName = string.Empty;
                        string groupName = string.Empty;

                        if (dataRow != null)
                        {
                            // The row supplies model, IP and MAC address, serial number, camera
                            // title and version, each converted with ToString.
                            extSoftDevData.Model = dataRow[Define.DataGridColumnName.ModelName].ToString();
                            extSoftDevData.IpAddr = dataRow[Define.DataGridColumnName.IPAddr].ToString();
                            extSoftDevData.MacAddr = dataRow[Define.DataGridColumnName.MacAddr].ToString();
                            extSoftDevData.SerialNo = dataRow[Define.DataGridColumnName.SerialNo].ToString();
                            extSoftDevData.CamTitle = dataRow[Define.DataGridColumnName.CamTitle].ToString();
                            extSoftDevData.Version = dataRow[Define.DataGridColumnName.Version].ToString();
                            nickName = dataRow[Define.DataGridColumnName.Kazool_Nickname].ToString();
                            groupName = dataRow[Define.DataGridColumnName.Kazool_GroupName].ToString();
                        }

                        //編集装置変更通知のためにフラグ切替
                        _isEditMode = false;

                        // With _isEditMode false, the Nickname and GroupName setters below update
                        // the screen but ChangeDataTable sends no event, so loading a device is
                        // not reported as an edit.
                        ExtSoftDevData = extSoftDevData;
                        Nickname = nickName;
                        GroupName = groupName;

                        // Restored immediately, so any later nickname or group item in the same
                        // list is forwarded.
                        _isEditMode = true;

                        break;

                    case 10415: //DatePickerの言語
                        // Each value is cast to the type its ID implies; a value of another type
                        // makes the cast throw and stops processing of the rest of the list.
                        DatePickerLang = (XmlLanguage)data.Value;
                        break;

                    case 10416: //人流データ取得の装置クラスフラグ
                        // Each radio setter calls ViewDispUpdate at once, so the visible area is
                        // recomputed after every flag is applied.
                        RadioKazGetData = (bool)data.Value;
                        break;

                    case 10418: //レポート作成の活性状態
                        EnabledKazReporting = (bool)data.Value;
                        break;

                    case 10417: //レポート作成の装置クラスフラグ
                        RadioKazReporting = (bool)data.Value;
                        break;

                    case 10419: //データ編集の装置クラスフラグ
                        RadioEditData = (bool)data.Value;
                        break;

                    case 10420: //人流データ取得の開始日
                        StartDate = (DateTime)data.Value;
                        break;

                    case 10421: //人流データ取得の終了日
                        EndDate = (DateTime)data.Value;
                        break;

                    case 10422: //取得後、レポート作成のON/OFF状態
                        IsGetAfterReport = (bool)data.Value;
                        break;

                    case 10423: //入場カウント出力での出力タイミング
                        // Restores a saved id; unlike the hour setters, this setter runs no
                        // validation.
                        SelectEnterCntOutputId = (int)data.Value;
                        break;

                    case 10424: //入場カウント出力で前回値を保持のON/OFF状態
                        IsStayCntOutput = (bool)data.Value;
                        break;

                    case 10425: //出力対象日
                        SelectOutputTagertId = (int)data.Value;
                        break;

                    case 10426: //出力対象日（日付要素）
                        DateTargetData = (DateTime)data.Value;
                        break;

                    case 10427: //対象時間帯（開始時間）
                        // Hour ids go through the validating setters, so an error can be recorded
                        // between the start item and the end item.
                        SelectStartHourId = (int)data.Value;
                        break;

                    case 10428: //対象時間帯（終了時間）
                        SelectEndHourId = (int)data.Value;
                        break;

                    case 10429: //差分データの取得のON/OFF状態
                        IsDiffData = (bool)data.Value;
                        break;

                    case 10430: //差分データの取得の対象日
                        DateDiffTarget = (DateTime)data.Value;
                        break;

                    case 10431: //ニックネーム
                        Nickname = (string)data.Value;
                        break;

                    case 10433: //グループ
                        GroupName = (string)data.Value;
                        break;

                    case 10432: //ニックネーム
                             // 入力制限の受け取りでは処理無し
                        break;
                }
            }

        }

        /// <summary>
        /// メインウィンドウに情報を転送
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Builds a new list of 14 entries on each call, using the IDs that SetItemData
            // accepts. Nickname, group, date-picker language and the reporting-enabled flag are
            // not included; nickname and group reach the host through device-list events instead.
            List<ViewItemData> list = new List<ViewItemData>();
            ViewItemData data;
            data = new ViewItemData();
            data.ItemID = 10416;
            // All three radio flags are sent, not only the one for the active mode.
            data.Value = RadioKazGetData;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10417;
            data.Value = RadioKazReporting;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10419;
            data.Value = RadioEditData;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10420;
            data.Value = StartDate;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10421;
            data.Value = EndDate;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10422;
            data.Value = IsGetAfterReport;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10423;
            data.Value = SelectEnterCntOutputId;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10424;
            data.Value = IsStayCntOutput;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10425;
            data.Value = SelectOutputTagertId;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10426;
            data.Value = DateTargetData;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10427;
            data.Value = SelectStartHourId;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10428;
            data.Value = SelectEndHourId;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10429;
            data.Value = IsDiffData;
            list.Add(data);
            data = new ViewItemData();
            data.ItemID = 10430;
            data.Value = DateDiffTarget;
            list.Add(data);

            // Returned without checking HasErrors, so values that failed validation are returned
            // as well.
            return list;
        }

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        public void SetComboItemData(List<ComboItemInfo> comboItem)
        {

        }
        #endregion

        #region 独自メソッド

        /// <summary>
        /// 表示内容更新
        /// </summary>
        private void ViewDispUpdate()
        {
            // Tests the flags in a fixed order: acquisition, then reporting, then editing. If
            // acquisition and reporting are both true, only the acquisition area is shown. If none
            // is true, visibility, header text and button text keep their previous values.
            if (_radioKazGetData)
            {
                VisibilKazGetDataArea = Visibility.Visible;
                VisibilKazReportingArea = Visibility.Collapsed;
                VisibilEditDataArea = Visibility.Collapsed;
                // FreeString is the base-class header text. It is taken from WordModel, so the
                // words must already be loaded; the constructor ensures this by calling SetWord.
                FreeString = WordModel.TopText_GetData;
                BtnString = WordModel.Start;
            }
            else if (_radioKazReporting)
            {
                VisibilKazGetDataArea = Visibility.Collapsed;
                VisibilKazReportingArea = Visibility.Visible;
                VisibilEditDataArea = Visibility.Collapsed;
                FreeString = WordModel.TopText_Reporting;
                BtnString = WordModel.Start;
            }
            else if (_radioEditData)
            {
                VisibilKazGetDataArea = Visibility.Collapsed;
                VisibilKazReportingArea = Visibility.Collapsed;
                VisibilEditDataArea = Visibility.Visible;
                FreeString = WordModel.TopText_EditData;
                // Edit mode labels the button with the save text; the other two modes use the
                // start text.
                BtnString = WordModel.Save;
            }

            // Raised on every call, including calls where no branch matched, so once for each
            // radio setter call.
            GenerateAdminConsoleEvent(1048);

        }


        /// <summary>
        /// 設定/編集ボタンの押下処理
        /// </summary>
        private void StartButtonCommandProcess()
        {
            // The command is built without a can-execute check, so whether the button can be used
            // depends only on its binding to BtnEnabled.
            ExecutOKCommand();
        }

        /// <summary>
        /// 日付の業務チェック
        /// </summary>
        private void DatedValidate()
        {
            // Reads the fields directly. Both default to DateTime.MinValue until set, so the first
            // check passes.
            var startDate = _startDate;
            var endDate = _endDate;

            //業務チェック（日付の範囲）終了日が開始日より前だとエラー
            if ((endDate - startDate).TotalDays < 0)
            {
                // Example: a start on the 10th and an end on the 9th give -1 day and an error,
                // while equal dates give 0 and pass. Because time of day counts, an end on the
                // same date but an hour earlier is also an error.
                AddError(nameof(DateErrTxt), WordModel.ErrMes_FormatErr);
                return;
            }

            // Clearing the error here is what allows a corrected pair to enable the button again.
            RemoveError(nameof(DateErrTxt));

        }

        /// <summary>
        /// 時間の業務チェック
        /// </summary>
        private void HourValidate()
        {
            // Compares combo ids, not hours parsed from text. Two ids of -1 pass the check.
            var startTime = _selectStartHourId;
            var endTime = _selectEndHourId;

            //業務チェック（時間の範囲）
            if (startTime > endTime)
            {
                // The error is recorded under the name HourErrTxt, separate from the date error,
                // so each check clears only its own entry.
                AddError(nameof(HourErrTxt), WordModel.ErrMes_FormatErr);
                return;
            }

            RemoveError(nameof(HourErrTxt));

        }

        /// <summary>
        /// データテーブルの更新要求を作成し、装置更新画面配下画面として更新要求
        /// </summary>
        /// <param name="colName">列名</param>
        /// <param name="value">更新後の値</param>
        private void ChangeDataTable(string colName,object value)
        {

            // Forwards only while _isEditMode is true. The flag is false until the constructor
            // ends and while SetItemData loads a device row.
            if (_isEditMode)
            {
                DeviceListSubWindowViewEventArgs eventArgs = new DeviceListSubWindowViewEventArgs();
                eventArgs.DevListColName = colName;
                // The value is sent as text via ToString, and the column name tells the host which
                // device-list cell to change.
                eventArgs.DevListColValue = value.ToString();

                GenerateDeviceListSubWindowViewEvent(eventArgs);
            }

        }

        /// <summary>
        /// 拡張ソフトウェア装置情報（文言）
        /// </summary>
        private void SetExtSoftDispWord()
        {
            // Builds a fresh label set and assigns it whole through ExtSoftDispWord, whose setter
            // raises the change notification.
            ExtSoftwareDispWord extSoftDispWord = new ExtSoftwareDispWord();

            // Each label is looked up in the shared wording by ID. The set also holds SDK, ROM and
            // RAM labels, which are not among the fields SetItemData fills from the device row.
            extSoftDispWord.Model = AcCommon.SharedInstance.Wording.GetWord(11140025);
            extSoftDispWord.IpAddr = AcCommon.SharedInstance.Wording.GetWord(11130031);
            extSoftDispWord.MacAddr = AcCommon.SharedInstance.Wording.GetWord(11140026);
            extSoftDispWord.SerialNo = AcCommon.SharedInstance.Wording.GetWord(11130038);
            extSoftDispWord.CamTitle = AcCommon.SharedInstance.Wording.GetWord(11210001);
            extSoftDispWord.Version = AcCommon.SharedInstance.Wording.GetWord(11130039);
            extSoftDispWord.SDK = AcCommon.SharedInstance.Wording.GetWord(13600024);
            extSoftDispWord.ROM = AcCommon.SharedInstance.Wording.GetWord(13600008);
            extSoftDispWord.RAM = AcCommon.SharedInstance.Wording.GetWord(13600009);

            ExtSoftDispWord = extSoftDispWord;

        }

        /// <summary>
        /// 各部余白設定
        /// </summary>
        public void SetMargin()
        {

            // Each Thickness is (left, top, right, bottom) built from the base class's margin
            // values: the W values go to left and right, the H values to top and bottom.
            Margin_pnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);

            Margin_card = new Thickness(Margin5pxW, Margin8pxH, Margin5pxW, Margin8pxH);

            Margin_DatePicker = new Thickness(Margin10pxW, Margin5pxH, 0, Margin5pxH);

            Margin_rbKazGetData = new Thickness(0, Margin5pxH, 0, 0);

            Margin_dateStart = new Thickness(Margin10pxW, Margin5pxH, 0, 0);

            Margin_dateEnd = new Thickness(Margin10pxW, Margin5pxH, 0, 0);

            Margin_chkGetAfterReport = new Thickness(Margin10pxW, Margin5pxH, Margin5pxW, Margin10pxH);

            Margin_rbKazReporting = new Thickness(0, Margin5pxH, Margin5pxW, 0);

            Margin_lblKazReportingComment = new Thickness(Margin10pxW, Margin5pxH, 0, Margin5pxH);

            Margin_cmbEnterCntOutput = new Thickness(Margin10pxW, Margin5pxH, Margin5pxW, 0);

            Margin_chkStayCntOutput = new Thickness(Margin10pxW, Margin15pxH, 0, 0);

            Margin_cmbOutputTagert = new Thickness(Margin10pxW, Margin15pxH, Margin5pxW, 0);

            Margin_dateTargetData = new Thickness(Margin10pxW, Margin5pxH, 0, 0);

            Margin_cmbStartHour = new Thickness(Margin10pxW, 0, Margin5pxW, 0);

            Margin_cmbEndHour = new Thickness(Margin10pxW, 0, Margin5pxW, Margin5pxH);

            Margin_chkDiffData = new Thickness(Margin10pxW, Margin15pxH, 0, 0);

            Margin_dateDiffTarget = new Thickness(Margin10pxW, 0, 0, Margin10pxH);

            Margin_extSoftDevCard = new Thickness(Margin5pxW, 0, Margin5pxW, Margin8pxH);

            Margin_txtNickname = new Thickness(Margin10pxW, Margin5pxH, Margin10pxW, Margin5pxH);

            Margin_txtGroupName = new Thickness(Margin10pxW, Margin5pxH, Margin10pxW, 0);


        }


        /// <summary>
        /// 設定/編集ボタンの活性状態を切り替える
        /// </summary>
        private void ChangeEnableBtnStart()
        {
            // Enabled is true exactly when the base class reports no errors, which covers both the
            // date check and the hour check.
            bool enabled = true;
            if (HasErrors)
            {
                enabled = false;
            }

            // Within this class BtnEnabled starts false and is set only here, so the button stays
            // disabled until a date or hour setter has run without errors.
            BtnEnabled = enabled;
        }
        #endregion

        #region 各ラジオボタンの文言クラス
        /// <summary>
        /// Holds the label texts for the screen, filled by SetWord from the shared wording. Its
        /// properties raise no change notification, so the owner raises WordModel's change after
        /// each refill.
        /// </summary>
        public class WordModel_KazooLSettingView
        {
            /// <summary>
            /// 人流データ取得
            /// </summary>
            public string KazGetData { get; set; }

            /// <summary>
            /// 開始日
            /// </summary>
            public string StartDate { get; set; }

            /// <summary>
            /// 終了日
            /// </summary>
            public string EndDate { get; set; }

            /// <summary>
            /// データ取得後にレポート作成
            /// </summary>
            public string GetAfterReport { get; set; }

            /// <summary>
            /// レポート作成
            /// </summary>
            public string KazReporting { get; set; }

            /// <summary>
            /// レポート作成のコメント
            /// </summary>
            public string KazReportingComment { get; set; }

            /// <summary>
            /// 入場カウント出力
            /// </summary>
            public string EnterCntOutput { get; set; }

            /// <summary>
            /// 前回値を保持
            /// </summary>
            public string StayCntOutput { get; set; }

            /// <summary>
            /// 出力対象日
            /// </summary>
            public string OutputTagert { get; set; }

            /// <summary>
            /// 差分データ取得
            /// </summary>
            public string DiffData { get; set; }

            /// <summary>
            /// データ編集
            /// </summary>
            public string KazEditData { get; set; }

            /// <summary>
            /// ニックネーム
            /// </summary>
            public string Nickname { get; set; }

            /// <summary>
            /// グループ
            /// </summary>
            public string GroupName { get; set; }


            /// <summary>
            /// 設定/編集ボタンの文言
            /// </summary>
            public string Start { get; set; }

            /// <summary>
            /// 設定/編集ボタンの文言
            /// </summary>
            public string Save { get; set; }


            /// <summary>
            /// 人々カウントAPI取得時のコメント
            /// </summary>
            public string TopText_GetData { get; set; }

            /// <summary>
            /// レポート作成時のコメント
            /// </summary>
            public string TopText_Reporting { get; set; }

            /// <summary>
            /// データ編集時のコメント
            /// </summary>
            public string TopText_EditData { get; set; }

            /// <summary>
            /// エラー文言（書式異常）
            /// </summary>
            public string ErrMes_FormatErr { get; set; }


            /// <summary>
            /// 文言取得メソッド
            /// </summary>
            public void SetWord()
            {
                // Every call looks up all strings again, so calling it after the display language
                // changes refreshes every label.
                KazGetData = AcCommon.SharedInstance.Wording.GetWord(13601001);
                StartDate = AcCommon.SharedInstance.Wording.GetWord(77000103);
                EndDate = AcCommon.SharedInstance.Wording.GetWord(77000104);
                GetAfterReport = AcCommon.SharedInstance.Wording.GetWord(13601002);
                KazReporting = AcCommon.SharedInstance.Wording.GetWord(13601003);
                KazReportingComment = AcCommon.SharedInstance.Wording.GetWord(13601021);
                EnterCntOutput = AcCommon.SharedInstance.Wording.GetWord(13601004);
                StayCntOutput = AcCommon.SharedInstance.Wording.GetWord(13601008);
                OutputTagert = AcCommon.SharedInstance.Wording.GetWord(13601009);
                DiffData = AcCommon.SharedInstance.Wording.GetWord(13601012);
                KazEditData = AcCommon.SharedInstance.Wording.GetWord(13601013);
                Nickname = AcCommon.SharedInstance.Wording.GetWord(13601014);
                GroupName = AcCommon.SharedInstance.Wording.GetWord(13601015);

                // Start and Save are the two button texts that ViewDispUpdate chooses between.
                Start = AcCommon.SharedInstance.Wording.GetWord(11140005);
                Save = AcCommon.SharedInstance.Wording.GetWord(11140022);

                // These three header texts are copied into FreeString, one for each mode.
                TopText_GetData = AcCommon.SharedInstance.Wording.GetWord(13601018);
                TopText_Reporting = AcCommon.SharedInstance.Wording.GetWord(13601019);
                TopText_EditData = AcCommon.SharedInstance.Wording.GetWord(13601020);
                // The single error text used by both the date check and the hour check.
                ErrMes_FormatErr = AcCommon.SharedInstance.Wording.GetWord(11150055);

            }

        }

        #endregion
    }
}
