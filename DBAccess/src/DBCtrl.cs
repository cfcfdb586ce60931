using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

using Microsoft.Data.Sqlite;

using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.dbAccess
{
    /// <summary>
    /// ローカルデータベース（SQLiteファイル）へのアクセス。
    /// The database holds the program's read-only tables (models, device properties, CGI names...).
    /// It is created from the SQL script shipped with the program (Data\AdminConsoleDb.sql under
    /// <see cref="SharedInstance.DataPath"/>) as the file AdminConsole.db under
    /// <see cref="SharedInstance.AppDataPath"/>, and rebuilt when the script is newer than the file.
    /// Each query opens its own connection, so one instance may be used from several threads.
    /// </summary>
    public class DBCtrl
    {
        #region 定数

        /// <summary>データベースファイル名</summary>
        public const string DB_FILE_NAME = "AdminConsole.db";

        /// <summary>データベース作成スクリプトのファイル名（DataPath 配下）</summary>
        public const string SCRIPT_FILE_NAME = "AdminConsoleDb.sql";

        /// <summary>存在確認に使うテーブル</summary>
        private const string CHECK_TABLE_NAME = "t_model_info";

        #endregion

        #region フィールド

        /// <summary>ネイティブライブラリの準備を一度だけ行うためのロック</summary>
        private static readonly object _initLock = new object();

        /// <summary>ネイティブライブラリの準備済みフラグ</summary>
        private static bool _providerReady;

        /// <summary>作成処理の排他</summary>
        private readonly object _createLock = new object();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 既定の場所（AppDataPath\AdminConsole.db、DataPath\AdminConsoleDb.sql）を使う
        /// </summary>
        public DBCtrl()
            : this(Path.Combine(SharedInstance.AppDataPath ?? string.Empty, DB_FILE_NAME),
                   Path.Combine(SharedInstance.DataPath ?? string.Empty, SCRIPT_FILE_NAME))
        {
        }

        /// <summary>
        /// 場所を指定して作成する
        /// </summary>
        /// <param name="dbFilePath">データベースファイルのパス</param>
        /// <param name="scriptFilePath">作成スクリプトのパス</param>
        public DBCtrl(string dbFilePath, string scriptFilePath)
        {
            DbFilePath = dbFilePath;
            ScriptFilePath = scriptFilePath;
        }

        #endregion

        #region プロパティ

        /// <summary>データベースファイルのパス</summary>
        public string DbFilePath { get; private set; }

        /// <summary>作成スクリプトのパス</summary>
        public string ScriptFilePath { get; private set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// データベースファイルが存在しない場合は作成スクリプトから作成する（接続は保持しない）
        /// </summary>
        /// <returns>true:ファイルあり（作成済み含む） false:作成失敗</returns>
        public bool CreateDbIfNotExist()
        {
            lock (_createLock)
            {
                if (File.Exists(DbFilePath))
                {
                    return true;
                }
                return CreateFromScript();
            }
        }

        /// <summary>
        /// データベースを使用可能にする。
        /// The file is created when missing, rebuilt when the script is newer than the file or
        /// when the file lacks the tables, and then opened once to check it.
        /// </summary>
        /// <returns>true:使用可能 false:使用不可</returns>
        public bool InitializeDB()
        {
            lock (_createLock)
            {
                bool rebuild = !File.Exists(DbFilePath);
                if (!rebuild && File.Exists(ScriptFilePath)
                    && File.GetLastWriteTimeUtc(ScriptFilePath) > File.GetLastWriteTimeUtc(DbFilePath))
                {
                    rebuild = true;
                }
                if (!rebuild && !HasTable(CHECK_TABLE_NAME))
                {
                    rebuild = true;
                }
                if (rebuild && !CreateFromScript())
                {
                    return false;
                }
                return HasTable(CHECK_TABLE_NAME);
            }
        }

        /// <summary>
        /// SELECT文を実行して結果を表に入れる。表の既存の行は消してから入れる。
        /// </summary>
        /// <param name="table">結果を入れる表（同じ表を使い回してよい）</param>
        /// <param name="sql">SELECT文</param>
        /// <returns>true:成功 false:失敗（表は空）</returns>
        public bool SelectDB(DataTable table, string sql)
        {
            if (table == null)
            {
                return false;
            }
            table.Clear();
            try
            {
                using (SqliteConnection con = OpenConnection(SqliteOpenMode.ReadOnly))
                using (SqliteCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        table.BeginLoadData();
                        table.Load(reader);
                        table.EndLoadData();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                table.Clear();
                WriteErrorLog("SelectDB", ex);
                return false;
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// スクリプトから一時ファイルにデータベースを作り、完成後に置き換える
        /// </summary>
        private bool CreateFromScript()
        {
            string tmpPath = DbFilePath + ".tmp";
            try
            {
                string script = File.ReadAllText(ScriptFilePath, System.Text.Encoding.UTF8);
                string dir = Path.GetDirectoryName(Path.GetFullPath(DbFilePath));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (File.Exists(tmpPath))
                {
                    File.Delete(tmpPath);
                }

                using (SqliteConnection con = OpenConnection(tmpPath, SqliteOpenMode.ReadWriteCreate))
                using (SqliteTransaction tran = con.BeginTransaction())
                using (SqliteCommand cmd = con.CreateCommand())
                {
                    cmd.Transaction = tran;
                    cmd.CommandText = script;
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                }
                // Pooled handles keep the file open on Windows; release them before the move.
                SqliteConnection.ClearAllPools();

                if (File.Exists(DbFilePath))
                {
                    File.Delete(DbFilePath);
                }
                File.Move(tmpPath, DbFilePath);
                return true;
            }
            catch (Exception ex)
            {
                SqliteConnection.ClearAllPools();
                try
                {
                    if (File.Exists(tmpPath))
                    {
                        File.Delete(tmpPath);
                    }
                }
                catch (IOException)
                {
                }
                WriteErrorLog("CreateFromScript", ex);
                return false;
            }
        }

        /// <summary>
        /// 指定テーブルの存在確認
        /// </summary>
        private bool HasTable(string tableName)
        {
            if (!File.Exists(DbFilePath))
            {
                return false;
            }
            try
            {
                using (SqliteConnection con = OpenConnection(SqliteOpenMode.ReadOnly))
                using (SqliteCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = "select count(*) from sqlite_master where type = 'table' and name = $name;";
                    cmd.Parameters.AddWithValue("$name", tableName);
                    return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog("HasTable", ex);
                return false;
            }
        }

        /// <summary>
        /// データベースファイルへの接続を開く
        /// </summary>
        private SqliteConnection OpenConnection(SqliteOpenMode mode)
        {
            return OpenConnection(DbFilePath, mode);
        }

        /// <summary>
        /// 指定ファイルへの接続を開く
        /// </summary>
        private static SqliteConnection OpenConnection(string path, SqliteOpenMode mode)
        {
            PrepareProvider();
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            builder.Mode = mode;
            SqliteConnection con = new SqliteConnection(builder.ToString());
            con.Open();
            return con;
        }

        /// <summary>
        /// SQLiteのネイティブライブラリを使えるようにする（初回のみ）
        /// </summary>
        private static void PrepareProvider()
        {
            lock (_initLock)
            {
                if (_providerReady)
                {
                    return;
                }
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    // .NET Framework looks for e_sqlite3.dll beside the program only; load the
                    // build for this process from runtimes\win-<arch>\native first, so the later
                    // DllImport finds the loaded module by name.
                    string baseDir = Path.GetDirectoryName(typeof(DBCtrl).Assembly.Location);
                    string nativePath = Path.Combine(baseDir, "runtimes", GetWindowsRid(), "native", "e_sqlite3.dll");
                    if (File.Exists(nativePath))
                    {
                        LoadLibrary(nativePath);
                    }
                }
                SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
                _providerReady = true;
            }
        }

        /// <summary>
        /// Windowsのランタイム識別子（アーキテクチャ部分）
        /// </summary>
        private static string GetWindowsRid()
        {
            switch (RuntimeInformation.ProcessArchitecture)
            {
                case Architecture.X86:
                    return "win-x86";
                case Architecture.Arm:
                    return "win-arm";
                case Architecture.Arm64:
                    return "win-arm64";
                default:
                    return "win-x64";
            }
        }

        /// <summary>
        /// エラーログ出力（ログ未初期化時は何もしない）
        /// </summary>
        private void WriteErrorLog(string method, Exception ex)
        {
            try
            {
                AppLogCtrl log = SharedInstance.AppLog;
                if (log != null)
                {
                    log.Write(AppLogCtrl.LogLevel.Error, "", "", "DBAccess", method, DbFilePath, ex.Message, ex.StackTrace);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Windowsのライブラリ読み込み</summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        #endregion
    }
}
