/*
 * Backs the camera image preview. It receives the preview bitmap and the shown camera's number, IP
 * address, model, MAC address, title and version through SetItemData, joins them into one
 * slash-separated info line, and exposes the reload-interval choices and current selection for
 * binding. Each info item stored by SetItemData triggers SetWord, which reloads the wording
 * labels, rebuilds the interval list and recomposes DispModelInfo from the private fields. A field
 * therefore appears in the line only once it has been stored before a SetWord call. The update
 * button only raises an event; the refreshed bitmap comes back later through SetItemData.
 */
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class ImagePreviewViewModel : ViewModelBase
    {
        /// <summary>
        /// 表示文字群(Word)
        /// </summary>
        public class WordModel_ImagePreviewView
        {
            /// <summary>
            /// カメラNo.
            /// </summary>
            public string No { get; set; }

            /// <summary>
            /// 型番
            /// </summary>
            public string Model { get; set; }

            /// <summary>
            /// MACアドレス
            /// </summary>
            public string MACAdr { get; set; }

            /// <summary>
            /// カメラタイトル
            /// </summary>
            public string CamTitle { get; set; }

            /// <summary>
            /// 画像更新間隔
            /// </summary>
            public string ImgUpdateInterval { get; set; }

            /// <summary>
            /// 表示文字群セット
            /// </summary>
            public void SetWord()
            {
                // Each label is read from the shared wording table by numeric word ID. None of
                // these properties raises a change notification, so the caller has to raise
                // WordModel's change after this runs.
                No = AcCommon.SharedInstance.Wording.GetWord(11130008);
                Model = AcCommon.SharedInstance.Wording.GetWord(11140025);
                MACAdr = AcCommon.SharedInstance.Wording.GetWord(11140026);
                CamTitle = AcCommon.SharedInstance.Wording.GetWord(11210001);
                ImgUpdateInterval = AcCommon.SharedInstance.Wording.GetWord(13210002);
            }
        }

        /// <summary>
        /// 表示文字群(Word)
        /// </summary>
        private WordModel_ImagePreviewView _wordModel;
        /// <summary>
        /// The setter raises no change notification; SetWord raises it by name after the labels
        /// inside have been reloaded.
        /// </summary>
        public WordModel_ImagePreviewView WordModel
        {
            get => this._wordModel;
            set => this._wordModel = value;
        }

        /// <summary>
        /// 表示中カメラのNo.
        /// </summary>
        private string _dispNo;
        /// <summary>
        /// 表示中カメラのMACアドレス
        /// </summary>
        private string _dispMACAddress;
        /// <summary>
        /// 表示中カメラのタイトル
        /// </summary>
        private string _dispCamTitle;
        /// <summary>
        /// 表示中カメラの型番
        /// </summary>
        private string _dispModel;
        /// <summary>
        /// 表示中カメラのIPアドレス
        /// </summary>
        private string _dispIPAddress;
        /// <summary>
        /// 表示中カメラのバージョン
        /// </summary>
        private string _dispVersion;

        /// <summary>
        /// 表示画像
        /// </summary>
        private BitmapSource _dispImage;
        /// <summary>
        /// 表示する画像
        /// </summary>
        public BitmapSource DispImage
        {
            get => this._dispImage;
            set
            {
                this._dispImage = value;
                this.RaisePropertyChanged(nameof(this.DispImage));
            }
        }

        /// <summary>
        /// 表示している（表示画像がどのカメラのものか）人へ見せる情報  
        /// </summary>
        private string _dispModelInfo;
        public string DispModelInfo
        {
            get => this._dispModelInfo;
            set
            {
                this._dispModelInfo = value;
                this.RaisePropertyChanged(nameof(this.DispModelInfo));
            }
        }

        /// <summary>
        /// 画像リロード間隔選択肢
        /// </summary>
        private List<ComboItemInfo> _intervalSecItems { get; set; }
        /// <summary>
        /// Replaced with a fresh list on every SetWord call, so the combo box is rebound to items
        /// built for the current language.
        /// </summary>
        public List<ComboItemInfo> IntervalSecItems
        {
            get => this._intervalSecItems;
            set
            {
                this._intervalSecItems = value;
                this.RaisePropertyChanged(nameof(this.IntervalSecItems));
            }
        }

        /// <summary>
        /// 選択中の画像リロードID
        /// </summary>
        private int _selectedIntervalSecId { get; set; }
        public int SelectedIntervalSecId
        {
            get => this._selectedIntervalSecId;
            set
            {
                this._selectedIntervalSecId = value;
                this.RaisePropertyChanged(nameof(this.SelectedIntervalSecId));
            }
        }

        /// <summary>
        /// 画像表示エリア横の「更新」ボタンが押された時にViewStateManagerCtrlへ処理をリクエストする
        /// </summary>
        public DelegateCommand ImageUpdateCommand { get; private set; }

        public ImagePreviewViewModel() : base()
        {
            // WordModel starts with every label null, and the labels stay null until SetWord is
            // first called.
            this.ImageUpdateCommand = new DelegateCommand(this.ImageUpdateCommandProcess);
            this.WordModel = new WordModel_ImagePreviewView();
        }

        /// <summary>
        /// 言語表示文字の設定
        /// </summary>
        public override void SetWord()
        {
            // Labels are reloaded before the info line is built, so DispModelInfo begins with the
            // No label in the current language.
            WordModel.SetWord();
            base.RaisePropertyChanged(nameof(this.WordModel));

            // The interval choices are rebuilt here too, so every camera-info update arriving
            // through SetItemData also replaces IntervalSecItems.
            this.IntervalSecItems = ComboItemManager.GetComboItem(ComboItemManager.ItemID.ImgUpdateSpan);

            // The order is No, IP, model, MAC, title, version, which differs from the field
            // declaration order. A field not yet received is null and joins as empty text, so
            // before any data arrives the line is the No label followed by five slashes.
            this.DispModelInfo 
                = WordModel.No + this._dispNo 
                + "/" + this._dispIPAddress
                + "/" + this._dispModel
                + "/" + this._dispMACAddress
                + "/" + this._dispCamTitle
                + "/" + this._dispVersion;
        }

        /// <summary>
        /// 外部から設定したい値を設定する。
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order, and every camera-info item calls SetWord. A list
            // carrying all six info items therefore rebuilds the line six times, and only the last
            // result remains.
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)AdminConsoleItems.ID_PreviewCanvasImage:
                        // A null Value leaves the current preview unchanged, and a Source that is
                        // not a BitmapSource leaves DispImage null.
                        Image img = (Image)itemData.Value;
                        if (img != null)
                        {
                            // WPFはnullチェックで条件判定し、同じイメージだと変更不可とみなして表示されないので一回nullにして再代入しています。
                            this.DispImage = null;
                            this.DispImage = img.Source as BitmapSource;
                        }
                        break;
                    case (int)AdminConsoleItems.ID_PreviewCanvasImageInfoNo:
                        this._dispNo = (string)itemData.Value;
                        this.SetWord();
                        break;
                    case (int)AdminConsoleItems.ID_PreviewCanvasImageInfoMac:
                        this._dispMACAddress = (string)itemData.Value;
                        this.SetWord();
                        break;
                    case (int)AdminConsoleItems.ID_PreviewCanvasImageInfoIP:
                        this._dispIPAddress = (string)itemData.Value;
                        this.SetWord();
                        break;
                    case (int)AdminConsoleItems.ID_PreviewCanvasImageInfoModel:
                        this._dispModel = (string)itemData.Value;
                        this.SetWord();
                        break;
                    case (int)AdminConsoleItems.ID_PreviewCanvasImageInfoName:
                        this._dispCamTitle = (string)itemData.Value;
                        this.SetWord();
                        break;
                    case (int)AdminConsoleItems.ID_PreviewCanvasImageInfoVer:
                        // An empty version string is skipped, so the version already in the line
                        // stays. A non-empty value such as "1.2" is stored as "v1.2".
                        string version = (string)itemData.Value;
                        if (version.Length > 0)
                        {
                            this._dispVersion = string.Format("v{0}", version);
                            this.SetWord();
                        }
                        break;
                    case (int)AdminConsoleItems.ID_PreviewImageSelectItem:
                        // The id is stored first, and SetWord then replaces the list that the id
                        // refers to.
                        this.SelectedIntervalSecId = (int)itemData.Value;
                        this.SetWord();
                        break;
                }
            }
        }

        public override List<ViewItemData> GetItemData()
        {
            // Nothing is exported from this view; callers always get an empty list.
            List<ViewItemData> result = new List<ViewItemData>();

            return result;
        }

        /// <summary>
        /// 表示エリア横の「更新」が押された時の処理。
        /// ViewStateManagerの処理「PreviewImageReloadの処理」が実行される。
        /// 処理終了後、SetItemDataで画像が更新される。
        /// </summary>
        private void ImageUpdateCommandProcess()
        {
            // Only the request event is raised; no state of this view model changes here.
            base.GenerateAdminConsoleEvent((int)AdminConsoleEvents.ImagePreview_UpdataRequest);
        }
    }
}
