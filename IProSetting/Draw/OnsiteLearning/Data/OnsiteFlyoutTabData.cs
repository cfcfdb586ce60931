using System.Windows.Input;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data
{
    /// <summary>
    /// 設定メモ(フライアウト)のタブ1つ分のデータ
    /// </summary>
    public class OnsiteFlyoutTabData
    {
        #region Property
        /// <summary>
        /// タブの表示名
        /// </summary>
        public string TabName { get; set; }

        /// <summary>
        /// タブをクリックしたときの処理
        /// </summary>
        public MouseButtonEventHandler TabClickCommand { get; set; }
        #endregion
    }
}
