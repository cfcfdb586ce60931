using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Save button: runs the DataContext's SaveCommand with the button's window as the parameter
    /// (the command saves a picture of that window).
    /// </summary>
    public class ButtonSaveCustom : Button
    {
        #region Constructor

        /// <summary>Binds Command to "SaveCommand" and the parameter to the hosting window.</summary>
        public ButtonSaveCustom()
        {
            this.SetBinding(CommandProperty, new Binding("SaveCommand"));
            this.SetBinding(CommandParameterProperty, new Binding
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Window), 1),
            });
        }

        #endregion
    }
}
