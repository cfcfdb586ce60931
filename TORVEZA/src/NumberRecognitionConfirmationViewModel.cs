/*
 * Backs the number recognition confirmation page by holding the localized texts, layout margins, a
 * shared font size and the frame image that the view binds to. It forwards both the page's OK
 * event and the Next button to the base class's OK handling. The constructor fills texts, margins
 * and view size before any binding reads them. Data arrives through SetItemData, which sets the
 * image and the camera flag, while GetItemData hands nothing back.
 * WordModel_NumberRecognitionConfirmationView loads its strings from the shared wording table by
 * numeric id.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class NumberRecognitionConfirmationViewModel : ViewModelBase_ParentPage
    {
        /// <summary>
        /// These are the base view width and height in pixels, passed to SetViewWidth and
        /// SetViewHeight in the constructor.
        /// </summary>
        private const int VIEWWIDTHBASE = 1280;
        private const int VIEWHEIGHTBASE = 715;
        /// <summary>
        /// This field is replaced only through the WordModel setter, which raises no change
        /// notification. SetWord is what notifies the bindings.
        /// </summary>
        private WordModel_NumberRecognitionConfirmationView _wordModel;

        public DelegateCommand NextCommand { get; private set; }
        public DelegateCommand SnapshotCommand { get; private set; }
        public WordModel_NumberRecognitionConfirmationView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        private double _middleTitleFontSize;
        public double MiddleTitleFontSize
        {
            get
            {
                return this._middleTitleFontSize;
            }
            set
            {
                this._middleTitleFontSize = value;
                this.RaisePropertyChanged("MiddleTitleFontSize");
            }
        }


        private BitmapImage _frameImage;
        public BitmapImage FrameImage
        {
            get { return this._frameImage; }
            set
            {
                this._frameImage = value;
                this.RaisePropertyChanged("FrameImage");
            }
        }

        private bool _frameImageIsLoad;
        public bool FrameImageIsLoad
        {
            get { return this._frameImageIsLoad; }
            set
            {
                this._frameImageIsLoad = value;
                RaisePropertyChanged("FrameImageIsLoad");
            }
        }

        private bool _isAvailableCamera;
        public bool IsAvailableCamera
        {
            get { return this._isAvailableCamera; }
            set
            {
                this._isAvailableCamera = value;
                RaisePropertyChanged("IsAvailableCamera");
            }
        }

        public NumberRecognitionConfirmationViewModel()
        {
            // WordModel must exist before SetWord, which dereferences it. SetMargin also runs here
            // so that the Margin_* values, which never notify, are in place before the view binds
            // to them.
            this.WordModel = new WordModel_NumberRecognitionConfirmationView();
            this.SetWord();
            this.SetMargin();
            base.SetViewWidth(VIEWWIDTHBASE);
            base.SetViewHeight(VIEWHEIGHTBASE);
            // FontSize16px is a base-class value. Assigning it through the property raises
            // PropertyChanged for MiddleTitleFontSize.
            this.MiddleTitleFontSize = base.FontSize16px;
            NextCommand = new DelegateCommand(Next);
            SnapshotCommand = new DelegateCommand(Snapshot);
            // The camera counts as unavailable until SetItemData delivers an IsAvailableCamera
            // item.
            this.IsAvailableCamera = false;
        }

        protected override void PageViewModelChanged()
        {
            // Attaches the OK handler to the page view model's event whenever the base class
            // reports a new page view model.
            base.PageViewModel.OKCommondEvent += OkCommandProcess;
        }

        /// <summary>
        /// This method is virtual so a derived page can change what OK does. Next routes through it
        /// too, so an override affects both the OK event and the Next button.
        /// </summary>
        protected virtual void OkCommandProcess()
        {
            base.ExecutOKCommand();
        }

        private void Next()
        {
            OkCommandProcess();
        }

        private void Snapshot()
        {
            
            // Snapshot only raises admin console event 1116 through the base class. No image is
            // captured in this method.
            base.GenerateAdminConsoleEvent(1116);
        }

        public System.Windows.Thickness Margin_TopText
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_BtnSnapshot
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_CheckItem
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_CheckCondition1
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_CheckCondition2
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_CheckCondition3
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_Border1
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_Border2
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_Border3
        {
            get;
            set;
        }

        public System.Windows.Thickness Margin_BtnNext
        {
            get;
            set;
        }

        public void SetMargin()
        {
            // Each Thickness is left, top, right, bottom. The values come from base-class margin
            // members, so the spacing follows whatever the base computes.
            this.Margin_TopText = new Thickness(this.Margin8pxW, this.Margin8pxH, this.Margin8pxW, this.Margin10pxH);
            this.Margin_BtnSnapshot = new Thickness(this.Margin10pxW, this.Margin8pxH, 5, this.Margin4pxH); ;
            this.Margin_CheckItem = new Thickness(this.Margin10pxW, this.Margin4pxH, this.Margin10pxW, this.Margin8pxH);
            this.Margin_CheckCondition1 = new Thickness(this.Margin10pxW, this.Margin4pxH, this.Margin10pxW, this.Margin8pxH);
            this.Margin_CheckCondition2 = new Thickness(this.Margin10pxW, this.Margin4pxH, this.Margin10pxW, this.Margin8pxH);
            this.Margin_CheckCondition3 = new Thickness(this.Margin10pxW, this.Margin4pxH, this.Margin10pxW, this.Margin8pxH);
            this.Margin_Border1 = new Thickness(this.Margin10pxW, this.Margin24pxH, this.Margin10pxW, this.Margin8pxH);
            this.Margin_Border2 = new Thickness(this.Margin10pxW, this.Margin4pxH, this.Margin10pxW, this.Margin8pxH);
            this.Margin_Border3 = new Thickness(this.Margin10pxW, this.Margin4pxH, this.Margin10pxW, this.Margin8pxH);
            this.Margin_BtnNext = new Thickness(this.Margin10pxW, this.Margin24pxH, this.Margin10pxW, this.Margin8pxH);
        }

        public override void SetWord()
        {
           
            this.WordModel.SetWord();
            // WordModel's strings raise no change notification. Raising PropertyChanged for
            // WordModel itself makes every WordModel.* binding re-read the new strings.
            this.RaisePropertyChanged("WordModel");
        }
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            
            // Items are applied in list order, so a repeated ItemID leaves the last value, and
            // unknown IDs fall to default and are ignored. A null list throws in the foreach.
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)Define.ItemID.NumCatchConfirm_AreaImage:
                        // This is a hard cast, so a Value of another type throws
                        // InvalidCastException. A null Value yields a null image, yet
                        // FrameImageIsLoad is still set to true.
                        this.FrameImage = (BitmapImage)itemData.Value;
                        this.FrameImageIsLoad = true;
                        break;
                    case (int)Define.ItemID.NumCatchConfirm_IsAvailableCamera:
                        // Unboxing to bool throws if Value is null or not a bool.
                        this.IsAvailableCamera = (bool)itemData.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        public override List<ViewItemData> GetItemData()
        {
            // A new empty list is returned on each call, so this page reports no item data back.
            List<ViewItemData> itemDataList = new List<ViewItemData>();

            return itemDataList;
        }
    }

    public class WordModel_NumberRecognitionConfirmationView
    {
        public string TopText { get; set; }
        public string CheckItem { get; set; }
        public string CheckCondition1 { get; set; }
        public string CheckCondition2 { get; set; }
        public string CheckCondition3 { get; set; }
        public string BtnSnapshotTooltip { get; set; }
        public string BtnNext { get; set; }
        public string BtnNextTooltip { get; set; }
        /// <summary>
        /// Fills every text from AcCommon.SharedInstance.Wording by id. Nothing here notifies
        /// bindings, which is why the view model's SetWord raises PropertyChanged for WordModel
        /// afterwards.
        /// </summary>
        public void SetWord()
        {
            this.TopText = AcCommon.SharedInstance.Wording.GetWord(50184);
            this.CheckItem = AcCommon.SharedInstance.Wording.GetWord(50185);
            this.CheckCondition1 = AcCommon.SharedInstance.Wording.GetWord(50186);
            this.CheckCondition2 = AcCommon.SharedInstance.Wording.GetWord(50187);
            this.CheckCondition3 = AcCommon.SharedInstance.Wording.GetWord(50188);
            this.BtnSnapshotTooltip = AcCommon.SharedInstance.Wording.GetWord(50190);
            this.BtnNext = AcCommon.SharedInstance.Wording.GetWord(50189);
            this.BtnNextTooltip = AcCommon.SharedInstance.Wording.GetWord(50191);
        }
    }
}
