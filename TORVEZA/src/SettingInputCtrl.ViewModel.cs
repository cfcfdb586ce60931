/*
 * Holds the input for one setting and the view model behind the setting-input control.
 * SettingInputItem is a plain property bag with no logic; it carries a setting's value, device and
 * channel numbers, a summer-time range, bitrate choices and multicast details.
 * SettingInputCtrlViewModel exposes text, password and error-text properties that raise change
 * notifications. It maps each control kind to one of those property names, so validation errors
 * are added to or removed from the matching bound property through the base class. Its
 * data-transfer overrides do nothing.
 */
using System.Collections.Generic;
using System.Security;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class SettingInputItem
    {
        public object Value { get; set; }

        public AcSettingCtrl.DevSettingData.DeviceProperty ColKind { get; set; }

        public int ItemKind { get; set; }

        public int DevID { get; set; }

        public int ChNo { get; set; }

        public bool AllCopyChecked { get; set; }

        public object SummerTimeStart { get; set; }

        public object SummerTimeEnd { get; set; }

        public int BitrateSelId { get; set; }

        public string BitrateFreeWord { get; set; }

        public string MulticastAddress { get; set; }

        public int MulticastType { get; set; }
    }




    public class SettingInputCtrlViewModel : ViewModelBase
    {
        private string _textValue;
        private SecureString _password;
        private string _txtErr;

        private string _summerTimeTxtErr;

        public string TextValue
        {
            get { return _textValue; }
            set { _textValue = value; RaisePropertyChanged("TextValue"); }
        }

        public SecureString Password
        {
            get { return _password; }
            set { _password = value; RaisePropertyChanged("Password"); }
        }

        public string TxtErr
        {
            get { return _txtErr; }
            set { _txtErr = value; RaisePropertyChanged("TxtErr"); }
        }

        public string SummerTimeTxtErr
        {
            get { return _summerTimeTxtErr; }
            set { _summerTimeTxtErr = value; RaisePropertyChanged("SummerTimeTxtErr"); }
        }

        public SettingInputCtrlViewModel()
        {
            // The password starts as an empty SecureString, so reading Password before anything is
            // assigned gives an empty value instead of null.
            _password = new SecureString();
        }

        public void AddError(SettingInputCtrl.ControlKind ctrlKind, string errMsg)
        {
            string propName = GetPropName(ctrlKind);
            // GetPropName returns an empty string for any control kind missing from its switch;
            // this check then skips the base call, so no error is ever keyed on an empty name.
            if (propName.Length > 0)
            {
                base.AddError(propName, errMsg);
            }
        }

        public void RemoveError(SettingInputCtrl.ControlKind ctrlKind)
        {
            string propName = GetPropName(ctrlKind);
            if (propName.Length > 0)
            {
                // Uses the same empty-name guard as AddError, so removing an error for an unmapped
                // kind does nothing.
                base.RemoveError(propName);
            }
        }

        private string GetPropName(SettingInputCtrl.ControlKind ctrlKind)
        {
            string propName = string.Empty;

            switch (ctrlKind)
            {
                case SettingInputCtrl.ControlKind.textbox: propName = "TextValue"; break;
                case SettingInputCtrl.ControlKind.passwordbox: propName = "Password"; break;
                // The ipInput and multiCastAddr kinds both map to TxtErr, so errors from either
                // control are stored under the same key.
                case SettingInputCtrl.ControlKind.ipInput: propName = "TxtErr"; break;
                case SettingInputCtrl.ControlKind.summerTime: propName = "SummerTimeTxtErr"; break;
                case SettingInputCtrl.ControlKind.multiCastAddr: propName = "TxtErr"; break;
            }

            return propName;
        }

        public override void SetWord()
        {
            // nop
        }

        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // nop
        }

        /// <summary>
        /// Returns a new empty list rather than null, so callers can enumerate the result without a
        /// null check.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // nop
            return new List<ViewItemData>();
        }
    }
}
