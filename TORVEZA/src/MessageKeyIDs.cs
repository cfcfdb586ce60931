namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 文言ID（リソースのメッセージキー）。
    /// Each member's value is the word id in its name (ID_11130050 = 11130050), the key passed to
    /// SharedInstance.Wording.GetWord.
    /// </summary>
    public enum MessageKeyIDs
    {
        /// <summary>設定データの保存フォルダ名</summary>
        ID_11130013 = 11130013,
        /// <summary>確認</summary>
        ID_11130047 = 11130047,
        /// <summary>エラー</summary>
        ID_11130050 = 11130050,
        /// <summary>重複エラー</summary>
        ID_11130052 = 11130052,
        /// <summary>IDまたはパスワードが不正です</summary>
        ID_11150006 = 11150006,
        /// <summary>未サポート機器</summary>
        ID_11150007 = 11150007,
        /// <summary>IPアドレス重複</summary>
        ID_11150060 = 11150060,
        /// <summary>ファイルフォーマット不一致</summary>
        ID_11150061 = 11150061,
        /// <summary>ファイル拡張子不正</summary>
        ID_11150062 = 11150062,
        /// <summary>ファイルパスマルチバイト</summary>
        ID_11150063 = 11150063,
        /// <summary>ログファイル保存エラー</summary>
        ID_11150064 = 11150064,
        /// <summary>ファイルオープンエラー</summary>
        ID_11150065 = 11150065,
        /// <summary>機器情報ファイル読み込みエラー</summary>
        ID_11150066 = 11150066,
        /// <summary>機器情報ファイル保存エラー</summary>
        ID_11150067 = 11150067,
        /// <summary>接続タイムアウト#code</summary>
        ID_11150068 = 11150068,
        /// <summary>未更新：設定と同じファームウェアバージョン</summary>
        ID_11150069 = 11150069,
        /// <summary>バージョンアップ非対象機器です</summary>
        ID_11150070 = 11150070,
        /// <summary>指定範囲内にIPアドレスが存在しません</summary>
        ID_11150071 = 11150071,
        /// <summary>設定値をクリアしますか？</summary>
        ID_11150072 = 11150072,
        /// <summary>バージョンアップ非対象機器がExtUnit接続されています</summary>
        ID_11150073 = 11150073,
        /// <summary>ファームウェア未検出</summary>
        ID_11150074 = 11150074,
        /// <summary>機器設定値取得エラー</summary>
        ID_11150075 = 11150075,
        /// <summary>サポートしていない機器です</summary>
        ID_11150076 = 11150076,
        /// <summary>機器検出に失敗</summary>
        ID_11150077 = 11150077,
        /// <summary>IPアドレスが重複</summary>
        ID_11150078 = 11150078,
        /// <summary>装置のIPアドレスが重複しています</summary>
        ID_11150079 = 11150079,
        /// <summary>初期化のため次回更新時にチェックを外してください</summary>
        ID_11150080 = 11150080,
        /// <summary>機器検出に失敗しました（他のアプリが使用中です）</summary>
        ID_11150081 = 11150081,
        /// <summary>バージョン変更はレガシーモデルには設定できません</summary>
        ID_11150082 = 11150082,
        /// <summary>設定情報の保存に失敗しました</summary>
        ID_11150083 = 11150083,
        /// <summary>設定ファイルが最終バージョン用のためレガシーモデルをスキャンできません</summary>
        ID_11150084 = 11150084,
        /// <summary>最新バージョンを先に適用してください</summary>
        ID_11150085 = 11150085,
        /// <summary>バージョン（V4.00）を先に適用してください</summary>
        ID_11150086 = 11150086,
        /// <summary>バージョン（V2.xx）を先に適用してください</summary>
        ID_11150087 = 11150087,
        /// <summary>認証情報無しまたは対応していない機器です</summary>
        ID_11150088 = 11150088,
        /// <summary>PTZドライバの切替後、復帰不能となりました</summary>
        ID_11150089 = 11150089,
        /// <summary>カメラソフト・バージョンアップ（ログのフォルダ名・ファイル名）</summary>
        ID_13160001 = 13160001,
    }
}
