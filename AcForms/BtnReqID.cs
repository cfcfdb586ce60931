namespace Lorvolin.Bus.AdminConsole.AcForms
{
    #region enum宣言
    /// <summary>
    /// 初期化ボタンの要求ID(StartInitializeSetting に渡す初期化モード)
    /// 値は初期化モード(AC.PSS.InitMode)と同じ番号。
    /// </summary>
    public enum BtnReqID
    {
        /// <summary>初期化なし(バックフォーカス)</summary>
        BackFocus = 0,
        /// <summary>設定データの初期化</summary>
        InitialData = 1,
        /// <summary>HTMLファイル(Webキャッシュ)の初期化</summary>
        InitialHtml = 2,
        /// <summary>全初期化</summary>
        InitialAll = 3,
        /// <summary>再起動</summary>
        InitialRestart = 5,
        /// <summary>リセット</summary>
        InitialReset = 6,
    }
    #endregion
}
