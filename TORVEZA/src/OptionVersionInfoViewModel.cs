/*
 * Builds the data behind a version-information screen. A nested word model gathers localized
 * labels and formats a header from a supplied latest-version string and the running assembly's
 * version. The outer view model holds layout margins, a title font size and a hyperlink value for
 * binding. The host pushes data through SetItemData: a version item stores the string and rebuilds
 * the labels, and a link item sets HyperLinkUri. GetItemData returns a single request item. The
 * constructor builds the labels before any version is known, so the header first carries no latest
 * version until SetItemData supplies one.
 */
using System;
using System.Collections.Generic;

using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using Microsoft.VisualBasic.ApplicationServices;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Overrides SetWord, SetItemData and GetItemData from ViewModelBase. The view reads WordModel,
    /// MiddleTitleFontSize, HyperLinkUri and the Margin_ properties.
    /// </summary>
    public class OptionVersionInfoViewModel : AcWpfControl.ViewModelBase
    {
        #region class宣言
        /// <summary>
        /// オプションバージョン情報用語クラス
        /// </summary>
        public class WordModel_OptionVersionInfoView
        {
            /// <summary>
            /// Static, so one flag is shared by every instance of the word model. SetWord reads it
            /// on each call to choose between the normal header and the error header.
            /// </summary>
            public static bool GetVerErr;
            /// <summary>
            /// 中枠見出し：IPSSCT情報
            /// </summary>
            public string LvlVersionInfoTitle { get; set; }
            /// <summary>
            /// 中枠見出し：本体見出し
            /// </summary>
            public string LvlVersionInfoHeader { get; set; }
            /// <summary>
            /// IPSSCT情報見出し：本文
            /// </summary>
            public string LvlVersionInfo { get; set; }
            /// <summary>
            /// IPSSCT操作説明見出し：本文
            /// </summary>
            public string LvlExplanationTitle { get; set; }
            /// <summary>
            /// IPSSCT情報説明見出し：本文
            /// </summary>
            public string LvlGridExplanation { get; set; }
            /// <summary>
            /// IPSSCT説明見出し(日本語専用）：本文
            /// </summary>
            public string LvlExplanationHeaderJap { get; set; }
            /// <summary>
            /// IPSSCT説明見出し：本文
            /// </summary>
            public string LvlExplanationHeader { get; set; }
            /// <summary>
            /// IPSSCT説明本文説明(日本語専用）：本文
            /// </summary>
            public string LvlExplanationJap { get; set; }
            /// <summary>
            /// IPSSCT説：本文
            /// </summary>
            public string LvlExplanation { get; set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public WordModel_OptionVersionInfoView() { }

            /// <summary>
            /// Refills the labels from the shared wording service for its current language, so it
            /// must be called again after a language or version change. The class raises no change
            /// notifications, so the owner announces WordModel after each call.
            /// </summary>
            public void SetWord(string latestVersion)
            {
                // AssemblyInfo from Microsoft.VisualBasic.ApplicationServices reads the version of
                // the assembly this code runs in. Both header templates show it as the installed
                // version.
                var assmInfo = new AssemblyInfo(Assembly.GetExecutingAssembly());

                LvlVersionInfoTitle = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlVersionInfoTitle);

                // In the error case the header uses a template that receives only the installed
                // version. LvlVersionInfo is then left untouched, so it keeps whatever an earlier
                // call set, or null if none did.
                if (GetVerErr)
                {
                    LvlVersionInfoHeader = string.Format(AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlVersionInfoHeaderErr), assmInfo.Version);
                }
                else
                {
                    LvlVersionInfoHeader = string.Format(AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlVersionInfoHeader), latestVersion, assmInfo.Version);
                    LvlVersionInfo = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlVersionInfo);
                }
                // The explanation labels are set the same way whether or not the version check
                // failed.
                LvlExplanationTitle = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlExplanationTitle);
                LvlGridExplanation = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlGridExplanation);
                LvlExplanationHeaderJap = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlExplanationHeaderJap);
                LvlExplanationHeader = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlExplanationHeader);
                LvlExplanationJap = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlExplanationJap);
                LvlExplanation = AcCommon.SharedInstance.Wording.GetWord((uint)WordKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Id.LvlExplanation);
            }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// Passed to SetViewWidth in the constructor together with VIEWHEIGHTBASE for the height.
        /// </summary>
        private const int VIEWWIDTHBASE = 830;      // 設定画面表示基準幅
        private const int VIEWHEIGHTBASE = 600;     // 設定画面表示基準高さ
        private WordModel_OptionVersionInfoView _wordModel;
        #endregion

        #region プロパティ
        //ワードモデル
        public WordModel_OptionVersionInfoView WordModel
        {
            get { return _wordModel; }
            // The setter raises no notification. SetWord raises one for WordModel after refilling
            // the labels.
            set { _wordModel = value; }
        }
        
        /// <summary>
        /// 折りたたみ表示エリアの見出し文字サイズ
        /// </summary>
        private double _middleTitleFontSize;
        /// <summary>
        /// Set once in the constructor from the inherited FontSize16px value. The setter notifies,
        /// so a later change reaches bound text.
        /// </summary>
        public double MiddleTitleFontSize
        {
            get { return _middleTitleFontSize; }
            set 
            {
                _middleTitleFontSize = value;
                RaisePropertyChanged(nameof(MiddleTitleFontSize));
            }
        }

        /// <summary>
        /// IPSSCT取説のURL
        /// </summary>
        private string _hyperLinkUri;
        /// <summary>
        /// Filled only from the HyperTelLink item in SetItemData and stays null until that item
        /// arrives. The string is stored as given, with no check of its form.
        /// </summary>
        public string HyperLinkUri
        {
            get { return _hyperLinkUri; }
            set
            {
                _hyperLinkUri = value;
                RaisePropertyChanged(nameof(HyperLinkUri));
            }
        }

        // 以下は「IPSSCT情報」枠の余白
        public Thickness Margin_cdVersionInfoArea { get; set; }
        /// <summary>
        /// These margins are plain auto-properties without notification, so SetMargin must assign
        /// them before the view reads them. Later changes would not reach the view.
        /// </summary>
        public Thickness Margin_lvlVersionInfoTitle { get; set; }
        public Thickness Margin_lvlVersionInfoHeader { get; set; }
        public Thickness Margin_lvlVersionInfo { get; set; }

        // 以下は「IPSSCT説明」枠の余白
        public Thickness Margin_cdExplanationArea { get; set; }
        public Thickness Margin_cdGridExplanation { get; set; }
        public Thickness Margin_lvlExplanationTitle { get; set; }
        public Thickness Margin_lvlExplanationHeader { get; set; }
        public Thickness Margin_lvlExplanation { get; set; }

        /// <summary>
        /// Latest version text received through SetItemData. It is null until then and is passed to
        /// the word model on every SetWord.
        /// </summary>
        private string _torvezaLatestVer;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionVersionInfoViewModel()
        {
            //用語設定
            WordModel = new WordModel_OptionVersionInfoView();
            // WordModel must exist before this call because SetWord dereferences it. No version
            // has arrived yet, so this first header is built with a null latest version.
            SetWord();

            SetMargin();

            //設定画面表示サイズ設定
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            // フォントサイズ（12px,14px,16px）を設定
            MiddleTitleFontSize = (double)FontSize16px;
        }

        public override void SetWord()
        {
            // Uses the stored latest version, so a language change keeps the version shown in the
            // header.
            WordModel.SetWord(_torvezaLatestVer);
            
            // Raised for the whole WordModel because its own properties do not notify; bindings to
            // its labels re-read them only through this.
            RaisePropertyChanged(nameof(WordModel));
        }

        /// <summary>
        /// Thickness takes left, top, right, bottom. Titles are inset with the 10px members,
        /// headers with the 20px members and the explanation body with the 40px member, so each
        /// level sits further right than the one above it.
        /// </summary>
        public void SetMargin()
        {
            //【IPSSCT情報表示エリア】
            Margin_cdVersionInfoArea = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            Margin_lvlVersionInfoTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            Margin_lvlVersionInfoHeader = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin8pxH);
            Margin_lvlVersionInfo = new Thickness(Margin20pxW, 0, Margin12pxW, Margin4pxH);
            //【IPSSCT説明表示エリア】
            Margin_cdExplanationArea = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin10pxH);
            Margin_cdGridExplanation = new Thickness(Margin20pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            Margin_lvlExplanationTitle = new Thickness(Margin10pxW, Margin8pxH, Margin10pxW, Margin4pxH);
            Margin_lvlExplanationHeader = new Thickness(Margin20pxW, Margin2pxH, Margin10pxW, Margin2pxH);
            Margin_lvlExplanation = new Thickness(Margin40pxW, 0, Margin12pxW, Margin10pxH);
        }

        /// <summary>
        /// データ初期表示
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are handled in list order and unknown IDs are ignored. A value of another type
            // makes the cast throw InvalidCastException.
            foreach (var data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case (int)DataKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Display.VersionInfo:
                        // Stored before SetWord so the rebuilt header uses the new version string.
                        _torvezaLatestVer = (string)data.Value;
                        SetWord();
                        break;

                    case (int)DataKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Display.HyperTelLink:
                        HyperLinkUri = (string)data.Value;
                        break;

                }
            }
        }

        /// <summary>
        /// Returns a one-item list holding the HyperTelRequest ID; no other view state is reported.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            List<ViewItemData> list = new List<ViewItemData>();

            ViewItemData data = new ViewItemData();
            data.ItemID
                    = (int)DataKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Input.HyperTelRequest;
            // The value is an empty string, not null.
            data.Value = "";
            list.Add(data);

            return list;
        }
    }
}
