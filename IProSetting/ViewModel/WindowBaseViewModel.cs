/*
 * Base for window view models: derived classes call RaisePropertyChanged after changing a value,
 * so bound WPF controls refresh.
 */
using System.ComponentModel;

namespace Lorvolin.Bus.AdminConsole.IProSetting.ViewModel
{
    /// <summary>
    /// ウィンドウ用ViewModelの基底クラス
    /// 表示データ(フライアウトのメッセージなど)の持ち主として渡され、変更通知を仲介する。
    /// </summary>
    public class WindowBaseViewModel : INotifyPropertyChanged
    {
        #region Event
        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Method
        /// <summary>
        /// プロパティ変更を通知する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        public void RaisePropertyChanged(string propertyName)
        {
            // With no subscriber the event is null and the call does nothing; the sender is always
            // this view model.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
