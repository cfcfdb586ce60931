/*
 * Code-behind for the main firmware update screen. After the XAML loads, the constructor binds
 * each named element to view model properties by path. These cover message text taken from
 * WordModel, a folder path box with a folder picker button, an area with a next command whose
 * visibility is switched as a whole, and a confirm button. Every element's spacing comes from a
 * Margin_ property, so the view model controls layout as well as wording, commands and enabled
 * state.
 */
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// FirmVersionUpView.xaml の相互作用ロジック
    /// </summary>
    public partial class FirmVersionUpView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmVersionUpView()
        {
            // This must precede the bindings because the named element fields are only set once
            // the XAML has been loaded.
            InitializeComponent();
            // コントロールの表示用プロパティと ViewModel のプロパティを、それぞれバインドする

            //基本領域
            this.pnlBaseLayer.SetBindControl(Control.MarginProperty, "Margin_pnlBaseLayer");

            // Paths that start with WordModel read a nested property of the view model's WordModel
            // object, so the displayed wording is supplied by that object rather than fixed in the
            // XAML.
            lblOperationMessaage.SetBindControl(TextBlock.TextProperty, "WordModel.OperationMessaage");
            lblOperationMessaage.SetBindControl(Control.MarginProperty, "Margin_lblOperationMessaage");

            cdFolderSelectArea.SetBindControl(Control.MarginProperty, "Margin_cdFolderSelectArea");
            pnlCdFirmSelect.SetBindControl(Control.MarginProperty, "Margin_pnlCdFirmSelect");
            lblFirmSelectMessage.SetBindControl(TextBlock.TextProperty, "WordModel.FirmSelectMessage");
            lblFirmSelectMessage.SetBindControl(Control.MarginProperty, "Margin_lblFirmSelectMessage");
            // TwoWay means text typed into the box is written to FirmSelectFolderPath, and a path
            // set on the view model is shown in the box.
            txtFirmSelectFolderPath.SetBindControl(TextBox.TextProperty, "FirmSelectFolderPath", System.Windows.Data.BindingMode.TwoWay);
            txtFirmSelectFolderPath.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.SelectFolder");
            txtFirmSelectFolderPath.SetBindControl(Control.MarginProperty, "Margin_txtFirmSelectFolderPath");
            // This ties the text box's focus state, as exposed by the FocusExtension attached
            // property, to the view model's IsFocus.
            txtFirmSelectFolderPath.SetBindControl(AcWpfControl.FocusExtension.IsFocusedProperty, "IsFocus");
            btnFolderSelect.SetBindControl(Control.ToolTipProperty, "WordModel.FolderSelect");
            btnFolderSelect.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "FolderSelectCommand");
            // Width and Height share FileIconSize, which keeps the folder button square and sized
            // the same way as the file button in FirmVersionUpCU980View.
            btnFolderSelect.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.WidthProperty, "FileIconSize");
            btnFolderSelect.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.HeightProperty, "FileIconSize");
            btnFolderSelect.SetBindControl(Control.MarginProperty, "Margin_btnFolderSelect");
            lblFirmUpdateMessage.SetBindControl(TextBlock.TextProperty, "WordModel.FirmUpdateMessage");
            lblFirmUpdateMessage.SetBindControl(Control.MarginProperty, "Margin_lblFirmUpdateMessage");

            cdCu980Area.SetBindControl(Control.MarginProperty, "Margin_cdCu980Area");
            // Cu980AreaVisible controls the visibility of the whole area, so its label and next
            // button are shown or hidden together.
            cdCu980Area.SetBindControl(Control.VisibilityProperty, "Cu980AreaVisible");
            lblCu980.SetBindControl(TextBlock.TextProperty, "WordModel.LblCu980");
            lblCu980.SetBindControl(Control.MarginProperty, "Margin_lblCu980");
            btnCu980Next.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "Cu980NextCommand");
            btnCu980Next.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.ContentProperty, "WordModel.BtnCu980Next");
            btnCu980Next.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.WidthProperty, "Cu980ButtonWidth");
            btnCu980Next.SetBindControl(Control.MarginProperty, "Margin_btnCu980Next");

            btnConfirm.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "ConfirmButtonCommand");
            btnConfirm.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.ContentProperty, "WordModel.Confirm");
            // ConfirmEnable is given no binding mode, so the mode is whatever SetBindControl uses
            // by default, unlike the explicit TwoWay used for btnExecute.
            btnConfirm.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.IsEnabledProperty, "ConfirmEnable");
            // ButtonWidth is the same property name that sizes btnExecute in
            // FirmVersionUpCU980View, so both action buttons take their width from a single view
            // model value.
            btnConfirm.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.WidthProperty, "ButtonWidth");
            btnConfirm.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.MarginProperty, "Margin_btnConfirm");
            btnConfirm.SetBindControl(Control.ToolTipProperty, "WordModel.ConfirmTooltip");
        }

    }
}
