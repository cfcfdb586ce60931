/*
 * Wires the upload screen's controls to a view model by handing each named control a dependency
 * property and a property path through SetBindControl, so margins, sizes, labels, visibility and
 * input values come from the data side rather than the markup. The constructor is the only code;
 * it runs InitializeComponent first and then issues the bindings control by control. Paths
 * prefixed with WordModel read display text from a nested object, while plain paths such as
 * FileLocation or SelectCategoryId hold the screen's state. Only the calls that pass
 * BindingMode.TwoWay are set up to carry user edits back: the category selection, file path,
 * overwrite flags and camera checks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// UploadFileView.xaml の相互作用ロジック
    /// </summary>
    public partial class UploadFileView : UserControl
    {
        public UploadFileView()
        {
            // Must stay first: the named controls used below are fields filled in by the generated
            // XAML loading code, so before this call they are null and every SetBindControl call
            // would fail.
            InitializeComponent();
            this.pnlBaseLayer.SetBindControl(Grid.MarginProperty, "Margin_pnlBase");
            this.lblInfoMessage.SetBindControl(TextBlock.TextProperty, "WordModel.InfoMessage");
            this.lblInfoMessage.SetBindControl(TextBlock.MarginProperty, "Margin_lblInfoMessage");

            this.cdLayer.SetBindControl(Card.MarginProperty, "Margin_cdLayer");
            this.pnlLayer.SetBindControl(StackPanel.MarginProperty, "Margin_pnlLayer");

            // The category combo box takes its hint, item list and selected ID from separate
            // paths; SelectCategoryId is two-way, so choosing an item updates the data side
            // instead of only reflecting it.
            this.cmbCategory.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.Category");
            this.cmbCategory.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.ComboBoxCustom.ItemListProperty, "CategoryItem");
            this.cmbCategory.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.ComboBoxCustom.SelectedIDProperty, "SelectCategoryId", BindingMode.TwoWay);
            this.cmbCategory.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.cmbCategory.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.FocusExtension.IsFocusedProperty, "IsFocus");
            this.cmbCategory.SetBindControl(ComboBoxCustom.MarginProperty, "Margin_cmbCategory");

            // Two-way, so a path typed by hand reaches FileLocation as well as being displayed
            // from it.
            this.txtUploadFile.SetBindControl(TextBox.TextProperty, "FileLocation", BindingMode.TwoWay);
            this.txtUploadFile.SetBindControl(TextBox.MarginProperty, "Margin_txtUploadFile");
            this.txtUploadFile.SetBindControl(TextBox.FontSizeProperty, "FontSize");
            this.txtUploadFile.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "FileTitle");
            this.btnOpenFile.SetBindControl(Button.CommandProperty, "FileSelectCommand");
            this.btnOpenFile.SetBindControl(Button.ToolTipProperty, "OpenBtnTooltip");
            // Width and Height both read FileIconSize, which keeps the open-file button square at
            // whatever size the data side supplies.
            this.btnOpenFile.SetBindControl(Button.WidthProperty, "FileIconSize");
            this.btnOpenFile.SetBindControl(Button.HeightProperty, "FileIconSize");
            this.btnOpenFile.SetBindControl(Button.ContentProperty, "FileIcon");
            this.btnOpenFile.SetBindControl(Button.MarginProperty, "Margin_btnOpenFile");

            this.chkNetworkOverWrite.SetBindControl(CheckBoxCustom.IsCheckedProperty, "IsNetworkOverWrite", BindingMode.TwoWay);
            this.chkNetworkOverWrite.SetBindControl(CheckBoxCustom.MarginProperty, "Margin_chkNetworkOverWrite");
            this.chkNetworkOverWrite.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.NetworkOverWrite");
            // The network overwrite option has its own visibility path, while the basic and stream
            // options below share VisibleCameraAdvOption and therefore appear or hide together.
            this.chkNetworkOverWrite.SetBindControl(CheckBoxCustom.VisibilityProperty, "VisibleRecAdvOption");

            this.chkBasicOverWrite.SetBindControl(CheckBoxCustom.IsCheckedProperty, "IsBasicOverWrite", BindingMode.TwoWay);
            this.chkBasicOverWrite.SetBindControl(CheckBoxCustom.MarginProperty, "Margin_chkBasicOverWrite");
            this.chkBasicOverWrite.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.BasicCamTitleOverWrite");
            this.chkBasicOverWrite.SetBindControl(CheckBoxCustom.VisibilityProperty, "VisibleCameraAdvOption");

            this.chkStreamOverWrite.SetBindControl(CheckBoxCustom.IsCheckedProperty, "IsStreamOverWrite", BindingMode.TwoWay);
            this.chkStreamOverWrite.SetBindControl(CheckBoxCustom.MarginProperty, "Margin_chkStreamOverWrite");
            this.chkStreamOverWrite.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.StreamMulticastOverWrite");
            this.chkStreamOverWrite.SetBindControl(CheckBoxCustom.VisibilityProperty, "VisibleCameraAdvOption");

            // The start button's enabled state is bound to StartEnable on its own path, alongside
            // the command in StartCommand and the button text from WordModel.StartProcess.
            this.btnStart.SetBindControl(Button.CommandProperty, "StartCommand"); 
            this.btnStart.SetBindControl(Button.ContentProperty, "WordModel.StartProcess");
            this.btnStart.SetBindControl(Button.WidthProperty, "ButtonWidth");
            this.btnStart.SetBindControl(Button.MarginProperty, "Margin_btnStart");
            this.btnStart.SetBindControl(Button.IsEnabledProperty, "StartEnable");
            this.btnStart.SetBindControl(Button.ToolTipProperty, "WordModel.UploadStartTooltip");

            // The prompt label and all four camera checkboxes bind Visibility to the same
            // ChkCamera path, so the whole camera selection group shows or hides as one; each box
            // keeps its own two-way checked state in ChkCamera1Check through ChkCamera4Check.
            this.lblSelectKMS.SetBindControl(TextBlock.VisibilityProperty, "ChkCamera");
            this.chkCamera1.SetBindControl(CheckBoxCustom.IsCheckedProperty, "ChkCamera1Check", BindingMode.TwoWay);
            this.chkCamera1.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.chkCamera1");
            this.chkCamera1.SetBindControl(CheckBoxCustom.VisibilityProperty, "ChkCamera");
            
            this.chkCamera2.SetBindControl(CheckBoxCustom.IsCheckedProperty, "ChkCamera2Check", BindingMode.TwoWay);
            this.chkCamera2.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.chkCamera2");
            this.chkCamera2.SetBindControl(CheckBoxCustom.VisibilityProperty, "ChkCamera");
            
            this.chkCamera3.SetBindControl(CheckBoxCustom.IsCheckedProperty, "ChkCamera3Check", BindingMode.TwoWay);
            this.chkCamera3.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.chkCamera3");
            this.chkCamera3.SetBindControl(CheckBoxCustom.VisibilityProperty, "ChkCamera");

            this.chkCamera4.SetBindControl(CheckBoxCustom.IsCheckedProperty, "ChkCamera4Check", BindingMode.TwoWay);
            this.chkCamera4.SetBindControl(Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.chkCamera4");
            this.chkCamera4.SetBindControl(CheckBoxCustom.VisibilityProperty, "ChkCamera");
        }
    }
}
