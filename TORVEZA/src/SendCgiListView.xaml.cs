/*
 * Ties the controls of a CGI list send page to properties of the data context by path, so the
 * control itself holds no state or logic. Every call hands AcWpfUtility.SetBindControl a named
 * control, the dependency property to drive, a path string and a binding mode. Paths starting with
 * "WordModel." read display text from the word model object, the "Margin_" paths read layout
 * spacing, and the rest read values and commands. Only the file path, the HTTP method selection
 * and the save-response check use TwoWay mode, so these three are the only values the user's input
 * writes back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class SendCgiListView : UserControl {
        /// <summary>
        /// constractor
        /// </summary>
        public SendCgiListView() {
            // InitializeComponent has to run first because it creates the named controls such as
            // pnlBaseLayer and btnStart; binding before it would pass null controls.
            InitializeComponent();

            // bind set word by client
            AcWpfUtility.SetBindControl(pnlBaseLayer,
                                     FrameworkElement.MarginProperty,
                                     "Margin_PnlBaseLayer",
                                     System.Windows.Data.BindingMode.OneWay);
            // The label text comes from a nested path, so it refreshes when the data context
            // raises a change for WordModel, not when a single string inside it is replaced.
            AcWpfUtility.SetBindControl(lblSelectSendCgiList,
                                     TextBlock.TextProperty,
                                     "WordModel.SelectSendCgiList",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblSelectSendCgiList,
                                     FrameworkElement.MarginProperty,
                                     "Margin_lblSelectSendCgiList",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(pnlCdEditArea,
                                     FrameworkElement.MarginProperty,
                                     "Margin_cdEditArea",
                                     System.Windows.Data.BindingMode.OneWay);
            // TwoWay lets typed text reach SelectFilePath, whose setter checks that the file
            // exists and so decides whether the start button is enabled.
            AcWpfUtility.SetBindControl(tbCgiListFile,
                                     TextBox.TextProperty,
                                     "SelectFilePath",
                                     System.Windows.Data.BindingMode.TwoWay);
            // The hint shown in the empty box uses the MaterialDesign HintAssist attached
            // property, filled from the word model.
            AcWpfUtility.SetBindControl(tbCgiListFile,
                                     MaterialDesignThemes.Wpf.HintAssist.HintProperty,
                                     "WordModel.tbCgiListFile",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(tbCgiListFile,
                                     FrameworkElement.MarginProperty,
                                     "Margin_tbCgiListFile",
                                     System.Windows.Data.BindingMode.OneWay);
            // The focus attached property is bound one way, so focus can be pushed from the data
            // context into the text box, but focus moved by hand is not written back.
            AcWpfUtility.SetBindControl(tbCgiListFile,
                                     FocusExtension.IsFocusedProperty,
                                     "IsFocus",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnOpenFile,
                                     FrameworkElement.ToolTipProperty,
                                     "WordModel.OpenFile",
                                     System.Windows.Data.BindingMode.OneWay);
            // Clicking the open button runs FileSelectCommand, which opens a file dialog and puts
            // the chosen path through the same SelectFilePath setter as typed text.
            AcWpfUtility.SetBindControl(btnOpenFile,
                                     ButtonBase.CommandProperty,
                                     "FileSelectCommand",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnOpenFile,
                                     FrameworkElement.WidthProperty,
                                     "FileIconSize",
                                     System.Windows.Data.BindingMode.OneWay);
            // Width and height share FileIconSize, so the open button stays square at whatever
            // size the data context gives.
            AcWpfUtility.SetBindControl(btnOpenFile,
                                     FrameworkElement.HeightProperty,
                                     "FileIconSize",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnOpenFile,
                                     FrameworkElement.MarginProperty,
                                     "Margin_btnOpenFile",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cmbHttpRequest,
                                     MaterialDesignThemes.Wpf.HintAssist.HintProperty,
                                     "WordModel.HTTPRequestMethod",
                                     System.Windows.Data.BindingMode.OneWay);
            // ComboBoxCustom takes its entries from HttpRequestItem, which is replaced whenever
            // the wording is set again.
            AcWpfUtility.SetBindControl(cmbHttpRequest,
                                     ComboBoxCustom.ItemListProperty,
                                     "HttpRequestItem",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cmbHttpRequest,
                                     Control.FontSizeProperty,
                                     "FontSize",
                                     System.Windows.Data.BindingMode.OneWay);
            // The selection is an item ID, not a position in the list, and is two way so the
            // user's pick is stored in SelectHttpMethodId and saved with the other item data.
            AcWpfUtility.SetBindControl(cmbHttpRequest,
                                     ComboBoxCustom.SelectedIDProperty,
                                     "SelectHttpMethodId",
                                     System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(cmbHttpRequest,
                                     FrameworkElement.MarginProperty,
                                     "Margin_cmbHttpRequest",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(chkSaveResponce,
                                     CheckBoxCustom.DispTextProperty,
                                     "WordModel.SaveCgiResponceData",
                                     System.Windows.Data.BindingMode.OneWay);
            // The check state writes back to IsSaveResponse, one of the three values saved and
            // restored as item data.
            AcWpfUtility.SetBindControl(chkSaveResponce,
                                     ToggleButton.IsCheckedProperty,
                                     "IsSaveResponse",
                                     System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(btnStart,
                                     ContentControl.ContentProperty,
                                     "WordModel.Start",
                                     System.Windows.Data.BindingMode.OneWay);
            // The start command only raises a send event; the sending is done by whatever handles
            // that event.
            AcWpfUtility.SetBindControl(btnStart,
                                     ButtonBase.CommandProperty,
                                     "StartButtonCommand",
                                     System.Windows.Data.BindingMode.OneWay);
            // IsEnabled follows BtnStartEnabled, which turns false while a validation error is
            // recorded, such as a path to a file that does not exist.
            AcWpfUtility.SetBindControl(btnStart,
                                     UIElement.IsEnabledProperty,
                                     "BtnStartEnabled",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnStart,
                                     FrameworkElement.WidthProperty,
                                     "ButtonWidth",
                                     System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnStart,
                                     FrameworkElement.ToolTipProperty,
                                     "WordModel.CgiSendStartTooltip",
                                     System.Windows.Data.BindingMode.OneWay);
        }
    }
}
