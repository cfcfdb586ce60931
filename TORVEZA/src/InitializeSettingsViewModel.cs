/*
 * A WPF view model for a settings page that offers six device actions. Each action is a command
 * that only raises an admin-console event carrying its own EID. The constructor loads the wording
 * first, then creates the commands, sets the margins and sets the scaled button and view widths.
 * Incoming item data can show or hide the buttons, and the page sends no item data back.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcSetting;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Collections.Generic;
using System.Windows;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ViewModel
    /// </summary>
    public class InitializeSettingsViewModel : ViewModelBase_ParentPage
    {
        /// <summary>
        /// Passed unscaled to SetViewWidth at the end of the constructor.
        /// </summary>
        private const int VIEWWIDTHBASE = 240;
        /// <summary>
        /// Multiplied by the width scaling ratio. For example, a ratio of 1.5 gives 127.5, which
        /// the int cast truncates to 127.
        /// </summary>
        private const int BUTTONWIDHBASE = 85;

        public DelegateCommand InitializeSetData { get; private set; }
        public DelegateCommand InitializeHtml { get; private set; }
        public DelegateCommand InitializeSetDataHtml { get; private set; }
        public DelegateCommand AutoFocus { get; private set; }
        public DelegateCommand PositionReflesh { get; private set; }
        public DelegateCommand CameraRestart { get; private set; }
        public int TxtWidth { get; set; }
        public int BtnWidth { get; set; }
        /// <summary>
        /// A private auto-property backing VisibleButton. Writing it directly skips the change
        /// notification, so bound buttons would not update.
        /// </summary>
        private System.Windows.Visibility _visibleButton { get; set; }
        public System.Windows.Visibility VisibleButton
        {
            get { return _visibleButton; }
            set
            {
                _visibleButton = value;
                // Needed because SetItemData can change visibility after the view has bound.
                RaisePropertyChanged("VisibleButton");
            }
        }
        private WordModel_InitializeSettingsView _wordModel;
        /// <summary>
        /// The setter raises no notification. SetWord raises "WordModel" itself after refreshing
        /// the strings.
        /// </summary>
        public WordModel_InitializeSettingsView WordModel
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
        /// Panel_BaseLayerのマージン幅 
        /// </summary>
        public Thickness Margin_PanelBaseLayer { get; set; }
        /// <summary>
        /// 説明文のマージン
        /// </summary>
        public Thickness Margin_Description { get; set; }
        /// <summary>
        /// Panel_Layerのマージン幅
        /// </summary>
        public Thickness Margin_PanelLayer { get; set; }
        /// <summary>
        /// Panel_CdLayerのマージン幅
        /// </summary>
        public Thickness Margin_PanelCdLayer { get; set; }
        /// <summary>
        /// Buttonのマージン幅
        /// </summary>
        public Thickness Margin_Button { get; set; }
        /// <summary>
        /// CameraRestartBtnのマージン幅
        /// </summary>
        public Thickness Margin_BtnCameraRestart { get; set; }

        /// <summary>
        /// ViewModel
        /// </summary>
        public InitializeSettingsViewModel()
        {
            //init wording object
            WordModel = new WordModel_InitializeSettingsView();
            // WordModel must already be assigned, because SetWord calls WordModel.SetWord and
            // would otherwise throw a NullReferenceException.
            SetWord();

            //then init delegate command
            InitializeSetData = new DelegateCommand(InitializeSetDataProcess);
            // No command takes a parameter. Each one forwards to a Process method that sends a
            // single fixed event ID.
            InitializeHtml = new DelegateCommand(InitializeHtmlProcess);
            InitializeSetDataHtml = new DelegateCommand(InitializeSetDataHtmlProcess);
            AutoFocus = new DelegateCommand(AutoFocusProcess);
            PositionReflesh = new DelegateCommand(PositionRefleshProcess);
            CameraRestart = new DelegateCommand(CameraRestartProcess);

            // The margin properties raise no change notification, so they are filled here before
            // the view binds to them.
            SetMargin();

            // Computed once at construction, so a later change in the scaling ratio is not
            // reflected.
            BtnWidth = (int)(BUTTONWIDHBASE * AcWpfUtility.CalculationWidthScalingRatio());
            SetViewWidth(VIEWWIDTHBASE);
        }

        /// <summary>
        /// Set UI & Response data.
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored and the current button visibility is kept.
            if (itemDataList == null)
            {
                return;
            }
            foreach (var item in itemDataList)
            {
                // Only the BUTTON_DISPLAY item is used and every other item is skipped. If the
                // list holds several such items, the last one wins.
                if (item.ItemID == (int)EID.BUTTON_DISPLAY)
                {
                    // The unboxing cast needs Value to hold a Visibility. A boxed value of an
                    // unrelated type, such as a string, throws InvalidCastException.
                    VisibleButton = (Visibility)item.Value;
                }
            }
        }

        /// <summary>
        /// Create item-data-list for send, and return to generator.
        /// When nothing to send, create with 0 count.
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // Returns an empty list rather than null, so the caller always gets a list with count
            // 0.
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            return itemDataList;
        }

        /// <summary>
        /// InitializeSetData
        /// </summary>
        private void InitializeSetDataProcess()
        {
            // This method and the five below differ only in the EID they pass. To add an action,
            // add a command, a Process method and its wording.
            GenerateAdminConsoleEvent((int)EID.INITIALIZE_SET_DATA);
        }

        /// <summary>
        /// InitializeHtml
        /// </summary>
        private void InitializeHtmlProcess()
        {
            GenerateAdminConsoleEvent((int)EID.INITIALIZE_HTML);
        }

        /// <summary>
        /// InitializeSetDataHtml
        /// </summary>
        private void InitializeSetDataHtmlProcess()
        {
            GenerateAdminConsoleEvent((int)EID.INITIALIZE_SET_DATA_HTML);
        }

        /// <summary>
        /// AutoFocus
        /// </summary>
        private void AutoFocusProcess()
        {
            GenerateAdminConsoleEvent((int)EID.AUTO_FOCUS);
        }

        /// <summary>
        /// PositionReflesh
        /// </summary>
        private void PositionRefleshProcess()
        {
            GenerateAdminConsoleEvent((int)EID.POSITION_REFLESH);
        }

        /// <summary>
        /// CameraRestart
        /// </summary>
        private void CameraRestartProcess()
        {
            GenerateAdminConsoleEvent((int)EID.CAMERA_RESTART);
        }

        /// <summary>
        /// Set Wording.
        /// </summary>
        public override void SetWord()
        {
            WordModel.SetWord();
            // Neither the WordModel setter nor its properties notify, so raising "WordModel" makes
            // the bindings re-read every label and tooltip, for example after the wording changes.
            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// マージンの設定
        /// </summary>
        public void SetMargin()
        {
            // Horizontal sides use the inherited width-based margins and vertical sides use the
            // height-based ones, so each axis follows its own scaling.
            Margin_PanelBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, 0);
            Margin_Description = new Thickness(0, 0, 0, Margin12pxH);
            Margin_PanelLayer = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_PanelCdLayer = new Thickness(0, 0, 0, Margin14pxH);
            // Only the left side is set, which spaces each button from whatever sits to its left.
            Margin_Button = new Thickness(Margin14pxW, 0, 0, 0);
        }

        /// <summary>
        /// A plain holder for the page's display strings. It has no change notification, so the
        /// outer SetWord must be used to refresh the view.
        /// </summary>
        public class WordModel_InitializeSettingsView
        {
            public string Description { get; set; }
            public string InitializeSetData { get; set; }
            public string InitializeHtml { get; set; }
            public string InitializeSetDataHtml { get; set; }
            public string AutoFocus { get; set; }
            public string PositionReflesh { get; set; }
            public string CameraRestart { get; set; }
            public string Execute { get; set; }
            public string InitSetDataTooltip { get; set; }
            public string InitHTMLTooltip { get; set; }
            public string InitSetDataHTMLTooltip { get; set; }
            public string AutoFocusTooltip { get; set; }
            public string PositionRefleshTooltip { get; set; }
            public string CameraRestartTooltip { get; set; }

            /// <summary>
            /// Fetches each string from the shared wording store by its WID. Each action has a
            /// label and a tooltip, looked up separately.
            /// </summary>
            public void SetWord()
            {
                Description = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_DESCRIPTION);
                InitializeSetData = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_INITSETDATA);
                InitializeHtml = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_INITHTML);
                InitializeSetDataHtml = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_INITSETDATAHTML);
                AutoFocus = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_AUTOFOCUS);
                PositionReflesh = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_POSITIONREFLESH);
                CameraRestart = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_CAMERARESTART);
                // Uses the general EXECUTE id rather than an INITSETTING id, so this text does not
                // depend on this page.
                Execute = AcCommon.SharedInstance.Wording.GetWord((int)WID.EXECUTE);
                InitSetDataTooltip = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_INITSETDATA_TOOLTIP);
                InitHTMLTooltip = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_INITHTML_TOOLTIP);
                InitSetDataHTMLTooltip = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_INITSETDATAHTML_TOOLTIP);
                AutoFocusTooltip = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_AUTOFOCUS_TOOLTIP);
                PositionRefleshTooltip = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_POSITIONREFLESH_TOOLTIP);
                CameraRestartTooltip = AcCommon.SharedInstance.Wording.GetWord((int)WID.INITSETTING_CAMERARESTART_TOOLTIP);
            }
        }
    }
}
