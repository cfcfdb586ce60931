/*
 * Code-behind for the view that creates camera image save definitions; its constructor only loads
 * the layout defined in XAML through InitializeComponent and adds no logic of its own.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// カメラ画像保存定義作成オブジェクトのView部
    /// </summary>
    public partial class CameraContentCreateView : UserControl
    {
        /// <summary>
        /// CameraContentCreateView
        /// </summary>
        public CameraContentCreateView()
        {
            InitializeComponent();
        }

    }
}
