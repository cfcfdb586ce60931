/*
 * Holds the state of the console's first screen, where the user picks basic or pro step mode,
 * chooses which navigation menus to use and selects a network adapter. The host pushes settings in
 * through SetItemData, the bound view edits flags through the property setters, and GetItemData
 * packs the result back into a ViewItemData list. Setters that can change the outcome call
 * ChangebtnNextEnable, so BtnNextEnable is always derived from ProModeFlg and six menu flags.
 * Changing SelectedNicId runs ChangeSelectedNicId, which copies that adapter's name, IPv4 text,
 * MAC and wired flag into fields that GetItemData sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using AcCommon = Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Data;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcCommon;
using System.Diagnostics;
using System.Windows.Controls;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 先頭画面のビューモデル
    /// </summary>
    public partial class FirstViewModel : ViewModelBase
    {
        /// <summary>
        /// コンボボックスの基本の幅(px)
        /// </summary>
        private const int COMBOBASEWIDTH = 180;

        /// <summary>
        /// 選択したNICのMACアドレス
        /// </summary>
        public string NetAdapterMacAddr;

        /// <summary>
        /// NIC選択コンボボックスの表示モード
        /// </summary>
        private ComboItemManager.ItemID _nicDispMode;

        #region パブリックプロパティ

        /// <summary>
        /// スタートボタンコマンド
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }

        /// <summary>
        /// ネットワーク設定起動コマンド
        /// </summary>
        public DelegateCommand OpenNetworkSettingCommand { get; private set; }

        /// <summary>
        /// プロモード選択有効フラグ
        /// </summary>
        private bool _proModeFlg;

        /// <summary>
        /// プロモード選択有効フラグ
        /// </summary>
        public bool ProModeFlg
        {
            get
            {
                return _proModeFlg;
            }
            set
            {
                // Setting pro mode to true clears basic mode. Setting it to false never restores
                // basic mode, so both flags can be false at once. The basic flag is cleared
                // through its field, so this setter raises no BasicModeFlg change.
                _proModeFlg = value;
                //どちらかにしか○を付けないので
                if (_proModeFlg)
                {
                    _basicModeFlg = false;
                }

                RaisePropertyChanged("ProModeFlg");

                // This runs after the new value is stored, so ChangebtnNextEnable reads it. A true
                // value here always enables the Next button.
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// 基本モード選択有効フラグ
        /// </summary>
        private bool _basicModeFlg;

        /// <summary>
        /// 基本モード選択有効フラグ
        /// </summary>
        public bool BasicModeFlg
        {
            get
            {
                return _basicModeFlg;
            }
            set
            {
                // Works the same way as the ProModeFlg setter. True clears the pro flag through
                // its field without raising ProModeFlg. False leaves the pro flag as it is.
                _basicModeFlg = value;

                //どちらかにしか○を付けないので
                if (_basicModeFlg)
                {
                    _proModeFlg = false;
                }

                RaisePropertyChanged("BasicModeFlg");

                // With basic mode chosen and pro mode off, Next stays enabled only while at least
                // one of the six counted menu flags is on.
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// ナビゲーションメニューの利用フラグのリスト
        /// </summary>
        public List<MenuUsedOneData> MenuUsedList { get; set; }

        /// <summary>
        /// IP設定利用フラグ
        /// </summary>
        private bool _navigationIpSetting;

        /// <summary>
        /// 管理者ユーザ設定利用フラグ
        /// </summary>
        private bool _navigationAdminUser;

        /// <summary>
        /// カメラ設定利用フラグ
        /// </summary>
        private bool _navigationCamSetting;

        /// <summary>
        /// 録画設定利用フラグ
        /// </summary>
        private bool _navigationRecSetting;

        /// <summary>
        /// CGIリスト送信利用フラグ
        /// </summary>
        private bool _navigationCgiListSend;

        /// <summary>
        /// ルートCA証明書画面
        /// </summary>
        private bool _navigationCaCertificate;

        /// <summary>
        /// AIオンサイト学習管理利用フラグ
        /// </summary>
        private bool _navigationAiOnSiteLearning;

        /// <summary>
        /// 設定ファイルダウンロード利用フラグ
        /// </summary>
        private bool _navigationDownload;

        /// <summary>
        /// 設定ファイルアップロード利用フラグ
        /// </summary>
        private bool _navigationUpload;

        /// <summary>
        /// ファームウェアバージョンアップ利用フラグ
        /// </summary>
        private bool _navigationFirmVerUp;

        /// <summary>
        /// カメラ再起動利用フラグ
        /// </summary>
        private bool _navigationInitialize;

        /// <summary>
        /// IP設定利用フラグ
        /// </summary>
        public bool NavigationIpSetting
        {
            get
            {
                return _navigationIpSetting;
            }
            set
            {
                // This is one of six flags whose setters re-evaluate the Next button. The others
                // are AdminUser, Download, Upload, FirmVerUp and Initialize.
                _navigationIpSetting = value;
                RaisePropertyChanged("NavigationIpSetting");

                //次へボタンの有効化変更
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// 管理者ユーザ利用フラグ
        /// </summary>
        public bool NavigationAdminUser
        {
            get
            {
                return _navigationAdminUser;
            }
            set
            {
                _navigationAdminUser = value;
                RaisePropertyChanged("NavigationAdminUser");

                //次へボタンの有効化変更
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// カメラ設定利用フラグ
        /// </summary>
        public bool NavigationCamSetting
        {
            get
            {
                return _navigationCamSetting;
            }
            set
            {
                // This setter does not call ChangebtnNextEnable. The camera, recording, CGI list,
                // CA certificate and AI on-site flags only reach the menu data table and never
                // enable Next.
                _navigationCamSetting = value;
                RaisePropertyChanged("NavigationCamSetting");
            }
        }

        /// <summary>
        /// 録画設定利用フラグ
        /// </summary>
        public bool NavigationRecSetting
        {
            get
            {
                return _navigationRecSetting;
            }
            set
            {
                _navigationRecSetting = value;
                RaisePropertyChanged("NavigationRecSetting");
            }
        }

        /// <summary>
        /// CGIリスト送信画面利用フラグ
        /// </summary>
        public bool NavigationCgiListSend
        {
            get
            {
                return _navigationCgiListSend;
            }
            set
            {
                _navigationCgiListSend = value;
                RaisePropertyChanged("NavigationCgiListSend");
            }
        }

        /// <summary>
        /// ルートCA証明書インポート/エクスポート利用フラグ
        /// </summary>
        public bool NavigationCaCertificate
        {
            get
            {
                return _navigationCaCertificate;
            }
            set
            {
                // CreateNavigationMenuDataTable stores this flag under the EXT_SOFTWARE menu
                // identifier, not under an identifier of its own.
                _navigationCaCertificate = value;
                RaisePropertyChanged("NavigationCaCertificate");
            }
        }

        /// <summary>
        /// AIオンサイト学習管理利用フラグ
        /// </summary>
        public bool NavigationAiOnSiteLearning
        {
            get
            {
                return _navigationAiOnSiteLearning;
            }
            set
            {
                _navigationAiOnSiteLearning = value;
                RaisePropertyChanged("NavigationAiOnSiteLearning");
            }
        }


        /// <summary>
        /// 設定ファイルダウンロード利用フラグ
        /// </summary>
        public bool NavigationDownload
        {
            get
            {
                return _navigationDownload;
            }
            set
            {
                _navigationDownload = value;
                RaisePropertyChanged("NavigationDownload");

                //次へボタンの有効化変更
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// 設定ファイルアップロード利用フラグ
        /// </summary>
        public bool NavigationUpload
        {
            get
            {
                return _navigationUpload;
            }
            set
            {
                _navigationUpload = value;
                RaisePropertyChanged("NavigationUpload");

                //次へボタンの有効化変更
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// ファームウェアバージョンアップ利用フラグ
        /// </summary>
        public bool NavigationFirmVerUp
        {
            get
            {
                return _navigationFirmVerUp;
            }
            set
            {
                _navigationFirmVerUp = value;
                RaisePropertyChanged("NavigationFirmVerUp");

                //次へボタンの有効化変更
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// カメラ再起動利用フラグ
        /// </summary>
        public bool NavigationInitialize
        {
            get
            {
                return _navigationInitialize;
            }
            set
            {
                _navigationInitialize = value;
                RaisePropertyChanged("NavigationInitialize");

                //次へボタンの有効化変更
                ChangebtnNextEnable();
            }
        }

        /// <summary>
        /// ナビゲーションメニューのデータテーブル
        /// </summary>
        private DataTable _navigationMenuDataTable;

        /// <summary>
        /// ナビゲーションメニューのデータテーブル
        /// </summary>
        public DataTable NavigationMenuDataTable
        {
            get
            {
                return _navigationMenuDataTable;
            }
            set
            {
                // GetItemData replaces this table on every call through
                // CreateNavigationMenuDataTable.
                _navigationMenuDataTable = value;
                RaisePropertyChanged("MenuDataTable");
            }
        }

        //NIC情報
        private NetworkCardDataClass _nicData;

        //NIC選択用情報
        private List<ComboItemInfo> _netWorkCardItems { get; set; }

        /// <summary>
        /// NIC選択情報
        /// </summary>
        public List<ComboItemInfo> NetworkCardItems
        {
            get { return _netWorkCardItems; }
            set
            {
                // SetItemData replaces the whole list rather than editing it, so the raised change
                // lets a bound combo box reload its items.
                _netWorkCardItems = value;
                RaisePropertyChanged("NetworkCardItems");
            }
        }

        private int _selectNicId { get; set; }

        /// <summary>
        /// 選択したNICの固有ID
        /// </summary>
        public int SelectedNicId
        {
            get { return _selectNicId; }
            set
            {
                // The value is stored before ChangeSelectedNicId reads it. There is no equality
                // check, so assigning the same id again still refreshes the adapter details.
                _selectNicId = value;
                RaisePropertyChanged("SelectedNicId");
                ChangeSelectedNicId();
            }
        }

        //選択されたNICポート名
        private string _nicName { get; set; }
        /// <summary>
        /// 選択されたNICポート名
        /// </summary>
        public string NicName
        {
            get { return _nicName; }
            set
            {
                _nicName = value;
                RaisePropertyChanged("NicName");
            }
        }

        //選択したNICの有線無線フラグ
        private bool _wiredFlg { get; set; }
        /// <summary>
        /// 選択したNICが有線かどうかのフラグ
        /// Trueの場合有線、Falseの場合無線
        /// </summary>
        public bool WiredFlg
        {
            get { return _wiredFlg; }
            set
            {
                _wiredFlg = value;
                RaisePropertyChanged("WiredFlg");
            }

        }

        /// <summary>
        /// Nic登録ラベル表示フラグ
        /// </summary>
        private bool _nicRegistFlg;
        public bool NicRegistFlg
        {
            get
            {
                return _nicRegistFlg;
            }
            set
            {
                _nicRegistFlg = value;
                RaisePropertyChanged("NicRegistFlg");
            }
        }

        /// <summary>
        /// NIC選択プルダウン表示フラグ
        /// </summary>
        private Visibility _nicSelectVisible;
        /// <summary>
        /// This starts as Visible, the enum's default. SetItemData collapses it when at most one
        /// adapter is offered, or when a Collapsed BtnNextVisible arrives.
        /// </summary>
        public Visibility NicSelectVisible
        {
            get
            {
                return _nicSelectVisible;
            }
            set
            {
                _nicSelectVisible = value;
                RaisePropertyChanged("NicSelectVisible");
            }
        }

        private WordModel_ModeSelectView _wordModel;

        /// <summary>
        /// The constructor creates this model once, before SetWord fills it. The setter raises no
        /// change notification.
        /// </summary>
        public WordModel_ModeSelectView WordModel
        {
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
        /// 先頭画面を表示するか
        /// </summary>
        private Visibility _btnNextVisible;

        /// <summary>
        /// 先頭画面を表示するか
        /// </summary>
        public Visibility BtnNextVisible
        {
            get
            {
                return _btnNextVisible;
            }
            set
            {
                // This also gates GetItemData: the selected adapter id and MAC are added to the
                // output only while this is Visible.
                _btnNextVisible = value;
                RaisePropertyChanged("BtnNextVisible");
            }
        }
        /// <summary>
        /// 次へを有効にするか
        /// </summary>
        private bool _btnNextEnable { get; set; }

        /// <summary>
        /// 次へを有効にするか
        /// </summary>
        public bool BtnNextEnable
        {
            get { return _btnNextEnable; }
            set
            {
                _btnNextEnable = value;
                RaisePropertyChanged("BtnNextEnable");
            }
        }

        /// <summary>
        /// 同一セグメント以外のカメラが見つかってました
        /// 見つかりました情報
        /// 選択NIC情報
        /// </summary>
        private bool _detectFlag { get; set; }
        /// <summary>
        /// The flag passes through unchanged. SetItemData copies it from the DetectDevFlag item,
        /// and GetItemData returns it under the same id.
        /// </summary>
        public bool DetectFlag
        {
            get { return _detectFlag; }
            set
            {
                _detectFlag = value;
                RaisePropertyChanged("DetectFlag");
            }
        }

        /// <summary>
        /// 以降この画面を表示しないモードフラグ
        /// </summary>
        private bool _noDispFirstViewFlag { get; set; }
        /// <summary>
        /// 以降この画面を表示しないモードフラグ
        /// </summary>
        public bool NoDispFirstViewFlag
        {
            get { return _noDispFirstViewFlag; }
            set
            {
                // SetItemData reads this from the NoDispFirstViewFlag item, but GetItemData writes
                // it back under the VervoseNicInfo id.
                _noDispFirstViewFlag = value;
                RaisePropertyChanged("NoDispFirstViewFlag");
            }
        }

        /// <summary>
        /// ONVIF接続設定利用フラグ
        /// </summary>
        private bool _navigationONVIFmainte { get; set; }
        /// <summary>
        /// ONVIF接続設定利用フラグ
        /// </summary>
        public bool NavigationONVIFmainte
        {
            get { return _navigationONVIFmainte; }
            set
            {
                // Nothing in this class assigns it. Its value reaches other code only through the
                // ONVIF_Exec row built by CreateNavigationMenuDataTable.
                _navigationONVIFmainte = value;
                RaisePropertyChanged("ONVIFmainteFlag");
            }
        }

        /// <summary>
        /// ONVIFカメラ設定画面利用フラグ
        /// </summary>
        private bool _navigationONVIFIPsetting { get; set; }
        public bool NavigationONVIFIPSetting
        {
            get { return _navigationONVIFIPsetting; }
            set
            {
                // As with the ONVIF maintenance flag, its value leaves this class only through the
                // ONVIF_Setting row of the menu table.
                _navigationONVIFIPsetting = value;
                RaisePropertyChanged("ONVIFIPsettingFlag");
            }
        }
        /// <summary>
        /// サイドステージ表示部の高さ
        /// </summary>
        public double MenuInfoHeight { get; set; }

        /// <summary>
        /// リストに並べるアイコンと文字の横2列の欄の高さ
        /// </summary>
        public double MenuListHeight { get; set; }

        /// <summary>
        /// リストに並べるアイコンと文字の横2列の欄の横幅
        /// </summary>
        public double MenuMargin { get; set; }


        /// <summary>
        /// ローカルHTTPONLY時の要素非表示Flag
        /// </summary>
        public Visibility HttpOnlyVisible { get; set; }

        /// <summary>
        /// ビューの幅に応じたコンボボックスの幅
        /// </summary>
        public double ComboBoxWidth { get; set; }

        /// <summary>
        /// SetMargin fills these margins for named parts of the view. They are plain properties
        /// with no change notification, so the view sees new values only when it reads them again.
        /// </summary>
        public Thickness Margin_PnlBase { get; set; }
        public Thickness Margin_BasicMode { get; set; }
        public Thickness Margin_InitialMode { get; set; }
        public Thickness Margin_SelectOperation { get; set; }
        public Thickness Margin_SelectBasic { get; set; }
        public Thickness Margin_BasicModeMenu { get; set; }
        public Thickness Margin_ToggleBtn { get; set; }
        public Thickness Margin_MenuBtn { get; set; }
        public Thickness Margin_ToggleImg { get; set; }
        public Thickness Margin_ProMode { get; set; }
        public Thickness Margin_AllOperation { get; set; }
        public Thickness Margin_ProDescription { get; set; }
        public Thickness Margin_ProDescContent { get; set; }
        public Thickness Margin_ProIcon { get; set; }
        public Thickness Margin_SelectNWAdapter { get; set; }
        public Thickness Margin_CdSelectNic { get; set; }
        public Thickness Margin_SelectNicImg { get; set; }
        public Thickness Margin_NicAdapter { get; set; }
        public Thickness Margin_DescReSetting { get; set; }
        public Thickness Margin_lvlNetWorkSetting { get; set; }



        #endregion パブリックプロパティ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirstViewModel(int ViewWidth, int ViewHeight, double pnlBaseWidth, double pnlBaseHeight)
        {
            //コマンド初期化
            StartCommand = new DelegateCommand(this.StartCommandProcess);
            OpenNetworkSettingCommand = new DelegateCommand(this.OpenNetworkSettingCommandProcess);

            // SetWord on the next call dereferences WordModel, so WordModel is created first.
            WordModel = new WordModel_ModeSelectView();

            //Word初期化
            this.SetWord();

            //Margin初期化
            this.SetMargin(pnlBaseWidth, pnlBaseHeight);

            // Setting BasicModeFlg to true runs ChangebtnNextEnable while every menu flag still
            // holds false, so BtnNextEnable starts false. The explicit false assignments below
            // keep it false, and each one raises its own change.
            BasicModeFlg = true;

            ProModeFlg = false;

            NavigationIpSetting = false;
            NavigationAdminUser = false;
            NavigationCamSetting = false;
            NavigationRecSetting = false;
            NavigationCgiListSend = false;
            NavigationCaCertificate = false;
            NavigationDownload = false;
            NavigationUpload = false;
            NavigationFirmVerUp = false;
            NavigationInitialize = false;
            NavigationAiOnSiteLearning = false;

            //NIC情報格納
            _nicData = new NetworkCardDataClass();

            // Each adapter gets a sequential id from 0 in NicList order and is labelled with its
            // IPv4 address as text. With two adapters the items get ids 0 and 1.
            this.NetworkCardItems = new List<ComboItemInfo>();
            int CNT = 0;
            foreach(NetworkInterfaceInfo nicInfo in _nicData.NicList)
            {

                NetworkCardItems.Add(new ComboItemInfo(CNT, ConvertIp.ToString(nicInfo.IPv4Address)));
                ++CNT;
            }
            // SelectedNicId is still 0 here, so this loads the first adapter's details. If
            // GetNicInfo returns null, only NicName is emptied.
            this.ChangeSelectedNicId();

            //ビュー幅、高さ設定
            this.SetViewWidth(ViewWidth);
            // SetItemData later lowers the ViewHeight set here by 50 when only one adapter, or
            // none, is offered.
            this.SetViewHeight(ViewHeight);

            // This clears the MAC that ChangeSelectedNicId has just copied in. It is filled again
            // when SetItemData applies a NetworkMacAddr item or the selection changes. Below,
            // ComboBoxWidth scales the 180 px base by the width ratio, so a ratio of 1.25 gives
            // 225.
            NetAdapterMacAddr = "";

            //ローカルhttpOnly判定
            HttpOnlyVisible = Visibility.Visible;

            //コンボボックス幅設定
            ComboBoxWidth = COMBOBASEWIDTH * AcWpfControl.AcWpfUtility.CalculationWidthScalingRatio();

        }

        /// <summary>
        /// Word表示の更新
        /// </summary>
        public override void SetWord()
        {
            // Reloads every string of WordModel from the shared wording table. The constructor
            // calls it once, and calling it again refreshes the text.
            WordModel.SetWord();
        }

        /// <summary>
        /// データフィールドに反映
        /// </summary>
        /// <param name="itemDataList">反映する画面項目のデータリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are handled in list order. A NetworkNic item must therefore come before
            // NetworkMacAddr for its display mode to shape that adapter list. Each cast assumes
            // the value's exact boxed type, so a mismatched or null value throws.
            foreach (var item in itemDataList)
            {
                // These are scratch values for the ref arguments of GetComboItem_NIC. Only the
                // selected index is used after the call.
                int wrkSelIndex;
                int wrkPrevPort;
                int wrkPrevIfIndex;
                switch (item.ItemID)
                {
                    case (int)ItemID.Navigation.NetworkNic:
                        // True selects the NetWorkNic display mode and false selects
                        // NetWorkNic_WireOnly. The mode is only stored here and is read when a
                        // NetworkMacAddr item is handled.
                        if((bool)item.Value)
                        {
                            this._nicDispMode = ComboItemManager.ItemID.NetWorkNic;
                        }
                        else
                        {
                            this._nicDispMode = ComboItemManager.ItemID.NetWorkNic_WireOnly;
                        }

                        break;



                    case (int)ItemID.Navigation.NetworkMacAddr:

                        //選択したMACアドレスのコンボボックスを取得
                        this.NetAdapterMacAddr = (string)item.Value;


                        // They are zeroed before the call because they are passed by ref.
                        wrkSelIndex = 0;
                        wrkPrevPort = 0;
                        wrkPrevIfIndex = 0;

                        // Returns the adapter list for the current display mode and sets
                        // wrkSelIndex, which becomes the selection below.
                        this.NetworkCardItems = ComboItemManager.GetComboItem_NIC(_nicDispMode, this.NetAdapterMacAddr, ref wrkSelIndex, ref wrkPrevPort, ref wrkPrevIfIndex);

                        // Setting SelectedNicId runs ChangeSelectedNicId, which overwrites
                        // NetAdapterMacAddr with the selected adapter's MAC in dash-separated
                        // form. So the value stored above is kept only when the lookup finds no
                        // adapter.
                        this.SelectedNicId = wrkSelIndex;

                        // With zero or one item there is nothing to choose, so the selector is
                        // hidden and the view height drops by 50. This happens for every such
                        // item: two of them take a height of 600 down to 500.
                        if (NetworkCardItems.Count <= 1)
                        {
                            NicSelectVisible = Visibility.Collapsed;

                            this.ViewHeight = this.ViewHeight - 50;

                        }
                        else
                        {
                            NicSelectVisible = Visibility.Visible;
                        }



                        break;

                    case (int)ItemID.Navigation.StepMode:
                        // A value of 0 means basic mode, and any other value, such as 1, means pro
                        // mode. Both flags are assigned, so each raises its own change and
                        // re-evaluates the Next button.
                        if ((int)item.Value == 0)
                        {
                            this.BasicModeFlg = true;
                            this.ProModeFlg = false;
                        }
                        else
                        {
                            this.ProModeFlg = true;
                            this.BasicModeFlg = false;
                        }
                        break;

                    case (int)ItemID.Navigation.Menu:
                        // This keeps a reference to the list from the item, not a copy, and
                        // GetItemData later clears and refills that same object. Only six menu ids
                        // map to flags; other ids are skipped.
                        MenuUsedList = ((List<MenuUsedOneData>)item.Value);

                        //リストにあるメニューの利用有無を取得して格納
                        foreach (var menuDatas in MenuUsedList)
                        {
                            switch (menuDatas.MenuID)
                            {
                                case MenuId.IpSetting:
                                    NavigationIpSetting = menuDatas.IsUsed;
                                    break;

                                case MenuId.AdminUser:
                                    NavigationAdminUser = menuDatas.IsUsed;
                                    break;

                                case MenuId.Download:
                                    NavigationDownload = menuDatas.IsUsed;
                                    break;

                                case MenuId.Upload:
                                    NavigationUpload = menuDatas.IsUsed;
                                    break;

                                case MenuId.FirmVerUp:
                                    NavigationFirmVerUp = menuDatas.IsUsed;
                                    break;

                                case MenuId.Initialize:
                                    NavigationInitialize = menuDatas.IsUsed;
                                    break;
                            }
                        }

                        break;

                    case (int)ItemID.Navigation.DetectDevFlag:
                        DetectFlag = (bool)item.Value;
                        break;

                    case (int)ItemID.Navigation.NoDispFirstViewFlag:
                        NoDispFirstViewFlag = (bool)item.Value;
                        break;

                    case (int)ItemID.Navigation.VervoseNicInfo:
                        // The value must be a boxed Visibility here, while GetItemData sends a
                        // bool under the same id. Collapsed also hides the adapter selector;
                        // Visible leaves NicSelectVisible as it was.
                        BtnNextVisible = (Visibility)item.Value;

                        if (BtnNextVisible == Visibility.Collapsed)
                        {
                            NicSelectVisible = BtnNextVisible;
                        }

                        break;
                    case (int)ItemID.Navigation.HttpsOnlyFlag:
                        // True collapses the elements bound to HttpOnlyVisible and false shows
                        // them. The constructor starts with Visible.
                        if (((bool)item.Value))
                        {
                            //NginxHttpOnly動作の場合
                            HttpOnlyVisible = Visibility.Collapsed;

                        }
                        else
                        {
                            //Console/Apacheの場合
                            HttpOnlyVisible = Visibility.Visible;
                        }

                        break;

                    // GetItemData emits Kind with the selected adapter id, but SetItemData does
                    // not read it back.
                    case (int)ItemID.Navigation.Kind:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// データフィールドから取得
        /// </summary>
        /// <returns>画面項目のデータリスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds the list in a fixed order: StepMode, Menu, then Kind and NetworkMacAddr only
            // while BtnNextVisible is Visible, then DetectDevFlag, CammonIpStr and VervoseNicInfo.
            // That gives seven items, or five with the button collapsed.
            List<ViewItemData> viewItemDataList = new List<ViewItemData>();

            // Rebuilds NavigationMenuDataTable from all current flags. The table is published
            // through its property, not added to the returned list.
            this.CreateNavigationMenuDataTable();

            ViewItemData viewItemData = new ViewItemData();
            // StepMode is 0 when BasicModeFlg is set and 1 otherwise, so with both mode flags
            // false the value is 1.
            viewItemData.ItemID = (int)ItemID.Navigation.StepMode;
            //ステップモードが基本ならvalueは0
            if (BasicModeFlg)
            {
                viewItemData.Value = 0;
            }
            else
            {
                viewItemData.Value = 1;
            }
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ItemID.Navigation.Menu;
            // MenuUsedList must already have been set by a Menu item in SetItemData, or Clear
            // throws a NullReferenceException. The list object first passed in is refilled with
            // six entries in this order.
            MenuUsedList.Clear();
            MenuUsedList.Add(new MenuUsedOneData(MenuId.IpSetting, NavigationIpSetting));
            MenuUsedList.Add(new MenuUsedOneData(MenuId.AdminUser, NavigationAdminUser));
            MenuUsedList.Add(new MenuUsedOneData(MenuId.Download, NavigationDownload));
            MenuUsedList.Add(new MenuUsedOneData(MenuId.Upload, NavigationUpload));
            MenuUsedList.Add(new MenuUsedOneData(MenuId.FirmVerUp, NavigationFirmVerUp));
            MenuUsedList.Add(new MenuUsedOneData(MenuId.Initialize, NavigationInitialize));
            viewItemData.Value = MenuUsedList;
            viewItemDataList.Add(viewItemData);

            if (BtnNextVisible == Visibility.Visible)
            {
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)ItemID.Navigation.Kind;
                // The adapter id is the combo item index chosen by SetItemData or the view, for
                // example 1 for the second adapter.
                viewItemData.Value = SelectedNicId;
                viewItemDataList.Add(viewItemData);

                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)ItemID.Navigation.NetworkMacAddr;
                viewItemData.Value = NetAdapterMacAddr;
                viewItemDataList.Add(viewItemData);
            }

            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ItemID.Navigation.DetectDevFlag;
            viewItemData.Value = DetectFlag;
            viewItemDataList.Add(viewItemData);

            //現在選択しているNICのIP、ポートを他の画面で表示する用
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ItemID.Navigation.CammonIpStr;
            // Holds the IPv4 text of the last adapter found by ChangeSelectedNicId. It stays null
            // if no lookup has ever succeeded.
            viewItemData.Value = _selIpAddress;
            viewItemDataList.Add(viewItemData);

            //先頭画面を利用しないモードかどうかのフラグ
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)ItemID.Navigation.VervoseNicInfo;
            // This carries the NoDispFirstViewFlag bool, although SetItemData reads the same id as
            // a Visibility.
            viewItemData.Value = NoDispFirstViewFlag;
            viewItemDataList.Add(viewItemData);

            return viewItemDataList;
        }

        //NIC選択が変更された時の画面反映
        private string _selIpAddress;
        /// <summary>
        /// Looks up the adapter for SelectedNicId in the NIC data built by the constructor and
        /// copies its details into the bound properties and into the fields GetItemData sends. On a
        /// failed lookup only NicName is emptied; the IP text, MAC and wired flag keep the previous
        /// adapter's values.
        /// </summary>
        private void ChangeSelectedNicId()
        {
            //選択されているインスタンスを取得
            NetworkInterfaceInfo checkInfo = this._nicData.GetNicInfo(this.SelectedNicId);

            if (checkInfo != null)
            {
                //名称
                NicName = checkInfo.NicName;
                //Ipアドレス
                _selIpAddress = ConvertIp.ToString(checkInfo.IPv4Address);
                //mACアドレス
                NetAdapterMacAddr = ConvertMAC.ToString(checkInfo.MacAddr,"-");
                //有線か無線か
                if (checkInfo.WiredNicFlg)
                {
                    // True marks a wired adapter and false a wireless one. Each branch raises a
                    // WiredFlg change.
                    WiredFlg = true;
                }
                else
                {
                    WiredFlg = false;
                }
            }
            else
            {
                NicName = String.Empty;
            }
        }

        /// <summary>
        /// スタートボタンを押したときに行うメソッド
        /// </summary>
        protected virtual void StartCommandProcess()
        {
            // ExecutOKCommand comes from the base class. This method is virtual, so a derived view
            // model can replace the start action.
            this.ExecutOKCommand();
        }

        /// <summary>
        /// ネットワーク設定起動ボタンを押した際のメソッド
        /// </summary>
        protected virtual void OpenNetworkSettingCommandProcess()
        {
            // ncpa.cpl is the Windows Network Connections control panel. Process.Start throws if
            // the process cannot be started, and nothing here catches that.
            Process.Start("ncpa.cpl");
        }

        /// <summary>
        /// ナビゲーションメニューのデータテーブルを作る
        /// </summary>
        private void CreateNavigationMenuDataTable()
        {
            // Creates a fresh table on every call, with 13 rows of menu id and enabled flag in the
            // order below. Assigning it through the setter replaces the previous table.
            this.NavigationMenuDataTable = new DataTable();
            this.NavigationMenuDataTable.Columns.Add("NavigationMenuID", typeof(int));
            this.NavigationMenuDataTable.Columns.Add("Enabled", typeof(bool));
            DataRow newDataRow;

            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.IpSetting;
            newDataRow["Enabled"] = this.NavigationIpSetting;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.AdminUser;
            newDataRow["Enabled"] = this.NavigationAdminUser;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);

            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.CamSetting;
            newDataRow["Enabled"] = this.NavigationCamSetting;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.RecSetting;
            newDataRow["Enabled"] = this.NavigationRecSetting;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.CgiListSend;
            newDataRow["Enabled"] = this.NavigationCgiListSend;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            // The CA certificate flag is recorded under the EXT_SOFTWARE id.
            newDataRow["NavigationMenuID"] = MenuId.EXT_SOFTWARE;
            newDataRow["Enabled"] = this.NavigationCaCertificate;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);

            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.Download;
            newDataRow["Enabled"] = this.NavigationDownload;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.Upload;
            newDataRow["Enabled"] = this.NavigationUpload;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.FirmVerUp;
            newDataRow["Enabled"] = this.NavigationFirmVerUp;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.Initialize;
            newDataRow["Enabled"] = this.NavigationInitialize;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);

            newDataRow = this.NavigationMenuDataTable.NewRow();
            // The two ONVIF flags are not assigned in this class, so these rows hold whatever a
            // caller set through the properties, false by default.
            newDataRow["NavigationMenuID"] = MenuId.ONVIF_Exec;
            newDataRow["Enabled"] = this.NavigationONVIFmainte;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);
            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.ONVIF_Setting;
            newDataRow["Enabled"] = this.NavigationONVIFIPSetting;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);

            newDataRow = this.NavigationMenuDataTable.NewRow();
            newDataRow["NavigationMenuID"] = MenuId.AiOnsite;
            newDataRow["Enabled"] = this.NavigationAiOnSiteLearning;
            this.NavigationMenuDataTable.Rows.Add(newDataRow);

        }

        /// <summary>
        /// 先頭画面において「次へ」ボタンの有効化処理
        /// </summary>
        private void ChangebtnNextEnable()
        {
            //プロモードはもちろんすべて利用なので無条件でtrue
            if (this.ProModeFlg)
            {
                // Pro mode enables Next outright. Otherwise Next is enabled when any of IpSetting,
                // AdminUser, Download, Upload, FirmVerUp or Initialize is on. Basic mode with only
                // Upload ticked gives true; basic mode with only CamSetting ticked gives false,
                // because that flag is not checked.
                this.BtnNextEnable = true;
                return;
            }

            //各メニューの内1つでも使用する項目があれば、選択を許可する。
            if (this.NavigationIpSetting)
            {
                this.BtnNextEnable = true;
                return;
            }
            if (this.NavigationAdminUser)
            {
                this.BtnNextEnable = true;
                return;
            }
            if (this.NavigationDownload)
            {
                this.BtnNextEnable = true;
                return;
            }
            if (this.NavigationUpload)
            {
                this.BtnNextEnable = true;
                return;
            }
            if (this.NavigationFirmVerUp)
            {
                this.BtnNextEnable = true;
                return;
            }
            if (this.NavigationInitialize)
            {
                this.BtnNextEnable = true;
                return;
            }
            //上記で抜けていないものはすべて利用なしなので、falseを返す。
            this.BtnNextEnable = false;
        }

        #region Margin設定

        /// <summary>
        /// マージンの再設定メソッド
        /// </summary>
        public void SetMargin(double pnlBaseWidth, double pnlBaseHeight)
        {
            //エリアPnlBaseのマージン
            this.Margin_PnlBase = new Thickness(pnlBaseWidth, Margin8pxH, pnlBaseWidth, Margin8pxH);

            //TBレイアウト1段以降のマージン　～SelectOpration上部の余白まで
            this.Margin_DescReSetting = new Thickness(0, 0, 0, Margin12pxH);
            // Of the two parameters, only pnlBaseWidth is used, as the left and right margin of
            // PnlBase. Every other margin mixes width-based and height-based values.
            this.Margin_SelectNWAdapter = new Thickness(0, 0 , 0, Margin8pxH);

            //SelectOpration部のマージン
            this.Margin_CdSelectNic = new Thickness(Margin16pxW, 0, Margin16pxW, Margin8pxH);
            this.Margin_SelectNicImg = new Thickness(Margin14pxH, Margin4pxH, Margin10pxW, Margin4pxH);
            this.Margin_NicAdapter = new Thickness(Margin8pxW, Margin4pxH, Margin16pxW, Margin4pxH);
            this.Margin_lvlNetWorkSetting = new Thickness(Margin16pxW, Margin4pxH, 0, Margin8pxH);
            this.Margin_InitialMode = new Thickness(0, 0, 0, Margin4pxH);
            this.Margin_BasicMode = new Thickness(Margin16pxW, 0, 0, Margin4pxH);
            this.Margin_SelectOperation = new Thickness(Margin16pxW, 0, 0, Margin4pxH);
            this.Margin_SelectBasic = new Thickness(Margin16pxW, 0, Margin16pxW, Margin8pxH);

            //基本画面部のメニューボタン群のマージン
            this.Margin_BasicModeMenu = new Thickness(0, 0, 0, Margin4pxH);
            this.Margin_ToggleBtn = new Thickness(Margin10pxW, Margin4pxH, Margin10pxW, Margin4pxH);
            this.Margin_MenuBtn = new Thickness(0, 0, 0 ,Margin2pxH);
            // The toggle image margin is a fixed 8 on every side and does not follow the width- or
            // height-based values used elsewhere.
            this.Margin_ToggleImg = new Thickness(8, 8, 8, 8);

            //プロ画面部のメニューボタン類のマージン
            this.Margin_ProMode = new Thickness(Margin16pxW, 0, 0, Margin4pxH);
            this.Margin_AllOperation = new Thickness(Margin16pxW, 0, 0, Margin4pxH);
            this.Margin_ProDescription = new Thickness(Margin16pxW, 0, Margin16pxW, Margin12pxH);
            this.Margin_ProDescContent = new Thickness(Margin14pxW, Margin4pxH, Margin14pxW, Margin4pxH);
            this.Margin_ProIcon = new Thickness(0, 0, Margin14pxW, 0);
        }

        #endregion

        /// <summary>
        /// 先頭画面用のワードモデル
        /// </summary>
        public class WordModel_ModeSelectView
        {
            /// <summary>ネットワーク</summary>
            public String NextNWConfig { get; set; }

            /// <summary>初期設定メニュー：初期設定メニュー文字列</summary>
            public String InitialMode { get; set; }

            /// <summary>基本モードメニュー：基本モードメニュー文字列</summary>
            public String BasicMode { get; set; }

            /// <summary>基本画面：説明文文字列</summary>
            public String BasicModeTxt { get; set; }

            /// <summary>プロモードメニュー：プロモードメニュー文字列</summary>
            public String ProMode { get; set; }

            /// <summary>プロ画面：説明文文字列</summary>
            public String ProModeTxt { get; set; }

            /// <summary>初期設定：初期設定文字列</summary>
            public String InitialSetting { get; set; }

            /// <summary>メンテナンス：初期設定メニュー文字列</summary>
            public String Maintenance { get; set; }

            /// <summary>選択操作：選択操作文字列</summary>
            public String SelectOperation { get; set; }

            /// <summary>IP設定：IP設定文字列</summary>
            public String IpSetting { get; set; }

            /// <summary>管理者ユーザ：管理者ユーザ文字列</summary>
            public String AdminUser { get; set; }

            /// <summary>設定ファイルダウンロード：設定ファイルダウンロード文字列</summary>
            public String Download { get; set; }

            /// <summary>設定ファイルアップロード：設定ファイルアップロード文字列</summary>
            public String Upload { get; set; }

            /// <summary>ファームウェアバージョンアップ：ファームウェアバージョンアップ文字列</summary>
            public String FirmVerUp { get; set; }

            /// <summary>カメラ再起動：カメラ再起動文字列</summary>
            public String CamRestart { get; set; }

            /// <summary>カメラ再起動Pro：カメラ再起動Pro文字列</summary>
            public String CamRestart_pro { get; set; }

            /// <summary>カメラ設定：カメラ設定文字列</summary>
            public String CamSetting { get; set; }

            /// <summary>録画設定：録画設定文字列</summary>
            public String RecSetting { get; set; }

            /// <summary>CGIリスト送信：CGIリスト送信文字列</summary>
            public String CgiListSend { get; set; }

            /// <summary>IEEE802.1X認証：IEEE802.1X認証文字列</summary>
            public String IEEE8021x { get; set; }

            /// <summary>外部ソフトウェア連携：外部ソフトウェア連携文字列</summary>
            public String ExtSoftware { get; set; }

            /// <summary>選択メッセージ：どのネットワークを設定するか選択する。文字列</summary>
            public String SelectNetwork { get; set; }

            /// <summary>選択メッセージ：検出したカメラ数：文字列</summary>
            public String DetectDevice { get; set; }

            /// <summary>表示しない文言リンク</summary>
            public String NotDispry { get; set; }

            /// <summary>選択メッセージ：次へ文字列</summary>
            public String Next { get; set; }

            /// <summary>
            /// カメラ制御状態通知URL疎通確認メニュー文言
            /// </summary>
            public String CamStatusDisp { get; set; }

            /// <summary>IP設定：IP設定ツールチップ表示文字列</summary>
            public String IpSettingTooltip { get; set; }

            /// <summary>管理者ユーザ：管理者ユーザツールチップ表示文字列</summary>
            public String AdminUserTooltip { get; set; }

            /// <summary>カメラ設定：カメラ設定ツールチップ表示文字列</summary>
            public String CamSettingTooltip { get; set; }

            /// <summary>録画設定：録画設定ツールチップ表示文字列</summary>
            public String RecSettingTooltip { get; set; }

            /// <summary>CGIリスト送信：CGIリスト送信ツールチップ表示文字列</summary>
            public String CgiListTooltip { get; set; }

            /// <summary>IEEE8021x認証：IEEE8021x認証ツールチップ表示文字列</summary>
            public String IEEE8021xTooltip { get; set; }

            /// <summary>外部ソフトウェア連携：外部ソフトウェア連携ツールチップ表示文字列</summary>
            public String ExtSoftwareTooltip { get; set; }

            /// <summary>設定ファイルダウンロード：設定ファイルダウンロードツールチップ表示文字列</summary>
            public String DownloadTooltip { get; set; }

            /// <summary>設定ファイルアップロード：設定ファイルアップロードツールチップ表示文字列</summary>
            public String UploadTooltip { get; set; }

            /// <summary>ファームウェアバージョンアップ：ファームウェアバージョンアップツールチップ表示文字列</summary>
            public String FirmVerUpTooltip { get; set; }

            /// <summary>カメラ再起動：カメラ再起動ツールチップ表示文字列</summary>
            public String CamRestartTooltip { get; set; }

            /// <summary>カメラ再起動Pro：カメラ再起動ツールチップ表示文字列</summary>
            public String CamRestartProTooltip { get; set; }

            /// <summary>選択メッセージ：「次へ」のツールチップ表示文字列</summary>
            public String NextTooltip { get; set; }

            /// <summary>
            /// カメラ制御状態通知URL疎通確認メニューツールチップ文言
            /// </summary>
            public String CamStatusDispTooltip { get; set; }

            public String OpenNetworkSetting { get; set; }

            /// <summary>
            /// ワードを設定
            /// </summary>
            public void SetWord()
            {
                // Each string is looked up from the shared wording table by its id at call time,
                // so calling SetWord again picks up the wording the table then holds. These plain
                // properties raise no change notification.
                this.InitialMode = AcCommon.SharedInstance.Wording.GetWord(WID.W13040012);

                //基本メニュー
                this.BasicMode = AcCommon.SharedInstance.Wording.GetWord(WID.W13040002);
                this.BasicModeTxt = AcCommon.SharedInstance.Wording.GetWord(WID.W13040003);
                //プロメニュー                                                                             
                this.ProMode = AcCommon.SharedInstance.Wording.GetWord(WID.W13040006);
                this.ProModeTxt = AcCommon.SharedInstance.Wording.GetWord(WID.W13040007);
                //メンテナンス
                this.Maintenance = AcCommon.SharedInstance.Wording.GetWord(WID.W13040005);
                //選択操作
                this.SelectOperation = AcCommon.SharedInstance.Wording.GetWord(WID.W13040003);

                // SelectOperation above is read with the same id as BasicModeTxt, so both hold the
                // same text.
                this.IpSetting = AcCommon.SharedInstance.Wording.GetWord(WID.W13070001);
                this.AdminUser = AcCommon.SharedInstance.Wording.GetWord(WID.W13080001);
                this.Download = AcCommon.SharedInstance.Wording.GetWord(WID.W13150001);
                this.Upload = AcCommon.SharedInstance.Wording.GetWord(WID.W13140001);
                this.FirmVerUp = AcCommon.SharedInstance.Wording.GetWord(WID.W13160001);
                // CamRestart and CamRestart_pro use different ids, so the two restart captions can
                // differ. Their tooltips below follow the same split.
                this.CamRestart = AcCommon.SharedInstance.Wording.GetWord(WID.W13170011);
                this.CamRestart_pro = AcCommon.SharedInstance.Wording.GetWord(WID.W13170002);
                this.InitialSetting = AcCommon.SharedInstance.Wording.GetWord(WID.W13040004);
                this.CamSetting = AcCommon.SharedInstance.Wording.GetWord(WID.W13100001);
                this.RecSetting = AcCommon.SharedInstance.Wording.GetWord(WID.W13110001);
                this.CgiListSend = AcCommon.SharedInstance.Wording.GetWord(WID.W13120001);
                this.IEEE8021x = AcCommon.SharedInstance.Wording.GetWord(WID.W13130001);
                this.ExtSoftware = AcCommon.SharedInstance.Wording.GetWord(WID.W13600001);
                this.SelectNetwork = AcCommon.SharedInstance.Wording.GetWord(WID.W13040013);
                this.NextNWConfig = AcCommon.SharedInstance.Wording.GetWord(WID.W13040009);
                this.DetectDevice = AcCommon.SharedInstance.Wording.GetWord(WID.W13040010);
                this.NotDispry = AcCommon.SharedInstance.Wording.GetWord(WID.W13040011);
                this.Next = AcCommon.SharedInstance.Wording.GetWord(WID.W11140003);

                this.CamStatusDisp = AcCommon.SharedInstance.Wording.GetWord(WID.W13700001);

                //tooltip
                this.IpSettingTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050008);
                this.AdminUserTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050009);

                this.CamSettingTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050010);
                this.RecSettingTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050011);
                this.CgiListTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050012);
                this.IEEE8021xTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050013);
                this.ExtSoftwareTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13600002);
                this.DownloadTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050014);
                this.UploadTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050015);
                this.FirmVerUpTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050016);
                this.CamRestartTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050029);
                this.CamRestartProTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13050017);
                this.NextTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13040014);

                this.CamStatusDispTooltip = AcCommon.SharedInstance.Wording.GetWord(WID.W13700002);
                this.OpenNetworkSetting = AcCommon.SharedInstance.Wording.GetWord(WID.W13200034);
            }
        }
    }
}
