/*
 * Backs the option transmission settings screen in WPF. It holds the work number, detection time,
 * startup ping check, network adapter, firmware update, CU980 area and certificate check values as
 * properties that raise change notifications, together with the margins and sizes the view needs.
 * SetItemData loads these values from a list of ViewItemData keyed by CategoryID, and GetItemData
 * packs the edited values into a new list. Several setters cascade: Wireless rebuilds the adapter
 * combo list and reselects an adapter, and NetAdapterSelId resolves that selection to a NIC name,
 * MAC and IP. CertValid also decides whether the expiry option can be edited. Label strings come
 * from SharedInstance.Wording through the nested WordModel_OptionTransInfoView and are refreshed
 * by one change notification for WordModel.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// オプション送信情報設定画面のViewModelです。
    /// </summary>
    public class OptionTransInfoViewModel : ViewModelBase
    {
        # region constField
        /// <summary>基準横サイズ</summary>
        const int VIEWWIDTHBASE = 830;
        /// <summary>基準縦サイズ</summary>
        const int VIEWHEIGHTBASE = 600;

        /// <summary>コンボボックス 横幅（狭い）</summary>
        const int COMBO_WIDHT_SMALL = 80;
        /// <summary>コンボボックス 横幅（広い）</summary>
        const int COMBO_WIDHT_BIG = 200;
        /// <summary>アイコン サイズ</summary>
        const int ICON_SIZE = 24;

        /// <summary>
        /// 表示時間の設定値
        /// </summary>
        private enum DISP_LIMIT
        {
            /// <summary>
            /// Inclusive bounds for DispTime: a parsed value v is kept only when 1 &lt;= v &lt;=
            /// 30.
            /// </summary>
            Min = 1,
            Max = 30,
        }

        # endregion constField


        #region DelegateCommand

        /// <summary>
        /// PCのネットワーク設定画面を開くボタンコマンド
        /// </summary>
        public DelegateCommand OpenNetworkSettingCommand { get; private set; }

        #endregion


        # region Field

        /// <summary>表示ワード モデル</summary>
        WordModel_OptionTransInfoView _wordModel;

        /// <summary>ネットワークアダプタに表示するテキスト</summary>
        string _selectNetAdapter;

        /// <summary>見出し フォントサイズ</summary>
        double _middleTitleFontSize;
        /// <summary>コンボボックスのサイズ（狭い）</summary>
        double _comboWidth_Small;
        /// <summary>コンボボックスのサイズ（広い）</summary>
        double _comboWidth_Big;
        /// <summary>アイコンのサイズ</summary>
        double _nicIconSize;

        // 作業番号
        /// <summary>作業番号コンボボックスリスト</summary>
        List<ComboItemInfo> _workNumCmbList;
        /// <summary>作業番号　選択ID</summary>
        int _workNumSelId;

        // 検知時間
        /// <summary>検知時間　選択値</summary>
        string _dispTime;
        /// <summary>検知時間の入力制限</summary>
        InputLimitSettings _inputLimitDispTime;

        // 起動時のPING確認
        /// <summary>起動時のPING確認　選択値</summary>
        bool _pingCheck;

        // ネットワークアダプタ 項目の表示/非表示
        /// <summary>ネットワークアダプタ 項目の表示/非表示</summary>
        Visibility _visibleNetAdapter;

        // 有線LAN のみ
        /// <summary>有線LAN のみ　選択値</summary>
        bool _wireless;
        //有線LANのみチェックボックス選択可・不可
        bool _wirelessChkBoxEnable;

        // ネットワークアダプタ
        /// <summary>ネットワークアダプタ　コンボボックスリスト</summary>
        List<ComboItemInfo> _netAdapterCmbList;
        /// <summary>ネットワークアダプタ　選択ID</summary>
        int _netAdapterSelId;
        /// <summary>有線LAN有効チェック</summary>
        public bool NicWiredFlg;
        /// <summary>MACアドレス</summary>
        public string NetAdapterMacAddr;

        // ファームウェアアップデート
        /// <summary>ファームウェアアップデート　選択値</summary>
        bool _firmVerUp;

        //CU980エリア表示
        bool _cu980AreaVisible;

        // 死活監視証明書
        bool _certValid;
        /// <summary>
        /// _certValidTime holds the expiry-check option and _isEnableCertValidTime whether that
        /// option can be edited; the latter is recomputed from _certValid only by
        /// ChangeIsEnableCertValidTime.
        /// </summary>
        bool _certValidTime;
        bool _isEnableCertValidTime;
        //証明書情報
        Visibility _visibilSecureInfo;

        /// <summary>Nicの取得情報</summary>
        NetworkCardDataClass _nicData;
        /// <summary>取得されたNICの台数</summary>
        int _nicAllCount;
        /// <summary>取得されたワイヤレスのNICの台数</summary>
        int _nicWireCount;
        /// <summary>
        /// IP address text of the adapter last resolved by ChangeSelectedNicId; it stays null until
        /// a combo entry matches a NIC, and GetItemData sends it as CategoryID.IpAddress.
        /// </summary>
        string _selIpAddress;
        # endregion Field


        # region Unique Property


        /// <summary>
        /// 表示ワード
        /// </summary>
        public WordModel_OptionTransInfoView WordModel
        {
            get
            {
                return _wordModel;
            }
            set
            {
                // Assigning a new word model raises no change notification; SetWord raises one for
                // WordModel after the strings are filled.
                _wordModel = value;
            }
        }

        /// <summary>
        /// ネットワークアダプタに表示するテキスト
        /// </summary>
        public string SelectNetAdapter
        {
            get
            {
                return _selectNetAdapter;
            }
            set
            {
                _selectNetAdapter = value;
                // Setters here store the value and then raise PropertyChanged with the property
                // name as a literal string, so renaming a property means renaming that string too.
                RaisePropertyChanged("SelectNetAdapter");
            }
        }

        /// <summary>
        /// 検知時間の入力制限
        /// </summary>
        public InputLimitSettings InputLimitDispTime
        {
            get
            {
                return _inputLimitDispTime;
            }
            set
            {
                _inputLimitDispTime = value;
                RaisePropertyChanged("InputLimitDispTime");
            }
        }

        /// <summary>
        /// 見出し　フォントサイズ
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
        /// コンボボックスのサイズ（狭い）
        /// </summary>
        public double ComboWidth_Small
        {
            get
            {
                return _comboWidth_Small;
            }
            set
            {
                _comboWidth_Small = value;
                RaisePropertyChanged("ComboWidth_Small");
            }
        }

        /// <summary>
        /// コンボボックスのサイズ（広い）
        /// </summary>
        public double ComboWidth_Big
        {
            get
            {
                return _comboWidth_Big;
            }
            set
            {
                _comboWidth_Big = value;
                RaisePropertyChanged("ComboWidth_Big");
            }
        }

        /// <summary>
        /// アイコンのサイズ
        /// </summary>
        public double NicIconSize
        {
            get
            {
                return _nicIconSize;
            }
            set
            {
                _nicIconSize = value;
                RaisePropertyChanged("NicIconSize");
            }
        }

        // 作業番号

        /// <summary>
        /// 作業番号コンボボックスリスト
        /// </summary>
        public List<ComboItemInfo> WorkNumCmbList
        {
            get
            {
                return _workNumCmbList;
            }
            set
            {
                _workNumCmbList = value;
                RaisePropertyChanged("WorkNumCmbList");
            }
        }

        /// <summary>
        /// 作業番号　選択値
        /// </summary>
        public int WorkNumSelId
        {
            get
            {
                return _workNumSelId;
            }
            set
            {
                _workNumSelId = value;
                RaisePropertyChanged("WorkNumSelId");
            }
        }

        //--- 検知時間

        /// <summary>
        /// 検知時間　選択値
        /// </summary>
        public string DispTime
        {
            get
            {
                return _dispTime;
            }
            // Keeps only text that parses to 1..30; any other value re-enters this setter with a
            // fallback, so a bound text box snaps back to an accepted value.
            set
            {
                if (value != null)
                {
                    if (value.Length > 0)
                    {
                        // int.Parse throws FormatException on non-numeric text and
                        // OverflowException beyond the int range; nothing in this setter catches
                        // either.
                        int temp = int.Parse(value);

                        if ((int)DISP_LIMIT.Min <= temp && temp <= (int)DISP_LIMIT.Max)
                        {
                            _dispTime = value;
                        }
                        else
                        {
                            // Out of range, the current value is assigned again through the
                            // setter. Example: with _dispTime "5", entering "45" fails 45 <= 30,
                            // the nested call stores "5" and notifies, then this call notifies
                            // again.
                            DispTime = _dispTime;
                        }
                    }
                    else
                    {
                        // Empty text also falls back to the stored value; if nothing has been
                        // stored yet, the nested call receives null and ends at "1".
                        DispTime = _dispTime;
                    }
                }
                else
                {
                    // Null becomes "1", the lower bound, which passes the range check in the
                    // nested call.
                    DispTime = 1.ToString();
                }
                // Raised on every path, so the fallback paths notify twice: once in the nested
                // call and once here.
                RaisePropertyChanged("DispTime");
            }
        }

        //--- 起動時のPING確認

        /// <summary>
        /// 起動時のPING確認　選択値
        /// </summary>
        public bool PingCheck
        {
            get
            {
                return _pingCheck;
            }
            set
            {
                _pingCheck = value;
                RaisePropertyChanged("PingCheck");
            }
        }

        //--- ネットワークアダプタ 項目の表示/非表示

        /// <summary>
        /// ネットワークアダプタ 項目の表示/非表示
        /// </summary>
        public Visibility VisibleNetAdapter
        {
            get
            {
                return _visibleNetAdapter;
            }
            set
            {
                _visibleNetAdapter = value;
                RaisePropertyChanged("VisibleNetAdapter");
            }
        }

        //--- 有線LAN のみ

        /// <summary>
        /// 有線LAN のみ　選択値
        /// </summary>
        public bool Wireless
        {
            get
            {
                return _wireless;
            }
            set
            {
                _wireless = value;
                // The adapter list is rebuilt for the new value before bound views hear of the
                // change.
                WiredNicCheckChanged();
                RaisePropertyChanged("Wireless");
            }
        }

        /// <summary>
        /// Whether the wired-only check box can be changed; it is false only after an adapter
        /// lookup reports no wireless NIC, and in that case Wireless is also forced to true.
        /// </summary>
        public bool WirelessChkBoxEnable
        {
            get
            {
                return _wirelessChkBoxEnable;
            }
            set
            {
                _wirelessChkBoxEnable = value;
                RaisePropertyChanged("WirelessChkBoxEnable");
            }
        }

        //--- ネットワークアダプタ

        /// <summary>
        /// ネットワークアダプタ　コンボボックスリスト
        /// </summary>
        public List<ComboItemInfo> NetAdapterCmbList
        {
            get
            {
                return _netAdapterCmbList;
            }
            set
            {
                _netAdapterCmbList = value;
                RaisePropertyChanged("NetAdapterCmbList");
            }
        }

        /// <summary>
        /// ネットワークアダプタ　選択Id
        /// </summary>
        public int NetAdapterSelId
        {
            get
            {
                return _netAdapterSelId;
            }
            set
            {
                _netAdapterSelId = value;
                // Resolves the selected entry to NIC name, MAC and IP before notifying; every
                // assignment, including the -1 set in WiredNicCheckChanged, runs this step.
                ChangeSelectedNicId();
                RaisePropertyChanged("NetAdapterSelId");
            }
        }

        //--- ファームウェアアップデート

        /// <summary>
        /// ファームウェアアップデート　選択値
        /// </summary>
        public bool FirmVerUp
        {
            get
            {
                return _firmVerUp;
            }
            set
            {
                _firmVerUp = value;
                RaisePropertyChanged("FirmVerUp");
            }
        }

        //--- CU980エリア表示

        /// <summary>
        /// CU980エリア表示
        /// </summary>
        public bool Cu980AreaVisible
        {
            get
            {
                return _cu980AreaVisible;
            }
            set
            {
                _cu980AreaVisible = value;
                RaisePropertyChanged("Cu980AreaVisible");
            }
        }

        /// <summary>
        /// 死活監視証明書
        /// </summary>
        public bool CertValid
        {
            get { return _certValid; }
            set {
                _certValid = value;
                RaisePropertyChanged("CertValid");
                // CertValid is notified first, then IsEnableCertValidTime is recomputed to mirror
                // the new value.
                ChangeIsEnableCertValidTime();
            }
        }
        /// <summary>
        /// 死活監視証明書
        /// </summary>
        public bool CertValidTime
        {
            get { return _certValidTime; }
            set
            {
                // Stored as given; turning CertValid off disables the option but leaves this value
                // unchanged, so GetItemData still returns it.
                _certValidTime = value;
                RaisePropertyChanged("CertValidTime");
            }
        }
        /// <summary>
        /// 死活監視証明書
        /// </summary>
        public bool IsEnableCertValidTime
        {
            get { return _isEnableCertValidTime; }
            set
            {
                _isEnableCertValidTime = value;
                RaisePropertyChanged("IsEnableCertValidTime");
            }
        }

        /// <summary>
        /// 死活監視証明書
        /// </summary>
        public Visibility VisibilSecureInfo
        {
            get
            {
                return _visibilSecureInfo;
            }
            set
            {
                _visibilSecureInfo = value;
                RaisePropertyChanged("VisibilSecureInfo");
            }
        }

        # endregion Unique Property


        #region Margin

        /// <summary>
        /// 作業番号 枠の　余白
        /// </summary>
        public Thickness Margin_cdWorkNumArea { get; set; }

        /// <summary>
        /// 作業番号 見だしの　余白
        /// </summary>
        public Thickness Margin_lvlWorkNumTitle { get; set; }

        /// <summary>
        /// 作業番号 小見出しの　余白
        /// </summary>
        public Thickness Margin_lvlWorkNumHeader { get; set; }

        /// <summary>
        /// 作業番号 コンボボックスの　余白
        /// </summary>
        public Thickness Margin_cmbWorkNum { get; set; }

        /// <summary>
        /// 検知時間 枠の　余白
        /// </summary>
        public Thickness Margin_cdDetectTimeArea { get; set; }

        /// <summary>
        /// 検知時間 見だしの　余白
        /// </summary>
        public Thickness Margin_lvlDetectTimeTitle { get; set; }

        /// <summary>
        /// 検知時間 小見出しの　余白
        /// </summary>
        public Thickness Margin_lvlDetectTimeHeader { get; set; }

        /// <summary>
        /// 検知時間 テキストボックスの　余白
        /// </summary>
        public Thickness Margin_tbDetectTimem { get; set; }

        /// <summary>
        /// 起動時のPING確認 枠の　余白
        /// </summary>
        public Thickness Margin_cdPingBootCheckArea { get; set; }

        /// <summary>
        /// 起動時のPING確認 見だしの　余白
        /// </summary>
        public Thickness Margin_lvlPingBootCheckTitle { get; set; }

        /// <summary>
        /// 起動時のPING確認 チェックボックスの　余白
        /// </summary>
        public Thickness Margin_chkPingBootCheck { get; set; }

        /// <summary>
        /// ネットワークアダプタ 枠の　余白
        /// </summary>
        public Thickness Margin_cdNetAdapterArea { get; set; }

        /// <summary>
        /// ネットワークアダプタ 見だしの　余白
        /// </summary>
        public Thickness Margin_lvlNetAdapterTitle { get; set; }

        /// <summary>
        /// ネットワークアダプタ 小見出しの　余白
        /// </summary>
        public Thickness Margin_lvlNetAdapterHeader { get; set; }

        /// <summary>
        /// ネットワークアダプタ チェックボックスの　余白
        /// </summary>
        public Thickness Margin_chkNetAdapter { get; set; }
        /// <summary>
        /// Adapter panel margin, indented to Margin40pxW so it sits below the check box placed at
        /// Margin20pxW; like all margins here it raises no notification, so it must be set before
        /// the view reads it.
        /// </summary>
        public Thickness Margin_pnlNetAdapter { get; set; }


        /// <summary>
        /// ファームウェアアップデート 枠の　余白
        /// </summary>
        public Thickness Margin_cdFirmUpdateArea { get; set; }

        /// <summary>
        /// ファームウェアアップデート 見だしの　余白
        /// </summary>
        public Thickness Margin_lvlFirmUpdateTitle { get; set; }

        /// <summary>
        /// ファームウェアアップデート チェックボックスの　余白
        /// </summary>
        public Thickness Margin_chkFirmUpdate { get; set; }

        /// <summary>
        /// CU980 check box margin, with the larger bottom spacing because it is the last control in
        /// the firmware area.
        /// </summary>
        public Thickness Margin_chkCu980AreaVisible { get; set; }


        /// <summary>
        /// Network settings link margin, indented past the adapter panel and with no right margin.
        /// </summary>
        public Thickness Margin_lvlNetWorkSetting { get; set; }

        /// <summary>
        /// 死活監視 枠の　余白
        /// </summary>
        public Thickness Margin_cdCertCheckArea { get; set; }

        /// <summary>
        /// 死活監視 見だしの　余白
        /// </summary>
        public Thickness Margin_lvlCertCheckTitle { get; set; }

        /// <summary>
        /// 死活監視証明書 チェックボックスの　余白
        /// </summary>
        public Thickness Margin_chkCertValid { get; set; }
        /// <summary>
        /// 死活監視証明書有効期限残り7日 チェックボックスの　余白
        /// </summary>
        public Thickness Margin_chkCertValidTime { get; set; }

        # endregion Margin


        # region Constructor

        /// <summary>
        /// コンストラクタ（デザイン用）
        /// </summary>
        public OptionTransInfoViewModel()
        {
            // Runs setup in this order: command, word strings, margins, base view size, scaled
            // sizes, then the adapter lookup. Margin properties raise no change notification, so
            // SetMargin has to run here, before a view reads them.
            this.OpenNetworkSettingCommand = new DelegateCommand(this.OpenNetworkSettingCommandProcess);

            // ViewModelのプロパティ初期化（空）
            WordModel = new WordModel_OptionTransInfoView();
            // ViewModelのプロパティ初期化（単語）
            SetWord();
            // ViewModelのプロパティ初期化（余白）
            SetMargin();
            // ViewModelのプロパティ初期化（Viewサイズ）
            SetViewWidth(VIEWWIDTHBASE);
            // Icon and combo sizes below are multiplied by the base class scaling ratios after the
            // base view size is set. Example: a width ratio of 1.25 gives combo widths 100 and
            // 250, and a height ratio of 1.5 gives a 36 icon.
            SetViewHeight(VIEWHEIGHTBASE);
            //アイコンサイズ
            NicIconSize = ICON_SIZE * CalculationHeightScalingRatio();
            // ViewModelのプロパティ初期化（フォントサイズ）
            MiddleTitleFontSize = this.FontSize16px;


            // ネットワークアダプタ
            SelectNetAdapter = "テストアダプター名";

            // ViewModelのプロパティ初期化（コンボボックスサイズ）
            ComboWidth_Small = COMBO_WIDHT_SMALL * CalculationWidthScalingRatio();
            ComboWidth_Big = COMBO_WIDHT_BIG * CalculationWidthScalingRatio();

            // 作業番号
            WorkNumCmbList = new List<ComboItemInfo>();
            // A non-null list must exist before Wireless is set below, because
            // WiredNicCheckChanged does its work only when the list is not null.
            NetAdapterCmbList = new List<ComboItemInfo>();

            // Must exist before the Wireless assignment, because that setter can set
            // NetAdapterSelId, whose handler walks _nicData.NicList.
            _nicData = new NetworkCardDataClass();

            NetAdapterMacAddr = "";
            int selnic = 0;
            // Setting Wireless to true already rebuilds the full adapter list through
            // WiredNicCheckChanged; the call below fetches it again to take its preselected index.
            Wireless = true;
            // GetComboItem_NIC returns the combo entries and reports through ref the entry to
            // preselect for NetAdapterMacAddr (empty here), plus the total and wireless NIC
            // counts.
            NetAdapterCmbList = ComboItemManager.GetComboItem_NIC(ComboItemManager.ItemID.NetWorkNic, NetAdapterMacAddr, ref selnic, ref _nicAllCount, ref _nicWireCount);
            NetAdapterSelId = selnic;
            // The adapter row is shown only when more than one NIC is reported; with 0 or 1 NIC
            // there is nothing to choose.
            if (_nicAllCount <= 1)
            {
                VisibleNetAdapter = Visibility.Collapsed;
            }
            else
            {
                VisibleNetAdapter = Visibility.Visible;
            }

            //ワイヤレスのNICが存在しない場合Wirelessの表示を切り替える
            if (_nicWireCount <= 0)
            {
                // With no wireless NIC reported, Wireless is forced to true (the all-adapters
                // list) and its check box is disabled; re-setting Wireless rebuilds the list once
                // more.
                Wireless = true;
                WirelessChkBoxEnable = false;
            }
            else
            {
                WirelessChkBoxEnable = true;
            }

            //検知時間の入力制限(入力文字数だけ）
            InputLimitDispTime = Utility.CreateInputLimit((int)Define.ItemID.TextBox_Numeric, null);

            // CU980エリア表示
            this.Cu980AreaVisible = false;

        }

        #endregion Constructor


        # region method

        /// <summary>
        /// ワードを設定します。
        /// </summary>
        public override void SetWord()
        {
            // The word model's own properties raise no notifications, so the view refreshes
            // through the single WordModel change raised next.
            WordModel.SetWord();

            // プロパティ更新通知
            base.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// Viewの余白を設定する。
        /// </summary>
        public void SetMargin()
        {
            // 作業番号
            Margin_cdWorkNumArea = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin5pxH);     // 枠
            // Margins use base class values named by pixel size, W for horizontal sides and H for
            // vertical ones, in Thickness order left, top, right, bottom. Only this first area
            // frame gets an 8px top; later frames use 5px.
            Margin_lvlWorkNumTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH); // 見出し
            Margin_lvlWorkNumHeader = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin4pxH); // 小見出し
            Margin_cmbWorkNum = new Thickness(Margin20pxW, 0, Margin12pxW, Margin8pxH);               // コンボボックス

            // 検知時間
            Margin_cdDetectTimeArea = new Thickness(Margin8pxW, Margin5pxH, Margin8pxW, Margin5pxH);      // 枠
            Margin_lvlDetectTimeTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);  // 見出し
            Margin_lvlDetectTimeHeader = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin4pxH); // 小見出し
            Margin_tbDetectTimem = new Thickness(Margin20pxW, 0, Margin12pxW, Margin8pxH);                // テキストボックス

            // 起動時のPING確認
            Margin_cdPingBootCheckArea = new Thickness(Margin8pxW, Margin5pxH, Margin8pxW, Margin5pxH);      // 枠
            Margin_lvlPingBootCheckTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);  // 見出し
            Margin_chkPingBootCheck = new Thickness(Margin20pxW, 0, Margin12pxW, Margin8pxH);                 // チェックボックス

            // ネットワークアダプタ
            Margin_cdNetAdapterArea = new Thickness(Margin8pxW, Margin5pxH, Margin8pxW, Margin5pxH);        // 枠
            Margin_lvlNetAdapterTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);   // 見出し
            Margin_lvlNetAdapterHeader = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin4pxH);  // 小見出し
            Margin_chkNetAdapter = new Thickness(Margin20pxW, 0, Margin12pxW, Margin4pxH);                  // チェックボックス
            Margin_pnlNetAdapter = new Thickness(Margin40pxW, 0, Margin12pxW, Margin4pxH);
            // Link to the PC network settings screen, indented further than the adapter panel.
            Margin_lvlNetWorkSetting = new Thickness(Margin48pxW, 0, 0, Margin8pxH);        // リンク

            // 死活監視
            Margin_cdCertCheckArea = new Thickness(Margin8pxW, Margin5pxH, Margin8pxW, Margin5pxH);        // 枠
            Margin_lvlCertCheckTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);   // 見出し
            Margin_chkCertValid = new Thickness(Margin20pxW, 0, Margin12pxW, Margin4pxH);                  // チェックボックス
            Margin_chkCertValidTime = new Thickness(Margin20pxW, 0, Margin12pxW, Margin8pxH);                  // チェックボックス

            // ファームウェアアップデート
            Margin_cdFirmUpdateArea = new Thickness(Margin8pxW, Margin5pxH, Margin8pxW, Margin5pxH);       // 枠
            Margin_lvlFirmUpdateTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);   // 見出し
            Margin_chkFirmUpdate = new Thickness(Margin20pxW, 0, Margin12pxW, Margin4pxH);                  // チェックボックス
            Margin_chkCu980AreaVisible = new Thickness(Margin20pxW, 0, Margin12pxW, Margin8pxH);
        }

        /// <summary>
        /// プロダクト依存箇所の品目データを代入する
        /// </summary>
        /// <param name="itemDataList">品目データのリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order and unknown ItemIDs are ignored. Order matters: the
            // MAC address case rebuilds the adapter list from the Wireless value already set, and
            // it overwrites any NetAdapterSelId set earlier in the same list.
            foreach (ViewItemData item in itemDataList)
            {
                int selId;
                switch (item.ItemID)
                {
                    // 作業番号 コンボボックスリスト
                    case (int)CategoryID.Transinfo_WorkNo:
                        WorkNumCmbList = new List<ComboItemInfo>();
                        // Builds entries 1..Value; for example, Value 3 gives (1,"1"), (2,"2"),
                        // (3,"3"), and 0 or less gives an empty list. The notification fires on
                        // the assignment above, before the entries are added.
                        for (int index = 1; index <= (int)item.Value; index++)
                        {
                            WorkNumCmbList.Add(new ComboItemInfo(index, index.ToString()));
                        }
                        break;

                    // 作業番号 選択値
                    case (int)CategoryID.Transinfo_ConnectedWorkNo:
                        WorkNumSelId = (int)item.Value;
                        break;

                    // 検知時間 選択値
                    case (int)CategoryID.NwSearchTime:
                        // The number goes through DispTime's range check, so 0 or 31 leaves the
                        // previous text, or "1" if none was set.
                        DispTime = ((int)item.Value).ToString();
                        break;

                    // 起動時のPING確認 選択値
                    case (int)CategoryID.PingBootCheck:
                        // The unboxing casts here and in the cases below throw
                        // InvalidCastException when Value holds another type.
                        PingCheck = (bool)item.Value;
                        break;

                    // 有線LAN のみ 選択値
                    case (int)CategoryID.Transinfo_WiredNic:
                        Wireless = (bool)item.Value;
                        break;

                    // ネットワークアダプタ 選択値
                    case (int)CategoryID.NetWorkNic:
                        // Sets the id and resolves it at once; a later MAC address item replaces
                        // it with the id found for that MAC.
                        NetAdapterSelId = (int)item.Value;
                        break;

                    // ネットワークアダプタ Macアドレス
                    case (int)CategoryID.Transinfo_MacAddr:
                        NetAdapterMacAddr = (string)item.Value;
                        selId = 0;
                        // Wireless true lists all adapters and false only wired ones, the same
                        // choice WiredNicCheckChanged makes.
                        if (Wireless)
                        {
                            NetAdapterCmbList = ComboItemManager.GetComboItem_NIC(ComboItemManager.ItemID.NetWorkNic, NetAdapterMacAddr, ref selId, ref _nicAllCount, ref _nicWireCount);
                        }
                        else
                        {
                            NetAdapterCmbList = ComboItemManager.GetComboItem_NIC(ComboItemManager.ItemID.NetWorkNic_WireOnly, NetAdapterMacAddr, ref selId, ref _nicAllCount, ref _nicWireCount);
                        }
                        // Same visibility and wireless rules as in the constructor, evaluated
                        // again with the counts from this lookup.
                        if (_nicAllCount <= 1)
                        {
                            VisibleNetAdapter = Visibility.Collapsed;
                        }
                        else
                        {
                            VisibleNetAdapter = Visibility.Visible;
                        }

                        //ワイヤレスのNICが存在しない場合Wirelessの表示を切り替える
                        if (_nicWireCount <= 0)
                        {
                            // Re-setting Wireless runs WiredNicCheckChanged, which rebuilds the
                            // list and selects an entry before selId is applied below.
                            Wireless = true;
                            WirelessChkBoxEnable = false;
                        }
                        else
                        {
                            WirelessChkBoxEnable = true;
                        }
                        // The id found for the MAC wins over any selection made while the list was
                        // rebuilt.
                        NetAdapterSelId = selId;
                        break;

                    // ファームウェアアップデート 選択値
                    case (int)CategoryID.Sc10ForceUpdate:
                        FirmVerUp = (bool)item.Value;
                        break;

                    // CU980エリア表示
                    case (int)CategoryID.Cu980AreaVisible:
                        // Only 1 and 0 are recognised; any other integer leaves Cu980AreaVisible
                        // as it was.
                        if ((int)item.Value == 1)
                            {
                                Cu980AreaVisible = true;
                            }
                        else if ((int)item.Value == 0)
                            {
                                Cu980AreaVisible = false;
                            }
                        break;
                    // 死活監視
                    case (int)CategoryID.CertValid_valid:
                        CertValid = (bool)item.Value;
                        break;
                    // 死活監視
                    case (int)CategoryID.CertValid_ValidTime:
                        CertValidTime = (bool)item.Value;
                        break;
                    case (int)CategoryID.VisibilCertValidInfo:
                        // Read only here; GetItemData does not return this value.
                        this.VisibilSecureInfo = (Visibility)item.Value;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// プロダクト依存箇所の品目データを返す
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds a new list on each call with 11 items: connected work number, detection time,
            // ping check, wired-only flag, adapter id, MAC, IP, firmware update, CU980 area and
            // both certificate options. The work number count and certificate info visibility that
            // SetItemData reads are not returned.
            List<ViewItemData> list = new List<ViewItemData>();
            ViewItemData item;

            // 作業番号 選択値
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.Transinfo_ConnectedWorkNo;
            item.Value = this.WorkNumSelId;
            list.Add(item);

            // 検知時間 選択値
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.NwSearchTime;
            int intResult = 0;
            // Text that does not parse is sent as 0, below the 1..30 range the DispTime setter
            // enforces.
            if (!int.TryParse(this.DispTime, out intResult))
            {
                intResult = 0;
            }
            item.Value = intResult;
            list.Add(item);

            // 起動時のPING確認 選択値
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.PingBootCheck;
            item.Value = this.PingCheck;
            list.Add(item);

            item = new ViewItemData();
            item.ItemID = (int)CategoryID.Transinfo_WiredNic;
            // Wireless is stored under Transinfo_WiredNic, the same id that SetItemData reads back
            // into Wireless.
            item.Value = this.Wireless;
            list.Add(item);

            // ネットワークアダプタ 選択値
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.NetWorkNic;
            item.Value = this.NetAdapterSelId;
            list.Add(item);

            // ネットワークアダプタ　Macアドレス
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.Transinfo_MacAddr;
            // Returned as last set: in the "-" separated form when ChangeSelectedNicId resolved
            // it, otherwise as loaded.
            item.Value = this.NetAdapterMacAddr;
            list.Add(item);

            // ネットワークアダプタ　IPアドレス
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.IpAddress;
            // Null until ChangeSelectedNicId has matched a NIC.
            item.Value = this._selIpAddress;
            list.Add(item);

            // ファームウェアアップデート 選択値
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.Sc10ForceUpdate;
            item.Value = this.FirmVerUp;
            list.Add(item);
            // CU980エリア表示
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.Cu980AreaVisible;
            // Maps the flag back to 1 or 0, the two values SetItemData recognises; since it is a
            // bool, one of the two branches always runs.
            if (Cu980AreaVisible==true)
            {
                item.Value = 1;
            }else if(Cu980AreaVisible==false)
            {
                item.Value=0;
            }
            list.Add(item);

            // 死活監視
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.CertValid_valid;
            item.Value = this.CertValid;
            list.Add(item);

            // 死活監視
            item = new ViewItemData();
            item.ItemID = (int)CategoryID.CertValid_ValidTime;
            item.Value = this.CertValidTime;
            list.Add(item);

            return list;

        }

        /// <summary>
        /// ネットワークアダプタ 選択Id を変更する
        /// </summary>
        private void ChangeSelectedNicId()
        {
            // Does nothing for an empty list or a negative id, such as the -1 set in
            // WiredNicCheckChanged.
            if ((0 < NetAdapterCmbList.Count) && (NetAdapterSelId >= 0))
            {
                foreach (NetworkInterfaceInfo item in _nicData.NicList)
                {
                    string ipaddress = string.Empty;
                    // CheckNicAdap does not depend on the loop item, so each pass looks up the
                    // same IP from the combo entry whose Value equals NetAdapterSelId.
                    bool isSelectedInList = CheckNicAdap(out ipaddress);
                    // The entry's IP text is compared with each NIC's IPv4 address as text. The
                    // first equal NIC supplies the name, the wired flag and a "-" separated MAC;
                    // if none matches, the earlier values stay.
                    if (isSelectedInList == true && ConvertIp.ToString(item.IPv4Address) == ipaddress)
                    {
                        _selIpAddress = ipaddress;
                        SelectNetAdapter = item.NicName;
                        this.NicWiredFlg = item.WiredNicFlg;
                        this.NetAdapterMacAddr = ConvertMAC.ToString(item.MacAddr, "-");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 　選択中のネットワークアダプタがコンボボックスリストにあるかを確認し、そのIPアドレスを取得する。
        /// </summary>
        /// <param name="selIpAddress"></param>
        /// <returns></returns>
        private bool CheckNicAdap(out string selIpAddress)
        {
            // Linear search for the first entry whose Value equals the selected id; it returns
            // true with that entry's ValueString, or false with an empty string.
            bool result = false;
            selIpAddress = "";
            foreach (var comboValue in this.NetAdapterCmbList)
            {
                if (comboValue.Value == NetAdapterSelId)
                {
                    result = true;
                    // A combo entry's ValueString carries the adapter's IP address text, which
                    // ChangeSelectedNicId compares with the NIC addresses.
                    selIpAddress = comboValue.ValueString;
                    break;
                }
            }


            return result;
        }
        
        /// <summary>
        /// Wirelessのチェックが変えられた時
        /// </summary>
        private void WiredNicCheckChanged()
        {
            // Rebuilds the adapter list for the current Wireless value and tries to keep the
            // previous choice; nothing happens while the list is null.
            if (this.NetAdapterCmbList != null)
            {
                ComboItemInfo tempCombo = new ComboItemInfo();
                
                // The current id is used as a list position; when that position is beyond the
                // list, tempCombo stays a default-constructed ComboItemInfo.
                if(this.NetAdapterCmbList.Count > this._netAdapterSelId)
                {
                    tempCombo = this.NetAdapterCmbList[_netAdapterSelId];
                }
                
                int selNicId = 0;
                if(Wireless == true)
                {
                    NetAdapterCmbList = ComboItemManager.GetComboItem_NIC(ComboItemManager.ItemID.NetWorkNic, NetAdapterMacAddr, ref selNicId, ref _nicAllCount, ref _nicWireCount);
                }
                else
                {
                    NetAdapterCmbList = ComboItemManager.GetComboItem_NIC(ComboItemManager.ItemID.NetWorkNic_WireOnly, NetAdapterMacAddr, ref selNicId, ref _nicAllCount, ref _nicWireCount);
                }
                if(this.NetAdapterCmbList.Count > 0)
                {
                    // Passing -1 through ChangeSelectedNicId's guard has no effect; the first
                    // entry then becomes the default choice.
                    NetAdapterSelId = -1;
                    NetAdapterSelId = NetAdapterCmbList[0].Value;
                    foreach(var tempNetAdapter in this.NetAdapterCmbList)
                    {
                        // Picks the first new entry whose ValueString contains the previous
                        // entry's ValueString, such as the same IP text, in place of the default;
                        // with no match the first entry stays selected.
                        if(tempNetAdapter.ValueString.Contains(tempCombo.ValueString))
                        {
                            NetAdapterSelId = tempNetAdapter.Value;
                            break;
                        }

                    }
                }
            }
        }


        # endregion method


        # region OriginalProcess

        /// <summary>
        /// PCのネットワーク設定画面を開くボタンコマンド
        /// </summary>
        protected virtual void OpenNetworkSettingCommandProcess()
        {
            // Opens the Windows Network Connections control panel applet; Process.Start throws if
            // it cannot be launched.
            Process.Start("ncpa.cpl");
        }

        /// <summary>
        /// Keeps IsEnableCertValidTime equal to _certValid; the CertValid setter calls it after
        /// storing its field.
        /// </summary>
        public void ChangeIsEnableCertValidTime()
        {
            if (this._certValid)
            {
                this.IsEnableCertValidTime = true;
            }
            else
            {
                this.IsEnableCertValidTime = false;
            }
        }
        # endregion OriginalProcess


        # region WordModel

        /// <summary>
        /// オプション送信情報設定画面の表示ワードです。
        /// </summary>
        public class WordModel_OptionTransInfoView
        {
            /// <summary>作業番号 見出し</summary>
            public string LvlWorkNumTitle { get; set; }
            /// <summary>作業番号 小見出し</summary>
            public string LvlWorkNumHeader { get; set; }
            /// <summary>検知時間 見出し</summary>
            public string LvlDetectTimeTitle { get; set; }
            /// <summary>検知時間 小見出し</summary>
            public string LvlDetectTimeHeader { get; set; }
            /// <summary>検知時間 単位</summary>
            public string LvlCmbDetectTime { get; set; }
            /// <summary>起動時のPING確認 見出し</summary>
            public string LvlPingBootCheckTitle { get; set; }
            /// <summary>起動時のPING確認 チェックボックス</summary>
            public string ChkPingBootCheck { get; set; }
            /// <summary>ネットワークアダプタ 見出し</summary>
            public string LvlNetAdapterTitle { get; set; }
            /// <summary>ネットワークアダプタ 小見出し</summary>
            public string LvlNetAdapterHeader { get; set; }
            /// <summary>ネットワークアダプタ チェックボックス</summary>
            public string ChkNetAdapter { get; set; }
            /// <summary>ファームウェアアップデート 見出し</summary>
            public string LvlFirmUpdateTitle { get; set; }
            /// <summary>ファームウェアアップデート チェックボックス</summary>
            public string ChkFirmUpdate { get; set; }
            /// <summary>CU980エリア表示 チェックボックス</summary>
            public string ChkCu980AreaVisible { get; set; }
            /// <summary>ネットワーク設定画面を開くリンク</summary>
            public string OpenNetworkSetting { get; set; }
            /// <summary>死活監視 見出し</summary>
            public string CertCheckTitle { get; set; }
            /// <summary>死活監視証明書 チェックボックス</summary>
            public string CertValid { get; set; }
            /// <summary>死活監視証明書有効期限 チェックボックス</summary>
            public string CertValidTime { get; set; }

            /// <summary>
            /// ワードを設定します。
            /// </summary>
            public void SetWord()
            {
                // Each label is looked up by numeric word id in SharedInstance.Wording. These
                // properties raise no notifications, so a caller has to raise one for WordModel
                // afterwards, as the outer SetWord does.
                LvlWorkNumTitle = SharedInstance.Wording.GetWord(13200004);
                LvlWorkNumHeader = SharedInstance.Wording.GetWord(13200005);
                LvlDetectTimeTitle = SharedInstance.Wording.GetWord(13200006);
                LvlDetectTimeHeader = SharedInstance.Wording.GetWord(13200007);
                LvlCmbDetectTime = SharedInstance.Wording.GetWord(13200008);
                LvlPingBootCheckTitle = SharedInstance.Wording.GetWord(13200009);
                ChkPingBootCheck = SharedInstance.Wording.GetWord(13200010);
                LvlNetAdapterTitle = SharedInstance.Wording.GetWord(13200011);
                LvlNetAdapterHeader = SharedInstance.Wording.GetWord(13200012);
                ChkNetAdapter = SharedInstance.Wording.GetWord(13200013);
                LvlFirmUpdateTitle = SharedInstance.Wording.GetWord(13200014);
                ChkFirmUpdate = SharedInstance.Wording.GetWord(13200015);
                ChkCu980AreaVisible = SharedInstance.Wording.GetWord(13040015);
                OpenNetworkSetting = SharedInstance.Wording.GetWord(13200034);
                CertCheckTitle = SharedInstance.Wording.GetWord(13200031);
                CertValid = SharedInstance.Wording.GetWord(13200032);
                CertValidTime = SharedInstance.Wording.GetWord(13200033);
            }
        }

        # endregion WordModel


    }
}
