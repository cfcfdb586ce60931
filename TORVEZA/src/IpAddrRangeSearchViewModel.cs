/*
 * Backs a WPF dialog where the user enters an IP address range, HTTP or HTTPS port numbers and
 * shared camera and recorder credentials before starting a device search. The constructor sets
 * defaults, loads display strings and margins, and builds the start command. SetItemData loads
 * stored settings into the bound properties, and GetItemData hands the entered values back as a
 * list keyed by item IDs. Each input property's setter re-runs ChangeEnableBtnStart, so BtnEnabled
 * always matches the current input. StartCommandProcess raises a start event and closes the dialog
 * only when a handler reports success through the same event args.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using System;
    using System.Collections.Generic;
    using System.Security;
    using System.Windows;

    /// <summary>
    /// Adds the bindable state and rules for the search dialog to the shared window view-model
    /// base, which supplies the margin units, the event raising and the OK-close action used below.
    /// </summary>
    public class IpAddrRangeSearchViewModel : ViewModelBase_Window
    {
        // ビュー幅・高さ
        private const int VIEWWIDTHBASE = 650;
        private const int VIEWHEIGHTBASE = 560;

        // テキストボックスの幅
        private const int TEXTBOXWIDTHBASE = 100;

        /// <summary>
        /// Bound to the start button. It is created in the constructor and runs
        /// StartCommandProcess, while BtnEnabled controls whether the user can press it.
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }
        private WordModel_IpAddrRangeSearchView _wordModel;
        /// <summary>
        /// Holds the display strings. The setter raises no change notification, so the view is
        /// refreshed through SetWord, which raises the notification for "WordModel" itself.
        /// </summary>
        public WordModel_IpAddrRangeSearchView WordModel 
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
        /// Scaled width for the input boxes, computed once in the constructor. For example, a
        /// scaling ratio of 1.5 gives 100 * 1.5 = 150.
        /// </summary>
        public double TextBoxWidth { get; set; }
        public double PasswordBoxFontSize { get; set; }

        private string _ipAddrRange { get; set; }
        /// <summary>
        /// Raw text of the address range. It is not parsed here; ChangeEnableBtnStart only checks
        /// it for null or empty, and GetItemData passes it on unchanged.
        /// </summary>
        public string IpAddrRange
        { 
            get
            {
                return _ipAddrRange;
            }
            set
            {
                _ipAddrRange = value;
                RaisePropertyChanged("IpAddrRange");

                ChangeEnableBtnStart();
            }
        }
        
        private bool _isPortNumHttp { get; set; }
        /// <summary>
        /// Only IsPortNumHttps is sent back by GetItemData, so this flag affects the dialog only
        /// through binding and the button re-check in its setter.
        /// </summary>
        public bool IsPortNumHttp
        {
            get
            {
                return _isPortNumHttp;
            }
            set
            {
                _isPortNumHttp = value;
                RaisePropertyChanged("IsPortNumHttp");

                ChangeEnableBtnStart();
            }
        }

        private string _portNumHttp { get; set; }
        /// <summary>
        /// Kept as text for the text box and turned into a number only in GetItemData through
        /// Utility.ToIntHttpPort.
        /// </summary>
        public string PortNumHttp
        {
            get
            {
                return _portNumHttp;
            }
            set
            {
                _portNumHttp = value;
                RaisePropertyChanged("PortNumHttp");
                // 入力が変更されたら、Okボタンの有効を再計算する
                ChangeEnableBtnStart();
            }
        }

        private bool _isPortNumHttps { get; set; }
        public bool IsPortNumHttps
        {
            get
            {
                return _isPortNumHttps;
            }
            set
            {
                _isPortNumHttps = value;
                RaisePropertyChanged("IsPortNumHttps");

                ChangeEnableBtnStart();
            }
        }

        private string _portNumHttps { get; set; }
        public string PortNumHttps
        {
            get
            {
                return _portNumHttps;
            }
            set
            {
                _portNumHttps = value;
                RaisePropertyChanged("PortNumHttps");
                // 入力が変更されたら、Okボタンの有効を再計算する
                ChangeEnableBtnStart();
            }
        }


        private string _camUserName { get; set; }
        public string CamUserName
        {
            get
            {
                return _camUserName;
            }
            set
            {
                _camUserName = value;
                RaisePropertyChanged("CamUserName");
                // 入力が変更されたら、Okボタンの有効を再計算する
                ChangeEnableBtnStart();
            }
        }

        private SecureString _camPassword { get; set; }
        /// <summary>
        /// Changing the characters of the same SecureString in place does not run this setter, so
        /// the start button is re-evaluated only when a new instance is assigned.
        /// </summary>
        public SecureString CamPassword
        {
            get
            {
                return _camPassword;
            }
            set
            {
                _camPassword = value;
                RaisePropertyChanged("CamPassword");
                // 入力が変更されたら、Okボタンの有効を再計算する
                ChangeEnableBtnStart();
            }
        }

        private string _recUserName { get; set; }
        public string RecUserName
        {
            get
            {
                return _recUserName;
            }
            set
            {
                _recUserName = value;
                RaisePropertyChanged("RecUserName");
                // 入力が変更されたら、Okボタンの有効を再計算する
                ChangeEnableBtnStart();
            }
        }

        private SecureString _recPassword { get; set; }
        public SecureString RecPassword
        {
            get
            {
                return _recPassword;
            }
            set
            {
                _recPassword = value;
                RaisePropertyChanged("RecPassword");
                // 入力が変更されたら、Okボタンの有効を再計算する
                ChangeEnableBtnStart();
            }
        }

        private bool _passwordDraw { get; set; }
        /// <summary>
        /// Shows or hides password text in the view. The setter does not re-run
        /// ChangeEnableBtnStart because the button rule does not depend on it.
        /// </summary>
        public bool PasswordDraw
        {
            get
            {
                return _passwordDraw;
            }
            set
            {
                _passwordDraw = value;
                RaisePropertyChanged("PasswordDraw");
            }
        }

        private bool _useContent;
        /// <summary>
        /// Returned by GetItemData as DownloadContentTarget. It plays no part in enabling the start
        /// button.
        /// </summary>
        public bool UseContent
        {
            get
            {
                return _useContent;
            }
            set
            {
                _useContent = value;
                RaisePropertyChanged("UseContent");
            }
        }
        private bool _btnEnabled;
        /// <summary>
        /// Written only by ChangeEnableBtnStart, apart from the explicit false in the constructor.
        /// </summary>
        public bool BtnEnabled
        {
            get
            {
                return _btnEnabled;
            }
            set
            {
                _btnEnabled = value;
                RaisePropertyChanged("BtnEnabled");
            }
        }
        private int _segmentHopLimit;
        /// <summary>
        /// Defaults to 3 in the constructor and is overwritten from SegmentHopLimit item data. The
        /// setter raises no notification; the text the view shows is SegmentHopLimitMessage.
        /// </summary>
        public int SegmentHopLimit
        {
            get
            {
                return _segmentHopLimit;
            }
            set
            {
                _segmentHopLimit = value;
            }
        }
        private string _segmentHopLimitMessage;
        /// <summary>
        /// Stays null until SetItemData receives a SegmentHopLimit item, because that is the only
        /// place it is built.
        /// </summary>
        public string SegmentHopLimitMessage
        {
            get
            {
                return _segmentHopLimitMessage;
            }
            set
            {
                _segmentHopLimitMessage = value;
                RaisePropertyChanged("SegmentHopLimitMessage");
            }
        }

        /// <summary>
        /// Input rules for each field group, built from numeric rule IDs in the constructor and
        /// bound by the view.
        /// </summary>
        public InputLimitSettings IpAddrRange_InputLimit { get; set; }
        public InputLimitSettings PortNum_InputLimit { get; set; }
        public InputLimitSettings UserName_InputLimit { get; set; }
        public InputLimitSettings Password_InputLimit { get; set; }
        /// <summary>
        /// Set by SetItemData from OnlyHttpCommunicationEnabled. It raises no change notification,
        /// so the view sees only the value present when it reads the property.
        /// </summary>
        public Visibility HttpOnlyVisible { get; set; }
        public Thickness Margin_pnlBaseLayer { get; set; }
        public Thickness Margin_lblMessage { get; set; }
        public Thickness Margin_cdAddDeviceIpRange { get; set; }
        public Thickness Margin_pnlCdIpRange { get; set; }
        public Thickness Margin_cdPortNum { get; set; }
        public Thickness Margin_pnlCdPortNum { get; set; }
        public Thickness Margin_lblPortNum { get; set; }
        public Thickness Margin_cdPanel { get; set; }
        public Thickness Margin_pnlCamera { get; set; }
        public Thickness Margin_txtCamUserName { get; set; }
        public Thickness Margin_txtCamPassword { get; set; }
        public Thickness Margin_pnlRecorder { get; set; }
        public Thickness Margin_txtRecUserName { get; set; }
        public Thickness Margin_txtRecPassword { get; set; }
        public Thickness Margin_chkPasswordDraw { get; set; }
        public Thickness Margin_chkUseContent { get; set; }

        public IpAddrRangeSearchViewModel(
            int ViewWidth,
            int ViewHeight,
            double pnlBaseWidth,
            double pnlBaseHeight)
        {
           
            // テキストボックスの幅
            TextBoxWidth = TEXTBOXWIDTHBASE * AcWpfUtility.CalculationWidthScalingRatio();
            // PasswordBoxに表示されるフォント
            PasswordBoxFontSize = SharedInstance.FontSize16px;
            // Each of these assignments goes through a setter that calls ChangeEnableBtnStart.
            // IpAddrRange is still null at this point, so every check results in false. The
            // SecureString defaults make the later password checks test for empty content instead
            // of for null.
            CamUserName = String.Empty;
            CamPassword = new SecureString();
            RecUserName = String.Empty;
            RecPassword = new SecureString();
            // 初期設定
            IsPortNumHttp = true;
            // ---ボタン系
            BtnEnabled = false;
            // The command must exist before the view binds to StartCommand. WordModel is created
            // next, before SetItemData can use WordModel.Message.
            StartCommand = new DelegateCommand(StartCommandProcess);
            // 文言定義
            WordModel = new WordModel_IpAddrRangeSearchView();
            // Loads the strings at once so WordModel.Message is available as a format string
            // before any SetItemData call.
            SetWord();

            // マージンを作成
            SetMargin(pnlBaseWidth, pnlBaseHeight);

            // 入力チェックのルールを設定
            // IPアドレス帯欄
            IpAddrRange_InputLimit = Utility.CreateInputLimit(10366, null);
            // Port, user name and password input rules each come from their own rule ID; the
            // address range rule is set just above.
            PortNum_InputLimit = Utility.CreateInputLimit(10369, null);
            UserName_InputLimit = Utility.CreateInputLimit(10358, null);
            Password_InputLimit = Utility.CreateInputLimit(10359, null);

            // ビューのサイズ変更
            SetViewWidth(ViewWidth);
            // Width and height are passed to base-class sizing methods. The panel margins were
            // already derived from pnlBaseWidth and pnlBaseHeight in SetMargin.
            SetViewHeight(ViewHeight);

            HttpOnlyVisible = Visibility.Visible;
            // These defaults apply until SetItemData overrides them. The view shows the HTTP-only
            // controls unless OnlyHttpCommunicationEnabled is true.
            SegmentHopLimit = 3;
        }

// Override
        #region SetWord
        public override void SetWord()
        {
            // Reloads every string and then raises the notification for the whole WordModel
            // object, because its own properties do not notify.
            WordModel.SetWord();
            RaisePropertyChanged("WordModel");
        }
        #endregion

        #region SetMargin
        /// <summary>
        /// Builds all the layout margins. pnlBaseWidth is used as both the left and the right
        /// margin of the base layer and pnlBaseHeight as its bottom margin. The other values come
        /// from the base class's MarginNNpxW and MarginNNpxH units, width units for horizontal
        /// sides and height units for vertical ones.
        /// </summary>
        public void SetMargin(double pnlBaseWidth, double pnlBaseHeight)
        {
            Margin_pnlBaseLayer = new Thickness(pnlBaseWidth, Margin12pxH, pnlBaseWidth, pnlBaseHeight);
            Margin_lblMessage = new Thickness(0, 0, 0, Margin12pxH);
            Margin_cdAddDeviceIpRange = new Thickness(0, 0, 0, Margin20pxH);
            // The right side of this margin uses a height unit and the bottom uses a width unit.
            Margin_pnlCdIpRange = new Thickness(Margin14pxW, Margin10pxH, Margin10pxH, Margin14pxW);
            Margin_cdPortNum = new Thickness(0, 0, 0, Margin20pxH);
            Margin_pnlCdPortNum = new Thickness(Margin16pxW, Margin12pxH, 0, Margin13pxH);
            Margin_lblPortNum = new Thickness(0, 0, 0, Margin8pxH);
            Margin_cdPanel = new Thickness(Margin12pxW, Margin10pxH, Margin12pxW, Margin12pxH);
            Margin_pnlCamera = new Thickness(Margin2pxW, Margin8pxH, 0, Margin8pxH);
            Margin_txtCamUserName = new Thickness(Margin8pxW, 0, 0, Margin8pxH);
            Margin_txtCamPassword = new Thickness(Margin8pxW, 0, 0, Margin8pxH);
            Margin_pnlRecorder = new Thickness(Margin2pxW, Margin8pxH, 0, Margin8pxH);
            Margin_txtRecUserName = new Thickness(Margin8pxW, 0, 0, Margin8pxH);
            Margin_txtRecPassword = new Thickness(Margin8pxW, 0, 0, Margin8pxH);
            Margin_chkPasswordDraw = new Thickness(0, Margin8pxH, 0, 0);
            Margin_chkUseContent = new Thickness(0, Margin8pxH, 0, 0);
        }
        #endregion

        #region SetItemData
        /// <summary>
        /// Applies stored settings item by item, matched on ItemID. Item IDs that are not listed
        /// are ignored, and IsStartRequest is accepted but does nothing. Each assignment goes
        /// through the property setter, so loading a user name or password also re-evaluates the
        /// start button.
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    /// HTTPポート番号
                    case DeviceAccessSettingType.PortNumForHttp:
                        {
                            // With "as", a value that is not a string becomes null. PortNumHttp is
                            // then null, not an error.
                            string valueString = itemData.Value as string;
                            PortNumHttp = valueString;
                            break;
                        }
                    /// HTTPSポート番号
                    case DeviceAccessSettingType.PortNumForHttps:
                        {
                            string valueString = itemData.Value as string;
                            PortNumHttps = valueString;
                            break;
                        }
                    /// カメラ共通ユーザー名
                    case DeviceAccessSettingType.CameraUserName:
                        {
                            string valueString = itemData.Value as string;
                            CamUserName = valueString;
                            break;
                        }
                    /// カメラ共通パスワード
                    case DeviceAccessSettingType.CameraPassword:
                        {
                            // A value that is not a SecureString becomes null here.
                            // ChangeEnableBtnStart treats a null password the same as an empty
                            // one.
                            SecureString password = itemData.Value as SecureString;
                            CamPassword = password;
                            break;
                        }
                    /// レコーダ共通ユーザー名
                    case DeviceAccessSettingType.RecorderUserName:
                        {
                            string valueString = itemData.Value as string;
                            RecUserName = valueString;
                            break;
                        }
                    /// レコーダ共通パスワード
                    case DeviceAccessSettingType.RecorderPassword:
                        {
                            SecureString password = itemData.Value as SecureString;
                            RecPassword = password;
                            break;
                        }
                    /// コンテンツダウンロード対象機器を条件に含める
                    case DeviceAccessSettingType.DownloadContentTarget:
                        {
                            // This is an unboxing cast. A null value or a value that is not a bool
                            // throws InvalidCastException and stops processing the rest of the
                            // list.
                            UseContent = (bool)itemData.Value;
                            break;
                        }
                    case DeviceAccessSettingType.OnlyHttpCommunicationEnabled:
                        {
                            bool valueBool = (bool)itemData.Value;
                            // True hides the HTTP-only controls by collapsing them, and false
                            // shows them.
                            if (valueBool == true)
                            {
                                HttpOnlyVisible = Visibility.Collapsed;
                            }
                            else
                            {
                                HttpOnlyVisible = Visibility.Visible;
                            }
                            break;
                        }
                    case DeviceAccessSettingType.SegmentHopLimit:
                        {
                            // Unboxes an int, so the value must be a boxed int or this throws. The
                            // limit is then put into WordModel.Message at placeholder {0}; for
                            // example, a limit of 5 puts "5" into the message text.
                            SegmentHopLimit = (int)itemData.Value;
                            SegmentHopLimitMessage = string.Format(WordModel.Message, SegmentHopLimit.ToString());   
                            break;
                        }
                    case DeviceAccessSettingType.IsStartRequest:
                        {
                            break;
                        }
                }
            }
        }
        #endregion

        #region GetItemData
        /// <summary>
        /// Returns nine entries in a fixed order: the address range, the HTTPS flag, both ports,
        /// then the camera and recorder credentials and the content flag. Two of them use
        /// SearchType IDs and the rest use DeviceAccessSettingType IDs. Values are read from the
        /// current properties without further checks beyond the port conversion.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            var itemDataList = new List<ViewItemData>();
            ViewItemData itemData;

            // IPアドレス帯
            itemData = new ViewItemData();
            itemData.ItemID = SearchType.SearchIpAddrRange;
            itemData.Value = IpAddrRange;
            itemDataList.Add(itemData);
            // HTTPS使用有無
            itemData = new ViewItemData();
            itemData.ItemID = SearchType.isPortNumHttps;
            itemData.Value = IsPortNumHttps;
            itemDataList.Add(itemData);
            // HTTPポート番号
            itemData = new ViewItemData();
            itemData.ItemID = DeviceAccessSettingType.PortNumForHttp;
            // Both port strings go through Utility.ToIntHttpPort, so callers get its numeric
            // result instead of the text the user typed.
            itemData.Value = Utility.ToIntHttpPort(PortNumHttp);
            itemDataList.Add(itemData);
            // HTTPSポート番号
            itemData = new ViewItemData();
            itemData.ItemID = DeviceAccessSettingType.PortNumForHttps;
            itemData.Value = Utility.ToIntHttpPort(PortNumHttps);
            itemDataList.Add(itemData);
            // カメラ共通ユーザー名
            itemData = new ViewItemData();
            itemData.ItemID = DeviceAccessSettingType.CameraUserName;
            itemData.Value = CamUserName;
            itemDataList.Add(itemData);
            // カメラ共通パスワード
            itemData = new ViewItemData();
            itemData.ItemID = DeviceAccessSettingType.CameraPassword;
            // The SecureString instance held by this view-model is placed in the list, so callers
            // receive the same password object the view edits.
            itemData.Value = CamPassword;
            itemDataList.Add(itemData);
            // レコーダ共通ユーザー名
            itemData = new ViewItemData();
            itemData.ItemID = DeviceAccessSettingType.RecorderUserName;
            itemData.Value = RecUserName;
            itemDataList.Add(itemData);
            // レコーダ共通パスワード
            itemData = new ViewItemData();
            itemData.ItemID = DeviceAccessSettingType.RecorderPassword;
            itemData.Value = RecPassword;
            itemDataList.Add(itemData);
            // コンテンツダウンロード対象機器を条件に含める
            itemData = new ViewItemData();
            itemData.ItemID = DeviceAccessSettingType.DownloadContentTarget;
            itemData.Value = UseContent;
            itemDataList.Add(itemData);

            return itemDataList;
        }
        #endregion

// Action : Protected

        #region StartCommandProcess
        protected virtual void StartCommandProcess()
        {
            // The event args object also carries the result back. StartAddIpAddrRangeSearch
            // identifies the request to whichever handler processes it.
            var eventArgs = new AdminConsoleEventArgs();
            eventArgs.EventID = OriginalEventType.StartAddIpAddrRangeSearch;

            GenerateAdminConsoleEvent(eventArgs);

            // Result_Bool is read from the same object after the event is raised. If no handler
            // sets it to true, the dialog stays open so the user can correct the input.
            if (eventArgs.Result_Bool == true)
            {
                // 機器IP帯検索画面を閉じる
                ExecutOKCommand();
            }
        }
        #endregion

// Action : Private

        #region ChangeEnableBtnStart
        private void ChangeEnableBtnStart()
        {            
            // Starts out true, and any failed check below sets it to false; no check sets it back
            // to true. The rules are: the address range must not be empty, at least one user name
            // must be given, and for camera and for recorder separately, a user name and a
            // password must either both be filled or both be empty. Ports and protocol flags are
            // not checked here.
            Boolean flag = true;
            // IPアドレス帯欄チェック
            if (String.IsNullOrEmpty(IpAddrRange))
            {
                flag = false;
            }
            // カメラ、レコーダのどちらか一方は必須
            if ((String.IsNullOrEmpty(CamUserName)) &&
                (String.IsNullOrEmpty(RecUserName)))
            {
                flag = false;
            }
            // A user name without a password disables the button. For example, CamUserName "a"
            // with an empty CamPassword gives false, even if the recorder pair is complete.
            if (!String.IsNullOrEmpty(CamUserName)) 
            {
                if (CamPassword == null || CamPassword.ConvertToString() == "")
                {
                    flag = false;
                }
            }
            if (!String.IsNullOrEmpty(RecUserName))
            {
                if (RecPassword == null || RecPassword.ConvertToString() == "")
                {
                    flag = false;
                }
            }

            // This is the reverse case: a password without a user name also disables the button.
            // For example, CamUserName "a" with password "x" and both recorder fields empty gives
            // true, but adding a recorder password alone changes it to false.
            if (CamPassword != null && CamPassword.ConvertToString() != "")
            {
                if (string.IsNullOrEmpty(CamUserName))
                {
                    flag = false;
                }
            }
            if (RecPassword != null && RecPassword.ConvertToString() != "")
            {
                if (string.IsNullOrEmpty(RecUserName))
                {
                    flag = false;
                }
            }
            // Setting the property notifies the view, so the start button updates as the user
            // types.
            BtnEnabled = flag;
        }
        #endregion
// WordModel
        #region WordModel_IpAddrRangeSearchView
        public class WordModel_IpAddrRangeSearchView
        {
            /// <summary>
            /// Used both as a label and as the format string for SegmentHopLimitMessage, with the
            /// hop limit inserted at {0}.
            /// </summary>
            public string Message { get; set; }
            public string IpAddr_hint { get; set; }
            public string DescriptionIpRange { get; set; }
            public string PortNum { get; set; }
            public string Http_hint { get; set; }
            public string Https_hint { get; set; }
            public string Camera { get; set; }
            public string CamUserName_hint { get; set; }
            public string CamPassword_hint { get; set; }
            public string Recorder { get; set; }
            public string RecUserName_hint { get; set; }
            public string RecPassword_hint { get; set; }
            public string ChkPasswordDraw { get; set; }
            public string UseContent { get; set; }
            public string Start { get; set; }

            /// <summary>
            /// Reads each string from SharedInstance.Wording by ID. It must run before SetItemData
            /// formats Message. The camera and recorder user name and password hints use the same
            /// IDs, so they show identical text.
            /// </summary>
            public void SetWord()
            {
                Message = SharedInstance.Wording.GetWord(13190003);
                IpAddr_hint = SharedInstance.Wording.GetWord(13190012);
                DescriptionIpRange = SharedInstance.Wording.GetWord(13190013);
                PortNum = SharedInstance.Wording.GetWord(11130037);
                Http_hint = SharedInstance.Wording.GetWord(11130035);
                Https_hint = SharedInstance.Wording.GetWord(11130036);
                ChkPasswordDraw = SharedInstance.Wording.GetWord(11150049);
                UseContent = SharedInstance.Wording.GetWord(13020004);
                Start = SharedInstance.Wording.GetWord(11140005);
                Camera = SharedInstance.Wording.GetWord(11130005);
                CamUserName_hint = SharedInstance.Wording.GetWord(11130001);
                CamPassword_hint = SharedInstance.Wording.GetWord(11130002);
                Recorder = SharedInstance.Wording.GetWord(11130006);
                RecUserName_hint = SharedInstance.Wording.GetWord(11130001);
                RecPassword_hint = SharedInstance.Wording.GetWord(11130002);
            }
        }
        #endregion
    }
}
