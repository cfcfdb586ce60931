/*
 * Sets up a device list grid by binding its selected-row count and filtered row IDs, the count
 * labels, and the next and previous buttons to view-model paths given as strings. When a row is
 * selected, the row is handed to the view model as a DataRowView, so the grid's items must be
 * DataRowViews.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// CameraSettingDevListView.xaml の相互作用ロジック
    /// </summary>
    public partial class CameraSettingDevListView : UserControl
    {
        public CameraSettingDevListView()
        {
            InitializeComponent();

            // The grid's check count and lbl_DevCount both use DevCount, so the label shows the
            // count the grid writes back.
            AcWpfUtility.SetBindControl(this.dgDeviceList, DataGridCustom.CheckCountProperty,
                 "DevCount", BindingMode.TwoWay);
            // The ids of the rows the filter leaves shown flow back into FilterUniqueIdList.
            AcWpfUtility.SetBindControl(this.dgDeviceList, DataGridCustom.FilteringUniqueIdListProperty,
                 "FilterUniqueIdList", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.pnl_SelectCount, StackPanel.MarginProperty,
                 "Margin_SelectDeviceCnt", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lbl_DeviceNum, TextBlock.TextProperty,
                 "WordModel.DeviceNum", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lbl_DevCount, TextBlock.TextProperty,
                 "DevCount", BindingMode.OneWay);
        

            // FindResource throws if "ArrowBrush" is not defined in the application resources. The
            // same brush object is set on both arrow buttons.
            SolidColorBrush mark = (SolidColorBrush)Application.Current.FindResource("ArrowBrush");
            AcWpfUtility.SetBindControl(this.btnNext, Control.ToolTipProperty,
                 "WordModel.BtnNext", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnNext, Button.CommandProperty,
                 "NextRowCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnNext, Control.MarginProperty,
                 "Margin_btnNext", BindingMode.OneWay);
            this.btnNext.Foreground = mark; 
            
            AcWpfUtility.SetBindControl(this.btnPrev, Control.ToolTipProperty,
                 "WordModel.BtnPrev", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnPrev, Button.CommandProperty,
                 "BackRowCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnPrev, Control.MarginProperty,
                 "Margin_btnPrev", BindingMode.OneWay);
            this.btnPrev.Foreground = mark;   

        }

        private void dgDeviceList_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the guard stops Items from being
            // read with an invalid index.
            if (dgDeviceList.SelectedIndex >= 0)
            {
                // The hard cast throws if DataContext holds another type. Only a missing
                // DataContext, which is null, is skipped by the check below.
                CameraSettingDevListViewModel objViewModel = (CameraSettingDevListViewModel)this.DataContext;
                if (objViewModel != null)
                {
                    objViewModel.SelectRowData = (DataRowView)dgDeviceList.Items[dgDeviceList.SelectedIndex];
                }
            }

        }
    }
}
