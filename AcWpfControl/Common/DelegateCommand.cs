using System;
using System.Windows.Input;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Command that runs an action (with or without the command parameter); bound to Button.Command by the views.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        #region Fields

        private readonly Action<object> _execute;

        #endregion

        #region Constructor

        /// <summary>Command that runs the action.</summary>
        public DelegateCommand(Action execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException(nameof(execute));
            }
            _execute = parameter => execute();
        }

        /// <summary>Command that runs the action with the command parameter.</summary>
        public DelegateCommand(Action<object> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        #endregion

        #region ICommand

        /// <summary>Never raised: the command can always run.</summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>The command can always run.</summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>Runs the action with the parameter.</summary>
        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        /// <summary>Runs the action without a parameter.</summary>
        public void Execute()
        {
            _execute(null);
        }

        #endregion
    }
}
