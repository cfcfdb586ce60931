/*
 * Shows a captured camera frame with four option check boxes, an extension toggle, a save button
 * and two area labels, all laid out and worded through bindings. The view's constructor binds each
 * control to a property path on PlatePositionConfirmationViewModel, and the view model takes its
 * screen text from WordModel_NumberCatchPlatePositionConfim, which looks every string up by
 * numeric id. Data comes in through SetItemData, which loads the frame image from a file path and
 * stores the mark list. A change to any option flag raises an admin console event. The frame
 * images are written under two alternating temporary file names. SetItemData deletes the one not
 * being shown, and CanClose deletes both.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class PlatePositionConfirmationView : UserControl
    {
        /// <summary>
        /// Connects each named control to the view model by property-path strings, so each path
        /// must match a public property name of PlatePositionConfirmationViewModel exactly. Paths
        /// starting with "WordModel." go through the WordModel property into the text properties of
        /// WordModel_NumberCatchPlatePositionConfim.
        /// </summary>
        public PlatePositionConfirmationView()
        {
            // Must run first, because it creates the named controls (imgFrameImage, lblTopText and
            // the rest) that every binding call below uses.
            InitializeComponent();
            // Bound two-way with PropertyChanged triggering, so the image control follows each
            // FrameImage assignment, including the null assignment SetItemData makes just before
            // setting a new image.
            AcWpfUtility.SetBindControl(imgFrameImage, Image.SourceProperty, "FrameImage", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(lblTopText, TextBlock.TextProperty, "WordModel.TopText");
            // MiddleTitleFontSize is shared by every text control here, so a single change to it
            // resizes all labels and check boxes together.
            AcWpfUtility.SetBindControl(lblTopText, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lblTopText, TextBlock.MarginProperty, "Margin_topText");
            AcWpfUtility.SetBindControl(chePlateWidth, CheckBox.ContentProperty, "WordModel.PlateWidthText");
            AcWpfUtility.SetBindControl(chePlateWidth, CheckBox.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(chePlateWidth, CheckBox.MarginProperty, "Margin_plateWidth");
            // Two-way binding sends each user click back to the IsPlateWidthChecked setter, which
            // notifies and then raises the mark-condition event. The other three check boxes and
            // the toggle button follow the same pattern.
            AcWpfUtility.SetBindControl(chePlateWidth, ToggleButton.IsCheckedProperty, "IsPlateWidthChecked", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chePlateTilt, CheckBox.ContentProperty, "WordModel.PlateTiltText");
            AcWpfUtility.SetBindControl(chePlateTilt, CheckBox.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(chePlateTilt, CheckBox.MarginProperty, "Margin_plateTilt");
            AcWpfUtility.SetBindControl(chePlateTilt, ToggleButton.IsCheckedProperty, "IsPlateTiltChecked", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chePoorBrightness, CheckBox.ContentProperty, "WordModel.PoorBrightnessText");
            AcWpfUtility.SetBindControl(chePoorBrightness, CheckBox.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(chePoorBrightness, CheckBox.MarginProperty, "Margin_poorBrightness");
            AcWpfUtility.SetBindControl(chePoorBrightness, ToggleButton.IsCheckedProperty, "IsPoorBrightnessChecked", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cheDetectionArea, CheckBox.ContentProperty, "WordModel.DetectionAreaText");
            AcWpfUtility.SetBindControl(cheDetectionArea, CheckBox.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(cheDetectionArea, CheckBox.MarginProperty, "Margin_detectionArea");
            AcWpfUtility.SetBindControl(cheDetectionArea, ToggleButton.IsCheckedProperty, "IsDetectionAreaChecked", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblExtractionExpressText, TextBlock.TextProperty, "WordModel.ExtractionExpressText");
            AcWpfUtility.SetBindControl(lblExtractionExpressText, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lblExtractionExpressText, TextBlock.MarginProperty, "Margin_extractionExpress");
            AcWpfUtility.SetBindControl(btnExtractionExpress, ToggleButton.IsCheckedProperty, "IsExtractionExpressEnabled", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnExtractionExpress, ToggleButton.MarginProperty, "Margin_ToggleBtn");
            // The save button is bound only for content, margin and tooltip text.
            AcWpfUtility.SetBindControl(btnSave, ButtonSaveCustom.ContentProperty, "WordModel.SaveText");
            AcWpfUtility.SetBindControl(btnSave, ButtonSaveCustom.MarginProperty, "Margin_save");
            AcWpfUtility.SetBindControl(btnSave, ButtonSaveCustom.ToolTipProperty, "WordModel.SaveToolTip");
            AcWpfUtility.SetBindControl(lblArea1Text, TextBlock.TextProperty, "WordModel.Area1Text");
            AcWpfUtility.SetBindControl(lblArea1Text, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lblArea1Text, TextBlock.MarginProperty, "Margin_area1");
            // The value labels show the plain Area1NumberSelected and Area2NumberSelected strings,
            // next to their captions from the word model.
            AcWpfUtility.SetBindControl(lblArea1Value, TextBlock.TextProperty, "Area1NumberSelected");
            AcWpfUtility.SetBindControl(lblArea1Value, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lblArea1Value, TextBlock.MarginProperty, "Margin_area1Value");
            AcWpfUtility.SetBindControl(lblArea2Text, TextBlock.TextProperty, "WordModel.Area2Text");
            AcWpfUtility.SetBindControl(lblArea2Text, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lblArea2Text, TextBlock.MarginProperty, "Margin_area2");
            AcWpfUtility.SetBindControl(lblArea2Value, TextBlock.TextProperty, "Area2NumberSelected");
            AcWpfUtility.SetBindControl(lblArea2Value, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lblArea2Value, TextBlock.MarginProperty, "Margin_area2Value");
        }
    }

    /// <summary>
    /// Holds the state the view binds to: screen text, font size, margins, the frame image, the
    /// mark list and five option flags. SetItemData feeds in the image path and marks, and CanClose
    /// removes the temporary image files. It inherits ViewModelBase, which supplies
    /// RaisePropertyChanged, GenerateAdminConsoleEvent, the pixel-size margin and font values, and
    /// the SetWord, SetItemData, GetItemData and CanClose overrides.
    /// </summary>
    public class PlatePositionConfirmationViewModel : ViewModelBase
    {
        #region 定数
        /// <summary>
        /// ビューの幅
        /// </summary>
        private const int VIEWWIDTHBASE = 1560;

        /// <summary>
        /// ビューの高さ
        /// </summary>
        private const int VIEWHEIGHTBASE = 720;
        #endregion 定数

        #region メンバー変数
        /// <summary>
        /// 「ナンバー撮影用ナンバープレート位置確認」ワードモデル
        /// </summary>
        private WordModel_NumberCatchPlatePositionConfim _wordModel;

        /// <summary>
        ///　フォントの「中タイトル」
        /// </summary>
        private double _middleTitleFontSize;

        /// <summary>
        /// "映像表示"
        /// </summary>
        private BitmapImage _frameImage;

        /// <summary>
        /// 黄色い線変数
        /// </summary>
        private List<UIElement> _marks;

        /// <summary>
        /// 場所１の表示値
        /// </summary>
        private string _area1NumberSelected;

        /// <summary>
        /// 場所２の表示値
        /// </summary>
        private string _area2NumberSelected;

        /// <summary>
        /// 「プレート横幅表示」
        /// </summary>
        private bool _isPlateWidthChecked;

        /// <summary>
        /// 「プレートティルト角」
        /// </summary>
        private bool _isPlateTiltChecked;

        /// <summary>
        /// 「抽出難易度黄色表示処理」
        /// </summary>
        private bool _isPoorBrightnessChecked;

        /// <summary>
        /// 「ナンバー抽出検知エリア表示」
        /// </summary>
        private bool _isDetectionAreaChecked;

        /// <summary>
        /// 「プレート抽出拡張機能」
        /// </summary>
        private bool _isExtractionExpressEnabled;

        /// <summary>
        /// 画像ファイルのパス
        /// </summary>
        private string _imageFilePath;
        #endregion メンバー変数

        #region プロパティ
        /// <summary>
        /// 保存コマンド
        /// </summary>
        public TCommand SaveCommand { get; private set; }

        /// <summary>
        /// 「ナンバー撮影用ナンバープレート位置確認」ワードモデル
        /// </summary>
        public WordModel_NumberCatchPlatePositionConfim WordModel
        {
            get
            {
                return _wordModel;
            }

            set
            {
                // Assigning a new word model raises no change notification, so bound "WordModel.*"
                // paths pick it up only when SetWord raises "WordModel".
                _wordModel = value;
            }
        }

        /// <summary>
        /// 中タイトルのフォント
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
                // Raising the notification makes every control bound to this property re-read it.
                RaisePropertyChanged("MiddleTitleFontSize");
            }
        }

        /// <summary>
        /// 映像表示
        /// </summary>
        public BitmapImage FrameImage
        {
            get
            {
                return _frameImage;
            }

            set
            {
                _frameImage = value;
                // SetItemData assigns a frozen BitmapImage here, so the bound image can be used
                // from any thread and cannot be modified later.
                RaisePropertyChanged("FrameImage");
            }
        }

        /// <summary>
        /// 黄色線の変数
        /// </summary>
        public List<UIElement> Marks
        {
            get { return _marks; }
            set
            {
                // Stores the list reference exactly as given and notifies on every assignment,
                // even if the same list is assigned again.
                _marks = value;
                RaisePropertyChanged("Marks");
            }
        }

        /// <summary>
        ///場所１の表示値
        /// </summary>
        public string Area1NumberSelected
        {
            get
            {
                return _area1NumberSelected;
            }
            set
            {
                _area1NumberSelected = value;
                RaisePropertyChanged("Area1NumberSelected");
            }
        }

        /// <summary>
        ///場所2の表示値
        /// </summary>
        public string Area2NumberSelected
        {
            get
            {
                return _area2NumberSelected;
            }
            set
            {
                _area2NumberSelected = value;
                RaisePropertyChanged("Area2NumberSelected");
            }
        }

        /// <summary>
        /// ナンバー横幅
        /// </summary>
        public bool IsPlateWidthChecked
        {
            get
            {
                return _isPlateWidthChecked;
            }
            set
            {
                _isPlateWidthChecked = value;
                RaisePropertyChanged("IsPlateWidthChecked");
                // The mark-condition event is raised on every assignment, even when the value is
                // unchanged, and always after the change notification. A two-way binding that
                // writes back the same value still produces the event.
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// プレートティルト角
        /// </summary>
        public bool IsPlateTiltChecked
        {
            get
            {
                return _isPlateTiltChecked;
            }
            set
            {
                _isPlateTiltChecked = value;
                RaisePropertyChanged("IsPlateTiltChecked");
                // Same sequence as the other option flags: store the value, notify, then raise the
                // mark-condition event.
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// 抽出難易度黄色表示
        /// </summary>
        public bool IsPoorBrightnessChecked
        {
            get
            {
                return _isPoorBrightnessChecked;
            }
            set
            {
                _isPoorBrightnessChecked = value;
                RaisePropertyChanged("IsPoorBrightnessChecked");
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// ナンバー抽出検知エリア表示
        /// </summary>
        public bool IsDetectionAreaChecked
        {
            get
            {
                return _isDetectionAreaChecked;
            }
            set
            {
                _isDetectionAreaChecked = value;
                RaisePropertyChanged("IsDetectionAreaChecked");
                // The four check-box flags and the extension flag all call the same method, so the
                // event carries no information about which option changed.
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// プレート抽出拡張機能
        /// </summary>
        public bool IsExtractionExpressEnabled
        {
            get
            {
                return _isExtractionExpressEnabled;
            }
            set
            {
                _isExtractionExpressEnabled = value;
                RaisePropertyChanged("IsExtractionExpressEnabled");
                // The toggle button's two-way binding reaches this setter, so toggling the
                // extension raises the same event as the check boxes.
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// 画像ファイルのパス
        /// </summary>
        public string ImageFilePath
        {
            get
            {
                return _imageFilePath;
            }
            set
            {
                _imageFilePath = value;
                // This setter notifies, but SetItemData writes _imageFilePath directly and does
                // not call it.
                RaisePropertyChanged("ImageFilePath");
            }
        }

        /// <summary>
        /// 上の文字マージン
        /// </summary>
        public Thickness Margin_topText { get; set; }

        /// <summary>
        /// ナンバー横幅マージン
        /// </summary>
        public Thickness Margin_plateWidth { get; set; }

        /// <summary>
        /// ナンバーティルトマージン
        /// </summary>
        public Thickness Margin_plateTilt { get; set; }

        /// <summary>
        /// 難易度黄色表示処理マージン
        /// </summary>
        public Thickness Margin_poorBrightness { get; set; }

        /// <summary>
        /// 検知額域表示マージン
        /// </summary>
        public Thickness Margin_detectionArea { get; set; }

        /// <summary>
        /// 抽出拡張機能マージン
        /// </summary>
        public Thickness Margin_extractionExpress { get; set; }

        /// <summary>
        /// 保存マージン
        /// </summary>
        public Thickness Margin_save { get; set; }

        /// <summary>
        /// 場所1マージン
        /// </summary>
        public Thickness Margin_area1 { get; set; }

        /// <summary>
        /// 場所2マージン
        /// </summary>
        public Thickness Margin_area2 { get; set; }

        /// <summary>
        /// 場所1の値マージン
        /// </summary>
        public Thickness Margin_area1Value { get; set; }

        /// <summary>
        /// 場所2の値マージン
        /// </summary>
        public Thickness Margin_area2Value { get; set; }
        #endregion プロパティ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PlatePositionConfirmationViewModel()
        {
            // WordModel must exist before SetWord runs, because SetWord dereferences it straight
            // away.
            WordModel = new WordModel_NumberCatchPlatePositionConfim();
            SetWord();

            // The margin properties are auto-properties that raise no change notification, so
            // their values must already be in place when a binding first reads them. Setting them
            // here in the constructor does that.
            SetMargin();

            // フォントの中タイトル
            MiddleTitleFontSize = FontSize18px;

            // Passes the base layout size of 1560 by 720 to the inherited sizing methods.
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            SaveCommand = new TCommand();
        }

        #region メソッド
        /// <summary>
        /// ワードモデル設定
        /// </summary>
        public override void SetWord()
        {
            // The word model's text properties raise no notifications of their own. Raising
            // "WordModel" afterwards makes bindings re-read every "WordModel.*" path, so calling
            // SetWord again refreshes all bound text.
            WordModel.SetWord();
            RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// マージン等を設定
        /// </summary>
        private void SetMargin()
        {
            // Horizontal values use the W-suffixed base members and vertical values use the
            // H-suffixed ones, in Thickness order left, top, right, bottom. For example,
            // Margin_topText is 24 px at left and right, 40 px at top and 8 px at bottom.
            Margin_topText = new Thickness(Margin24pxW, Margin40pxH, Margin24pxW, Margin8pxH);
            Margin_plateWidth = new Thickness(Margin24pxW, Margin8pxH, Margin24pxW, Margin4pxH);
            Margin_plateTilt = new Thickness(Margin24pxW, Margin4pxH, Margin24pxW, Margin4pxH);
            Margin_poorBrightness = new Thickness(Margin24pxW, Margin4pxH, Margin24pxW, Margin4pxH);
            Margin_detectionArea = new Thickness(Margin24pxW, Margin4pxH, Margin24pxW, Margin8pxH);
            Margin_extractionExpress = new Thickness(Margin24pxW, Margin4pxH, Margin24pxW, Margin8pxH);
            Margin_save = new Thickness(Margin24pxW, Margin20pxH, Margin24pxW, Margin20pxH);
            Margin_area1 = new Thickness(Margin24pxW, Margin40pxH, Margin4pxW, Margin4pxH);
            Margin_area2 = new Thickness(Margin24pxW, Margin4pxH, Margin4pxW, Margin4pxH);
            // The value labels get a small left margin so they sit next to their caption labels.
            // Their top margins (40 px and 4 px) match the captions' margins, so each caption and
            // value start on the same line.
            Margin_area1Value = new Thickness(Margin4pxH, Margin40pxH, Margin2pxW, Margin4pxH);
            Margin_area2Value = new Thickness(Margin4pxH, Margin4pxH, Margin2pxW, Margin4pxH);
        }

        /// <summary>
        /// 子画面に設定
        /// </summary>
        /// <param name="itemDataList">データ</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are handled in list order, and ItemIDs other than the two cases below are
            // skipped. A null list throws on enumeration. If the list holds several image items,
            // the last one loaded wins.
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    // 画像
                    case (int)Define.ItemID.NumCatch_FrameImagePath:
                        // Temporary files are looked up in the folder of the incoming image. For
                        // example, "D:\w\Still_ImageWithFrameTemp1.jpeg" gives "D:\w".
                        string tempFileAndPath = Path.GetDirectoryName(itemData.Value.ToString());

                        // Frames alternate between two temporary file names. When the incoming
                        // path contains "Temp1", the other file (Temp2) is deleted, and otherwise
                        // Temp1 is deleted. The match is a substring test on the whole path, so
                        // "Temp1" anywhere in the path, including a folder name, picks the first
                        // branch.
                        if (itemData.Value.ToString().Contains("Temp1"))
                        {
                            if (System.IO.File.Exists(tempFileAndPath + "\\Still_ImageWithFrameTemp2.jpeg"))
                            {
                                // 画像の削除
                                System.IO.File.Delete(tempFileAndPath + "\\Still_ImageWithFrameTemp2.jpeg");
                            }
                        }
                        else
                        {
                            if (System.IO.File.Exists(tempFileAndPath + "\\Still_ImageWithFrameTemp1.jpeg"))
                            {
                                // 画像の削除
                                System.IO.File.Delete(tempFileAndPath + "\\Still_ImageWithFrameTemp1.jpeg");
                            }
                        }

                        // If the image file does not exist, nothing else changes: FrameImage and
                        // the stored folder keep their previous values.
                        if (System.IO.File.Exists(itemData.Value.ToString()))
                        {
                            BitmapImage temp = new BitmapImage();
                            // FileMode.Open throws if the file disappears between the existence
                            // check and this call.
                            using (FileStream stream = new FileStream(itemData.Value.ToString(), FileMode.Open))
                            {
                                temp.BeginInit();
                                // OnLoad decodes the whole image during EndInit, so the stream can
                                // be closed when the using block ends. The file is not held open
                                // afterwards, which is what lets the next SetItemData call or
                                // CanClose delete it.
                                temp.CacheOption = BitmapCacheOption.OnLoad;
                                temp.StreamSource = stream;
                                temp.EndInit();
                            }
                            // Freezing makes the image read-only and usable from other threads.
                            temp.Freeze();
                            // Produces two change notifications: first the view clears the image,
                            // then it shows the new one.
                            FrameImage = null;
                            FrameImage = temp;
                            // The stored folder is what CanClose later uses to find both temporary
                            // files.
                            _imageFilePath = tempFileAndPath;
                        }
                        break;
                    // 黄色線
                    case (int)Define.ItemID.NumCatch_DrawFrameMark:
                        // Direct cast: a Value of any other type throws InvalidCastException. A
                        // null Value is stored as a null mark list.
                        Marks = (List<UIElement>)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 子画面からデータを取得
        /// </summary>
        /// <returns>取得したデータのリスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Returns a new empty list on every call, so this view gives no data back to its
            // caller.
            List<ViewItemData> list = new List<ViewItemData>();
            
            return list;
        }

        /// <summary>
        /// 黄色線の条件を変更する
        /// </summary>
        private void ChangeJudgmentMarkLineCondition()
        {
            // 黄色線条件変更イベント発生
            this.GenerateAdminConsoleEvent(1114);
        }

        /// <summary>
        /// 閉じる時の処理
        /// </summary>
        /// <returns>True：閉じることが出来る　False：閉じることが出来ない</returns>
        public override bool CanClose()
        {
            // Removes whichever temporary frames remain in the last loaded image's folder, then
            // always allows closing. If no image was ever loaded, ImageFilePath is null, and
            // concatenation treats null as empty, so the path checked is only a leading backslash
            // plus the file name. Exceptions from File.Delete propagate out of this method.
            if (System.IO.File.Exists(ImageFilePath + "\\Still_ImageWithFrameTemp1.jpeg"))
            {
                // 画像の削除
                System.IO.File.Delete(ImageFilePath + "\\Still_ImageWithFrameTemp1.jpeg");
            }

            if (System.IO.File.Exists(ImageFilePath + "\\Still_ImageWithFrameTemp2.jpeg"))
            {
                // 画像の削除
                System.IO.File.Delete(ImageFilePath + "\\Still_ImageWithFrameTemp2.jpeg");
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    ///「ナンバー撮影用ナンバープレート位置確認」ワードモデル
    /// </summary>
    public class WordModel_NumberCatchPlatePositionConfim
    {
        #region プロパティ

        /// <summary>
        /// 「このカメラのナンバー抽出状況を確認できます。」(ラベルテキスト)
        /// </summary>
        public string TopText
        {
            get;
            set;
        }
        /// <summary>
        /// 「プレート横幅表示」(ボタン名)
        /// </summary>
        public string PlateWidthText
        {
            get;
            set;
        }
        /// <summary>
        /// 「プレートティルト角」(ボタン名)
        /// </summary>
        public string PlateTiltText
        {
            get;
            set;
        }
        /// <summary>
        /// 「ナンバー・検知枠・撮影時刻および抽出ナンバー状態表示」(ボタン名)
        /// </summary>
        public string PoorBrightnessText
        {
            get;
            set;
        }
        /// <summary>
        /// 「ナンバー抽出検知エリア表示」(ボタン名)
        /// </summary>
        public string DetectionAreaText 
        { 
            get; 
            set; 
        }
        /// <summary>
        /// 「プレート抽出拡張機能」(ボタン名)
        /// </summary>
        public string ExtractionExpressText
        {
            get;
            set;
        }
        /// <summary>
        /// 「保存」(ボタン名)
        /// </summary>
        public string SaveText
        {
            get;
            set;
        }
        /// <summary>
        /// 「保存表示」(ボタンツールチップ)
        /// </summary>
        public string SaveToolTip
        {
            get;
            set;
        }
        /// <summary>
        /// 「場所1」(Comboテキスト)
        /// </summary>
        public string Area1Text
        {
            get;
            set;
        }

        /// <summary>
        /// 「場所2」(Comboテキスト)
        /// </summary>
        public string Area2Text
        {
            get;
            set;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ワードモデル設定
        /// </summary>
        public void SetWord()
        {
            // Each property is overwritten with the wording text for its numeric id on every call.
            // Bindings see the new text only after the owner raises a "WordModel" notification, as
            // the view model's SetWord does.
            TopText = SharedInstance.Wording.GetWord(50144);
            PlateWidthText = SharedInstance.Wording.GetWord(50145);
            PlateTiltText = SharedInstance.Wording.GetWord(50146);
            PoorBrightnessText = SharedInstance.Wording.GetWord(50147);
            DetectionAreaText = SharedInstance.Wording.GetWord(50148);
            ExtractionExpressText = SharedInstance.Wording.GetWord(50157);
            SaveText = SharedInstance.Wording.GetWord(50149);
            Area1Text = SharedInstance.Wording.GetWord(50150);
            Area2Text = SharedInstance.Wording.GetWord(50151);
            SaveToolTip = SharedInstance.Wording.GetWord(50138);
        }
        #endregion
    }
}
