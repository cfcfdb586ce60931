/*
 * Holds process-wide state as static members: the wording table, the application log, the
 * read-only data folder and per-user folder, the destination, the display language, the font name
 * and sizes, and the log switch. Every value starts from a field or property initializer rather
 * than from an init call. A setter therefore replaces the value for every later reader at once.
 * The font sizes start as fixed offsets from a base of 14 (12 to 20) but are separate properties,
 * so changing one leaves the others unchanged.
 */
using System;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// アプリケーション全体で共有する状態（文言・ログ・パス・言語・フォント・仕向地）
    /// </summary>
    public static class SharedInstance
    {
        #region 列挙型

        /// <summary>
        /// 共通の文言ID（DLL戻り値の詳細コードとしても使う）
        /// </summary>
        public enum WordId
        {
            /// <summary>対象外機種エラー</summary>
            WI_ERR_DLL_FREE05 = 5105,
        }

        /// <summary>
        /// 仕向地種別の数値（CountryDestinationType の int 値と比較する）
        /// </summary>
        public enum CountryDestinationTypeEnum
        {
            /// <summary>日本</summary>
            JPN = (int)SystemAdmin.CountryDestinationTypes.Japan,
            /// <summary>中国</summary>
            CNS = (int)SystemAdmin.CountryDestinationTypes.China,
        }

        #endregion

        #region 定数

        /// <summary>データフォルダ名（実行ファイルのフォルダ配下）</summary>
        public const string DATA_FOLDER = "Data";

        /// <summary>基準フォントサイズ（14px相当）の既定値</summary>
        private const float DEFAULT_FONT_SIZE = 14f;

        #endregion

        #region フィールド

        /// <summary>文言テーブル</summary>
        private static WordingCtrl _wording = new WordingCtrl();

        /// <summary>アプリケーションログ</summary>
        private static readonly AppLogCtrl _appLog = new AppLogCtrl();

        /// <summary>データフォルダ（作業フォルダからの相対パス）</summary>
        private static string _dataPath = DATA_FOLDER;

        /// <summary>ユーザーデータフォルダ</summary>
        private static string _appDataPath = Path.Combine(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorvolin"), "AdminConsole");

        #endregion

        #region プロパティ

        /// <summary>
        /// 文言テーブル（言語の読み込みごとに作り直される）
        /// </summary>
        public static WordingCtrl Wording
        {
            get { return _wording; }
            // A null assignment is replaced by an empty WordingCtrl, so this getter never returns
            // null.
            set { _wording = value ?? new WordingCtrl(); }
        }

        /// <summary>
        /// アプリケーションログ
        /// </summary>
        public static AppLogCtrl AppLog
        {
            // The log is created once in a readonly field and has no setter, so every caller gets
            // the same instance.
            get { return _appLog; }
        }

        /// <summary>
        /// 読み取り専用データのフォルダ（文言ファイル、画像、設定の既定値など）。
        /// 既定は相対パスの Data: 画面の画像はこのパスから相対 URI（UriKind.Relative）で作られる。
        /// プログラムは起動時に作業フォルダを実行ファイルのフォルダにするので、実行ファイルのフォルダ配下の Data を指す。
        /// </summary>
        public static string DataPath
        {
            get { return _dataPath; }
            // Stored without checks, so a null or empty value is kept as given. A relative value
            // keeps resolving against whatever the current working directory is when it is used.
            set { _dataPath = value; }
        }

        /// <summary>
        /// ユーザーごとの書き込み可能なフォルダ（存在しない場合は呼び出し側が作成する）。
        /// 既定は %APPDATA%\Lorvolin\AdminConsole。
        /// </summary>
        public static string AppDataPath
        {
            // The default is computed once when the type initializes, from the roaming application
            // data folder.
            get { return _appDataPath; }
            // Assigned without validation, and this setter does not create the folder.
            set { _appDataPath = value; }
        }

        /// <summary>
        /// 仕向地
        /// </summary>
        public static SystemAdmin.CountryDestinationTypes CountryDestinationType { get; set; } = SystemAdmin.CountryDestinationTypes.Japan;

        /// <summary>
        /// 表示言語
        /// </summary>
        public static WordingCtrl.LanguageType Language { get; set; } = WordingCtrl.LanguageType.JAPANESE;

        /// <summary>
        /// 標準フォント名
        /// </summary>
        public static string StdFontFaceName { get; set; } = string.Empty;

        /// <summary>12px相当のフォントサイズ</summary>
        public static float FontSize12px { get; set; } = DEFAULT_FONT_SIZE - 2;

        /// <summary>13px相当のフォントサイズ</summary>
        public static float FontSize13px { get; set; } = DEFAULT_FONT_SIZE - 1;

        /// <summary>14px相当のフォントサイズ（基準）</summary>
        public static float FontSize14px { get; set; } = DEFAULT_FONT_SIZE;

        /// <summary>16px相当のフォントサイズ</summary>
        public static float FontSize16px { get; set; } = DEFAULT_FONT_SIZE + 2;

        /// <summary>18px相当のフォントサイズ</summary>
        public static float FontSize18px { get; set; } = DEFAULT_FONT_SIZE + 4;

        /// <summary>20px相当のフォントサイズ</summary>
        public static float FontSize20px { get; set; } = DEFAULT_FONT_SIZE + 6;

        /// <summary>
        /// ログ出力の有効/無効（AppLog はこれが true の間だけ書き込む）
        /// </summary>
        public static bool EnableLog { get; set; } = true;

        #endregion
    }
}
