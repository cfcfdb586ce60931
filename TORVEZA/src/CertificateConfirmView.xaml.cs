using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// CertificateConfirmView.xaml の相互作用ロジック（証明書の確認結果画面）
    /// </summary>
    public partial class CertificateConfirmView : UserControl
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ：確認結果の一覧を CertificateConfirmViewModel の表示データと列にバインドする
        /// </summary>
        public CertificateConfirmView()
        {
            // The named controls exist only after InitializeComponent.
            InitializeComponent();

            this.cdDeviceList.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            // The list is display only: the rows and columns come one way from the view model.
            this.dgDeviceList.SetBindControl(ItemsControl.ItemsSourceProperty, "DeviceDataTable", BindingMode.OneWay);
            this.dgDeviceList.SetBindControl(DataGridCustom.ColumnListProperty, "ColumnList", BindingMode.OneWay);
            this.dgDeviceList.SetBindControl(Control.FontSizeProperty, "FontSize");
        }

        #endregion
    }
}
