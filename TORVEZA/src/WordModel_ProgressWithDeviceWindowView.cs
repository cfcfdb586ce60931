/*
 * Holds the fixed texts of the device progress window, loaded from the shared wording resources by
 * resource ID. The view model calls SetWord in its constructor and again in its own SetWord, then
 * fills WindowTitle itself and raises the change notification for the whole object, since these
 * plain properties raise none. DispMessage and WaitingMsg are loaded from the same resource ID.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// このウィンドウが表示する文字データのクラス
    /// </summary>
    public class WordModel_ProgressWithDeviceWindowView
    {
        #region Property
        // ヘッダータイトル
        public string WindowTitle { get; set; }
        public string DispMessage { get; set; }
        public string StartDateTitle { get; set; }
        public string EndDateTitle { get; set; }
        public string CompleteCntTitle { get; set; }
        public string Complete { get; set; }
        public string Cancel { get; set; }
        public string Wait { get; set; }
        public string Downloading { get; set; }
        public string Start { get; set; }
        public string CancellingMsg { get; set; }
        public string CancelledMsg { get; set; }
        public string WaitingMsg { get; set; }

        #endregion Property


        #region Method
        
        /// <summary>
        /// 文字列設定
        /// </summary>
        public void SetWord()
        {
            // Cleared here; the view model assigns the real title from WindowTitleWordID right
            // after this call.
            this.WindowTitle = string.Empty;

            // メッセージ
            this.DispMessage = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SM_00005);
            // 実施日時(From)
            this.StartDateTitle = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SELF_WINDOW_PROGRESS_DEVICE_10027);
            // 実施日時(To)
            this.EndDateTitle = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SELF_WINDOW_PROGRESS_DEVICE_10028);
            // 完了
            this.CompleteCntTitle = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SELF_WINDOW_PROGRESS_DEVICE_10029);
            // 完了ボタン。装置一覧へ
            this.Complete = SharedInstance.Wording.GetWord((int)eResouceId.IDS_CP_12007);
            // 中止ボタン
            this.Cancel = SharedInstance.Wording.GetWord((int)eResouceId.IDS_CP_12006);
            // 装置処理中
            this.Wait = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SELF_WINDOW_PROGRESS_DEVICE_10032);
            // 更新中
            this.Downloading = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SELF_WINDOW_PROGRESS_DEVICE_10033);
            // 更新開始ボタン
            this.Start = SharedInstance.Wording.GetWord((int)eResouceId.IDS_CP_12005);
            // 中止中
            this.CancellingMsg = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SELF_WINDOW_PROGRESS_DEVICE_10002);
            // 処理を中止しました
            this.CancelledMsg = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SELF_WINDOW_PROGRESS_DEVICE_10003);
            // 処理待ちメッセージ
            this.WaitingMsg = SharedInstance.Wording.GetWord((int)eResouceId.IDS_SM_00005);
        }

        #endregion Method
    }

}
