namespace Lorvolin.Bus.AdminConsole.TORVEZA.WordKind.UD005.OptionVersionInfoView
{
    /// <summary>
    /// バージョン情報画面（OptionVersionInfoViewModel）の文言
    /// </summary>
    public static class OptionVersionInfoView
    {
        /// <summary>文言ID</summary>
        public enum Id : uint
        {
            /// <summary>バージョン情報（見出し）</summary>
            LvlVersionInfoTitle = 13981301,
            /// <summary>最新バージョンと現在のバージョン（{0}: 最新、{1}: 現在）</summary>
            LvlVersionInfoHeader = 13981302,
            /// <summary>最新バージョンを取得できなかった（{0}: 現在のバージョン）</summary>
            LvlVersionInfoHeaderErr = 13981303,
            /// <summary>バージョン情報の本文</summary>
            LvlVersionInfo = 13981304,
            /// <summary>説明（見出し）</summary>
            LvlExplanationTitle = 13981305,
            /// <summary>一覧の説明</summary>
            LvlGridExplanation = 13981306,
            /// <summary>説明の見出し（日本語版）</summary>
            LvlExplanationHeaderJap = 13981307,
            /// <summary>説明の見出し</summary>
            LvlExplanationHeader = 13981308,
            /// <summary>説明（日本語版）</summary>
            LvlExplanationJap = 13981309,
            /// <summary>説明</summary>
            LvlExplanation = 13981310,
        }
    }
}

namespace Lorvolin.Bus.AdminConsole.TORVEZA.WordKind.UD009
{
    /// <summary>
    /// 録画機設定画面（WordModel_RecorderSettingsView）の文言
    /// </summary>
    public static class RecorderSettingsView
    {
        /// <summary>文言</summary>
        public static class Word
        {
            /// <summary>文言ID</summary>
            public enum Id : uint
            {
                /// <summary>オフラインエディタを起動する</summary>
                SelectRecOfflineEditor = 13981321,
                /// <summary>設定データをテキストに変換する</summary>
                SelectRecConvertText = 13981322,
                /// <summary>録画機の機種</summary>
                RecModel = 13981323,
                /// <summary>バージョン</summary>
                Version = 13981324,
                /// <summary>言語</summary>
                Language = 13981325,
                /// <summary>ファイル名</summary>
                FileName = 13981326,
                /// <summary>ファイルを開く</summary>
                OpenFile = 13981327,
                /// <summary>ファイル選択の絞込み</summary>
                FilterOpenFile = 13981328,
                /// <summary>処理開始</summary>
                StartProcess = 13981329,
                /// <summary>ファイルが見つからない</summary>
                FileNotFound = 13981330,
                /// <summary>エディタ起動ボタンのツールチップ</summary>
                LaunchEditorTooltip = 13981331,
                /// <summary>変換ボタンのツールチップ</summary>
                ConvertFileTooltip = 13981332,
            }
        }
    }
}
