/*
 * Builds a bit-rate picker in which a combo box lists bit-rate choices and a text box with a kbps
 * label is enabled only for one selected ID. MakeCmbList reads the choices for a property from the
 * word table, and SetFreeBandwidth reads the stored free-entry value from the device settings.
 * Each combo-box selection change re-runs CheckBandwidthFree, which enables or clears the text
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// BitRateCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class BitRateCtrl : UserControl
    {
        public BitRateCtrl(DevSettingData devData, ItemWordCtrl itemWordCtrl,
                           DevSettingData.DeviceProperty colKind, int chNo)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the string table for colKind from objItemWordCtrl and returns null when none
        /// exists, so callers must tell that apart from an empty list. Entries whose Value is -1
        /// are left out. The rest are sorted by ascending Value: for example, values 3, 1, 2 become
        /// 1, 2, 3.
        /// </summary>
        public List<ComboItemInfo> MakeCmbList(DevSettingData devData, 
                                               DevSettingData.DeviceProperty colKind,
                                               ItemWordCtrl objItemWordCtrl)
        {
            List<ComboItemInfo> objItemList = new List<ComboItemInfo>();
            ComboItemInfo comboItemInfo = new ComboItemInfo();

            String strString = null;
            List<LanguageItemInfo> objValueStrList = null;

            objItemWordCtrl.GetPropertyStringTable(colKind, ref objValueStrList);
            if (objValueStrList == null)
            {
                return null;
            }

            int iCnt = objValueStrList.Count;
            for (int i = 0; i < iCnt; i++)
            {
                strString = objValueStrList[i].ValueStr;
                if (objValueStrList[i].Value == -1)
                {
                    strString = "";
                }
                else
                {
                    comboItemInfo = new ComboItemInfo();
                    comboItemInfo.Value = objValueStrList[i].Value;
                    comboItemInfo.ValueString = strString;
                    objItemList.Add(comboItemInfo);
                }
            }

            // The comparison subtracts b.Value from a.Value, so a negative result puts a first and
            // a positive result puts b first.
            if (objItemList.Count > 0)
            {
                objItemList.Sort(delegate(ComboItemInfo a, ComboItemInfo b)
                {
                    return (a.Value - b.Value);
                });
            }
            return objItemList;
        }

        private void cmbBitrate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CheckBandwidthFree();
        }

        /// <summary>
        /// Returns true and enables the entry when the selected ID is 0x16. Any other ID empties
        /// the text box and disables it, so a typed value does not stay behind after the user picks
        /// a fixed rate.
        /// </summary>
        private bool CheckBandwidthFree()
        {
            //自由設定のチェック
            if (cmbBitrate.SelectedID == 0x16)
            {
                this.txtBitrate.IsEnabled = true;
                this.lblKbps.IsEnabled = true;
                return true;
            }
            else
            {
                this.txtBitrate.Text = string.Empty;
                this.txtBitrate.IsEnabled = false;
                this.lblKbps.IsEnabled = false;
                return false;
            }
        }

        /// <summary>
        /// Maps each videobitrate1 to 4 property to its matching videobitratefree property and
        /// returns that property's stored value as text, or an empty string when it has no value.
        /// </summary>
        public string SetFreeBandwidth(DevSettingData devData, 
                                       DevSettingData.DeviceProperty colKind,
                                       ItemWordCtrl objItemWordCtrl)
        {
            object value = null;

            // Any colKind outside the four switch cases keeps this default and reads
            // videobitratefree1.
            DevSettingData.DeviceProperty free = DevSettingData.DeviceProperty.videobitratefree1;

            switch (colKind)
            {
                case DevSettingData.DeviceProperty.videobitrate1:
                    free = DevSettingData.DeviceProperty.videobitratefree1;
                    break;
                case DevSettingData.DeviceProperty.videobitrate2:
                    free = DevSettingData.DeviceProperty.videobitratefree2;
                    break;
                case DevSettingData.DeviceProperty.videobitrate3:
                    free = DevSettingData.DeviceProperty.videobitratefree3;
                    break;
                case DevSettingData.DeviceProperty.videobitrate4:
                    free = DevSettingData.DeviceProperty.videobitratefree4;
                    break;
            }


            devData.GetItemValue(free, ref value);
            if (value == null)
            {
                return string.Empty;
            }
            else
            {
                return value.ToString();
            }
        }
    }
}
