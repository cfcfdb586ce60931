/*
 * Builds one editable row of a device settings screen around a single input widget, chosen by the
 * constructor from ctrlKind and placed in pnlEditArea next to the row's check box. The constructor
 * wires that widget's selection, click, radio or lost-focus events to handlers in this class.
 * Those handlers validate the input, record or clear an error in the SettingInputCtrlViewModel
 * held in DataContext, show or hide txtErrSpace, and disable and uncheck chkControl on failure.
 * When the input passes, the handlers raise ContentValueChanged. Callers read and write the value
 * through Value or through the summer time, bitrate and multicast helpers, all of which act on
 * whichever widget field the constructor filled. The view model must already be in DataContext
 * before any handler or setter that casts it runs.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using CA = Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin.ModelCamera;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// コンテンツ設定の入力項目のクラス
    /// </summary>
    public partial class SettingInputCtrl : UserControl
    {
        /// <summary>
        /// Like the four Control fields below, each of these is created only in the constructor
        /// branch that matches ctrlKind and stays null otherwise. GetSummerTimeValue,
        /// GetBitrateValue and GetMulticastValue check their field for null before using it; the
        /// other members cast without checking.
        /// </summary>
        SummerTimeCtrl _summerTime;
        BitRateCtrl _bitrate;
        MulticastAddrCtrl _multicast;

        /// <summary>
        /// Passed in as an int ctrlKind and kept in ItemKind. The values are also the keys under
        /// which handlers add and remove errors in the view model.
        /// </summary>
        public enum ControlKind
        {
            combo,
            textbox,
            passwordbox,
            ipInput,
            button,
            DateTime,
            summerTime,
            bitrate,
            multiCastAddr
        }

        public delegate void CheckChangedEvent(object sender, RoutedEventArgs e);
        public delegate void ContentValueChangedEvent(object sender, RoutedEventArgs e);
        /// <summary>
        /// A handler returns true when the text is acceptable; on false it puts the message to
        /// display into errMsg. Only the plain text box consults it. With several subscribers, the
        /// result of the last one invoked decides.
        /// </summary>
        public delegate bool ValidatedValueEvent(string value, ref string errMsg);

        /// <summary>
        /// Raised only after the edit passes the check in the handler that caught it. Failing input
        /// leaves the error visible and raises nothing.
        /// </summary>
        public event ContentValueChangedEvent ContentValueChanged;
        public event CheckChangedEvent CheckChanged;
        public event ValidatedValueEvent ValidatedValue;

        public string TextValue;

        /// <summary>
        /// Reads and writes dispatch on ItemKind through GetValue and SetValue. The boxed type
        /// depends on the kind: int for combo, string for text, IP and multicast, SecureString for
        /// password. For kinds without a case, writes are ignored and reads give null; summer time,
        /// bitrate and multicast values come from their own getters.
        /// </summary>
        public object Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// The device property this row edits. For the multicast kind it also selects which
        /// automatic-mode property the constructor reads.
        /// </summary>
        public DeviceProperty ColKind { get; set; }

        /// <summary>
        /// The int value of ControlKind given to the constructor; it selects the branch in SetValue
        /// and GetValue.
        /// </summary>
        public int ItemKind { get; set; }

        public int DevID { get; set; }
        /// <summary>
        /// Copied from the constructor's chNo and passed to BitRateCtrl. In the multicast branch,
        /// channel 3 on a multi-channel model is read as common content.
        /// </summary>
        public int ChNo { get; set; }

        /// <summary>
        /// Declared as Control and cast back to the concrete custom type at each use, so each cast
        /// must match the kind that created the field.
        /// </summary>
        Control _cmbControl;
        Control _txtControl;
        Control _txtPasswordControl;
        Control _ipAddrInput;

        /// <summary>
        /// ctrlEnable enables or disables both chkControl and the created widget, and checkVisible
        /// can hide the check box. limitInfo applies only to the text and password kinds, and null
        /// means no limit. A ctrlKind with no case, including button, adds nothing to pnlEditArea.
        /// </summary>
        public SettingInputCtrl(DevSettingData devData,ItemWordCtrl itemWordCtrl, int id, int chNo, int ctrlKind, DeviceProperty colKind, string hintText,
            Lorvolin.Bus.AdminConsole.AcWpfControl.InputLimitSettings limitInfo, bool ctrlEnable, Visibility checkVisible = Visibility.Visible)
        {
            InitializeComponent();

            DevID = id;
            ChNo = chNo;
            this.chkControl.Visibility = checkVisible;
            this.chkControl.IsEnabled = ctrlEnable;
            // The error line starts hidden; only the validation handlers below show it.
            this.txtErrSpace.Visibility = Visibility.Collapsed;

            ColKind = colKind;

            ItemKind = ctrlKind;
            TextBox tbox;
            switch (ctrlKind)
            {
                default:
                    break;
                // Combo kind: SelectionChanged is forwarded as ContentValueChanged with no
                // validation.
                case (int)ControlKind.combo:
                    _cmbControl = new ComboBoxCustom();
                    _cmbControl.Style = FindResource("MaterialDesignFloatingHintComboBox") as Style;
                    MaterialDesignThemes.Wpf.HintAssist.SetHint(_cmbControl, hintText);
                    MaterialDesignThemes.Wpf.HintAssist.SetFloatingScale(_cmbControl, 0.85);
                    ((ComboBoxCustom)_cmbControl).SelectionChanged += new SelectionChangedEventHandler(cmbControl_SelectionChanged);
                    _cmbControl.IsEnabled = ctrlEnable;
                    pnlEditArea.Children.Add(_cmbControl);
                    break;
                case (int)ControlKind.textbox:
                    _txtControl = new TextBoxCustom();
                    _txtControl.Style = FindResource("MaterialDesignFloatingHintTextBox") as Style;
                    MaterialDesignThemes.Wpf.HintAssist.SetHint(_txtControl, hintText);
                    MaterialDesignThemes.Wpf.HintAssist.SetFloatingScale(_txtControl, 0.85);
                    // Losing focus runs ValidatedValue, if one is attached, before
                    // ContentValueChanged is reported.
                    _txtControl.LostFocus += new RoutedEventHandler(txtControl_LostFocus);
                    // The box's Text is bound two way to the TextValue path. This is why SetValue
                    // writes the view model's TextValue rather than the box itself.
                    AcWpfUtility.SetBindControl(_txtControl, TextBox.TextProperty, "TextValue", BindingMode.TwoWay);
                    _txtControl.IsEnabled = ctrlEnable;
                    // インプットリミット
                    if (limitInfo != null)
                    {
                        ((TextBoxCustom)_txtControl).InputLimit = limitInfo;
                        // バリデーション
                        Validation.SetErrorTemplate(_txtControl, FindResource("ValidationTemplateCardBackground") as ControlTemplate);
                    }

                    pnlEditArea.Children.Add(_txtControl);
                    break;
                case (int)ControlKind.passwordbox:
                    // The password kind has no ValidatedValue check. _txtControl is null here, so
                    // the sender comparison in txtControl_LostFocus fails for any non-null sender
                    // and the change is reported directly. SecureText is bound two way to the view
                    // model's Password, which SetValue writes.
                    _txtPasswordControl = new PasswordBoxCustom();// we can’t use the Blind MVVM option because a PasswordBox can’t be bound to a string property
                    ((PasswordBoxCustom)_txtPasswordControl).StyleEx = FindResource("MaterialDesignFloatingHintTextBox") as Style;
                    ((PasswordBoxCustom)_txtPasswordControl).HintEx = hintText;
                    ((PasswordBoxCustom)_txtPasswordControl).HintScaleEx = 0.85;
                    ((PasswordBoxCustom)_txtPasswordControl).LostFocusEx = new RoutedEventHandler(txtControl_LostFocus);
                    ((PasswordBoxCustom)_txtPasswordControl).FontSizeEx = SharedInstance.FontSize14px;
                    AcWpfUtility.SetBindControl(_txtPasswordControl, PasswordBoxCustom.SecureTextProperty, "Password", BindingMode.TwoWay);
                    _txtPasswordControl.IsEnabled = ctrlEnable;
                    //インプットリミット
                    if (limitInfo != null)
                    {
                        ((PasswordBoxCustom)_txtPasswordControl).InputLimitEx = limitInfo;
                    }

                    pnlEditArea.Children.Add(_txtPasswordControl);
                    break;
                case (int)ControlKind.ipInput:
                    // IP kind: on losing focus, the control's FormatCheckedFlag decides between
                    // reporting the change and showing an error.
                    _ipAddrInput = new IpInputControl();
                    ((IpInputControl)_ipAddrInput).SettingMode = IpInputControl.Modes.ManualIPAddr;
                    ((IpInputControl)_ipAddrInput).HintMessage = hintText;
                    _ipAddrInput.LostFocus += new RoutedEventHandler(txtIpControl_LostFocus);
                    ((IpInputControl)_ipAddrInput).HintMessageForeGround = (SolidColorBrush)Application.Current.FindResource("HintTextForeGroundBase");
                    AcWpfUtility.SetBindControl(_ipAddrInput, IpInputControl.FontSizeProperty, "FontSize", BindingMode.OneWay);
                    _ipAddrInput.IsEnabled = ctrlEnable;
                    // A disabled IP input gets the disabled hint brush so its hint looks inactive.
                    if (_ipAddrInput.IsEnabled == false)
                    {
                        ((IpInputControl)_ipAddrInput).HintMessageForeGround = (SolidColorBrush)Application.Current.FindResource("HintTextForeGroundDisable");
                    }

                    pnlEditArea.Children.Add(_ipAddrInput);

                    // A zero-height box that cannot take focus, bound to the TxtErr path. It is
                    // never visible as an input, but its error template shows validation errors
                    // for that path under the IP input.
                    tbox = new TextBox();
                    tbox.Height = 0;
                    tbox.IsTabStop = false;
                    Validation.SetErrorTemplate(tbox, FindResource("ValidationTemplateCardBackground") as ControlTemplate);
                    AcWpfUtility.SetBindControl(tbox, TextBox.TextProperty, "TxtErr", BindingMode.TwoWay);
                    pnlEditArea.Children.Add(tbox);
                    break;
                case (int)ControlKind.DateTime:
                    // DateTime kind: only a button is shown and no value is stored, so GetValue
                    // returns null. A click just raises ContentValueChanged. ctrlEnable is applied
                    // to the panel rather than the button.
                    Button btnDateTime = new Button();
                    btnDateTime.Content = SharedInstance.Wording.GetWord(13100023);
                    btnDateTime.ToolTip= SharedInstance.Wording.GetWord(13100028);
                    // NaN lets the button size its height to its content.
                    btnDateTime.Height = double.NaN;
                    btnDateTime.Padding = new Thickness(5);
                    btnDateTime.Margin = new Thickness(0, 5, 0, 5);
                    btnDateTime.Click += new RoutedEventHandler(DateTime_ButtonClick);
                    StackPanel stkpanel = new StackPanel();
                    stkpanel.Orientation = Orientation.Horizontal;
                    stkpanel.Children.Add(btnDateTime);
                    stkpanel.IsEnabled = ctrlEnable;
                    pnlEditArea.Children.Add(stkpanel);
                    break;
                case (int)ControlKind.summerTime:
                    // Summer time kind: the control is filled from devData and itemWordCtrl, and
                    // losing focus runs CheckSummerTime before anything is reported.
                    _summerTime = new SummerTimeCtrl(devData, itemWordCtrl);
                    _summerTime.LostFocus += new RoutedEventHandler(SummerTimeCtrl_LostFocus);
                    _summerTime.HintMesssageFontSize = SharedInstance.FontSize14px;
                    _summerTime.IsEnabled = ctrlEnable;
                    pnlEditArea.Children.Add(_summerTime);
                    
                    // Same hidden error carrier as the IP kind, bound to SummerTimeTxtErr instead
                    // of TxtErr.
                    tbox = new TextBox();
                    tbox.Height = 0;
                    tbox.IsTabStop = false;
                    Validation.SetErrorTemplate(tbox, FindResource("ValidationTemplateCardBackground") as ControlTemplate);
                    AcWpfUtility.SetBindControl(tbox, TextBox.TextProperty, "SummerTimeTxtErr", BindingMode.TwoWay);
                    pnlEditArea.Children.Add(tbox);
                    break;
                case (int)ControlKind.bitrate:
                    // Bitrate kind: a combo plus a free-entry text box. The combo's changes go
                    // through BitrateCmb_SelectionChanged. The text box always gets the
                    // H264Bandwidth input limit, ignoring limitInfo, and shares
                    // txtControl_LostFocus, where it is not _txtControl and so skips
                    // ValidatedValue.
                    _bitrate = new BitRateCtrl(devData, itemWordCtrl, colKind, ChNo);
                    _bitrate.cmbBitrate.Style = FindResource("MaterialDesignFloatingHintComboBox") as Style;
                    MaterialDesignThemes.Wpf.HintAssist.SetHint(_bitrate.cmbBitrate, hintText);
                    MaterialDesignThemes.Wpf.HintAssist.SetFloatingScale(_bitrate.cmbBitrate, 0.85);
                    _bitrate.cmbBitrate.SelectionChanged += new SelectionChangedEventHandler(BitrateCmb_SelectionChanged);
                    //インプットリミット
                    _bitrate.txtBitrate.InputLimit = Utility.CreateInputLimit((int)Define.ItemID.H264Bandwidth_InputLimit, null);
                    _bitrate.txtBitrate.LostFocus += new RoutedEventHandler(txtControl_LostFocus);
                    _bitrate.IsEnabled = ctrlEnable;
                    pnlEditArea.Children.Add(_bitrate);
                    break;
                case (int)ControlKind.multiCastAddr:
                    // The initial SettingMode depends on whether the row is enabled, whether the
                    // model is multi-channel, and the stored automatic-address setting.
                    _multicast = new MulticastAddrCtrl();

                    // The stored automatic setting is read only for an enabled row; a disabled row
                    // is always shown in manual mode.
                    if (ctrlEnable == true)
                    {
                        object valueMultiCastAddrAuto = null;
                        // 3ch対応機種の場合
                        if (DeviceInfoBasic.IsModelMultiChannel((CA)devData.ModelNo) == true)
                        {
                            // 共通コンテンツの場合
                            if (chNo == 3)
                            {
                                DeviceProperty colChId;
                                switch (colKind)
                                {
                                    case DeviceProperty.MulticastAddr1:
                                        colChId = DeviceProperty.MulticastAddrAuto1;
                                        break;
                                    case DeviceProperty.MulticastAddr2:
                                        colChId = DeviceProperty.MulticastAddrAuto2;
                                        break;
                                    default:
                                        colChId = DeviceProperty.None;
                                        break;
                                }
                                devData.GetItemValue(colChId, ref valueMultiCastAddrAuto);
                            }
                            // ch個別の場合
                            else
                            {
                                DevicePropertyCh colChId;
                                switch (colKind)
                                {
                                    case DeviceProperty.MulticastAddr1:
                                        colChId = DevicePropertyCh.MulticastAddrAuto1_3chModel;
                                        break;
                                    case DeviceProperty.MulticastAddr2:
                                        colChId = DevicePropertyCh.MulticastAddrAuto2_3chModel;
                                        break;
                                    default:
                                        colChId = DevicePropertyCh.None;
                                        break;
                                }
                                devData.GetItemValue(colChId, ref valueMultiCastAddrAuto, chNo);
                            }
                            // A missing value counts as manual. Any non-manual value selects
                            // MultiChMulticast, the multi-channel counterpart of the automatic
                            // mode.
                            if (valueMultiCastAddrAuto == null || (eMulticastAddrAuto)valueMultiCastAddrAuto == eMulticastAddrAuto.Manual)
                            {
                                _multicast.SettingMode = MulticastAddrCtrl.Modes.ManualMulticast;
                            }
                            else
                            {
                                _multicast.SettingMode = MulticastAddrCtrl.Modes.MultiChMulticast;
                            }
                            _multicast.MultiChCamera = true;
                        }
                        else
                        {
                            // Single-channel models map addresses 1 to 4 onto automatic properties
                            // 1 to 4; any other colKind reads None.
                            DeviceProperty colChId;
                            switch (colKind)
                            {
                                case DeviceProperty.MulticastAddr1:
                                    colChId = DeviceProperty.MulticastAddrAuto1;
                                    break;
                                case DeviceProperty.MulticastAddr2:
                                    colChId = DeviceProperty.MulticastAddrAuto2;
                                    break;
                                case DeviceProperty.MulticastAddr3:
                                    colChId = DeviceProperty.MulticastAddrAuto3;
                                    break;
                                case DeviceProperty.MulticastAddr4:
                                    colChId = DeviceProperty.MulticastAddrAuto4;
                                    break;
                                default:
                                    colChId = DeviceProperty.None;
                                    break;
                            }
                            devData.GetItemValue(colChId, ref valueMultiCastAddrAuto);
                            if (valueMultiCastAddrAuto == null || (eMulticastAddrAuto)valueMultiCastAddrAuto == eMulticastAddrAuto.Manual)
                            {
                                _multicast.SettingMode = MulticastAddrCtrl.Modes.ManualMulticast;
                            }
                            else
                            {
                                // Single-channel models use Multicast rather than MultiChMulticast
                                // for the non-manual case, and MultiChCamera is cleared to match.
                                _multicast.SettingMode = MulticastAddrCtrl.Modes.Multicast;
                            }
                            _multicast.MultiChCamera = false;
                        }
                    }
                    else
                    {
                        _multicast.SettingMode = MulticastAddrCtrl.Modes.ManualMulticast;
                    }
					
                    _multicast.HintMessageText = hintText;
                    _multicast.LostFocus += new RoutedEventHandler(txtMulticastControl_LostFocus);
                    _multicast.HintMessageForeGround = (SolidColorBrush)Application.Current.FindResource("HintTextForeGroundBase");
                    AcWpfUtility.SetBindControl(_multicast, MulticastAddrCtrl.HintMessageFontSizeProperty, "FontSize", BindingMode.OneWay);
                    AcWpfUtility.SetBindControl(_multicast, MulticastAddrCtrl.FontSizeProperty, "FontSize", BindingMode.OneWay);
                    // Both radio buttons run the same format check as losing focus, so switching
                    // between manual and automatic revalidates the address right away.
                    _multicast.rbManual.Checked += new RoutedEventHandler(multiAddrRadioButton_Checked);
                    _multicast.rbAuto.Checked += new RoutedEventHandler(multiAddrRadioButton_Checked);
                    _multicast.IsEnabled = ctrlEnable;
                    if (_multicast.IsEnabled == false)
                    {
                        _multicast.HintMessageForeGround = (SolidColorBrush)Application.Current.FindResource("HintTextForeGroundDisable");
                    }

                    pnlEditArea.Children.Add(_multicast);

                    // Hidden carrier for TxtErr errors, as in the IP kind.
                    tbox = new TextBox();
                    tbox.Height = 0;
                    tbox.IsTabStop = false;
                    Validation.SetErrorTemplate(tbox, FindResource("ValidationTemplateCardBackground") as ControlTemplate);
                    AcWpfUtility.SetBindControl(tbox, TextBox.TextProperty, "TxtErr", BindingMode.TwoWay);
                    pnlEditArea.Children.Add(tbox);
                    break;
            }
        }

        // ｺﾝﾎﾞﾎﾞｯｸｽの情報設定
        public void SetComboData(List<ComboItemInfo> cmbItem)
        {
            ((ComboBoxCustom)_cmbControl).ItemList = cmbItem;
        }

        /// <summary>
        /// The item list is assigned before SelectedID so that the ID can be matched against the
        /// new items. The free text is written only when both selId and freeBitrate are non-null.
        /// With selId null, only the list is replaced and the selection and text are left as they
        /// were.
        /// </summary>
        public void SetBitrateComboData(List<ComboItemInfo> cmbItem, object selId, object freeBitrate)
        {
            _bitrate.cmbBitrate.ItemList = cmbItem;
            if (selId != null)
            {
                // selId must be a boxed Int32; any other boxed numeric type fails the unboxing
                // with InvalidCastException.
                _bitrate.cmbBitrate.SelectedID = (Int32)selId;
                if (freeBitrate != null)
                {
                    _bitrate.txtBitrate.Text = freeBitrate.ToString();
                }
            }
        }
        /// <summary>
        /// Each branch casts value to the type its widget expects, and a mismatched type throws
        /// InvalidCastException. The text and password branches write through the view model in
        /// DataContext, not the widget.
        /// </summary>
        private void SetValue(object value)
        {
            switch (ItemKind)
            {
                default:
                    break;
                case (int)ControlKind.combo:
                    ((ComboBoxCustom)_cmbControl).SelectedID = (Int32)value;
                    break;
                case (int)ControlKind.textbox:
                    ((SettingInputCtrlViewModel)DataContext).TextValue = (String)value;
                    break;
                case (int)ControlKind.passwordbox:
                    ((SettingInputCtrlViewModel)DataContext).Password = (SecureString)value;
                    break;
                case (int)ControlKind.ipInput:
                    ((IpInputControl)_ipAddrInput).IpAddr_String = (String)value;
                    break;
                case (int)ControlKind.multiCastAddr:
                    _multicast.IpAddr_String = (String)value;
                    break;
            }
        }

        // ｺﾝﾎﾞﾎﾞｯｸｽ、ﾃｷｽﾄﾎﾞｯｸｽ、IPｱﾄﾞﾚｽはIDを返しそれ以外はnullを返却する。
        private Object GetValue()
        {
            // Combo values come back as a boxed SelectedID. Text, SecureText and the IP string are
            // returned as the widgets hold them. Every other kind returns null.
            switch (ItemKind)
            {
                case (int)ControlKind.combo:
                    return ((ComboBoxCustom)_cmbControl).SelectedID;
                case (int)ControlKind.textbox:
                    return ((TextBox)_txtControl).Text;
                case (int)ControlKind.passwordbox:
                    return ((PasswordBoxCustom)_txtPasswordControl).SecureText;
                case (int)ControlKind.ipInput:
                    return ((IpInputControl)_ipAddrInput).IpAddr_String;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null when this row is not the summer time kind; otherwise a DayTimeInfo built
        /// from the five start or five end combos. A field is -1 when its combo has no selection,
        /// the same marker CheckSummerTime looks for.
        /// </summary>
        public object GetSummerTimeValue(bool isStartTime)
        {
            if (_summerTime == null)
                return null;

            DayTimeInfo dayTime = new DayTimeInfo();
            if (isStartTime == true)
            {
                dayTime.Month = _summerTime.cmbStartMonth.SelectedID;
                dayTime.Week = _summerTime.cmbStartWeek.SelectedID;
                dayTime.Weekday = _summerTime.cmbStartWeekDay.SelectedID;
                dayTime.Hour = _summerTime.cmbStartHour.SelectedID;
                dayTime.AmPm = _summerTime.cmbStartAmPm.SelectedID;
            }
            else
            {
                dayTime.Month = _summerTime.cmbEndMonth.SelectedID;
                dayTime.Week = _summerTime.cmbEndWeek.SelectedID;
                dayTime.Weekday = _summerTime.cmbEndWeekDay.SelectedID;
                dayTime.Hour = _summerTime.cmbEndHour.SelectedID;
                dayTime.AmPm = _summerTime.cmbEndAmPm.SelectedID;
            }

            return dayTime;
        }

        /// <summary>
        /// The ref arguments are written only for the bitrate kind, so for any other kind the
        /// caller's initial values come back unchanged.
        /// </summary>
        public void GetBitrateValue(ref int cmbSelId, ref string freeTxtWord)
        {
            if (_bitrate != null)
            {
                cmbSelId = _bitrate.cmbBitrate.SelectedID;
                freeTxtWord = _bitrate.txtBitrate.Text;
            }
        }

        /// <summary>
        /// isMultiType is 0 when the manual radio button is checked and 1 otherwise. Both ref
        /// arguments are left untouched when this row is not the multicast kind.
        /// </summary>
        public void GetMulticastValue(ref string mulchAddr, ref int isMultiType)
        {
            if (_multicast != null)
            {
                mulchAddr = _multicast.IpAddr_String;
                if (_multicast.rbManual.IsChecked.Value == true)
                {
                    // マニュアル
                    isMultiType = 0;
                }
                else
                {
                    // マルチキャスト
                    isMultiType = 1;
                }
            }
        }

        private void cmbControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Combo changes are reported as they happen, with no check.
            if (ContentValueChanged != null)
            {
                ContentValueChanged(this, e);
            }
        }

        /// <summary>
        /// Choosing the free bitrate entry while its text box is empty reports nothing. For
        /// example, picking the free entry with an empty box raises no event; typing 4000 and
        /// leaving the box then raises ContentValueChanged through txtControl_LostFocus.
        /// </summary>
        private void BitrateCmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //テキスト入力が空の場合、チェック処理をイベントハンドラ終了
            if (_bitrate.cmbBitrate.SelectedID == (int)ItemWordCtrl.BitrateID.FREE_BITRATE_ID && _bitrate.txtBitrate.Text.Length <= 0)
                return;

            if (ContentValueChanged != null)
            {
                ContentValueChanged(this, e);
            }
        }

        private void txtControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // With no ContentValueChanged subscriber, validation is skipped as well, and the error
            // state stays as it was.
            if (ContentValueChanged != null)
            {
                // バリデーションチェックが設定されていれば実施
                if (ValidatedValue != null && sender.Equals(_txtControl) == true)
                {
                    SettingInputCtrlViewModel viewModel = (SettingInputCtrlViewModel)DataContext;
                    String errMsg = string.Empty;
                    // バリデーションチェック結果によって表示／エラー処理
                    if (ValidatedValue(((TextBox)_txtControl).Text, ref errMsg) == true)
                    {
                        // Clearing the error re-enables chkControl without re-checking it; the
                        // user has to check it again.
                        viewModel.RemoveError(ControlKind.textbox);
                        this.txtErrSpace.Visibility = Visibility.Collapsed;
                        this.chkControl.IsEnabled = true;
                    }
                    else
                    {
                        viewModel.AddError(ControlKind.textbox, errMsg);
                        this.txtErrSpace.Visibility = Visibility.Visible;
                        this.txtErrSpace.Text = errMsg;
                        // On failure the row is unchecked and locked until valid input clears the
                        // error, and no change is reported.
                        this.chkControl.IsChecked = false;
                        this.chkControl.IsEnabled = false;
                        return;
                    }
                }

                ContentValueChanged(this, e);
            }
        }
        private void txtIpControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // Unlike the text handler, this check runs whether or not anyone subscribes to
            // ContentValueChanged.
            SettingInputCtrlViewModel viewModel = (SettingInputCtrlViewModel)DataContext;
            if (((IpInputControl)_ipAddrInput).FormatCheckedFlag == true)
            {
                viewModel.RemoveError(ControlKind.ipInput);
                this.txtErrSpace.Visibility = Visibility.Collapsed;
                this.chkControl.IsEnabled = true;
                if (ContentValueChanged != null)
                {
                    ContentValueChanged(this, e);
                }

            }
            else
            {
                // The message comes from the shared wording table; the multicast handlers use the
                // same entry.
                string errMsg = SharedInstance.Wording.GetWord(11150055);
                viewModel.AddError(ControlKind.ipInput, errMsg);
                this.txtErrSpace.Visibility = Visibility.Visible;
                this.txtErrSpace.Text = errMsg;
                this.chkControl.IsChecked = false;
                this.chkControl.IsEnabled = false;
            }
        }

        private void txtMulticastControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same flow as the IP handler, keyed on multiCastAddr and on the multicast control's
            // own format flag.
            SettingInputCtrlViewModel viewModel = (SettingInputCtrlViewModel)DataContext;
            if (_multicast.FormatCheckedFlag == true)
            {
                viewModel.RemoveError(ControlKind.multiCastAddr);
                this.txtErrSpace.Visibility = Visibility.Collapsed;
                this.chkControl.IsEnabled = true;
                if (ContentValueChanged != null)
                {
                    ContentValueChanged(this, e);
                }

            }
            else
            {
                string errMsg = SharedInstance.Wording.GetWord(11150055);
                viewModel.AddError(ControlKind.multiCastAddr, errMsg);
                this.txtErrSpace.Visibility = Visibility.Visible;
                this.txtErrSpace.Text = errMsg;
                this.chkControl.IsChecked = false;
                this.chkControl.IsEnabled = false;
            }
        }

        // マルチキャストアドレス のラジオボタンをクリックするとよばれるイベント
        private void multiAddrRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Runs on both radio buttons' Checked events with the same outcome as losing focus, so
            // a mode switch is validated immediately.
            SettingInputCtrlViewModel viewModel = (SettingInputCtrlViewModel)DataContext;
            if (_multicast.FormatCheckedFlag == true)
            {
                viewModel.RemoveError(ControlKind.multiCastAddr);
                this.txtErrSpace.Visibility = Visibility.Collapsed;
                this.chkControl.IsEnabled = true;
                if (ContentValueChanged != null)
                {
                    ContentValueChanged(this, e);
                }

            }
            else
            {
                string errMsg = SharedInstance.Wording.GetWord(11150055);
                viewModel.AddError(ControlKind.multiCastAddr, errMsg);
                this.txtErrSpace.Visibility = Visibility.Visible;
                this.txtErrSpace.Text = errMsg;
                this.chkControl.IsChecked = false;
                this.chkControl.IsEnabled = false;
            }
        }

        /// <summary>
        /// Passes the check box change on unchanged as CheckChanged.
        /// </summary>
        private void chkControl_Checked(object sender, RoutedEventArgs e)
        {
            if (CheckChanged != null)
            {
                CheckChanged(this, e);
            }
        }

        private void SummerTimeCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            // ContentValueChanged is raised only when CheckSummerTime accepts the current
            // selection.
            if (CheckSummerTime() != false)
            {
                if (ContentValueChanged != null)
                {
                    ContentValueChanged(this, e);
                }
            }
        }
        /// <summary>
        /// Returns true only when the control is disabled, or when every combo has a selection and
        /// the start differs from the end. An incomplete selection unchecks and locks chkControl
        /// and returns false, but records no error and leaves any earlier error text in place.
        /// </summary>
        public bool CheckSummerTime()
        {
            bool checkFlag = false;
            SettingInputCtrlViewModel viewModel = (SettingInputCtrlViewModel)DataContext;
            // A disabled control clears its error and passes without changing chkControl.
            if (_summerTime.IsEnabled == false)
            {
                // 入力を無効化されている場合は、エラー解除
                viewModel.RemoveError(ControlKind.summerTime);
                this.txtErrSpace.Visibility = Visibility.Collapsed;
                checkFlag = true ;
            }
            // 全てのコンボボックスで選択がない場合は、サマータイム無効とする。
            else if (_summerTime.cmbStartMonth.SelectedID == -1 ||
                     _summerTime.cmbEndMonth.SelectedID == -1 ||
                     _summerTime.cmbStartWeek.SelectedID == -1 ||
                     _summerTime.cmbEndWeek.SelectedID == -1 ||
                     _summerTime.cmbStartWeekDay.SelectedID == -1 ||
                     _summerTime.cmbEndWeekDay.SelectedID == -1||
                     _summerTime.cmbStartHour.SelectedID == -1 ||
                     _summerTime.cmbEndHour.SelectedID == -1 ||
                     _summerTime.cmbStartAmPm.SelectedID == -1 ||
                     _summerTime.cmbEndAmPm.SelectedID == -1)
            {
                this.chkControl.IsChecked = false;
                this.chkControl.IsEnabled = false;
            }
            // サマータイムの開始、終了に同じ日付が選択されていた場合は、不正とする。
            else if (_summerTime.cmbStartMonth.SelectedID == _summerTime.cmbEndMonth.SelectedID &&
                     _summerTime.cmbStartWeek.SelectedID == _summerTime.cmbEndWeek.SelectedID &&
                     _summerTime.cmbStartWeekDay.SelectedID == _summerTime.cmbEndWeekDay.SelectedID)
            {
                string errMsg = SharedInstance.Wording.GetWord(13100022);
                viewModel.AddError(ControlKind.summerTime,errMsg);
                this.txtErrSpace.Visibility = Visibility.Visible;
                this.txtErrSpace.Text = errMsg;
                this.chkControl.IsChecked = false;
                this.chkControl.IsEnabled = false;
            }
            else
            {
                // Valid input clears the error and re-enables chkControl, but does not re-check
                // it.
                viewModel.RemoveError(ControlKind.summerTime);
                this.txtErrSpace.Visibility = Visibility.Collapsed;
                this.chkControl.IsEnabled = true;
                checkFlag = true;
            }

            return checkFlag;
        }

        public void SetSummerTime(object startTime , object endTime)
        {
            DayTimeInfo startWk = null;
            DayTimeInfo endWk = null;

            // Both values must be non-null and have non-empty ToString results; otherwise the
            // combos keep their current selection. Each value must be a DayTimeInfo, or the cast
            // throws InvalidCastException.
            if (startTime != null && endTime != null)
            {
                if (startTime.ToString() != "" && endTime.ToString() != "")
                {
                    startWk = (DayTimeInfo)startTime;
                    endWk = (DayTimeInfo)endTime;

                    _summerTime.SetComboSelItem(startWk, endWk);
                }
            }
        }

        private void DateTime_ButtonClick(object sender, RoutedEventArgs e)
        {
            // The button carries no value, so subscribers act on the click itself rather than on a
            // read from Value.
            if (ContentValueChanged != null)
            {
                ContentValueChanged(this, e);
            }
        }
    }
}
