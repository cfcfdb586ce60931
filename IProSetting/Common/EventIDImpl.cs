namespace Lorvolin.Bus.AdminConsole.IProSetting.Common
{
    #region enum宣言
    /// <summary>
    /// オンサイト学習画面が管理コンソールへ通知するイベントID(AdminConsoleEventArgs.EventID)
    /// 値は管理コンソールのイベント番号(TORVEZA_EventID)と同じ。
    /// </summary>
    public enum EventIDImpl
    {
        /// <summary>学習結果の拡大表示(iPro設定ツールで開く)</summary>
        BT_SELECT_MODELINFO365 = 1023,
        /// <summary>学習済みファイル更新の開始</summary>
        DCT_ONSITE_LEARNING_UL_EX_ANS = 1024,
        /// <summary>学習済みファイル更新の停止(アップロード中)</summary>
        BT_ONSITE_LEARNING_UL_BT_1 = 1025,
        /// <summary>追加学習の停止(アップロード後の学習中)</summary>
        BT_ONSITE_LEARNING_UL_BT_2 = 1026,
        /// <summary>学習済みファイル保存(保存前の確認)</summary>
        BT_ONSITE_LEARNING_DL_BT_1 = 1027,
        /// <summary>学習済みファイル保存の実行</summary>
        DCT_ONSITE_LEARNING_DL_EX_ANS = 1028,
        /// <summary>学習済みファイル保存の停止</summary>
        DCT_ONSITE_LEARNING_DL_CANCEL_ANS = 1029,
        /// <summary>解析デモ画面の表示</summary>
        EVENT_SELECT_ENV_MODELPAGE = 1030,
    }
    #endregion
}
