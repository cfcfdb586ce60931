/*
 * Connects the controls of a WPF UserControl to their data in code rather than in XAML. Every link
 * is one call to AcWpfControl.AcWpfUtility.SetBindControl, which takes a control, one of its
 * dependency properties, a path string and a binding mode. The control has three sections, each
 * headed by a radio button (get data, reporting, edit data) and followed by one or more cards
 * whose Visibility comes from its own path. Paths starting with WordModel supply display text such
 * as labels, hints and checkbox captions, and the Margin_ paths supply layout spacing. A start
 * button at the end takes its label, state, size and command the same way.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class KazooLSettingView : UserControl
    {
        /// <summary>
        /// The constructor is the only member, and all bindings are set once here. There are no
        /// event handlers, so user actions reach the data only through the TwoWay bindings and the
        /// button's bound command.
        /// </summary>
        public KazooLSettingView()
        {
            // InitializeComponent creates the named elements from the XAML and assigns them to
            // their fields. It must run before any SetBindControl call, because until then fields
            // such as pnlBaseLayer are null.
            InitializeComponent();
            /////////////////マージンの設定(Xaml書き換え)//////////////////////
            AcWpfControl.AcWpfUtility.SetBindControl(pnlBaseLayer, FrameworkElement.MarginProperty, "Margin_pnlBaseLayer", BindingMode.OneWay);

            // TwoWay, so picking this radio button writes back to RadioKazGetData. A change to
            // RadioKazGetData also updates the button.
            AcWpfControl.AcWpfUtility.SetBindControl(rbKazGetData, RadioButton.IsCheckedProperty, "RadioKazGetData", BindingMode.TwoWay);
            // OneWay from IsFocus into the custom FocusExtension attached property lets the bound
            // data move focus to this radio button. Focus changes made by the user are not written
            // back.
            AcWpfControl.AcWpfUtility.SetBindControl(rbKazGetData, AcWpfControl.FocusExtension.IsFocusedProperty, "IsFocus", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(lblKazGetData, TextBlock.TextProperty, "WordModel.KazGetData", BindingMode.OneWay);
            // rbKazReporting and rbEditData reuse this Margin_rbKazGetData path further down, so
            // all three section radio buttons share one spacing value.
            AcWpfControl.AcWpfUtility.SetBindControl(rbKazGetData, FrameworkElement.MarginProperty, "Margin_rbKazGetData", BindingMode.OneWay);

            // Margin_card is shared by all four cards: this one, cdKazReportingArea,
            // ExtSoftwareDevCard and cdKazGroupArea.
            AcWpfControl.AcWpfUtility.SetBindControl(cdKazGetDataArea, FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cdKazGetDataArea, FrameworkElement.VisibilityProperty, "VisibilKazGetDataArea", BindingMode.OneWay);
            // All four date pickers (dateStart, dateEnd, dateTargetData, dateDiffTarget) take
            // their Language from the same DatePickerLang path. Their date formatting therefore
            // changes together.
            AcWpfControl.AcWpfUtility.SetBindControl(dateStart, FrameworkElement.LanguageProperty, "DatePickerLang", BindingMode.OneWay);
            // SelectedDate is a nullable DateTime, so StartDate receives null when the picker is
            // cleared. The same holds for EndDate, DateTargetData and DateDiffTarget.
            AcWpfControl.AcWpfUtility.SetBindControl(dateStart, DatePicker.SelectedDateProperty, "StartDate", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateStart, FrameworkElement.MarginProperty, "Margin_dateStart", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateStart, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.StartDate", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateEnd, FrameworkElement.LanguageProperty, "DatePickerLang", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateEnd, DatePicker.SelectedDateProperty, "EndDate", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateEnd, FrameworkElement.MarginProperty, "Margin_dateEnd", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateEnd, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.EndDate", BindingMode.OneWay);
            // OneWay into a TextBox: DateErrTxt is shown to the user, but anything typed into
            // txtdateErr is not written back.
            AcWpfControl.AcWpfUtility.SetBindControl(txtdateErr, TextBox.TextProperty, "DateErrTxt", BindingMode.OneWay);
            // DispText is the CheckBoxCustom caption. The checked state is bound separately,
            // TwoWay, on the next line.
            AcWpfControl.AcWpfUtility.SetBindControl(chkGetAfterReport, AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.GetAfterReport", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(chkGetAfterReport, ToggleButton.IsCheckedProperty, "IsGetAfterReport", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(chkGetAfterReport, FrameworkElement.MarginProperty, "Margin_chkGetAfterReport", BindingMode.OneWay);

            AcWpfControl.AcWpfUtility.SetBindControl(rbKazReporting, RadioButton.IsCheckedProperty, "RadioKazReporting", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(lblKazReporting, TextBlock.TextProperty, "WordModel.KazReporting", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(rbKazReporting, FrameworkElement.MarginProperty, "Margin_rbKazGetData", BindingMode.OneWay);
            // Only the reporting radio button has its IsEnabled bound. The other two section radio
            // buttons stay enabled unless the XAML sets otherwise.
            AcWpfControl.AcWpfUtility.SetBindControl(rbKazReporting, UIElement.IsEnabledProperty, "EnabledKazReporting", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(lblKazReportingComment, TextBlock.TextProperty, "WordModel.KazReportingComment", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(lblKazReportingComment, FrameworkElement.MarginProperty, "Margin_lblKazReportingComment", BindingMode.OneWay);

            AcWpfControl.AcWpfUtility.SetBindControl(cdKazReportingArea, FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cdKazReportingArea, FrameworkElement.VisibilityProperty, "VisibilKazReportingArea", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEnterCntOutput, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.EnterCntOutput", BindingMode.OneWay);
            // ComboBoxCustom gets its choices from ItemList (OneWay). The chosen entry is
            // exchanged as an ID through SelectedID (TwoWay), here SelectEnterCntOutputId. The
            // other three combo boxes follow the same pattern.
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEnterCntOutput, AcWpfControl.ComboBoxCustom.ItemListProperty, "EnterCntOutputItem", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEnterCntOutput, AcWpfControl.ComboBoxCustom.SelectedIDProperty, "SelectEnterCntOutputId", BindingMode.TwoWay);
            // Every combo box and both text boxes take their size from the same FontSize path.
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEnterCntOutput, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEnterCntOutput, FrameworkElement.MarginProperty, "Margin_cmbEnterCntOutput", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(chkStayCntOutput, AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.StayCntOutput", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(chkStayCntOutput, ToggleButton.IsCheckedProperty, "IsStayCntOutput", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(chkStayCntOutput, FrameworkElement.MarginProperty, "Margin_chkStayCntOutput", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbOutputTagert, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.OutputTagert", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbOutputTagert, AcWpfControl.ComboBoxCustom.ItemListProperty, "OutputTagertItem", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbOutputTagert, AcWpfControl.ComboBoxCustom.SelectedIDProperty, "SelectOutputTagertId", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbOutputTagert, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbOutputTagert, FrameworkElement.MarginProperty, "Margin_cmbOutputTagert", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateTargetData, FrameworkElement.LanguageProperty, "DatePickerLang", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateTargetData, DatePicker.SelectedDateProperty, "DateTargetData", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateTargetData, FrameworkElement.MarginProperty, "Margin_dateTargetData", BindingMode.OneWay);
            // cmbStartHour and cmbEndHour have no Hint binding, unlike cmbEnterCntOutput and
            // cmbOutputTagert.
            AcWpfControl.AcWpfUtility.SetBindControl(cmbStartHour, AcWpfControl.ComboBoxCustom.ItemListProperty, "StartHourItem", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbStartHour, AcWpfControl.ComboBoxCustom.SelectedIDProperty, "SelectStartHourId", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbStartHour, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbStartHour, FrameworkElement.MarginProperty, "Margin_cmbStartHour", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEndHour, AcWpfControl.ComboBoxCustom.ItemListProperty, "EndHourItem", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEndHour, AcWpfControl.ComboBoxCustom.SelectedIDProperty, "SelectEndHourId", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEndHour, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbEndHour, FrameworkElement.MarginProperty, "Margin_cmbEndHour", BindingMode.OneWay);
            // Like txtdateErr, this is a display-only error text fed OneWay from HourErrTxt.
            AcWpfControl.AcWpfUtility.SetBindControl(txtHourErr, TextBox.TextProperty, "HourErrTxt", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(chkDiffData, AcWpfControl.CheckBoxCustom.DispTextProperty, "WordModel.DiffData", BindingMode.OneWay);
            // IsDiffData is bound TwoWay to the checkbox. dateDiffTarget, bound below, is a
            // separate picker with its own DateDiffTarget value.
            AcWpfControl.AcWpfUtility.SetBindControl(chkDiffData, ToggleButton.IsCheckedProperty, "IsDiffData", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(chkDiffData, FrameworkElement.MarginProperty, "Margin_chkDiffData", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateDiffTarget, FrameworkElement.LanguageProperty, "DatePickerLang", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateDiffTarget, DatePicker.SelectedDateProperty, "DateDiffTarget", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(dateDiffTarget, FrameworkElement.MarginProperty, "Margin_dateDiffTarget", BindingMode.OneWay);

            AcWpfControl.AcWpfUtility.SetBindControl(rbEditData, RadioButton.IsCheckedProperty, "RadioEditData", BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(lblEditData, TextBlock.TextProperty, "WordModel.KazEditData", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(rbEditData, FrameworkElement.MarginProperty, "Margin_rbKazGetData", BindingMode.OneWay);
            // ExtSoftwareDevCard is a custom control that takes its content from ExtSoftDevData
            // and its display text from ExtSoftDispWord, both OneWay.
            AcWpfControl.AcWpfUtility.SetBindControl(ExtSoftwareDevCard, AcWpfControl.ExtSoftwareDevCard.ExtSoftDevDataProperty, "ExtSoftDevData", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(ExtSoftwareDevCard, AcWpfControl.ExtSoftwareDevCard.ExtSoftDispWordProperty, "ExtSoftDispWord", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(ExtSoftwareDevCard, FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay);
            // ExtSoftwareDevCard and cdKazGroupArea both take Visibility from VisibilEditDataArea,
            // so the two cards always show and hide together.
            AcWpfControl.AcWpfUtility.SetBindControl(ExtSoftwareDevCard, FrameworkElement.VisibilityProperty, "VisibilEditDataArea", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cdKazGroupArea, FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cdKazGroupArea, FrameworkElement.VisibilityProperty, "VisibilEditDataArea", BindingMode.OneWay);
            // UpdateSourceTrigger.PropertyChanged writes GroupName on every keystroke instead of
            // only when the box loses focus, which is the TextBox default. txtNickname gets the
            // same setting, and no other TwoWay binding here passes a trigger.
            AcWpfControl.AcWpfUtility.SetBindControl(txtGroupName, TextBox.TextProperty, "GroupName", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfControl.AcWpfUtility.SetBindControl(txtGroupName, FrameworkElement.MarginProperty, "Margin_txtGroupName", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(txtGroupName, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.GroupName", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(txtGroupName, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);
            // txtGroupName takes its InputLimit from Nickname_InputLimit, the same path
            // txtNickname uses below, so both boxes share one limit.
            AcWpfControl.AcWpfUtility.SetBindControl(txtGroupName, AcWpfControl.TextBoxCustom.InputLimitProperty, "Nickname_InputLimit", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(txtNickname, TextBox.TextProperty, "Nickname", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfControl.AcWpfUtility.SetBindControl(txtNickname, FrameworkElement.MarginProperty, "Margin_txtNickname", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(txtNickname, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.Nickname", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(txtNickname, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(txtNickname, AcWpfControl.TextBoxCustom.InputLimitProperty, "Nickname_InputLimit", BindingMode.OneWay);

            // Every visible aspect of btnStart comes from bound paths: label, enabled state,
            // tooltip, width and height.
            AcWpfControl.AcWpfUtility.SetBindControl(btnStart, ContentControl.ContentProperty, "BtnString", BindingMode.OneWay);
            // IsEnabled is bound directly to BtnEnabled, in addition to whatever the bound command
            // reports.
            AcWpfControl.AcWpfUtility.SetBindControl(btnStart, UIElement.IsEnabledProperty, "BtnEnabled", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(btnStart, FrameworkElement.ToolTipProperty, "BtnStartTooltip", BindingMode.OneWay);
            // StartButtonCommand is the only route from this button to an action, because the
            // constructor attaches no Click handler.
            AcWpfControl.AcWpfUtility.SetBindControl(btnStart, ButtonBase.CommandProperty, "StartButtonCommand", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(btnStart, FrameworkElement.WidthProperty, "ButtonTmpWidth", BindingMode.OneWay);
            AcWpfControl.AcWpfUtility.SetBindControl(btnStart, FrameworkElement.HeightProperty, "ButtonTmpHeight", BindingMode.OneWay);
        }
    }
}
