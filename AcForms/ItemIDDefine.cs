namespace Lorvolin.Bus.AdminConsole.AcForms
{
    #region enum宣言
    /// <summary>
    /// ナンバー認識(キャプチャー)画面とやり取りする表示項目ID(ViewItemData.ItemID)
    /// </summary>
    public enum ItemIDDefine
    {
        /// <summary>モデルのプロジェクト名</summary>
        ModelProjectName = 1,
        /// <summary>検出CSVの進捗メッセージ</summary>
        ProgressDetectCSVMessage,
        /// <summary>検出CSVのエラーコード</summary>
        ProgressDetectCSVErrorCode,
        /// <summary>検出CSVの詳細メッセージ</summary>
        ProgressDetectCSVDetailMessage,
        /// <summary>カメラ接続結果</summary>
        ConnectCameraResult,
        /// <summary>新規キャプチャーのモデルのプロジェクト名</summary>
        NewCaptureModelProjectName,
        /// <summary>新規キャプチャー未完了</summary>
        NewCaptureNotCompleted,
        /// <summary>プレート確認フォルダ名</summary>
        PlateConfirmationFolderName,
    }
    #endregion
}
