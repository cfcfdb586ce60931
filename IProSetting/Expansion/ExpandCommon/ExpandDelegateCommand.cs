using System;
using System.Windows.Input;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Expansion.ExpandCommon
{
    /// <summary>
    /// イベント引数(ステッパーの画面遷移イベントなど)をそのまま処理に渡すコマンド(常に実行可能)
    /// </summary>
    public class ExpandDelegateCommand : ICommand
    {
        #region Field
        private readonly Action<object> _execute;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="execute">実行する処理(引数はコマンドパラメーター)</param>
        public ExpandDelegateCommand(Action<object> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }
        #endregion

        #region ICommand
        /// <summary>
        /// 実行可否の変化通知(常に実行可能なので発生しない)
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        /// <summary>
        /// 実行可否(常に true)
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// 処理を実行する
        /// </summary>
        public void Execute(object parameter)
        {
            _execute(parameter);
        }
        #endregion
    }
}
