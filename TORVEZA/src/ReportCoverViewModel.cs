/*
 * Backs the report cover settings page. It holds the cover texts (recipient, subtitle, site name,
 * installer, approval), the before/after day display choice and a character limit, and exchanges
 * them with its caller as ViewItemData through SetItemData and GetItemData. The character limit
 * passes through CheckReportStrLimit, which accepts only values of 20 or more and then rebuilds
 * the wording, because several labels embed the limit. SetWord loads the label texts, the
 * day-display combo items and a guide image chosen by the current language. The combo box,
 * three-line text box and guide sizes are base pixel values multiplied by the width scaling ratio,
 * and the start button runs the base OK command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    #region Publicクラス 表紙設定       ReportCoverViewModel
    /// <summary>
    /// 表紙設定
    /// </summary>
    public class ReportCoverViewModel: ViewModelBase_ParentPage
        {
        #region Const
        /// <summary>
        /// 本ページ基盤となる画面縦幅
        /// </summary>
        private const int VIEWHEIGHTBASE = 670;
        /// <summary>
        /// 本ページ基盤となる画面横幅
        /// </summary>
        private const int VIEWWIDTHBASE = 750;
        /// <summary>
        /// テキストボックス3行の高さ
        /// </summary>
        private const int TXT3LINEHEIGHT = 80;
        /// <summary>
        /// コンボボックスの幅
        /// </summary>
        private const int COMBOWIDTH200px = 200;
        /// <summary>
        /// 帳票注意事項の幅
        /// </summary>
        private const int REPORTGUIDEWIDTH = 220;
        #endregion
        #region Privateメンバ
        /// <summary>
        /// 画面ワーディング情報
        /// </summary>
        private WordModel_ReportCoverView _wordModel;
        #endregion

        #region Public プロパティ                DelegateCommand StartButtonCommand
        /// <summary>
        /// Bound to the start button; the constructor wires it to StartCommandProcess.
        /// </summary>
        public DelegateCommand StartButtonCommand { get; private set; }
        #endregion
        #region Public プロパティ                WordModel_ReportCoverView WordModel
        /// <summary>
        /// 画面ワーディング情報を取得
        /// </summary>
        public WordModel_ReportCoverView WordModel
        {
            get
            {
                return this._wordModel;
            }
            set
            {
                // No change notification is raised here; SetWord and CheckReportStrLimit raise
                // "WordModel" after updating its texts.
                this._wordModel = value;
            }
        }
        #endregion
        #region Public プロパティ 　             double ComboBoxWidth
        /// <summary>
        /// コンボボックスの長さ(スケーリング比率を考慮した値)
        /// </summary>
        public double ComboBoxWidth { get; set; }
        #endregion
        #region Public プロパティ 　             double TxtBox3LineHeight
        /// <summary>
        /// テキストボックス3行の高さ(スケーリング比率を考慮した値)
        /// </summary>
        public double TxtBox3LineHeight { get; set; }
        #endregion
        #region Public プロパティ  List<ComboItemInfo> DayDispItem
        /// <summary>
        /// This private auto-property, like the others of its kind below, serves only as the
        /// backing store for the notifying public property that follows it.
        /// </summary>
        private List<ComboItemInfo> _dayDispItem { get; set; }
        /// <summary>
        /// 期間前後表示（選択なし / 1～10）
        /// </summary>
        public List<ComboItemInfo> DayDispItem
        {
            get
            {
                return _dayDispItem;
            }
            set
            {
                _dayDispItem = value;
                RaisePropertyChanged("DayDispItem");
            }
        }
        #endregion
        #region Public プロパティ 　int SelectDayDisp
        private int _selectDayDisp { get; set; }
        /// <summary>
        /// 選択した期間前後表示 
        /// </summary>
        public int SelectDayDisp
        {
            get
            {
                return _selectDayDisp;
            }
            set
            {
                _selectDayDisp = value;
                RaisePropertyChanged("SelectDayDisp");
            }
        }
        #endregion
        #region Public プロパティ 　     string Recipient
        private string _recipient { get; set; }
        /// <summary>
        /// 宛名
        /// </summary>
        public string Recipient
        {
            get
            {
                return (_recipient);
            }
            set
            {
                _recipient = value;
                RaisePropertyChanged("Recipient");
            }
        }
        #endregion
        #region Public プロパティ 　     string ReportTitle
        private string _reportTitle { get; set; }
        /// <summary>
        /// 帳票副題
        /// </summary>
        public string ReportTitle
        {
            get
            {
                return (_reportTitle);
            }
            set
            {
                _reportTitle = value;
                RaisePropertyChanged("ReportTitle");
            }
        }
        #endregion
        #region Public プロパティ 　     string SiteName
        private string _siteName { get; set; }
        /// <summary>
        /// 現地調査対象地名
        /// </summary>
        public string SiteName
        {
            get
            {
                return (_siteName);
            }
            set
            {
                _siteName = value;
                RaisePropertyChanged("SiteName");
            }
        }
        #endregion
        #region Public プロパティ 　     string Installer
        private string _installer { get; set; }
        /// <summary>
        /// 調定者
        /// </summary>
        public string Installer
        {
            get
            {
                return (_installer);
            }
            set
            {
                _installer = value;
                RaisePropertyChanged("Installer");
            }
        }
        #endregion
        #region Public プロパティ 　     string Approval
        private string _approval { get; set; }
        /// <summary>
        /// 作成者/認可者
        /// </summary>
        public string Approval
        {
            get
            {
                return (_approval);
            }
            set
            {
                _approval = value;
                RaisePropertyChanged("Approval");
            }
        }
        #endregion
        #region Public プロパティ                TextBoxの入力文字数制限設定
        /// <summary>
        /// TextBoxの入力文字数制限設定
        /// </summary>
        public InputLimitSettings InputLimitReportStr { get; set; }
        #endregion
        #region Public プロパティ 　     string ReportStrLimit
        private string _reportStrLimit { get; set; }
        /// <summary>
        /// 帳票入力項目の文字数制限
        /// </summary>
        public string ReportStrLimit
        {
            get
            {
                return (_reportStrLimit);
            }
            // The setter never stores the value itself. CheckReportStrLimit stores and notifies
            // only when the text is non-empty and parses to 20 or more; anything else keeps the
            // previous limit and raises nothing. The text must be numeric, since it goes through
            // int.Parse.
            set
            {
                //20未満の値はリジェクトする
                CheckReportStrLimit(value);
            }
        }
        #endregion
        #region Public プロパティ 　     Image ReportGuide       
        private Image _reportGuide { get; set; }
        /// <summary>
        /// 帳票文字制限注意喚起の画像
        /// </summary>
        public Image ReportGuide
        {
            get
            {
                return (_reportGuide);
            }
            set
            {
                _reportGuide = value;
                RaisePropertyChanged("ReportGuide");
            }
        }
        #endregion
        #region Public プロパティ                double ReportGuideWidth
        private double _reportGuideWidth { get; set; }
        /// <summary>
        /// 帳票文字制限注意喚起の幅
        /// </summary>
        public double ReportGuideWidth
        {
            get
            {
                return (_reportGuideWidth);
            }
            set
            {
                _reportGuideWidth = value;
                RaisePropertyChanged("ReportGuideWidth");
            }
        }
        #endregion
        #region Public プロパティ                ページ内レイアウトに対するマージン設定値
        /// <summary>
        /// ページ内レイアウトに対するマージン設定値
        /// </summary>        
        public System.Windows.Thickness Margin_BaseLayer { get; set; }
        /// <summary>
        /// All of these are filled in by SetMargin during construction and raise no
        /// PropertyChanged.
        /// </summary>
        public System.Windows.Thickness Margin_lblIndexAddInfo { get; set; }
        public System.Windows.Thickness Margin_lblReportInputLimit { get; set; }
        public System.Windows.Thickness Margin_cdArea { get; set; }
        public System.Windows.Thickness Margin_txtArea { get; set; }
        public System.Windows.Thickness Margin_lblReportGuide { get; set; }
        public System.Windows.Thickness Margin_btnStart { get; set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public ReportCoverViewModel()
        {
            //スケーリング比率考慮を考慮した値を設定する
            TxtBox3LineHeight = TXT3LINEHEIGHT * AcWpfUtility.CalculationWidthScalingRatio();
            // Both sizes are scaled by the width ratio. Example: with a ratio of 1.25 the
            // three-line text box becomes 80 × 1.25 = 100 high and the combo box 200 × 1.25 = 250
            // wide.
            ComboBoxWidth = COMBOWIDTH200px * AcWpfUtility.CalculationWidthScalingRatio();

            //ワーディング
            WordModel = new WordModel_ReportCoverView();
            // WordModel must exist before this call and before ReportStrLimit is assigned, because
            // both paths call WordModel.SetWord. Here ReportStrLimit is still null, so the limit
            // placeholders format as empty. The assignment of "30" that follows passes the check
            // and rebuilds the wording with 30.
            SetWord();

            //初期値：30文字
            ReportStrLimit = "30";

            //ボタンポリシー設定
            StartButtonCommand = new DelegateCommand(StartCommandProcess);
          
            SetMargin();

            //ページ基本となる縦幅と横幅
            SetViewHeight(VIEWHEIGHTBASE);
            // Sets the page's base size to 750 wide by 670 high.
            SetViewWidth(VIEWWIDTHBASE);

            // The guide width is scaled in the same way: 220 × ratio, for example 275 at a ratio
            // of 1.25.
            ReportGuideWidth = REPORTGUIDEWIDTH * AcWpfUtility.CalculationWidthScalingRatio();

            InputLimitReportStr = Utility.CreateInputLimit(Def.idReportStrLimit, null);

        }
        #endregion
        #region Public メソッド                SetItemData
        /// <summary>
        /// 画面が保持する情報と引数で指定された情報内容を反映する
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list leaves every value as it is. Within the list, unknown IDs are skipped,
            // and a later item with the same ID overwrites an earlier one.
            if (itemDataList == null)
            {
                return;
            }
            foreach (var item in itemDataList)
            {
                switch (item.ItemID)
                {
                    // The cast unboxes directly, so the value must be a boxed int.
                    case Def.idSettingSelectDisp:
                        SelectDayDisp = (int)item.Value;
                        break;

                    // The incoming limit is an int. Converted to text, it passes the same check as
                    // typed input, so a caller value below 20 is dropped and the current limit
                    // stays. Example: 25 becomes "25" and is accepted; 10 is ignored.
                    case Def.idReportStrLimit:
                        ReportStrLimit = ((int)item.Value).ToString();
                        break;

                    case Def.idReportRecipient:
                        Recipient = (string)item.Value;
                        break;

                    case Def.idReportSubTitle:
                        ReportTitle = (string)item.Value;
                        break;

                    case Def.idReportSiteName:
                        SiteName = (string)item.Value;
                        break;

                    case Def.idReportInstaller:
                        Installer = (string)item.Value;
                        break;

                    case Def.idReportApproval:
                        Approval = (string)item.Value;
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        #region Public メソッド                      GetItemData
        /// <summary>
        /// 項目情報 取得
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Returns all seven values in a fixed order, each under the same ID SetItemData reads,
            // so this list can be passed back into SetItemData unchanged.
            List<ViewItemData> itemList = new List<ViewItemData>();

            ViewItemData item = new ViewItemData();
            item.ItemID = Def.idSettingSelectDisp;         //期間前後表示
            item.Value = SelectDayDisp;
            itemList.Add(item);

            item = new ViewItemData();
            item.ItemID = Def.idReportStrLimit;         //帳票文字制限
            // The limit goes back as an int. _reportStrLimit is assigned only after int.Parse has
            // succeeded on that same text, and the constructor sets "30", so this parse always
            // gets numeric text.
            item.Value = int.Parse(ReportStrLimit);
            itemList.Add(item);

            item = new ViewItemData();
            item.ItemID = Def.idReportRecipient;         //宛名
            item.Value = Recipient;
            itemList.Add(item);

            item = new ViewItemData();
            item.ItemID = Def.idReportSubTitle;         //副題
            item.Value = ReportTitle;
            itemList.Add(item);

            item = new ViewItemData();
            item.ItemID = Def.idReportSiteName;         //現地調査対象地名
            item.Value = SiteName;
            itemList.Add(item);

            item = new ViewItemData();
            item.ItemID = Def.idReportInstaller;         //調定者
            item.Value = Installer;
            itemList.Add(item);

            item = new ViewItemData();
            item.ItemID = Def.idReportApproval;         //作成者/認可者
            item.Value = Approval;
            itemList.Add(item);

            return itemList;
        }
        #endregion

        #region Private メソッド                StartCommandProcess
        /// <summary>
        /// StartButtonクリック時、OKコマンドを実行
        /// </summary>
        private void StartCommandProcess()
        {
            // Runs only the base OK command; the cover fields are not validated here.
            base.ExecutOKCommand();
        }
        #endregion
        #region Public メソッド                SetWord
        /// <summary>
        /// 画面内ワーディング設定
        /// </summary>
        public override void SetWord()
        {
            //表示するワーディングを設定する
            WordModel.SetWord(ReportStrLimit);
            // The wording has just been rebuilt with the current limit text; "WordModel" is raised
            // explicitly because its properties do not notify.
            this.RaisePropertyChanged("WordModel");

            //期間前後表示
            DayDispItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.DayDisp);

            // 帳票注意事項
            ReportGuide = new Image();
            // A new Image is created on each call, and its source is picked by
            // SharedInstance.Language. Eight languages have their own pack-URI resource; any
            // language without its own case uses the _en image.
            switch (SharedInstance.Language)
            {
                case LanguageType.Japanese:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_ja.png"));
                    break;
                case LanguageType.ChineseCH:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_zh.png"));
                    break;
                case LanguageType.Italian:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_it.png"));
                    break;
                case LanguageType.French:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_fr.png"));
                    break;
                case LanguageType.German:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_de.png"));
                    break;
                case LanguageType.Spanish:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_es.png"));
                    break;
                case LanguageType.Russian:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_ru.png"));
                    break;
                case LanguageType.Portuguese:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_pt.png"));
                    break;
                default:
                    ReportGuide.Source = new BitmapImage(new Uri("pack://application:,,,/images/reportGuide_en.png"));
                    break;
            }

        }
        #endregion
        #region Public メソッド                 SetMargin
        /// <summary>
        /// 画面マージン設定
        /// </summary>
        public void SetMargin()
        {
            //グリッド
            Margin_BaseLayer = new System.Windows.Thickness(
                Margin12pxW, Margin12pxH,
                Margin12pxW, Margin10pxH);
            // Thickness values are left, top, right, bottom; the index, limit and combo labels get
            // space only below.
            Margin_lblIndexAddInfo = new System.Windows.Thickness(
                MarginNoSpaceW, MarginNoSpaceH,
                MarginNoSpaceW, Margin8pxH);
            Margin_lblReportInputLimit = new System.Windows.Thickness(
                MarginNoSpaceW, MarginNoSpaceH,
                MarginNoSpaceW, Margin8pxH);
            Margin_cdArea = new System.Windows.Thickness(
                MarginNoSpaceW, MarginNoSpaceH,
                MarginNoSpaceW, Margin8pxH);
            Margin_txtArea = new System.Windows.Thickness(
                Margin6pxW, Margin6pxH,
                Margin6pxW, Margin6pxH);
            // The guide label has space only on its left side.
            Margin_lblReportGuide = new System.Windows.Thickness(
                Margin12pxW,
                MarginNoSpaceH,
                MarginNoSpaceW,
                MarginNoSpaceH);
            Margin_btnStart = new System.Windows.Thickness(
                MarginNoSpaceW, Margin4pxH,
                MarginNoSpaceW, MarginNoSpaceH);


        }
        #endregion

        #region Privateメソッド                CheckReportStrLimit
        /// <summary>
        /// 入力された文字数制限が20未満だったら元の値のままにする
        /// </summary>
        /// <param name="strLimit"></param>
        private void CheckReportStrLimit(string strLimit)
        {
            // Accepts the text only when it is non-empty and parses to 20 or more; then it stores
            // the text, reformats the labels that embed the limit and notifies both properties.
            // Rejected input changes nothing and raises no notification. Example: "19" is ignored
            // and the old limit stays; "20" is stored and the labels are reformatted with 20.
            if ((strLimit != "") && int.Parse(strLimit) >= 20)
            {
                _reportStrLimit = strLimit;
                //表示されているワーディング情報は文字数制限が変わったらそれに合わせて書き換える
                WordModel.SetWord(_reportStrLimit);
                RaisePropertyChanged("ReportStrLimit");
                RaisePropertyChanged("WordModel");
            }
        }
        #endregion
    }
    #endregion

    #region Friendクラス 表紙設定　画面ワーディング保持用   WordModel_ReportCoverView
    /// <summary>
    /// Holds the cover page's label texts; the [2]–[6] field labels are built from format strings
    /// filled with the current character limit.
    /// </summary>
    public class WordModel_ReportCoverView
    {
        /// <summary>
        /// テキストボックス3行
        /// </summary>
        private const int TXTLINE = 3;

        /// <summary>
        /// 「出力設定」
        /// </summary>
        public string OutputSetting { get; set; }
        /// <summary>
        /// 「出力形式」
        /// </summary>
        public string OutputFormat { get; set; }
        /// <summary>
        /// 「帳票入力項目の文字数制限」
        /// </summary>
        public string ReportInputLimit { get; set; }
        /// <summary>
        /// 「・１行の文字数制限（漢字 : 半角文字数/全角文字数）」
        /// </summary>
        public string ReportInputLimit_hint { get; set; }
        /// <summary>
        /// 「索引に追加して表示する情報」
        /// </summary>
        public string IndexAddInfo { get; set; }
        /// <summary>
        /// 「自由入力」
        /// </summary>
        public string FreeInput { get; set; }
        /// <summary>
        /// 「[1]期間前後(前後日数)表示」
        /// </summary>
        public string DayDisp { get; set; }
        /// <summary>
        /// 「[2]宛名」
        /// </summary>
        public string Recipient { get; set; }
        /// <summary>
        /// 「[3]帳票副題」
        /// </summary>
        public string ReportTitle { get; set; }
        /// <summary>
        /// 「[4]現地調査対象地名」
        /// </summary>
        public string SiteName { get; set; }
        /// <summary>
        /// 「[5]調定者」
        /// </summary>
        public string Installer { get; set; }
        /// <summary>
        /// 「[6]作成者/認可者」
        /// </summary>
        public string Approval { get; set; }
        /// <summary>
        /// 「帳票を出力」
        /// </summary>
        public string Start { get; set; }
        /// <summary>
        /// 「帳票を出力ボタンが押せない場合のツールチップ」
        /// </summary>
        public string MakeReportStartTooltip { get; set; }

        /// <summary>
        /// Rebuilds every label on each call. strLimit is passed as format argument 0, and TXTLINE
        /// (3) as argument 1 where it is supplied; a null strLimit formats as empty.
        /// </summary>
        public void SetWord(string strLimit)
        {
            this.OutputSetting = SharedInstance.Wording.GetWord(Def.wordingID13090002);
            this.OutputFormat = SharedInstance.Wording.GetWord(Def.wordingID13090003);
            this.ReportInputLimit = SharedInstance.Wording.GetWord(Def.wordingID13090017);
            this.ReportInputLimit_hint = SharedInstance.Wording.GetWord(Def.wordingID13090018);
            this.IndexAddInfo = SharedInstance.Wording.GetWord(Def.wordingID13090007);
            this.FreeInput = SharedInstance.Wording.GetWord(Def.wordingID13090011);
            // The numeric prefixes "[1] " to "[6] " are prepended here rather than taken from the
            // wording.
            this.DayDisp = "[1] " + SharedInstance.Wording.GetWord(Def.wordingID13090008);

            //文字数制限の値によって、注意喚起のワーディングを変える
            this.Recipient = "[2] " + string.Format(SharedInstance.Wording.GetWord(Def.wordingID13090012), strLimit, TXTLINE); 
            // Recipient, SiteName and Installer receive the limit and the line count 3;
            // ReportTitle and Approval receive only the limit. Example: strLimit "30" gives {0} =
            // 30 in all five, and {1} = 3 in the three-argument calls.
            this.ReportTitle = "[3] " + string.Format(SharedInstance.Wording.GetWord(Def.wordingID13090013), strLimit);
            this.SiteName = "[4] " + string.Format(SharedInstance.Wording.GetWord(Def.wordingID13090014), strLimit, TXTLINE); 
            this.Installer = "[5] " + string.Format(SharedInstance.Wording.GetWord(Def.wordingID13090015), strLimit, TXTLINE); 
            this.Approval = "[6] " + string.Format(SharedInstance.Wording.GetWord(Def.wordingID13090016), strLimit);

            // The start label uses the same wording ID as the next button on the device-list
            // screen.
            this.Start = SharedInstance.Wording.GetWord(Def.wordingIDMarge11140005);
            this.MakeReportStartTooltip = SharedInstance.Wording.GetWord(Def.wordingID13090021);

        }

    }
    #endregion

}
