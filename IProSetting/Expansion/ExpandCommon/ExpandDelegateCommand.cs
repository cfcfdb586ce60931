using System;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Expansion.ExpandCommon
{
    /// <summary>
    /// イベント引数(ステッパーの画面遷移イベントなど)をそのまま処理に渡すコマンド(常に実行可能)
    /// </summary>
    public class ExpandDelegateCommand : DelegateCommand
    {
        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="execute">実行する処理(引数はイベント引数)</param>
        public ExpandDelegateCommand(Action<object> execute) : base(execute)
        {
        }
        #endregion
    }
}
