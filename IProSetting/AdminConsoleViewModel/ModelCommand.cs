using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lorvolin.Bus.AdminConsole.ViewModel
{
    /// <summary>
    /// ViewModelFactory から取得した ViewModel に対して処理を行うコマンド
    /// </summary>
    /// <typeparam name="TVM">ViewModel の型</typeparam>
    public class ModelCommand<TVM> : ICommand where TVM : class
    {
        #region Field
        private readonly ViewModelFactory<TVM> _factory;
        private readonly Action<TVM> _action;
        private readonly bool _runAsync;
        private bool _isRunning;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="factory">ViewModel の取得元</param>
        /// <param name="action">ViewModel に対して行う処理</param>
        /// <param name="runAsync">true のとき処理をバックグラウンドで実行し、終わるまで再実行できなくする。
        /// false のとき呼び出したスレッド(UIスレッド)で実行する</param>
        public ModelCommand(ViewModelFactory<TVM> factory, Action<TVM> action, bool runAsync)
        {
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
            _action = action ?? throw new ArgumentNullException(nameof(action));
            _runAsync = runAsync;
        }
        #endregion

        #region ICommand
        /// <summary>
        /// 実行可否の変化通知
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// 実行可否(バックグラウンド実行中は false)
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return !_isRunning;
        }

        /// <summary>
        /// 処理を実行する
        /// </summary>
        public async void Execute(object parameter)
        {
            TVM viewModel = _factory.GetViewModel();
            if (!_runAsync)
            {
                _action(viewModel);
                return;
            }

            SetRunning(true);
            try
            {
                await Task.Run(() => _action(viewModel));
            }
            finally
            {
                SetRunning(false);
            }
        }
        #endregion

        #region Method
        private void SetRunning(bool isRunning)
        {
            _isRunning = isRunning;
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
