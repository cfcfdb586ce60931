/*
 * Holds the content of a settings-memo flyout: title, tabs, height and the description rows.
 * LearnTitleText, LearnTitleInfo and GroupFlyoutData raise a change notification through the owner
 * view model, using the property's own name. The other properties are plain storage. When the
 * owner is null the notifying setters just store the value.
 */
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.IProSetting.ViewModel;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data
{
    /// <summary>
    /// 設定メモ(フライアウト)全体の表示データ
    /// </summary>
    public class OnsiteFlyoutMessageData
    {
        #region Field
        /// <summary>
        /// Backing fields exist only for the three properties whose setters notify the owner.
        /// </summary>
        private string _learnTitleText;
        private string _learnTitleInfo;
        private List<OnsiteFlyoutGroupMessageData> _groupFlyoutData;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="owner">このデータを表示するウィンドウのViewModel(変更通知先)</param>
        public OnsiteFlyoutMessageData(WindowBaseViewModel owner)
        {
            // Owner is get-only, so the notification target is fixed for the object's lifetime.
            Owner = owner;
            TabData = new List<OnsiteFlyoutTabData>();
            // Assigned through the property, so the owner already receives a GroupFlyoutData
            // notification during construction.
            GroupFlyoutData = new List<OnsiteFlyoutGroupMessageData>();
        }
        #endregion

        #region Property
        /// <summary>
        /// このデータを表示するウィンドウのViewModel
        /// </summary>
        public WindowBaseViewModel Owner { get; }

        /// <summary>
        /// フライアウトの見出し
        /// </summary>
        public string MessageTitle { get; set; }

        /// <summary>
        /// フライアウト上部のタブ
        /// </summary>
        public List<OnsiteFlyoutTabData> TabData { get; set; }

        /// <summary>
        /// フライアウトの高さ
        /// </summary>
        public double FlyoutHeight { get; set; }

        /// <summary>
        /// 説明の題名
        /// </summary>
        public string LearnTitleText
        {
            get { return _learnTitleText; }
            set { _learnTitleText = value; Owner?.RaisePropertyChanged(nameof(LearnTitleText)); }
        }

        /// <summary>
        /// 説明の概要
        /// </summary>
        public string LearnTitleInfo
        {
            get { return _learnTitleInfo; }
            set { _learnTitleInfo = value; Owner?.RaisePropertyChanged(nameof(LearnTitleInfo)); }
        }

        /// <summary>
        /// 説明の各段(画像・リンク・説明文)
        /// </summary>
        public List<OnsiteFlyoutGroupMessageData> GroupFlyoutData
        {
            get { return _groupFlyoutData; }
            // Only replacing the whole list notifies; adding to or removing from the existing List
            // raises nothing, since List<T> has no change events.
            set { _groupFlyoutData = value; Owner?.RaisePropertyChanged(nameof(GroupFlyoutData)); }
        }
        #endregion
    }
}
