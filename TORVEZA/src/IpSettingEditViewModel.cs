/*
 * Edits one device-list row at a time: SetItemData receives the shared device table, the filter,
 * the word table, this PC's address, the duplicate manager and the selected row. SetSelectRow
 * loads that row into the fields with write-back turned off. After that, every field setter
 * validates its value. ValidateAddresses, ValidatePcAddresses and PortValidate record errors
 * through AddError/RemoveError and, while _isInputMode is true, send only valid values back
 * through ChangeDataTable events. UpdateEnable gates the fields by selection, manual mode, HTTPS
 * and recorder type, and StartEnable mirrors HasErrors. AllPasteCommandProcess instead writes
 * straight into the visible rows of the shared DataTable.
 */
#region "Using Directives"

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
#endregion

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IPアドレス個別編集（機器一覧サブウィンドウの編集エリア）のデータモデルクラスです。
    /// 選択行の接続方式・IPアドレス・サブネットマスク・ゲートウェイ・ポート番号（レコーダーはPC側ポートとDNSも）を
    /// 編集し、正しい値だけ機器一覧の行へ反映します。一括貼付けはチェックした項目を表示中の全行へ写します。
    /// 『設定を開始』で画面を OK で閉じ、呼び出し側が機器一覧の値でIPアドレス設定を始めます。
    /// </summary>
    public class IpSettingEditViewModel : ViewModelBase
    {
        #region "定数"

        /// <summary>編集エリアの基本幅（px）</summary>
        private const int VIEWWIDTHBASE = 400;

        /// <summary>編集エリアの基本高さ（px）</summary>
        private const int VIEWHEIGHTBASE = 770;

        /// <summary>ボタンアイコンの基本サイズ（px）</summary>
        private const double BUTTONICONSIZEBASE = 36;

        /// <summary>接続方式「手動」の値（SET_IP_MODE）</summary>
        private const int CONNECTMODE_MANUAL = 0;

        /// <summary>ゲートウェイ未設定</summary>
        private const string NOGATEWAY = "0.0.0.0";

        #endregion

        #region "フィールド"

        /// <summary>
        /// Converts between combo values and the display text stored in the device-list columns;
        /// until it arrives, GetItemText returns "" and GetItemValue returns -1.
        /// </summary>
        private ItemWordCtrl _itemWordCtrl;
        private IPDuplicateManager _ipDuplicateMgr;
        /// <summary>
        /// This PC's IPv4 address in the same int form that ConvertIp.ToInt produces, so
        /// ValidateAddresses can compare it directly with the entered address.
        /// </summary>
        private int _myIpAddr;
        /// <summary>
        /// When true, SetSelectRow treats every row as HTTP regardless of its HttpState column, and
        /// the HTTPS port field is hidden.
        /// </summary>
        private bool _isHttpOnly;
        /// <summary>
        /// The same DataTable the sub window shows; AllPasteCommandProcess writes into its rows
        /// directly and IsDuplicateIp scans it.
        /// </summary>
        private DataTable _deviceDataTable;
        /// <summary>
        /// Index values of the rows left visible by the filter; null means no filter, so all rows
        /// are pasted to.
        /// </summary>
        private List<int> _filterIdList;

        /// <summary>選択行（未選択は null）</summary>
        private DataRow _selectRow;

        /// <summary>選択行の機器がレコーダーか</summary>
        private bool _isRecorder;

        /// <summary>選択行の機器がHTTPSで通信しているか（ポート欄はHTTPS側を編集する）</summary>
        private bool _isHttps;

        /// <summary>
        /// 入力中フラグ。選択行からの値設定中は false にして、機器一覧へ書き戻さないようにします。
        /// </summary>
        private bool _isInputMode = true;

        /// <summary>
        /// ConnectModeID and DnsSelectedID use -1 for no selection, which is also what GetItemValue
        /// returns when the row text matches no item.
        /// </summary>
        private List<ComboItemInfo> _connectModeItems;
        private int _connectModeID = -1;
        private bool _connectModeEnable;
        private bool _connectModeAllPaste;
        private List<ComboItemInfo> _dnsItems;
        private int _dnsSelectedID = -1;
        private bool _dnsEnable;

        /// <summary>
        /// Each address field keeps its text, an enable flag and the message shown under it; an
        /// empty message means the value passed validation.
        /// </summary>
        private string _ipAddress;
        private bool _ipEnable;
        private string _ipErrTxt;
        private bool _ipFormatChk;
        private string _subnet;
        private bool _subnetEnable;
        private string _subnetErrTxt;
        private bool _subnetFormatChk;
        private bool _subnetAllPaste;
        private bool _subnetAllPasteEnable;
        private string _gateway;
        private bool _gatewayEnable;
        private string _gatewayErrTxt;
        private bool _gatewayFormatChk;
        private bool _gatewayAllPaste;
        private bool _gatewayAllPasteEnable;
        private string _ipPcAddress;
        private bool _ipPcEnable;
        private string _ipPcErrTxt;
        private bool _ipPcFormatChk;
        private string _subnetPc;
        private bool _subnetPcEnable;
        private string _subnetPcErrTxt;
        private bool _subnetPcFormatChk;

        /// <summary>
        /// Only one of _httpPort and _httpsPort holds the row's port, chosen by _isHttps; the other
        /// stays empty and PortValidate skips it.
        /// </summary>
        private string _httpPort;
        private bool _httpPortEnable;
        private bool _httpPortAllPaste;
        private bool _httpPortAllPasteEnable;
        private string _httpsPort;
        private bool _httpsPortEnable;
        private Visibility _httpOnlyVisible;

        /// <summary>
        /// Read-only device details copied from the selected row for display; they are never
        /// written back.
        /// </summary>
        private string _modelName;
        private string _macAddr;
        private string _camtitle;
        private string _state;
        private Visibility _rowChangeVisible;
        private bool _startEnable;

        #endregion

        #region "プロパティ"

        /// <summary>名称モデル</summary>
        public WordModel_IpSettingEditView WordModel { get; set; }

        /// <summary>型番</summary>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; RaisePropertyChanged("ModelName"); }
        }

        /// <summary>MACアドレス</summary>
        public string MacAddr
        {
            get { return _macAddr; }
            set { _macAddr = value; RaisePropertyChanged("MacAddr"); }
        }

        /// <summary>機器タイトル</summary>
        public string Camtitle
        {
            get { return _camtitle; }
            set { _camtitle = value; RaisePropertyChanged("Camtitle"); }
        }

        /// <summary>状態</summary>
        public string State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        /// <summary>編集カードの表示状態（行の選択中だけ表示）</summary>
        public Visibility RowChangeVisible
        {
            get { return _rowChangeVisible; }
            set { _rowChangeVisible = value; RaisePropertyChanged("RowChangeVisible"); }
        }

        /// <summary>接続方式の選択肢</summary>
        public List<ComboItemInfo> ConnectModeItems
        {
            get { return _connectModeItems; }
            set { _connectModeItems = value; RaisePropertyChanged("ConnectModeItems"); }
        }

        /// <summary>接続方式（SET_IP_MODE の値）</summary>
        public int ConnectModeID
        {
            get { return _connectModeID; }
            set
            {
                // The field is stored before UpdateEnable and ValidateAddresses run, because both
                // read ConnectModeID to decide whether the addresses are editable and checked.
                _connectModeID = value;
                RaisePropertyChanged("ConnectModeID");
                if (_isInputMode)
                {
                    // The list stores the mode's display text, not its number, so the value goes
                    // through GetItemText; an empty text is dropped by ChangeDataTable.
                    ChangeDataTable(Define.DataGridColumnName.ConnectMode, GetItemText(DevSettingData.DeviceProperty.SET_IP_MODE, value));
                }
                // Switching away from manual disables the address fields, and ValidateAddresses
                // then clears their errors, so Start can become enabled again.
                UpdateEnable();
                ValidateAddresses();
            }
        }

        /// <summary>接続方式の入力可否</summary>
        public bool ConnectModeEnable
        {
            get { return _connectModeEnable; }
            set { _connectModeEnable = value; RaisePropertyChanged("ConnectModeEnable"); }
        }

        /// <summary>接続方式を一括貼付けするか</summary>
        public bool ConnectModeAllPaste
        {
            get { return _connectModeAllPaste; }
            set { _connectModeAllPaste = value; RaisePropertyChanged("ConnectModeAllPaste"); }
        }

        /// <summary>DNSの選択肢</summary>
        public List<ComboItemInfo> DnsItems
        {
            get { return _dnsItems; }
            set { _dnsItems = value; RaisePropertyChanged("DnsItems"); }
        }

        /// <summary>DNS（SET_DNS の値）</summary>
        public int DnsSelectedID
        {
            get { return _dnsSelectedID; }
            set
            {
                _dnsSelectedID = value;
                RaisePropertyChanged("DnsSelectedID");
                // Only recorder rows carry DNS, so for other devices the selection changes the
                // field but never the device list.
                if (_isInputMode && _isRecorder)
                {
                    ChangeDataTable(Define.DataGridColumnName.DNS, GetItemText(DevSettingData.DeviceProperty.SET_DNS, value));
                }
            }
        }

        /// <summary>DNSの入力可否（レコーダーのみ）</summary>
        public bool DnsEnable
        {
            get { return _dnsEnable; }
            set { _dnsEnable = value; RaisePropertyChanged("DnsEnable"); }
        }

        /// <summary>IPアドレス</summary>
        public string IpAddress
        {
            get { return _ipAddress; }
            // All three address fields are revalidated together because the IP check depends on
            // the mask and the gateway check on both.
            set { _ipAddress = value; RaisePropertyChanged("IpAddress"); ValidateAddresses(); }
        }

        /// <summary>IPアドレスの入力可否</summary>
        public bool IpEnable
        {
            get { return _ipEnable; }
            set { _ipEnable = value; RaisePropertyChanged("IpEnable"); }
        }

        /// <summary>IPアドレスのエラー文</summary>
        public string IpErrTxt
        {
            get { return _ipErrTxt; }
            set { _ipErrTxt = value; RaisePropertyChanged("IpErrTxt"); }
        }

        /// <summary>IPアドレス入力欄の書式チェック結果（入力欄から通知。判定は IpAddress の文字列で行う）</summary>
        public bool IpFormatChk
        {
            get { return _ipFormatChk; }
            // Stored without notification or validation; validation is done on the IpAddress text
            // itself (see IsIpFormat).
            set { _ipFormatChk = value; }
        }

        /// <summary>サブネットマスク</summary>
        public string Subnet
        {
            get { return _subnet; }
            set { _subnet = value; RaisePropertyChanged("Subnet"); ValidateAddresses(); }
        }

        /// <summary>サブネットマスクの入力可否</summary>
        public bool SubnetEnable
        {
            get { return _subnetEnable; }
            set { _subnetEnable = value; RaisePropertyChanged("SubnetEnable"); }
        }

        /// <summary>サブネットマスクのエラー文</summary>
        public string SubnetErrTxt
        {
            get { return _subnetErrTxt; }
            set { _subnetErrTxt = value; RaisePropertyChanged("SubnetErrTxt"); }
        }

        /// <summary>サブネットマスク入力欄の書式チェック結果</summary>
        public bool SubnetFormatChk
        {
            get { return _subnetFormatChk; }
            set { _subnetFormatChk = value; }
        }

        /// <summary>サブネットマスクを一括貼付けするか</summary>
        public bool SubnetAllPaste
        {
            get { return _subnetAllPaste; }
            set { _subnetAllPaste = value; RaisePropertyChanged("SubnetAllPaste"); }
        }

        /// <summary>サブネットマスクの一括貼付け可否</summary>
        public bool SubnetAllPasteEnable
        {
            get { return _subnetAllPasteEnable; }
            set { _subnetAllPasteEnable = value; RaisePropertyChanged("SubnetAllPasteEnable"); }
        }

        /// <summary>デフォルトゲートウェイ</summary>
        public string Gateway
        {
            get { return _gateway; }
            set { _gateway = value; RaisePropertyChanged("Gateway"); ValidateAddresses(); }
        }

        /// <summary>ゲートウェイの入力可否</summary>
        public bool GatewayEnable
        {
            get { return _gatewayEnable; }
            set { _gatewayEnable = value; RaisePropertyChanged("GatewayEnable"); }
        }

        /// <summary>ゲートウェイのエラー文</summary>
        public string GatewayErrTxt
        {
            get { return _gatewayErrTxt; }
            set { _gatewayErrTxt = value; RaisePropertyChanged("GatewayErrTxt"); }
        }

        /// <summary>ゲートウェイ入力欄の書式チェック結果</summary>
        public bool GatewayFormatChk
        {
            get { return _gatewayFormatChk; }
            set { _gatewayFormatChk = value; }
        }

        /// <summary>ゲートウェイを一括貼付けするか</summary>
        public bool GatewayAllPaste
        {
            get { return _gatewayAllPaste; }
            set { _gatewayAllPaste = value; RaisePropertyChanged("GatewayAllPaste"); }
        }

        /// <summary>ゲートウェイの一括貼付け可否</summary>
        public bool GatewayAllPasteEnable
        {
            get { return _gatewayAllPasteEnable; }
            set { _gatewayAllPasteEnable = value; RaisePropertyChanged("GatewayAllPasteEnable"); }
        }

        /// <summary>IPアドレス（PC側ポート、レコーダーのみ）</summary>
        public string IpPcAddress
        {
            get { return _ipPcAddress; }
            // PC-side fields use their own validation, which has no duplicate or gateway check.
            set { _ipPcAddress = value; RaisePropertyChanged("IpPcAddress"); ValidatePcAddresses(); }
        }

        /// <summary>PC側IPアドレスの入力可否</summary>
        public bool IpPcEnable
        {
            get { return _ipPcEnable; }
            set { _ipPcEnable = value; RaisePropertyChanged("IpPcEnable"); }
        }

        /// <summary>PC側IPアドレスのエラー文</summary>
        public string IpPcErrTxt
        {
            get { return _ipPcErrTxt; }
            set { _ipPcErrTxt = value; RaisePropertyChanged("IpPcErrTxt"); }
        }

        /// <summary>PC側IPアドレス入力欄の書式チェック結果</summary>
        public bool IpPcFormatChk
        {
            get { return _ipPcFormatChk; }
            set { _ipPcFormatChk = value; }
        }

        /// <summary>サブネットマスク（PC側ポート、レコーダーのみ）</summary>
        public string SubnetPc
        {
            get { return _subnetPc; }
            set { _subnetPc = value; RaisePropertyChanged("SubnetPc"); ValidatePcAddresses(); }
        }

        /// <summary>PC側サブネットマスクの入力可否</summary>
        public bool SubnetPcEnable
        {
            get { return _subnetPcEnable; }
            set { _subnetPcEnable = value; RaisePropertyChanged("SubnetPcEnable"); }
        }

        /// <summary>PC側サブネットマスクのエラー文</summary>
        public string SubnetPcErrTxt
        {
            get { return _subnetPcErrTxt; }
            set { _subnetPcErrTxt = value; RaisePropertyChanged("SubnetPcErrTxt"); }
        }

        /// <summary>PC側サブネットマスク入力欄の書式チェック結果</summary>
        public bool SubnetPcFormatChk
        {
            get { return _subnetPcFormatChk; }
            set { _subnetPcFormatChk = value; }
        }

        /// <summary>HTTPポート番号</summary>
        public string HttpPort
        {
            get { return _httpPort; }
            // The false flag marks this as the HTTP field; PortValidate ignores it when the row is
            // HTTPS.
            set { _httpPort = value; RaisePropertyChanged("HttpPort"); PortValidate("HttpPort", value, false); }
        }

        /// <summary>HTTPポート番号の入力可否（HTTP通信の機器）</summary>
        public bool HttpPortEnable
        {
            get { return _httpPortEnable; }
            set { _httpPortEnable = value; RaisePropertyChanged("HttpPortEnable"); }
        }

        /// <summary>ポート番号を一括貼付けするか</summary>
        public bool HttpPortAllPaste
        {
            get { return _httpPortAllPaste; }
            set { _httpPortAllPaste = value; RaisePropertyChanged("HttpPortAllPaste"); }
        }

        /// <summary>ポート番号の一括貼付け可否</summary>
        public bool HttpPortAllPasteEnable
        {
            get { return _httpPortAllPasteEnable; }
            set { _httpPortAllPasteEnable = value; RaisePropertyChanged("HttpPortAllPasteEnable"); }
        }

        /// <summary>HTTPSポート番号</summary>
        public string HttpsPort
        {
            get { return _httpsPort; }
            // The true flag marks this as the HTTPS field; PortValidate ignores it when the row is
            // HTTP.
            set { _httpsPort = value; RaisePropertyChanged("HttpsPort"); PortValidate("HttpsPort", value, true); }
        }

        /// <summary>HTTPSポート番号の入力可否（HTTPS通信の機器）</summary>
        public bool HttpsPortEnable
        {
            get { return _httpsPortEnable; }
            set { _httpsPortEnable = value; RaisePropertyChanged("HttpsPortEnable"); }
        }

        /// <summary>HTTPSポート欄の表示状態（HTTPのみの運用では隠す）</summary>
        public Visibility HttpOnlyVisible
        {
            get { return _httpOnlyVisible; }
            set { _httpOnlyVisible = value; RaisePropertyChanged("HttpOnlyVisible"); }
        }

        /// <summary>HTTPポート番号の入力制限</summary>
        public InputLimitSettings InputLimitHttp { get; set; }

        /// <summary>HTTPSポート番号の入力制限</summary>
        public InputLimitSettings InputLimitHttps { get; set; }

        /// <summary>『設定を開始』の可否（入力エラーが無いとき）</summary>
        public bool StartEnable
        {
            // Kept equal to !HasErrors by UpdateStartEnable, which every validation path calls
            // last.
            get { return _startEnable; }
            set { _startEnable = value; RaisePropertyChanged("StartEnable"); }
        }

        /// <summary>一括貼付けボタンのサイズ</summary>
        public double ButtonIconSize { get; set; }

        #endregion

        #region "マージン定義"

        /// <summary>
        /// Margins built in SetMargin from the base class's scaled pixel values.
        /// </summary>
        public Thickness Margin_cdBasicInfo { get; set; }
        public Thickness Margin_lblModelName { get; set; }
        public Thickness Margin_lblMacAddr { get; set; }
        public Thickness Margin_lblCamtitle { get; set; }
        public Thickness Margin_lblState { get; set; }
        public Thickness Margin_cdEdit { get; set; }
        public Thickness Margin_cmbConnectMode { get; set; }
        public Thickness Margin_chkBox { get; set; }
        public Thickness Margin_txtIpAddress { get; set; }
        public Thickness Margin_txtSubnet { get; set; }
        public Thickness Margin_txtGateway { get; set; }
        public Thickness Margin_lblPort { get; set; }
        public Thickness Margin_txtHttpPort { get; set; }
        public Thickness Margin_txtHttpsPort { get; set; }
        public Thickness Margin_cdRecorder { get; set; }
        public Thickness Margin_lblRecTitle { get; set; }
        public Thickness Margin_txtIpAddr_Pc { get; set; }
        public Thickness Margin_txtSubnet_Pc { get; set; }
        public Thickness Margin_cmbDns { get; set; }
        public Thickness Margin_btnAllPaste { get; set; }
        public Thickness Margin_btnStart { get; set; }

        #endregion

        #region "コマンド"

        /// <summary>一括貼付けボタン</summary>
        public DelegateCommand AllPaseteCommand { get; private set; }

        /// <summary>『設定を開始』ボタン</summary>
        public DelegateCommand StartCommand { get; private set; }

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// 初期化処理
        /// </summary>
        public IpSettingEditViewModel()
        {
            // SetWord needs WordModel to exist, and the validators read its error messages, so it
            // is built first.
            this.WordModel = new WordModel_IpSettingEditView();
            this.SetWord();

            // Both port fields share the same 1–65535 input limit; reserved ports are rejected
            // later in PortValidate, not by this limit.
            this.InputLimitHttp = Utility.CreateInputLimit(ParamRange.ID.IntegerAdmin1_65535, null);
            this.InputLimitHttps = Utility.CreateInputLimit(ParamRange.ID.IntegerAdmin1_65535, null);

            this.AllPaseteCommand = new DelegateCommand(AllPasteCommandProcess);
            this.StartCommand = new DelegateCommand(StartCommandProcess);

            this.SetViewWidth(VIEWWIDTHBASE);
            this.SetViewHeight(VIEWHEIGHTBASE);
            // The icon size scales with the width ratio; for example, a ratio of 1.5 gives 36 ×
            // 1.5 = 54 px.
            this.ButtonIconSize = BUTTONICONSIZEBASE * this.CalculationWidthScalingRatio();

            // The HTTPS field is shown until SetItemData reports HTTP-only use.
            this.HttpOnlyVisible = Visibility.Visible;
            this.RowChangeVisible = Visibility.Collapsed;
            // The combo lists stay empty until the word table arrives through SetItemData.
            this.ConnectModeItems = new List<ComboItemInfo>();
            this.DnsItems = new List<ComboItemInfo>();

            SetMargin();
            // With no row selected, every input is disabled and StartEnable follows HasErrors.
            UpdateEnable();
        }

        #endregion

        #region "パブリックメソッド"

        /// <summary>
        /// 表示項目名を現在の選択言語で取得し直します
        /// </summary>
        public override void SetWord()
        {
            // RaisePropertyChanged on WordModel makes the bindings reread every label after the
            // language changes.
            this.WordModel.SetWord();
            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// 画面データを反映します（MainModel の編集データ、サブウィンドウの選択行・表・絞込み）
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list leaves all state unchanged.
            if (itemDataList == null)
            {
                return;
            }

            // Items are applied in list order, and SetSelectRow reads _isHttpOnly, _itemWordCtrl,
            // _deviceDataTable, _myIpAddr and _ipDuplicateMgr. A selected row that comes before
            // those items is loaded and checked against their old values.
            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case (int)Define.ItemID.IpSettingEditView_ItemWordCtrl:
                        _itemWordCtrl = data.Value as ItemWordCtrl;
                        // The combo lists are rebuilt each time a word table arrives, so they
                        // follow the current language.
                        this.ConnectModeItems = MakeComboItems(DevSettingData.DeviceProperty.SET_IP_MODE);
                        this.DnsItems = MakeComboItems(DevSettingData.DeviceProperty.SET_DNS);
                        break;
                    case (int)Define.ItemID.IpSettingEditView_MyIPAddr:
                        // The cast unboxes; a Value that is not a boxed int throws
                        // InvalidCastException.
                        _myIpAddr = (int)data.Value;
                        break;
                    case (int)Define.ItemID.IpSettingEditView_IPDuplMgr:
                        _ipDuplicateMgr = data.Value as IPDuplicateManager;
                        break;
                    case (int)Define.ItemID.IsHttpOnly:
                        _isHttpOnly = (bool)data.Value;
                        // HTTP-only use hides the HTTPS field.
                        this.HttpOnlyVisible = _isHttpOnly ? Visibility.Collapsed : Visibility.Visible;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.DataTable:
                        _deviceDataTable = data.Value as DataTable;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.FilterUniqueIdList:
                        _filterIdList = data.Value as List<int>;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.SelectDevData:
                        SetSelectRow(data.Value as DataRow);
                        break;
                }
            }
        }

        /// <summary>
        /// 編集結果は機器一覧の表にあるため、返す項目はありません
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Edits reach the device list through ChangeDataTable events and direct row writes, so
            // nothing is returned here.
            return new List<ViewItemData>();
        }

        #endregion

        #region "プライベートメソッド"

        /// <summary>
        /// 選択行の値を編集欄へ読み込みます（機器一覧へは書き戻さない）
        /// </summary>
        private void SetSelectRow(DataRow row)
        {
            // The row is stored first because the setters below reach HasColumn, GetSelectId and
            // the validators, which all read _selectRow.
            _selectRow = row;
            // Turning off input mode keeps the loaded values from being sent back to the device
            // list as if the user had typed them.
            _isInputMode = false;
            try
            {
                if (row == null)
                {
                    // On deselection the fields keep their old text but are hidden and, through
                    // UpdateEnable in finally, disabled.
                    this.RowChangeVisible = Visibility.Collapsed;
                    _isRecorder = false;
                    _isHttps = false;
                    return;
                }

                this.RowChangeVisible = Visibility.Visible;
                // A missing or non-numeric DevType column yields -1, so the row is treated as a
                // camera.
                _isRecorder = GetRowInt(row, Define.DataGridColumnName.DevType, -1) == ModelTypeDefine._ModelTypeRecorder;
                // The device type and protocol are set before any field, so PortValidate and
                // ValidatePcAddresses judge the new values by this row's kind.
                _isHttps = !_isHttpOnly && GetRowBool(row, Define.DataGridColumnName.HttpState);

                this.ModelName = GetRowString(row, Define.DataGridColumnName.ModelName);
                this.MacAddr = GetRowString(row, Define.DataGridColumnName.MacAddr);
                this.Camtitle = GetRowString(row, Define.DataGridColumnName.CamTitle);
                this.State = GetRowString(row, Define.DataGridColumnName.MachineState);

                // The mode is set before the addresses, so its setter at first validates the
                // previous row's address text. The assignments below then revalidate with this
                // row's values.
                this.ConnectModeID = GetItemValue(DevSettingData.DeviceProperty.SET_IP_MODE, GetRowString(row, Define.DataGridColumnName.ConnectMode));
                this.IpAddress = GetRowString(row, Define.DataGridColumnName.IPAddr);
                this.Subnet = GetRowString(row, Define.DataGridColumnName.SubNet);
                this.Gateway = GetRowString(row, Define.DataGridColumnName.Gateway);

                string port = GetRowString(row, Define.DataGridColumnName.Http);
                // One port column serves both protocols. For example, an HTTPS row with "443"
                // gives HttpPort "" and HttpsPort "443".
                this.HttpPort = _isHttps ? string.Empty : port;
                this.HttpsPort = _isHttps ? port : string.Empty;

                this.IpPcAddress = _isRecorder ? GetRowString(row, Define.DataGridColumnName.IPAddrPcPort) : string.Empty;
                this.SubnetPc = _isRecorder ? GetRowString(row, Define.DataGridColumnName.SubNetPcPort) : string.Empty;
                // Non-recorders get -1 and empty PC fields, so no stale recorder values remain.
                this.DnsSelectedID = _isRecorder ? GetItemValue(DevSettingData.DeviceProperty.SET_DNS, GetRowString(row, Define.DataGridColumnName.DNS)) : -1;
            }
            finally
            {
                // Runs even if a setter throws, so input mode is never left off; UpdateEnable then
                // sets the enables for the new row.
                _isInputMode = true;
                UpdateEnable();
            }
        }

        /// <summary>
        /// 入力可否を選択行と接続方式に合わせます。IPアドレス類は手動設定のときだけ入力できます
        /// </summary>
        private void UpdateEnable()
        {
            bool isRow = (_selectRow != null);
            // Address fields, including their paste options, open only when a row is selected and
            // the mode value is 0 (manual).
            bool isManual = isRow && (this.ConnectModeID == CONNECTMODE_MANUAL);

            this.ConnectModeEnable = isRow;
            this.IpEnable = isManual;
            this.SubnetEnable = isManual;
            this.GatewayEnable = isManual;
            this.SubnetAllPasteEnable = isManual;
            this.GatewayAllPasteEnable = isManual;

            // Only the port field matching the row's protocol can be edited.
            this.HttpPortEnable = isRow && !_isHttps;
            this.HttpsPortEnable = isRow && _isHttps;
            // Port paste is allowed for any selected row; the paste itself picks the active field.
            this.HttpPortAllPasteEnable = isRow;

            // The recorder-only fields also require their column in the table, so a table without
            // them keeps the fields disabled.
            this.IpPcEnable = isRow && _isRecorder && HasColumn(Define.DataGridColumnName.IPAddrPcPort);
            this.SubnetPcEnable = isRow && _isRecorder && HasColumn(Define.DataGridColumnName.SubNetPcPort);
            this.DnsEnable = isRow && _isRecorder && HasColumn(Define.DataGridColumnName.DNS);

            // Called last so Start reflects errors that earlier steps may have added or removed.
            UpdateStartEnable();
        }

        /// <summary>
        /// IPアドレス・サブネットマスク・ゲートウェイの入力チェック。正しい値だけ機器一覧へ反映します
        /// </summary>
        private void ValidateAddresses()
        {
            string ipErr = string.Empty;
            string subnetErr = string.Empty;
            string gatewayErr = string.Empty;

            // Each field's format is checked on its own text, so partial input is rejected as a
            // format error.
            bool ipFormat = IsIpFormat(this.IpAddress);
            bool subnetFormat = IsIpFormat(this.Subnet);
            bool gatewayFormat = IsIpFormat(this.Gateway);

            // Unparsable fields become 0 so the later rule checks have a value; the format flags
            // keep those zeros from being used as real addresses.
            int ip = ipFormat ? ConvertIp.ToInt(this.IpAddress) : 0;
            int mask = subnetFormat ? ConvertIp.ToInt(this.Subnet) : 0;
            int gateway = gatewayFormat ? ConvertIp.ToInt(this.Gateway) : 0;

            // The mask is checked alone with RULE_MASK; any nonzero result marks it wrong.
            if (!subnetFormat || CheckParam.IpValid(0, mask, 0, CheckParam.RULE_MASK) != 0)
            {
                subnetErr = this.WordModel.ErrMes_FormatErr;
            }

            // Class D addresses are refused outright. When the mask is wrong, 0 is passed in its
            // place so the IP check does not use the invalid mask.
            if (!ipFormat
                || CheckParam.IpClassD(ip) == CheckParam.CLASS_D
                || CheckParam.IpValid(ip, subnetErr.Length == 0 ? mask : 0, 0, CheckParam.RULE_IP | CheckParam.RULE_IP_HOST_PART) != 0)
            {
                // The duplicate check below runs only for an IP that passed the format and rule
                // checks.
                ipErr = this.WordModel.ErrMes_FormatErr;
            }
            else if (ip == _myIpAddr || IsDuplicateIp(this.IpAddress))
            {
                // このPCのIPアドレス、または他の機器が使っているIPアドレス
                ipErr = this.WordModel.ErrMes_DuplDevIP;
            }

            // ゲートウェイ 0.0.0.0 は「未設定」として許可する
            if (!gatewayFormat)
            {
                gatewayErr = this.WordModel.ErrMes_FormatErr;
            }
            else if (gateway != 0 && ipErr.Length == 0 && subnetErr.Length == 0)
            {
                int rule = CheckParam.RULE_GATEWAY | CheckParam.RULE_GATEWAY_SUBNET | CheckParam.RULE_GATEWAY_HOST_PART;
                if (gateway == ip || CheckParam.IpValid(ip, mask, gateway, rule) != 0)
                {
                    gatewayErr = this.WordModel.ErrMes_FormatErr;
                }
            }

            // 手動設定でないとき（アドレスは機器が決める）は検査しない
            if (!IsAddressEditable())
            {
                // Errors are worked out first and then dropped, so a mode switch to non-manual
                // clears any errors left from manual editing.
                ipErr = subnetErr = gatewayErr = string.Empty;
            }

            // Each field's error text and its AddError/RemoveError entry are updated together,
            // which keeps HasErrors in line with the visible messages.
            SetAddressError("IpAddress", ipErr, v => this.IpErrTxt = v);
            SetAddressError("Subnet", subnetErr, v => this.SubnetErrTxt = v);
            SetAddressError("Gateway", gatewayErr, v => this.GatewayErrTxt = v);

            // Write-back happens per field, so a valid subnet is saved even while the IP is still
            // wrong.
            if (_isInputMode && IsAddressEditable())
            {
                if (ipErr.Length == 0)
                {
                    ChangeDataTable(Define.DataGridColumnName.IPAddr, this.IpAddress);
                    // The duplicate manager is updated with each accepted IP, so other devices
                    // checked against it see this device's new address.
                    UpdateDuplicateManager(this.IpAddress);
                }
                if (subnetErr.Length == 0)
                {
                    ChangeDataTable(Define.DataGridColumnName.SubNet, this.Subnet);
                }
                if (gatewayErr.Length == 0)
                {
                    ChangeDataTable(Define.DataGridColumnName.Gateway, this.Gateway);
                }
            }
            // Called last so Start reflects the errors just recorded.
            UpdateStartEnable();
        }

        /// <summary>
        /// PC側ポートのIPアドレス・サブネットマスクの入力チェック（レコーダーのみ）
        /// </summary>
        private void ValidatePcAddresses()
        {
            string ipErr = string.Empty;
            string subnetErr = string.Empty;

            // Non-recorders or no selection leave both errors empty, which clears any PC-side
            // errors from a previous recorder row.
            if (_isRecorder && _selectRow != null)
            {
                bool ipFormat = IsIpFormat(this.IpPcAddress);
                bool subnetFormat = IsIpFormat(this.SubnetPc);
                int ip = ipFormat ? ConvertIp.ToInt(this.IpPcAddress) : 0;
                int mask = subnetFormat ? ConvertIp.ToInt(this.SubnetPc) : 0;

                // Same mask and IP rules as the main port, but with no class-D-free duplicate
                // check and no gateway.
                if (!subnetFormat || CheckParam.IpValid(0, mask, 0, CheckParam.RULE_MASK) != 0)
                {
                    subnetErr = this.WordModel.ErrMes_FormatErr;
                }
                if (!ipFormat
                    || CheckParam.IpClassD(ip) == CheckParam.CLASS_D
                    || CheckParam.IpValid(ip, subnetErr.Length == 0 ? mask : 0, 0, CheckParam.RULE_IP | CheckParam.RULE_IP_HOST_PART) != 0)
                {
                    ipErr = this.WordModel.ErrMes_FormatErr;
                }
            }

            SetAddressError("IpPcAddress", ipErr, v => this.IpPcErrTxt = v);
            SetAddressError("SubnetPc", subnetErr, v => this.SubnetPcErrTxt = v);

            // Each valid value is written only when the column exists in the table.
            if (_isInputMode && _isRecorder && _selectRow != null)
            {
                if (ipErr.Length == 0 && HasColumn(Define.DataGridColumnName.IPAddrPcPort))
                {
                    ChangeDataTable(Define.DataGridColumnName.IPAddrPcPort, this.IpPcAddress);
                }
                if (subnetErr.Length == 0 && HasColumn(Define.DataGridColumnName.SubNetPcPort))
                {
                    ChangeDataTable(Define.DataGridColumnName.SubNetPcPort, this.SubnetPc);
                }
            }
            UpdateStartEnable();
        }

        /// <summary>
        /// ポート番号の入力チェック（1～65535、予約ポート以外）。正しい値だけ機器一覧へ反映します
        /// </summary>
        /// <param name="propertyName">HttpPort / HttpsPort</param>
        /// <param name="value">入力値</param>
        /// <param name="isHttps">HTTPS側の欄か</param>
        private void PortValidate(string propertyName, string value, bool isHttps)
        {
            // 編集対象でない側の欄（空欄）は検査しない
            if (_selectRow == null || isHttps != _isHttps)
            {
                // The inactive side holds an empty string; clearing its error keeps that empty
                // value from blocking Start.
                this.RemoveError(propertyName);
                UpdateStartEnable();
                return;
            }

            int port;
            // Out-of-range or non-numeric text is a format error; for example "0", "65536" and
            // "abc" all fail here.
            if (!int.TryParse(value, out port) || port < 1 || port > 65535)
            {
                this.AddError(propertyName, this.WordModel.ErrMes_FormatErr);
            }
            else if (CheckParam.ProtocolPortNum(port, GetReservedPorts(isHttps)) != 0)
            {
                this.AddError(propertyName, this.WordModel.ErrMes_ReservedPort);
            }
            else
            {
                this.RemoveError(propertyName);
                if (_isInputMode)
                {
                    // The parsed number is written rather than the raw text, so "080" reaches the
                    // device list as "80".
                    ChangeDataTable(Define.DataGridColumnName.Http, port.ToString());
                }
            }
            UpdateStartEnable();
        }

        /// <summary>
        /// 機器の種類と通信方式の予約ポート
        /// </summary>
        private int[] GetReservedPorts(bool isHttps)
        {
            // Uses the row's recorder flag set in SetSelectRow, which is why that flag is set
            // before the port fields.
            if (_isRecorder)
            {
                return isHttps ? SaCommonDefine.GetReservedPort_RecHttps() : SaCommonDefine.GetReservedPort_RecHttp();
            }
            return isHttps ? SaCommonDefine.GetReservedPort_CamHttps() : SaCommonDefine.GetReservedPort_CamHttp();
        }

        /// <summary>
        /// IPアドレスが他の機器で使われているか（機器一覧の他の行と、登録済み機器）
        /// </summary>
        private bool IsDuplicateIp(string ipAddr)
        {
            // The id is read before the scan because the manager lookup below needs it.
            int id = GetSelectId();
            if (_deviceDataTable != null && _deviceDataTable.Columns.Contains(Define.DataGridColumnName.IPAddr))
            {
                foreach (DataRow row in _deviceDataTable.Rows)
                {
                    // The selected row is skipped by reference, so a device never clashes with its
                    // own address. The match is on exact text.
                    if (row != _selectRow && GetRowString(row, Define.DataGridColumnName.IPAddr) == ipAddr)
                    {
                        return true;
                    }
                }
            }
            // Also checks devices known only to the duplicate manager; without a manager, only the
            // table rows count.
            return _ipDuplicateMgr != null && _ipDuplicateMgr.IsUserIPAddr(ipAddr, id);
        }

        /// <summary>
        /// 重複判定用の管理（画面用の複製）に、選択機器の新しいIPアドレスを登録します
        /// </summary>
        private void UpdateDuplicateManager(string ipAddr)
        {
            int id = GetSelectId();
            if (_ipDuplicateMgr == null || id < 0)
            {
                return;
            }
            // Deleting before adding leaves the manager with only the latest accepted address for
            // this id, not every value typed along the way.
            _ipDuplicateMgr.DeleteIPData(id);
            _ipDuplicateMgr.AddIPData(ipAddr, id);
        }

        /// <summary>
        /// 一括貼付け：チェックした項目の値を、表示中（絞込み後）の全行へ写します。
        /// 入力エラーのある項目は写しません。
        /// </summary>
        private void AllPasteCommandProcess()
        {
            // Needs both the table to write to and a selected row whose values are copied.
            if (_deviceDataTable == null || _selectRow == null)
            {
                return;
            }

            // Pairs of column name and value, collected first so every visible row gets the same
            // set.
            List<KeyValuePair<string, string>> pasteList = new List<KeyValuePair<string, string>>();
            // The enable flags keep subnet and gateway from being pasted when the mode is not
            // manual; ConnectMode pastes whenever a row is selected.
            if (this.ConnectModeAllPaste && this.ConnectModeEnable)
            {
                pasteList.Add(new KeyValuePair<string, string>(Define.DataGridColumnName.ConnectMode,
                    GetItemText(DevSettingData.DeviceProperty.SET_IP_MODE, this.ConnectModeID)));
            }
            // The code treats a null GetErrors result as no recorded error for the field.
            if (this.SubnetAllPaste && this.SubnetAllPasteEnable && this.GetErrors("Subnet") == null)
            {
                pasteList.Add(new KeyValuePair<string, string>(Define.DataGridColumnName.SubNet, this.Subnet));
            }
            if (this.GatewayAllPaste && this.GatewayAllPasteEnable && this.GetErrors("Gateway") == null)
            {
                pasteList.Add(new KeyValuePair<string, string>(Define.DataGridColumnName.Gateway, this.Gateway));
            }
            // The active port field follows the row's protocol, and its value goes to the shared
            // Http column either way.
            string portProp = _isHttps ? "HttpsPort" : "HttpPort";
            if (this.HttpPortAllPaste && this.HttpPortAllPasteEnable && this.GetErrors(portProp) == null)
            {
                int port;
                // The value is parsed again so the pasted text is normalized in the same way as
                // PortValidate's write-back.
                if (int.TryParse(_isHttps ? this.HttpsPort : this.HttpPort, out port))
                {
                    pasteList.Add(new KeyValuePair<string, string>(Define.DataGridColumnName.Http, port.ToString()));
                }
            }

            // Rows are changed directly, without the sub-window event and without revalidating the
            // other devices' addresses.
            foreach (DataRow row in _deviceDataTable.Rows)
            {
                // A row whose Index is missing, or is not in the filter list, is skipped.
                if (_filterIdList != null && !_filterIdList.Contains(GetRowInt(row, Define.DataGridColumnName.Index, -1)))
                {
                    // 絞込みで隠れている行には写さない
                    continue;
                }
                foreach (KeyValuePair<string, string> paste in pasteList)
                {
                    // Tables without the column are skipped for that item.
                    if (!row.Table.Columns.Contains(paste.Key) || paste.Value == null)
                    {
                        continue;
                    }
                    // Only changed cells are written, so unchanged cells keep their current style.
                    if (GetRowString(row, paste.Key) != paste.Value)
                    {
                        row[paste.Key] = paste.Value;
                        // Where a matching "_CellStyleInfo" column exists, the changed cell is
                        // marked bold.
                        string styleCol = paste.Key + "_CellStyleInfo";
                        if (row.Table.Columns.Contains(styleCol))
                        {
                            row[styleCol] = DataGridCustom.CELLSTYLE_BOLD;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 『設定を開始』：入力エラーが無ければ画面を OK で閉じます
        /// </summary>
        private void StartCommandProcess()
        {
            // Checked again here because the command can run even when StartEnable is false.
            if (this.HasErrors)
            {
                return;
            }
            // The dialog closes with OK, and the edited values stay in the device list for the
            // caller.
            this.ExecutOKCommand();
        }

        /// <summary>
        /// 『設定を開始』の可否を更新します
        /// </summary>
        private void UpdateStartEnable()
        {
            // HasErrors covers every field that AddError has marked, ports and PC-side fields
            // included.
            this.StartEnable = !this.HasErrors;
        }

        /// <summary>
        /// 接続方式が手動で、行を選択しているか
        /// </summary>
        private bool IsAddressEditable()
        {
            return _selectRow != null && this.ConnectModeID == CONNECTMODE_MANUAL;
        }

        /// <summary>
        /// 入力欄のエラー文とエラー情報を設定します
        /// </summary>
        private void SetAddressError(string propertyName, string message, Action<string> setText)
        {
            // The text is always set, so an empty message clears the shown error as well as the
            // entry.
            setText(message);
            if (message.Length > 0)
            {
                this.AddError(propertyName, message);
            }
            else
            {
                this.RemoveError(propertyName);
            }
        }

        /// <summary>
        /// IPv4ドット表記か（入力欄の書式チェック結果と文字列の両方）
        /// </summary>
        private static bool IsIpFormat(string text)
        {
            // 入力欄は入力途中の値（"192.168.." など）もそのまま渡すので、文字列で判定する
            return CheckParam.IpFormat(text) == CheckParam.IP_STATUS_OK;
        }

        /// <summary>
        /// 設定項目の選択肢（値が -1 の項目は除く）
        /// </summary>
        private List<ComboItemInfo> MakeComboItems(DevSettingData.DeviceProperty property)
        {
            List<ComboItemInfo> items = new List<ComboItemInfo>();
            // With no word table, the combos stay empty.
            if (_itemWordCtrl == null)
            {
                return items;
            }
            List<LanguageItemInfo> list = null;
            // The table is returned through the ref argument; a null list gives an empty combo.
            _itemWordCtrl.GetPropertyStringTable(property, ref list);
            if (list != null)
            {
                // Entries with value -1 are left out, because -1 is this model's value for no
                // selection.
                foreach (LanguageItemInfo info in list.Where(i => i.Value != -1))
                {
                    items.Add(new ComboItemInfo(info.Value, info.ValueStr));
                }
            }
            return items;
        }

        /// <summary>設定値 → 表示文字列（機器一覧の列の値）</summary>
        private string GetItemText(DevSettingData.DeviceProperty property, int value)
        {
            string text = string.Empty;
            if (_itemWordCtrl != null)
            {
                // With no word table, or no match, the text stays empty, and ChangeDataTable then
                // drops it.
                _itemWordCtrl.GetItemStringValue(property, value, ref text);
            }
            return text;
        }

        /// <summary>表示文字列 → 設定値（該当なしは -1）</summary>
        private int GetItemValue(DevSettingData.DeviceProperty property, string text)
        {
            int value = -1;
            if (_itemWordCtrl != null)
            {
                // With no word table, or no match, the value stays -1.
                _itemWordCtrl.GetItemStringValue(property, text, ref value);
            }
            return value;
        }

        /// <summary>
        /// 選択行の値の変更をサブウィンドウへ通知します（空の値は通知しない）
        /// </summary>
        private void ChangeDataTable(string colName, string value)
        {
            // Empty values are never sent, so clearing a field leaves the list's previous value in
            // place.
            if (_selectRow == null || string.IsNullOrEmpty(value) || !HasColumn(colName))
            {
                return;
            }
            DeviceListSubWindowViewEventArgs args = new DeviceListSubWindowViewEventArgs();
            args.DevListColName = colName;
            args.DevListColValue = value;
            // The list applies the change through this event, not through a direct write to the
            // row.
            this.GenerateDeviceListSubWindowViewEvent(args);
        }

        /// <summary>機器一覧の表に列があるか</summary>
        private bool HasColumn(string colName)
        {
            // Prefers the selected row's own table and falls back to the table passed in.
            DataTable table = (_selectRow != null) ? _selectRow.Table : _deviceDataTable;
            return table != null && table.Columns.Contains(colName);
        }

        /// <summary>選択行の機器ID（未選択は -1）</summary>
        private int GetSelectId()
        {
            // Without a row, or with a missing or non-numeric Index, the id is -1;
            // UpdateDuplicateManager then does nothing.
            return (_selectRow == null) ? -1 : GetRowInt(_selectRow, Define.DataGridColumnName.Index, -1);
        }

        /// <summary>
        /// A missing column or DBNull gives "", so callers can compare text without null checks.
        /// </summary>
        private static string GetRowString(DataRow row, string colName)
        {
            if (!row.Table.Columns.Contains(colName) || row[colName] == DBNull.Value)
            {
                return string.Empty;
            }
            return row[colName].ToString();
        }

        /// <summary>
        /// Missing, DBNull or non-numeric values give defaultValue; for example "12" gives 12 and
        /// "x" gives defaultValue.
        /// </summary>
        private static int GetRowInt(DataRow row, string colName, int defaultValue)
        {
            int value;
            if (row.Table.Columns.Contains(colName) && row[colName] != DBNull.Value && int.TryParse(row[colName].ToString(), out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Only a stored bool true counts; a string "True" or a missing column gives false.
        /// </summary>
        private static bool GetRowBool(DataRow row, string colName)
        {
            return row.Table.Columns.Contains(colName) && row[colName] is bool && (bool)row[colName];
        }

        /// <summary>
        /// マージンの設定
        /// </summary>
        private void SetMargin()
        {
            // All margins are built once in the constructor from the base class's scaled values.
            Margin_cdBasicInfo = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_lblModelName = new Thickness(Margin8pxW, Margin4pxH, Margin8pxW, Margin2pxH);
            Margin_lblMacAddr = new Thickness(Margin8pxW, Margin2pxH, Margin8pxW, Margin2pxH);
            Margin_lblCamtitle = new Thickness(Margin8pxW, Margin2pxH, Margin8pxW, Margin2pxH);
            Margin_lblState = new Thickness(Margin8pxW, Margin2pxH, Margin8pxW, Margin4pxH);
            Margin_cdEdit = new Thickness(Margin8pxW, Margin4pxH, Margin8pxW, Margin4pxH);
            Margin_cmbConnectMode = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_chkBox = new Thickness(Margin4pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_txtIpAddress = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin2pxH);
            Margin_txtSubnet = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin2pxH);
            Margin_txtGateway = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin2pxH);
            Margin_lblPort = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin2pxH);
            Margin_txtHttpPort = new Thickness(Margin8pxW, Margin4pxH, Margin4pxW, Margin8pxH);
            Margin_txtHttpsPort = new Thickness(Margin4pxW, Margin4pxH, Margin8pxW, Margin8pxH);
            Margin_cdRecorder = new Thickness(Margin8pxW, Margin4pxH, Margin8pxW, Margin4pxH);
            Margin_lblRecTitle = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin2pxH);
            Margin_txtIpAddr_Pc = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin2pxH);
            Margin_txtSubnet_Pc = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin2pxH);
            Margin_cmbDns = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_btnAllPaste = new Thickness(Margin8pxW, Margin8pxH, Margin4pxW, Margin8pxH);
            Margin_btnStart = new Thickness(Margin4pxW, Margin8pxH, Margin8pxW, Margin8pxH);
        }

        #endregion

        #region "ネスト"

        /// <summary>
        /// 名称モデル
        /// </summary>
        public class WordModel_IpSettingEditView
        {
            /// <summary>型番</summary>
            public string LblModelName_Title { get; set; }

            /// <summary>MACアドレス</summary>
            public string LblMacAddr_Title { get; set; }

            /// <summary>機器タイトル</summary>
            public string LblCamtitle_Title { get; set; }

            /// <summary>状態</summary>
            public string LblState_Title { get; set; }

            /// <summary>接続方式</summary>
            public string CmbConnectMode { get; set; }

            /// <summary>IPアドレス</summary>
            public string TxtIpAddress { get; set; }

            /// <summary>サブネットマスク</summary>
            public string TxtSubnet { get; set; }

            /// <summary>デフォルトゲートウェイ</summary>
            public string TxtGateway { get; set; }

            /// <summary>ポート番号</summary>
            public string LblPort { get; set; }

            /// <summary>HTTP</summary>
            public string TxtHttpPort { get; set; }

            /// <summary>HTTPS</summary>
            public string TxtHttpsPort { get; set; }

            /// <summary>レコーダー（PC側ポート）</summary>
            public string LblRecTitle { get; set; }

            /// <summary>DNS</summary>
            public string CmbDns { get; set; }

            /// <summary>全て貼り付け</summary>
            public string BtnAllPaste { get; set; }

            /// <summary>設定を開始</summary>
            public string BtnStart { get; set; }

            /// <summary>設定を開始 ツールチップ</summary>
            public string IpSettingStartTooltip { get; set; }

            /// <summary>入力誤り</summary>
            public string ErrMes_FormatErr { get; set; }

            /// <summary>IPアドレスの重複</summary>
            public string ErrMes_DuplDevIP { get; set; }

            /// <summary>予約ポート</summary>
            public string ErrMes_ReservedPort { get; set; }

            /// <summary>
            /// 名称を更新します
            /// </summary>
            public void SetWord()
            {
                // Every label and error text is reread from the shared wording table in the
                // current language.
                LblModelName_Title = SharedInstance.Wording.GetWord(WordID.WD_MODEL);
                LblMacAddr_Title = SharedInstance.Wording.GetWord(WordID.WD_MAC_ADDRESS);
                LblCamtitle_Title = SharedInstance.Wording.GetWord(WordID.WD_CAMERA_TITLE);
                LblState_Title = SharedInstance.Wording.GetWord(11140027);
                CmbConnectMode = SharedInstance.Wording.GetWord(11130041);
                TxtIpAddress = SharedInstance.Wording.GetWord((int)MainController.WordIds.IPAddr);
                TxtSubnet = SharedInstance.Wording.GetWord(11130032);
                TxtGateway = SharedInstance.Wording.GetWord(11130033);
                LblPort = SharedInstance.Wording.GetWord(11130037);
                TxtHttpPort = SharedInstance.Wording.GetWord(11130035);
                TxtHttpsPort = SharedInstance.Wording.GetWord(11130036);
                LblRecTitle = SharedInstance.Wording.GetWord(11130006);
                CmbDns = SharedInstance.Wording.GetWord(11130040);
                BtnAllPaste = SharedInstance.Wording.GetWord(11140031);
                BtnStart = SharedInstance.Wording.GetWord(11140005);
                IpSettingStartTooltip = SharedInstance.Wording.GetWord((int)MainController.WordIds.IpSetting);
                ErrMes_FormatErr = SharedInstance.Wording.GetWord((int)MainController.WordIds.Message_InputErr);
                ErrMes_DuplDevIP = SharedInstance.Wording.GetWord(13070010);
                ErrMes_ReservedPort = SharedInstance.Wording.GetWord(WordingParser.WordID.ErrMes_TextBoxPort_ReservedPortNg);
            }
        }

        #endregion
    }
}
