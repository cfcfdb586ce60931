using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data
{
    /// <summary>
    /// 設定メモ(フライアウト)の1段分の表示データ
    /// 画像・リンク・説明文のいずれかを表示する。
    /// </summary>
    public class OnsiteFlyoutGroupMessageData
    {
        #region enum宣言
        /// <summary>
        /// リンクを押したときに行う操作
        /// </summary>
        public enum LinkType
        {
            /// <summary>オフライン学習アプリのフォルダビュー設定を更新する</summary>
            オフライン学習アプリ_フォルダビュー設定更新,
            /// <summary>データをダウンロードする</summary>
            データダウンロード,
            /// <summary>学習結果をWebから取り込む</summary>
            学習結果web取込,
        }
        #endregion

        #region Property
        /// <summary>
        /// 表示する画像(null のときは画像なし)
        /// </summary>
        public BitmapFrame GroupImageDataSource { get; set; }

        /// <summary>
        /// 画像の表示幅
        /// </summary>
        public int GroupImageDataSourceWidth { get; set; }

        /// <summary>
        /// 画像の表示高さ
        /// </summary>
        public int GroupImageDataSourceHeight { get; set; }

        /// <summary>
        /// true のときリンクとして表示する
        /// </summary>
        public bool IsLink { get; set; }

        /// <summary>
        /// true のとき黒系の文字色で表示する
        /// </summary>
        public bool IsBlack { get; set; }

        /// <summary>
        /// リンクの文言
        /// </summary>
        public string LinkText { get; set; }

        /// <summary>
        /// 説明文
        /// </summary>
        public string GroupInfo { get; set; }

        /// <summary>
        /// リンクを押したときに行う操作(並び順に実行する)
        /// </summary>
        public List<LinkType> LinkTypeObject { get; set; }
        #endregion
    }
}
