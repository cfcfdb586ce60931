/*
 * Backs the general-settings page of the options screen: four combo boxes (language, coop browser,
 * font size, theme color), each with an item list and a selected id. The constructor loads
 * captions, sets margins, the scaled view size, the title font size and the combo widths, then
 * fills the four lists from ComboItemManager. Selected ids come in through SetItemData and go out
 * through GetItemData as ViewItemData entries keyed by DatasetItem.ItemOption values, so both
 * methods must use the same four ids. Captions live in the nested word class and reach the view
 * only through the WordModel change notification.
 */
using System.Collections.Generic;
using System.Windows;
using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

using MessageBox = System.Windows.MessageBox;
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// システム設定(全般設定)のViewModelクラス
    /// </summary>
    public class OptionGeneralViewModel : ViewModelBase
    {
        #region  定数
        /// <summary>サイズ基準値</summary>
        private const int VIEWWIDTHBASE = 830;
        /// <summary>
        /// Base height passed to SetViewHeight in the constructor, alongside the 830 base width
        /// passed to SetViewWidth.
        /// </summary>
        private const int VIEWHEIGHTBASE = 600;
        /// <summary>
        /// Unscaled combo widths. The constructor multiplies each by CalculationWidthScalingRatio,
        /// so a ratio of 1.5 gives 120 for the small combo and 555 for the big one.
        /// </summary>
        private const int COMBO_WIDHT_SMALL = 80;
        private const int COMBO_WIDHT_BIG = 370;
        /// <summary>
        /// Holds the caption strings. It is replaced only through the WordModel setter and
        /// refreshed in place by SetWord.
        /// </summary>
        private WordModel_OptionGeneralView _wordModel;
        #endregion

        #region フィールド
        /// <summary>
        /// Backing fields for sizes computed once in the constructor. Their properties raise
        /// PropertyChanged, so bound elements follow any later assignment.
        /// </summary>
        private double _middleTitleFontSize;
        private double _comboWidth_Small;
        private double _comboWidth_Big;
        #region Cmb情報
        /// <summary>
        /// Each combo pairs a list of items with an int selected id. The lists come from
        /// ComboItemManager and the ids from SetItemData.
        /// </summary>
        private List<ComboItemInfo> _languageCmbList;
        private int _languageSelId;
        private List<ComboItemInfo> _coopBrowserCmbList;
        private int _coopBrowserSelId;
        private List<ComboItemInfo> _fontSizeCmbList;
        private int _fontSizeSelId;
        private List<ComboItemInfo> _themeColorCmbList;
        private int _themeColorSelId;
        #endregion
        #endregion

        #region 外部プロパティ

        /// <summary>
        /// The setter raises no change notification. SetWord raises PropertyChanged for WordModel
        /// after refreshing its strings, and that is how bound captions update.
        /// </summary>
        public WordModel_OptionGeneralView WordModel
        {
            get
            {
                return this._wordModel;
            }
            set
            {
                this._wordModel = value;
            }
        }
        public double MiddleTitleFontSize
        {
            get { return _middleTitleFontSize; }
            set
            {
                _middleTitleFontSize = value;
                RaisePropertyChanged("MiddleTitleFontSize");
            }
        }
        public double ComboWidth_Small
        {
            get { return _comboWidth_Small; }
            set
            {
                _comboWidth_Small = value;
                RaisePropertyChanged("ComboWidth_Small");
            }
        }
        public double ComboWidth_Big
        {
            get { return _comboWidth_Big; }
            set
            {
                _comboWidth_Big = value;
                RaisePropertyChanged("ComboWidth_Big");
            }
        }
        #region Cmb
        public List<ComboItemInfo> LanguageCmbList
        {
            get { return _languageCmbList; }
            set
            {
                _languageCmbList = value;
                RaisePropertyChanged("LanguageCmbList");
            }
        }
        /// <summary>
        /// Selected language id. GetItemData reads it back unchanged, so whatever the view writes
        /// here is what gets returned.
        /// </summary>
        public int LanguageSelId
        {
            get { return _languageSelId; }
            set
            {
                _languageSelId = value;
                RaisePropertyChanged("LanguageSelId");
            }
        }

        public List<ComboItemInfo> CoopBrowserCmbList
        {
            get { return _coopBrowserCmbList; }
            set
            {
                _coopBrowserCmbList = value;
                RaisePropertyChanged("CoopBrowserCmbList");
            }
        }
        public int CoopBrowserSelId
        {
            get { return _coopBrowserSelId; }
            set
            {
                _coopBrowserSelId = value;
                RaisePropertyChanged("CoopBrowserSelId");
            }
        }
        public List<ComboItemInfo> FontSizeCmbList
        {
            get { return _fontSizeCmbList; }
            set
            {
                _fontSizeCmbList = value;
                RaisePropertyChanged("FontSizeCmbList");
            }
        }
        public int FontSizeSelId
        {
            get { return _fontSizeSelId; }
            set
            {
                _fontSizeSelId = value;
                RaisePropertyChanged("FontSizeSelId");
            }
        }

        public List<ComboItemInfo> ThemeColorCmbList
        {
            get { return _themeColorCmbList; }
            set
            {
                _themeColorCmbList = value;
                RaisePropertyChanged("ThemeColorCmbList");
            }
        }
        public int ThemeColorSelId
        {
            get { return _themeColorSelId; }
            set
            {
                _themeColorSelId = value;
                RaisePropertyChanged("ThemeColorSelId");
            }
        }
        #endregion


        /// <summary>
        /// Plain auto-properties filled by SetMargin, with no change notification. A bound view
        /// gets whatever values they hold when it reads them.
        /// </summary>
        public Thickness Margin_cdLanguageArea { get; set; }
        public Thickness Margin_lvlLanguageTitle { get; set; }
        public Thickness Margin_cmbLanguage { get; set; }

        public Thickness Margin_cdCoopBrowserArea { get; set; }
        public Thickness Margin_lvlCoopBrowserTitle { get; set; }
        public Thickness Margin_cmbCoopBrowser { get; set; }

        public Thickness Margin_cdFontSizeArea { get; set; }
        public Thickness Margin_lvlFontSizeTitle { get; set; }
        public Thickness Margin_cmbFontSize { get; set; }

        public Thickness Margin_cdThemeColorArea { get; set; }
        public Thickness Margin_lvlThemeColorTitle { get; set; }
        public Thickness Margin_cmbThemeColor { get; set; }
        #endregion
        #region publicメソッド
        /// <summary>コンストラクタ</summary>
        public OptionGeneralViewModel()
        {
            // 共通メッセージ
            WordModel = new WordModel_OptionGeneralView();
            // The word model is created on the line above because SetWord calls into it. Swapping
            // the two lines would throw NullReferenceException.
            SetWord();
            // マージンセット
            SetMargin();
            // サイズをセットする(親画面の基準サイズを渡す)
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            /* 各メッセージのフォントサイズをセットする */
            MiddleTitleFontSize = FontSize16px;

            /* Comboサイズ */
            ComboWidth_Small = COMBO_WIDHT_SMALL * CalculationWidthScalingRatio();
            // Both widths use the same width ratio, so the 80 to 370 proportion between them stays
            // constant at any scaling.
            ComboWidth_Big = COMBO_WIDHT_BIG * CalculationWidthScalingRatio();

            /* Comboリストをセットする */
            LanguageCmbList = ComboItemManager.GetComboItem(ComboItemManager.ItemID.Language);
            // Each list is fetched separately by ComboItemManager.ItemID. The selected ids are not
            // set here and stay 0 until SetItemData supplies them.
            CoopBrowserCmbList = ComboItemManager.GetComboItem(ComboItemManager.ItemID.BrowserSelect);
            FontSizeCmbList = ComboItemManager.GetComboItem(ComboItemManager.ItemID.FontSize);
            ThemeColorCmbList = ComboItemManager.GetComboItem(ComboItemManager.ItemID.ThemeColor);
        }
        /// <summary>単語の修正処理</summary>
        public override void SetWord()
        {
            //(共通通知)
            WordModel.SetWord();
            // WordModel_OptionGeneralView raises no notifications itself. This single notification
            // makes bindings re-read all four titles at once.
            RaisePropertyChanged("WordModel");
        }
        /// <summary>マージンセット処理</summary>
        public void SetMargin()
        {
            // Each of the four sections follows one pattern: card area, then title label, then
            // combo. Left and right insets grow from 8 to 10 to 20, which indents the combo under
            // its title.
            Margin_cdLanguageArea = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            Margin_lvlLanguageTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            // The language combo uses a top margin of 4 where the other three combos use 2. The
            // language card likewise starts with a top margin of 8 where the other cards use 10.
            Margin_cmbLanguage = new Thickness(Margin20pxW, Margin4pxH, Margin10pxW, Margin8pxH);

            Margin_cdCoopBrowserArea = new Thickness(Margin8pxW, Margin10pxH, Margin8pxW, Margin10pxH);
            Margin_lvlCoopBrowserTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            Margin_cmbCoopBrowser = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin8pxH);

            Margin_cdFontSizeArea = new Thickness(Margin8pxW, Margin10pxH, Margin8pxW, Margin10pxH);
            Margin_lvlFontSizeTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            Margin_cmbFontSize = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin8pxH);

            Margin_cdThemeColorArea = new Thickness(Margin8pxW, Margin10pxH, Margin8pxW, Margin10pxH);
            Margin_lvlThemeColorTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            Margin_cmbThemeColor = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin8pxH);
        }
        #endregion

        #region 初期化関連
        /// <summary>データセット設定</summary>
        /// <param name="itemDataList">DatasetItemOptionGeneralの値</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Entries with an unknown ItemID are ignored, and ids absent from the list keep their
            // current value. If an id appears twice, the later entry wins. A null list throws
            // NullReferenceException at the foreach, and an empty list changes nothing.
            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case (int)DatasetItem.ItemOption.LanguageSelId:
                        // Value is cast to int, so an entry for any of these four ids must carry a
                        // value that this cast accepts.
                        LanguageSelId = (int)item.Value;
                        break;
                    case (int)DatasetItem.ItemOption.CoopBrowserSelId:
                        CoopBrowserSelId = (int)item.Value;
                        break;
                    case (int)DatasetItem.ItemOption.FontSizeSelId:
                        FontSizeSelId = (int)item.Value;
                        break;
                    case (int)DatasetItem.ItemOption.ThemeColorSelId:
                        ThemeColorSelId = (int)item.Value;
                        break;
                }
            }
        }
        /// <summary>データ取得</summary>
        /// <returns>取得データリスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds the list in a fixed order (language, coop browser, font size, theme color).
            // It always holds four entries with the current ids, each 0 if SetItemData never ran.
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            ViewItemData tmpItem = new ViewItemData();

            tmpItem.ItemID = (int)DatasetItem.ItemOption.LanguageSelId;
            tmpItem.Value = LanguageSelId;
            itemDataList.Add(tmpItem);
            // A new ViewItemData is created before each entry so no two list items share one
            // instance.
            tmpItem = new ViewItemData();
            tmpItem.ItemID = (int)DatasetItem.ItemOption.CoopBrowserSelId;
            tmpItem.Value = CoopBrowserSelId;
            itemDataList.Add(tmpItem);
            tmpItem = new ViewItemData();
            tmpItem.ItemID = (int)DatasetItem.ItemOption.FontSizeSelId;
            tmpItem.Value = FontSizeSelId;
            itemDataList.Add(tmpItem);
            tmpItem = new ViewItemData();
            tmpItem.ItemID = (int)DatasetItem.ItemOption.ThemeColorSelId;
            tmpItem.Value = ThemeColorSelId;
            itemDataList.Add(tmpItem);
            return itemDataList;
        }

        #endregion
        #region 単語クラス
        /// <summary>画面単語クラス</summary>
        public class WordModel_OptionGeneralView
        {
            #region プロパティ
            /// <summary>
            /// Plain strings with no change notification. The owning view model signals them as a
            /// group through its WordModel property.
            /// </summary>
            public string LvlLanguageTitle { get; set; }
            public string LvlCoopBrowserTitle { get; set; }
            public string LvlFontSizeTitle { get; set; }
            public string LvlThemeColorTitle { get; set; }
            #endregion
            /// <summary>共通通知から単語をセットする</summary>
            public void SetWord()
            {
                // Each caption is looked up by WORD.ID through the shared wording instance, so
                // calling SetWord again picks up whatever the wording source returns at that time.
                LvlLanguageTitle = SharedInstance.Wording.GetWord(WORD.ID.WO_11130_016);
                LvlCoopBrowserTitle = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_022);
                LvlFontSizeTitle = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_021);
                LvlThemeColorTitle = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_023);
            }
        }
        #endregion
    }
}
