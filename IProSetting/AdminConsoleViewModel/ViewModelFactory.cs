using System;

namespace Lorvolin.Bus.AdminConsole.ViewModel
{
    /// <summary>
    /// ViewModel の生成と保持
    /// 最初に要求されたときに生成し、以後は同じインスタンスを返す。
    /// </summary>
    /// <typeparam name="TVM">ViewModel の型</typeparam>
    public class ViewModelFactory<TVM> where TVM : class
    {
        #region Field
        private readonly Func<TVM> _create;
        private readonly object _lock = new object();
        private TVM _viewModel;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="create">ViewModel を生成する処理</param>
        public ViewModelFactory(Func<TVM> create)
        {
            _create = create ?? throw new ArgumentNullException(nameof(create));
        }
        #endregion

        #region Method
        /// <summary>
        /// ViewModel を取得する(未生成なら生成する)
        /// </summary>
        public TVM GetViewModel()
        {
            lock (_lock)
            {
                if (_viewModel == null)
                {
                    _viewModel = _create();
                }
                return _viewModel;
            }
        }
        #endregion
    }
}
