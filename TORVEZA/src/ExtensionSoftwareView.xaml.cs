/*
 * Wires up a WPF user control that shows a block of labelled information fields and three
 * extension rows, each with a label and a button. The constructor loads the markup and then links
 * named controls to property paths through AcWpfUtility.SetBindControl, one call per control
 * property. Caption, label and tooltip texts come from paths under WordModel. Values, margins,
 * visibility, enabled flags and button commands come from top-level paths. Changing what appears
 * on screen therefore means changing those source properties, not these controls.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ExtensionSoftwareView.xaml の相互作用ロジック
    /// </summary>
    public partial class ExtensionSoftwareView : UserControl
    {
        /// <summary>   コンストラクタ </summary>
        /// <remarks>   2023/09/06 : 初版作成</remarks> 
        ///  <remarks>  2024/04/01 : 拡張ソフトウェア VMD番号検知起動  </remarks>
        ///  <remarks>  2024/04/01 : 拡張ソフトウェア AI VMD   </remarks>
        ///  <remarks>  2024/04/01 : 拡張ソフトウェア AI プライバシーガード   </remarks>
        public ExtensionSoftwareView() {
            
            // InitializeComponent loads the markup and assigns the named fields such as
            // cdBasicInfo and btnAIVmd. Every SetBindControl call below reads those fields, so
            // this call must stay first or the calls would receive null controls.
            InitializeComponent();
			
            // Each call passes a control, one of its dependency properties, a path string,
            // BindingMode.OneWay and UpdateSourceTrigger.Default. With OneWay the control only
            // follows the source and never writes back, so the trigger setting has no effect.
            // Paths are plain strings, so the compiler does not catch a renamed source property;
            // keep these strings in step with the property names.
            AcWpfUtility.SetBindControl(this.cdBasicInfo, FrameworkElement.MarginProperty, "Margin_cdBasicInfo", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // cdBasicInfo and pnlEditArea further down both follow RowChangeVisible, so one value
            // shows or hides the information block and the edit area together.
            AcWpfUtility.SetBindControl(this.cdBasicInfo, UIElement.VisibilityProperty, "RowChangeVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // grdSplitter gets only a margin here, and its path is spelled Margin_grdSpliter; the
            // source must expose that exact spelling.
            AcWpfUtility.SetBindControl(this.grdSplitter, FrameworkElement.MarginProperty, "Margin_grdSpliter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each information field is a pair of labels. The _Title label takes its caption from
            // WordModel.ModelName and the value label takes ModelName. Both read the same margin
            // path, Margin_lblModelName, so one value moves caption and value together. The same
            // pattern repeats for MAC, serial, title, IP, version, MPRID, ROM and RAM.
            AcWpfUtility.SetBindControl(this.lblModelName_Title, TextBlock.TextProperty, "WordModel.ModelName", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblModelName_Title, FrameworkElement.MarginProperty, "Margin_lblModelName", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblModelName, TextBlock.TextProperty, "ModelName", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblModelName, FrameworkElement.MarginProperty, "Margin_lblModelName", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMacAddr_Title, TextBlock.TextProperty, "WordModel.MacAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMacAddr_Title, FrameworkElement.MarginProperty, "Margin_lblMacAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMacAddr, TextBlock.TextProperty, "MacAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMacAddr, FrameworkElement.MarginProperty, "Margin_lblMacAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblSerialNo_Title, TextBlock.TextProperty, "WordModel.SerialNo", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblSerialNo_Title, FrameworkElement.MarginProperty, "Margin_lblSerialNo", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblSerialNo, TextBlock.TextProperty, "SerialNo", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblSerialNo, FrameworkElement.MarginProperty, "Margin_lblSerialNo", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblCamtitle_Title, TextBlock.TextProperty, "WordModel.CamTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblCamtitle_Title, FrameworkElement.MarginProperty, "Margin_lblCamTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The field is lblCamtitle with a lower-case t, while its paths are CamTitle and
            // Margin_lblCamTitle; only the path strings decide what is looked up, not the field
            // name.
            AcWpfUtility.SetBindControl(this.lblCamtitle, TextBlock.TextProperty, "CamTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblCamtitle, FrameworkElement.MarginProperty, "Margin_lblCamTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblIpAddr_Title, TextBlock.TextProperty, "WordModel.IpAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblIpAddr_Title, FrameworkElement.MarginProperty, "Margin_lblIpAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Value paths do not always echo the label name. lblIpAddr reads IpAddress, lblVersion
            // reads CamVersion, lblMPRID reads AppMprId, and lblROM and lblRAM read
            // AppRomRemainSize and AppRamRemainSize. A rename on either side must follow this
            // mapping.
            AcWpfUtility.SetBindControl(this.lblIpAddr, TextBlock.TextProperty, "IpAddress", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblIpAddr, FrameworkElement.MarginProperty, "Margin_lblIpAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblVersion_Title, TextBlock.TextProperty, "WordModel.Version", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblVersion_Title, FrameworkElement.MarginProperty, "Margin_lblVersion", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblVersion, TextBlock.TextProperty, "CamVersion", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblVersion, FrameworkElement.MarginProperty, "Margin_lblVersion", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMPRID_Title, TextBlock.TextProperty, "WordModel.MPRID", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMPRID_Title, FrameworkElement.MarginProperty, "Margin_lblMPRID", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMPRID, TextBlock.TextProperty, "AppMprId", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblMPRID, FrameworkElement.MarginProperty, "Margin_lblMPRID", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblROM_Title, TextBlock.TextProperty, "WordModel.ROM", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblROM_Title, FrameworkElement.MarginProperty, "Margin_lblROM", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblROM, TextBlock.TextProperty, "AppRomRemainSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblROM, FrameworkElement.MarginProperty, "Margin_lblROM", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblRAM_Title, TextBlock.TextProperty, "WordModel.RAM", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblRAM_Title, FrameworkElement.MarginProperty, "Margin_lblRAM", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblRAM, TextBlock.TextProperty, "AppRamRemainSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblRAM, FrameworkElement.MarginProperty, "Margin_lblRAM", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.pnlEditArea, UIElement.VisibilityProperty, "RowChangeVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The three extension rows start here: privacy guard, VMD and number catch. Their
            // label, button caption and tooltip texts all come from WordModel paths, while
            // margins, commands and enabled flags come from top-level paths.
            AcWpfUtility.SetBindControl(this.lblAIPrivacyGuard, TextBlock.TextProperty, "WordModel.lblAIPrivacyGuard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblAIPrivacyGuard, FrameworkElement.MarginProperty, "Margin_lblAIPrivacyGuard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // For each button, Content is the caption text, Command is what a click runs,
            // IsEnabled is a separate flag and ToolTip is the hover text.
            AcWpfUtility.SetBindControl(this.btnAIPrivacyGuard, ContentControl.ContentProperty, "WordModel.btnAIPrivacyGuard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAIPrivacyGuard, System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "AIPrivacyGuardCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAIPrivacyGuard, FrameworkElement.MarginProperty, "Margin_btnAIPrivacyGuard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The button is usable only when BtnAIPrivacyGuardEnable is true. Because a WPF button
            // with a command also disables itself while that command cannot execute,
            // AIPrivacyGuardCommand must allow execution as well. A false flag keeps the button
            // disabled even when the command could run.
            AcWpfUtility.SetBindControl(this.btnAIPrivacyGuard, UIElement.IsEnabledProperty, "BtnAIPrivacyGuardEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAIPrivacyGuard, FrameworkElement.ToolTipProperty, "WordModel.btnAIPrivacyGuard_tooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // lblAIVmd reads WordModel.lblAIVMD and Margin_lblAIVMD in upper case; the field's
            // casing differs from the paths, and only the strings matter for lookup.
            AcWpfUtility.SetBindControl(this.lblAIVmd, TextBlock.TextProperty, "WordModel.lblAIVMD", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblAIVmd, FrameworkElement.MarginProperty, "Margin_lblAIVMD", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAIVmd, ContentControl.ContentProperty, "WordModel.btnAIVMD", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAIVmd, FrameworkElement.MarginProperty, "Margin_btnAIVMD", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The VMD button gets the same five properties as the privacy-guard button, with
            // Command and IsEnabled taken from AIVMDCommand and BtnAIVMDEnable.
            AcWpfUtility.SetBindControl(this.btnAIVmd, System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "AIVMDCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAIVmd, UIElement.IsEnabledProperty, "BtnAIVMDEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAIVmd, FrameworkElement.ToolTipProperty, "WordModel.btnAIVMD_tooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // btnNumCatchSet shares the number-catch row with btnNumberCatch below. The two
            // buttons run different commands, NumCatchSetCommand and NumCatchNewCaptureCommand,
            // and each has its own enabled flag.
            AcWpfUtility.SetBindControl(this.btnNumCatchSet, ContentControl.ContentProperty, "WordModel.btnNumCatchSet", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNumCatchSet, FrameworkElement.MarginProperty, "Margin_btnNumCatchSet", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNumCatchSet, System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "NumCatchSetCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNumCatchSet, UIElement.IsEnabledProperty, "BtnNumCatchSetEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNumCatchSet, FrameworkElement.ToolTipProperty, "WordModel.btnNumCatchSet_tooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Unlike the other rows, no Margin path is bound for lblNumberCatch or btnNumberCatch,
            // so the source does not drive their margins.
            AcWpfUtility.SetBindControl(this.lblNumberCatch, TextBlock.TextProperty, "WordModel.lblNumCatch", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNumberCatch, ContentControl.ContentProperty, "WordModel.btnNumCatch", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNumberCatch, System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "NumCatchNewCaptureCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // BtnNumCatchEnable is read independently of BtnNumCatchSetEnable, so one number-catch
            // button can be usable while the other is disabled.
            AcWpfUtility.SetBindControl(this.btnNumberCatch, UIElement.IsEnabledProperty, "BtnNumCatchEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The last binding gives btnNumberCatch its hover text from
            // WordModel.btnNumCatch_tooltip, matching the tooltip pattern of the other two
            // buttons.
            AcWpfUtility.SetBindControl(this.btnNumberCatch, FrameworkElement.ToolTipProperty, "WordModel.btnNumCatch_tooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
        }
    }
}
