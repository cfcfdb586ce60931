/*
 * Loads a table of extension-application support rows, keyed by an integer id, and answers the
 * admin console's questions about it: which apps a menu may list for a destination and language,
 * and which kinds and names to show. Load first turns a plain CSV, if one is in the folder, into
 * an encrypted .edf file through AESCryptographyManager. It then always rebuilds the in-memory
 * dictionary from that .edf file, so every query method depends on Load having run. ReadLineToList
 * is the single parser for both files and fills the shared dictionary _firmInfoList.
 * ExtAppSupportData holds one row: it decides destination and language support, copies itself, and
 * caches flags derived from its kind string, such as the relay camera number.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// <para>拡張アプリケーション対応クラス</para>
    /// </summary>
    public partial class ExtAppSupportDataClass
    {
        /// <summary>
        /// <para>番号</para>
        /// </summary>
        public enum WordIds
        {
            /// <summary>
            /// <para>特定エリアを正確に捉える</para>
            /// </summary>
            ExtAINonMaskDetectionCertainAreas = 13600109,
            /// <summary>
            /// LPR調整アシスト
            /// </summary>
            LPRAdjustmentAssist = 13600605,
            /// <summary>
            /// 人流計数データ確認
            /// </summary>
            ConfirmPeopleCountData = 13600608,
        }

        /// <summary>
        /// <para>定数</para>
        /// </summary>
        private const string EXTAPP_AES_FILENAME = "KmsAppData.edf";
        /// <summary>
        /// Plain Shift_JIS source read by EncryptCsvFile. Its presence in the folder is what makes
        /// Load re-encrypt. It is read twice, once to parse rows and once to copy its text for
        /// encryption.
        /// </summary>
        private const string EXTAPP_ORIG_FILENAME = "KmsAppData.csv";
        /// <summary>
        /// Target of the rewrite in EncryptCsvFile: both header lines, then one line per parsed row
        /// in the 27-column order of eFirmInfoCsvColumn. Nothing in this class reads it back.
        /// </summary>
        private const string SYSTEM_GET_FIRM_INFO_FILENAME = "_KmsAppData_.csv";

        /// <summary>
        /// <para>ファームウェア情報リスト</para>
        /// </summary>
        private Dictionary<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData> _firmInfoList = new Dictionary<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData>();

        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        public ExtAppSupportDataClass()
        {
            // Until Load fills the list, the lookups return empty strings, null or empty
            // collections.
            this._firmInfoList = new Dictionary<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData>();
        }

        /// <summary>
        /// <para>ロード処理</para>
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>TRUE:成功、FALSE:失敗</returns>
        public bool Load(string path)
        {
            // Only the plain CSV triggers encryption; without it the existing .edf is used as it
            // is. The CSV is not deleted afterwards, so every Load with it present re-encrypts and
            // overwrites the .edf.
            if (File.Exists(Path.Combine(path, EXTAPP_ORIG_FILENAME)))
            {
                // This also fills _firmInfoList from the CSV, but DecryptEdfFile replaces that
                // dictionary straight away, so only the .edf content survives Load.
                EncryptCsvFile(path);
            }

            // The result reflects only the read of the .edf file. A failure inside EncryptCsvFile
            // is swallowed there and never reaches the caller. A missing .edf throws inside
            // DecryptEdfFile, which returns false.
            return this.DecryptEdfFile(path);
        }

        /// <summary>
        /// <para>拡張アプリインストール画面の表示情報リストを作成して返す</para>
        /// </summary>
        /// <returns><para>拡張アプリインストール画面の表示情報リスト</para></returns>
        public List<ExtensionAppInfo> MakeExtAppInfoList()
        {
            // Produces one display entry per dictionary row, including the blank rows that
            // DecryptEdfFile pads on; no destination or language filter is applied here.
            List<Lorvolin.Bus.AdminConsole.AcSettingCtrl.ExtensionAppInfo> list = new List<Lorvolin.Bus.AdminConsole.AcSettingCtrl.ExtensionAppInfo>();
            foreach (int key in _firmInfoList.Keys)
            {
                // The key comes from the same dictionary being enumerated, so this indexer lookup
                // cannot miss.
                Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData extAppSupportData = _firmInfoList[key];

                // 拡張アプリインストール画面の表示情報  拡張アプリ単位
                Lorvolin.Bus.AdminConsole.AcSettingCtrl.ExtensionAppInfo info = new Lorvolin.Bus.AdminConsole.AcSettingCtrl.ExtensionAppInfo();
                // Only these six fields are carried over. PartnerApplicationName is assigned by
                // reference, so the display entry and the stored row share one dictionary.
                info.ExtKind                   = extAppSupportData.ExtKind;
                info.EnableDownload            = extAppSupportData.FuncDownload;
                info.EnableUpload              = extAppSupportData.FuncUpload;
                info.PartnerApplicationName    = extAppSupportData.PartnerApplicationName;
                info.AplVersion                = extAppSupportData.AplVersion;
                info.WordID                    = extAppSupportData.WordId;
                list.Add(info);
            }

            return list;
        }

        /// <summary>
        /// <para>拡張アプリ種類取得</para>
        /// </summary>
        /// <param name="index">インデックス 拡張アプリインストール画面の表示No</param>
        /// <returns>拡張アプリ種類</returns>
        public string GetExtKind(int index)
        {
            // index is a dictionary key taken from the KIND_ID column, not a list position; a key
            // that is not present yields an empty string.
            string extKind = string.Empty;

            // Checking ContainsKey before the indexer keeps a missing key from throwing
            // KeyNotFoundException.
            if (this._firmInfoList.ContainsKey(index) == true)
            {
                // ReadLineToList lowercased the kind, so it may differ in case from the source
                // file; the original spelling is kept in ExtKind_OriginData.
                extKind = this._firmInfoList[index].ExtKind;
            }

            return extKind;
        }

        /// <summary>
        /// <para>拡張アプリサポート情報取得</para>
        /// </summary>
        /// <param name="extKind">拡張アプリ種類</param>
        /// <returns><para>拡張アプリサポート情報</para></returns>
        public Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData GetExtAppSupportData(string extKind)
        {
            // 拡張アプリサポート情報
            Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData data = null;

            // 拡張アプリサポート情報が見つかるまで
            foreach (int key in _firmInfoList.Keys) {
                // Exact, case-sensitive comparison against the lowercased kind, so a caller
                // passing the file's original casing can miss a row. An empty extKind can match
                // one of the blank padding rows, whose ExtKind is empty.
                if (this._firmInfoList[key].ExtKind == extKind) {
                    // 拡張アプリサポート情報コピー
                    data = this._firmInfoList[key].Clone();
                    // Only the first match is returned, and as a copy; later rows with the same
                    // kind are never reached. No match returns null.
                    break;
                }
            }

            // 拡張アプリサポート情報を返す
            return data;
        }

        /// <summary>
        /// <para>拡張アプリ種類取得 拡張ソフト設定の拡張アプリ一覧が返す拡張アプリ種類</para>
        /// </summary>
        /// <param name="index">インデックス 拡張アプリインストール画面の表示No</param>
        /// <returns>拡張アプリ種類</returns>
        public string GetExtKindIncludeExtSoftSettingKind(int index)
        {
            // Same as GetExtKind, with one extra fallback for a key that is not loaded.
            string extKind = string.Empty;

            if (this._firmInfoList.ContainsKey(index) == true)
            {
                extKind = this._firmInfoList[index].ExtKind;
            }
            else
            {
                // 定義のみ存在する拡張アプリか
                if (index == 99)
                {
                    // 定義のみ存在する拡張アプリの場合
                    extKind = Define.ExtKinds.XAE202W;
                }
            }

            // A present key always wins: if the file defines key 99, its row's kind is returned
            // instead of XAE202W.
            return extKind;
        }

        /// <summary>
        /// <para>拡張アプリ名取得</para>
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>拡張アプリ名</returns>
        public string GetExtAppName(int index)
        {
            string extAppName = string.Empty;

            if (this._firmInfoList.ContainsKey(index) == true)
            {
                // Returns the localized word for the row's WordId. Unlike GetDispWord, it applies
                // no destination-based substitution for XAE203W.
                extAppName = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(this._firmInfoList[index].WordId);
            }

            return extAppName;
        }

        /// <summary>
        /// <para>CSVファイルを暗号化してファイルで保存</para>
        /// </summary>
        /// <param name="path">パス</param>
        private void EncryptCsvFile(string path)
        {
            // The whole method runs inside one try whose catch does nothing. Any exception, such
            // as a missing file or a write error, stops parse, rewrite or encryption part way, and
            // Load then goes on to read whatever .edf file already exists. The steps run in that
            // order: parse, rewrite, encrypt.
            try
            {
                // 拡張アプリサポート情報CSVファイルヘッダー情報項目1
                string header1 = string.Empty;

                // 拡張アプリサポート情報CSVファイルヘッダー情報項目2
                string header2 = string.Empty;

                // 拡張アプリサポート情報CSVファイルフォーマットエラーフラグ
                bool formatError = false;

                // 拡張アプリサポート情報CSVファイルオープン
                using (StreamReader sr = new StreamReader(Path.Combine(path, EXTAPP_ORIG_FILENAME), Encoding.GetEncoding("Shift_JIS")))
                {
                    // 拡張アプリサポート情報CSVファイルヘッダー情報項目1を1行分読み込んでおく
                    header1 = sr.ReadLine();

                    // 拡張アプリサポート情報CSVファイルヘッダー情報項目2を1行分読み込んでおく
                    header2 = sr.ReadLine();

                    // 拡張アプリサポート情報CSVファイルの終わりまで
                    while (sr.EndOfStream == false)
                    {
                        // 拡張アプリサポート情報CSVファイルの改行単位の文字列を「,」で分割する
                        string[] values = sr.ReadLine().Split(',');

                        // カラム数チェック
                        if (values.Length != (int)eFirmInfoCsvColumn.MAX_COL)
                        {
                            // A row that splits into anything other than 27 fields is skipped and
                            // reading continues. Split does not honour quotes, so a comma inside a
                            // field changes the count and drops that row. The two header lines are
                            // taken without any check; on a file shorter than two lines, ReadLine
                            // gives null for the missing header.
                            formatError = true;
                        }
                        else
                        {
                            // ファームウェア情報CSVファイルの読み込みの項目から拡張アプリリストに入れる
                            ReadLineToList(values);
                        }
                    }
                }

                // ファームウェア情報CSVファイルオープン
                using (StreamWriter sw = new StreamWriter(Path.Combine(path, SYSTEM_GET_FIRM_INFO_FILENAME), false))
                {
                    // ファームウェア情報CSVファイルヘッダー情報1行目を書き込む
                    sw.WriteLine(header1);

                    // ファームウェア情報CSVファイルヘッダー情報2行目を書き込む
                    sw.WriteLine(header2);

                    // ファームウェア情報の分だけ
                    foreach (KeyValuePair<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData> item in this._firmInfoList)
                    {
                        // 文字列結合用
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();

                        // Each row is rebuilt from the parsed object in eFirmInfoCsvColumn order.
                        // Values are normalized on the way: ExtKind comes out lowercased, and
                        // every flag is written as 0 or 1. A source value of 2 is therefore read
                        // as true and written back as 1.
                        sb.AppendFormat("{0},", item.Value.KindName);
                        // The dictionary is not cleared before parsing. On a second Load it still
                        // holds the rows and padding from the previous .edf read, and
                        // ReadLineToList keeps an existing key, so this rewrite contains those
                        // earlier entries too. Each key appears only once.
                        sb.AppendFormat("{0},", item.Key.ToString());
                        sb.AppendFormat("{0},", item.Value.ExtKind);
                        sb.AppendFormat("{0},", item.Value.WordId.ToString());
                        // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncInstallUpdate).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncKeyMake).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncKeyInstall).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncConfig).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncUnInstall).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncKeyDelete).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncEdgeContainer).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncDownload).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.FuncUpload).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.DestJ).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.DestP).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.DestG).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangJP).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangEN).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangCH).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangIT).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangFR).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangDE).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangES).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangRU).ToString());
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.LangPR).ToString());
                        // The last field has no trailing comma, which keeps the line at 27 fields.
                        sb.AppendFormat("{0},", Convert.ToInt32(item.Value.AttrBuiltIn).ToString());
                        // The enum is written as its integer value, so an out-of-range value that
                        // Enum.ToObject accepted keeps the same number through the round trip.
                        sb.AppendFormat("{0}", Convert.ToInt32(item.Value.SettingDisplay).ToString());

                        // ファームウェア情報CSVファイルを1行書き込む
                        sw.WriteLine(sb.ToString());
                    }
                }

                // The encrypted payload is built from the original CSV file, not from the
                // rewritten file above.
                string readData;

                // 暗号化対象CSVファイルの情報を格納
                using (StreamReader sr = new StreamReader(Path.Combine(path, EXTAPP_ORIG_FILENAME), Encoding.GetEncoding("Shift_JIS")))
                {
                    // Only the first header line is skipped, so the second header line becomes the
                    // first line of the encrypted text. After decryption it is dropped only if it
                    // lacks 27 fields or one of its numeric fields fails to parse.
                    sr.ReadLine();
                    // ReadToEnd keeps the file's own line breaks. DecryptEdfFile later splits only
                    // on CRLF, so lines separated by a bare LF are not split apart there.
                    readData = sr.ReadToEnd();
                }

                // CSV情報が存在するか
                if (readData != string.Empty)
                {
                    // 暗号化文字列
                    string encodeString = string.Empty;

                    // パスワード用AES暗号化クラスマネージャインスタンス
                    Lorvolin.Bus.AdminConsole.AcCommon.AESCryptographyManager cryptMngPass = new Lorvolin.Bus.AdminConsole.AcCommon.AESCryptographyManager(3);

                    // CSV情報が存在する場合  ファイルを読み込んだテキストデータ
                    if (string.IsNullOrEmpty(readData) == false)
                    {
                        // EDFファイルのテキスト文字列を暗号化
                        encodeString = cryptMngPass.EncodeHash(readData);

                        // The .edf is overwritten (append is false), and WriteLine adds a line
                        // break after the encrypted text. Nothing is written when the CSV held
                        // only its first line, so in that case an older .edf stays in place.
                        using (StreamWriter encWrite = new StreamWriter(Path.Combine(path,EXTAPP_AES_FILENAME), false))
                        {
                            // 暗号化した文字列を保存
                            encWrite.WriteLine("{0}", encodeString);
                        }
                    }
                    else
                    {
                        // 文字列を初期化
                        encodeString = string.Empty;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// <para>ファイルの復号化を行い、メモリ上へ復号化EDFファイルを格納する</para>
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>復号化処理の成功失敗</returns>
        private bool DecryptEdfFile(string path)
        {
            // The dictionary is replaced before the file is opened, so any exception, including a
            // missing .edf, leaves an empty list and returns false. A decryption that yields
            // nothing skips the parse but still returns true, with an empty list.
            try
            {
                // ファームウェアインストール情報リストを新規作成
                this._firmInfoList = new Dictionary<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData>();

                // ファームウェア情報EDFファイルオープン
                using (StreamReader sr = new StreamReader(Path.Combine(path, EXTAPP_AES_FILENAME), Encoding.GetEncoding("Shift_JIS")))
                {
                    // KMS用AES暗号化クラスマネージャインスタンス
                    Lorvolin.Bus.AdminConsole.AcCommon.AESCryptographyManager cryptMngPass = new Lorvolin.Bus.AdminConsole.AcCommon.AESCryptographyManager(3);

                    // Filled by GetDecryptionExtInfoFile; it stays empty when the file text is
                    // empty or decoding throws.
                    string decode = string.Empty;

                    // ファームウェア情報EDFファイルの復号に成功するか
                    if (this.GetDecryptionExtInfoFile(sr.ReadToEnd(), cryptMngPass, ref decode) == true)
                    {
                        // Rows are separated only by CRLF. StringSplitOptions.None keeps empty
                        // strings, such as the one after a trailing line break; these fail the
                        // 27-field check and are ignored.
                        string[] delimArray = new string[] { "\r\n" };
                        // Rows whose raw EXT_KIND field contains SAE304 are loaded only when
                        // Z-SAE304W_Activation.txt exists in the current user's desktop folder;
                        // all other rows load regardless. The test runs on the raw field before
                        // ReadLineToList lowercases it, and Contains is case-sensitive, so a kind
                        // spelled in lower case passes without the file. The file's existence is
                        // checked once for the whole load.
                        string[] values = decode.Split(delimArray, StringSplitOptions.None);

                        // デスクトップにテキストファイルがあるか？
                        string desktopDir                     = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                        // 対象が含まれているか見る
                        string targetkind                     = "SAE304";
                        // 検索する対象のファイル名
                        string targetFilename                 = "Z-SAE304W_Activation.txt";
                        // ファイルの存在確認
                        bool exist                            = File.Exists(Path.Combine(desktopDir, targetFilename));


                        // EDFの中身の行数分だけ（拡張アプリサポート情報）
                        foreach (string value in values)
                        {
                            // 拡張アプリサポート情報CSVファイルの任意文字列を「,」で分割する
                            string[] eachValue = value.Split(',');
                            // カラム数チェック
                            if (eachValue.Length == (int)eFirmInfoCsvColumn.MAX_COL)
                            {
                                // SAE304("-sae304"、"-sae304w")を含むバージョン対策(長納パック、統合)
                                if ((exist == true) || (eachValue[(int)eFirmInfoCsvColumn.EXT_KIND].Contains(targetkind) == false))
                                {
                                    // ファームウェア情報CSVファイルの読み込みの項目から拡張アプリリストに入れる
                                    this.ReadLineToList(eachValue);
                                }
                            }
                        }

                        // ファームウェア情報ファイルに情報項目が存在するか
                        if (this._firmInfoList.Count > 0)
                        {
                            // 最終行の拡張アプリ情報の一番後ろの行数番号を取得する
                            int lastkey = this._firmInfoList.Last().Key;

                            // When at least one row loaded, five blank ExtAppSupportData entries
                            // are appended with keys following the last enumerated key: if that
                            // key is 7, they get 8 to 12. Last() gives the final key in
                            // enumeration order, not the largest, so if any of those five keys
                            // already exists, Add throws and the catch returns false. When no row
                            // loaded, nothing is appended.
                            for (int i = 0; i < 5; i++)
                            {
                                // 拡張アプリのKeyを増やす
                                this._firmInfoList.Add(++lastkey, new Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData());
                            }
                        }
                    }
                }
            }
            catch
            {
                // 失敗時
                return false;
            }

            // 成功時
            return true;
        }

        /// <summary>
        /// <para>暗号化情報文字列の複合を行う</para>
        /// </summary>
        /// <param name="code">暗号化文字列</param>
        /// <param name="cryptMngPass">暗号クラス</param>
        /// <param name="decode">複合情報格納変数</param>
        /// <returns>文字列格納の成功失敗</returns>
        private bool GetDecryptionExtInfoFile(string code, Lorvolin.Bus.AdminConsole.AcCommon.AESCryptographyManager cryptMngPass, ref string decode)
        {
            // 文字変換の成功失敗
            bool ret = true;

            // 受信文字列が存在するか
            if (string.IsNullOrEmpty(code) == false)
            {
                // Any exception from KmsDecodeHash becomes a false result with decode reset to
                // empty, so callers see a failure flag rather than an exception.
                try
                {
                    // ハッシュコードを複合し格納
                    decode = cryptMngPass.KmsDecodeHash(code);
                }
                catch (Exception)
                {
                    // 複合した文字列格納の初期化
                    decode = string.Empty;

                    ret = false;
                }
            }
            else
            {
                // 処理なし
                ret = false;
            }

            // True only when code was non-empty and decoding did not throw. A null or empty code
            // returns false and leaves decode as it was passed in.
            return ret;
        }

        /// <summary>
        /// <para>カンマ区切りを配列にしたものをKey:拡張アプリId、Value:ファームウェア情報で作られたリストに変換する</para>
        /// </summary>
        /// <param name="values">カンマ区切りを配列にしたもの</param>
        private void ReadLineToList(string[] values)
        {
            // Parses one row into a new ExtAppSupportData and adds it under its KIND_ID. Numeric
            // fields are parsed one by one, and the first one that is not an integer ends the
            // method, so a row with any bad field adds nothing. values must hold at least 27
            // entries; both callers check the count first.
            Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData firmInfo = new Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData();
            int kindID;
            // int.TryParse uses the current culture and accepts surrounding whitespace and a
            // leading sign, so " 7" and "-1" are both valid ids.
            if (int.TryParse(values[(int)eFirmInfoCsvColumn.KIND_ID], out kindID) == false)
            {
                return;
            }

            // 変換値
            int result = 0;

            // データ設定
            firmInfo.KindName = values[(int)eFirmInfoCsvColumn.KIND_NAME];
            // Lowercased with the current culture for every later comparison, such as
            // GetExtAppSupportData and the Define.ExtKinds checks. ExtKind_OriginData keeps the
            // spelling from the file.
            firmInfo.ExtKind = values[(int)eFirmInfoCsvColumn.EXT_KIND].ToLower();
            firmInfo.ExtKind_OriginData = values[(int)eFirmInfoCsvColumn.EXT_KIND];

            // result is reused for every field. Its value is read only after a successful parse,
            // so an earlier field's value never leaks into a later one.
            if (int.TryParse(values[(int)eFirmInfoCsvColumn.WORD_ID], out result) == false)
            {
                return;
            }
            firmInfo.WordId = result;

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_INST_UPD], out result) == false)
            {
                return;
            }
            // Convert.ToBoolean on an int is true for any non-zero value: 1, 2 and -1 all enable
            // the function, and only 0 disables it.
            firmInfo.FuncInstallUpdate = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_KEY_MAKE], out result) == false)
            {
                return;
            }
            firmInfo.FuncKeyMake = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_KEY_INST], out result) == false)
            {
                return;
            }
            firmInfo.FuncKeyInstall = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_CONFIG], out result) == false)
            {
                return;
            }
            firmInfo.FuncConfig = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_UNINST], out result) == false)
            {
                return;
            }
            firmInfo.FuncUnInstall = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_KEY_DEL], out result) == false)
            {
                return;
            }
            firmInfo.FuncKeyDelete = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_EDGECONTAINER], out result) == false)
            {
                return;
            }
            firmInfo.FuncEdgeContainer = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_DOWNLOAD], out result) == false)
            {
                return;
            }
            firmInfo.FuncDownload = System.Convert.ToBoolean(result);
            if (int.TryParse(values[(int)eFirmInfoCsvColumn.FUNC_UPLOAD], out result) == false)
            {
                return;
            }
            firmInfo.FuncUpload = System.Convert.ToBoolean(result);
            if (int.TryParse(values[(int)eFirmInfoCsvColumn.DEST_J], out result) == false)
            {
                return;
            }
            firmInfo.DestJ = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.DEST_P], out result) == false)
            {
                return;
            }
            firmInfo.DestP = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.DEST_G], out result) == false)
            {
                return;
            }
            firmInfo.DestG = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_JP], out result) == false)
            {
                return;
            }
            firmInfo.LangJP = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_EN], out result) == false)
            {
                return;
            }
            firmInfo.LangEN = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_CH], out result) == false)
            {
                return;
            }
            firmInfo.LangCH = System.Convert.ToBoolean(result);

            // Fields are read by enum index, not in file order. Parsing AttrBuiltIn (column 25)
            // before the language columns 19 to 24 does not change the result; it only changes
            // which bad field stops the parse first.
            if (int.TryParse(values[(int)eFirmInfoCsvColumn.ATTR_BUILT_IN], out result) == false)
            {
                return;
            }
            firmInfo.AttrBuiltIn = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_IT], out result) == false)
            {
                return;
            }
            firmInfo.LangIT = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_FR], out result) == false)
            {
                return;
            }
            firmInfo.LangFR = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_DE], out result) == false)
            {
                return;
            }
            firmInfo.LangDE = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_ES], out result) == false)
            {
                return;
            }
            firmInfo.LangES = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_RU], out result) == false)
            {
                return;
            }
            firmInfo.LangRU = System.Convert.ToBoolean(result);

            if (int.TryParse(values[(int)eFirmInfoCsvColumn.LANG_PR], out result) == false)
            {
                return;
            }
            firmInfo.LangPR = System.Convert.ToBoolean(result);
            if (int.TryParse(values[(int)eFirmInfoCsvColumn.SETTING_DISPLAY], out result) == false)
            {
                return;
            }
            // Enum.ToObject accepts any integer: 0 gives Browser, 1 gives IProSetting, and a value
            // such as 5 becomes an undefined SettingDispType without an error.
            firmInfo.SettingDisplay = (Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData.SettingDispType)Enum.ToObject(typeof(Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData.SettingDispType), result);

            // 拡張アプリのIdの格納
            if (this._firmInfoList.ContainsKey(kindID) == false)
            {
                // On a duplicate KIND_ID the row already stored wins, and the new one is dropped
                // silently.
                this._firmInfoList.Add(kindID, firmInfo);
            }
        }

        /// <summary>
        /// ComboItemのリストを作成します。
        /// </summary>
        /// <param name="naviMenuID">設定メニューID</param>
        /// <param name="dest">宛先</param>
        /// <param name="lang">言語</param>
        /// <returns>ComboItemのリスト</returns>
        public List<ComboItemInfo> MakeExtAppComboList(int naviMenuID, int dest, int lang)
        {
            // For each row, the menu's function flag is tested first, then destination and
            // language. Relay apps also need the other-settings menu. Some kinds append an extra
            // fixed entry right after their own entry.
            List<ComboItemInfo> appList = new List<ComboItemInfo>();

            // Set only in the ExtOtherSetting case and never reset. Because naviMenuID is fixed
            // for the whole call, it is true for every row that reaches the relay test in that
            // menu and false in all other menus.
            bool isUploadApp = false;
            bool isRelayApp = false;

            foreach (KeyValuePair<int, ExtAppSupportData> item in this._firmInfoList)
            {
                // Reset for each row because it only picks the label for the current row.
                isRelayApp = false;

                // Each case drops a row whose flag for that menu is off; continue moves on to the
                // next row. ExtSoftInfoLicenseManagement and any unlisted menu id apply no
                // function filter, which leaves only the destination and language test.
                switch (naviMenuID)
                {
                    case (int)Define.CapNaviMenuIDs.ExtInstallUpdate:
                        if (!item.Value.FuncInstallUpdate)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtKeyManagement:
                        if (!item.Value.FuncKeyMake)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtKeyInstallation:
                        if (!item.Value.FuncKeyInstall)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtSoftSetting:
                        if (!item.Value.FuncConfig)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtUnInstall:
                        if (!item.Value.FuncUnInstall)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtEdgeContainerSetting:
                        if (!item.Value.FuncEdgeContainer)
                        {
                            continue;
                        }
                        break;
                    // This menu is keyed on the upload flag; FuncDownload is not consulted here.
                    case (int)Define.CapNaviMenuIDs.ExtOtherSetting:
                        if (!item.Value.FuncUpload)
                        {
                            continue;
                        }
                        isUploadApp = true;
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtSoftInfoLicenseManagement:
                        // 無条件でリストに入れる
                        break;
                    default:
                        break;
                }

                // 宛先用、言語用条件チェック
                if ((item.Value.IsDestinationType(dest) == true) && (item.Value.IsLanguage(lang) == true))
                {
                    // A relay app is one whose kind has a digit right after -cam. Outside the
                    // other-settings menu, such rows are dropped even when their function flag
                    // passed.
                    if (item.Value.IsAiProcessingRelayApp())
                    {
                        if (!isUploadApp)
                        {
                            continue;
                        }
                        isRelayApp = true;
                    }

                    ComboItemInfo appItem = new ComboItemInfo();
                    // The combo value is the row's dictionary key, which can be passed back to
                    // GetExtKind or GetExtAppName.
                    appItem.Value = item.Key;
                    // Labels are chosen first match wins: XAE203W with a non-Japan dest gets the
                    // ExtAINonMaskDetectionCertainAreas word, a relay row gets its word plus a
                    // camera suffix, and any other row gets its own WordId word. This test uses
                    // the dest argument, while GetDispWord uses the global destination.
                    if ((item.Value.ExtKind == Define.ExtKinds.XAE203W) && (dest != (int)SystemAdmin.CountryDestinationTypes.Japan))
                    {
                        appItem.ValueString = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord((int)ExtAppSupportDataClass.WordIds.ExtAINonMaskDetectionCertainAreas);
                    }
                    else if(isRelayApp == true)
                    {
                        // Example: a row with kind abc-cam2 gets its own word, a space, and word
                        // 13600254 formatted with "2".
                        appItem.ValueString = item.Value.GetAIRelayWord(item.Value.WordId);
                    }
                    else
                    {
                        appItem.ValueString = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(item.Value.WordId);
                    }

                    // The app itself is added before any extra entry, so an extra entry always
                    // directly follows the app that caused it.
                    appList.Add(appItem);

                    // ("画像送信")XAE202Wにおいて特殊なコンボリストを追加する
                    if (item.Value.ExtKind == Define.ExtKinds.XAE202W)
                    {
                        // LPR調整アシスト(特殊リスト追加)("AI-LPR設定"と"拡張アプリ設定" のとき)
                        if (naviMenuID == (int)Define.CapNaviMenuIDs.ExtSoftSetting || naviMenuID == (int)Define.CapNaviMenuIDs.ExtEdgeContainerSetting)
                        {
                            // Added after an XAE202W row in the soft-setting or edge-container
                            // menu. Its value is a Define.ExtAppIDs constant rather than a
                            // dictionary key.
                            ComboItemInfo lprItem = new ComboItemInfo();
                            lprItem.Value = (int)Define.ExtAppIDs.LPRAdjustmentAssist;
                            lprItem.ValueString = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord((int)ExtAppSupportDataClass.WordIds.LPRAdjustmentAssist);
                            appList.Add(lprItem);
                        }
                    }

                    // ("画像連続取込")XAE300W, 300W, 200Wにおいて特殊なコンボリストを追加する
                    if (item.Value.ExtKind == Define.ExtKinds.XAE300W || item.Value.ExtKind == Define.ExtKinds.AIPeopleCount || item.Value.ExtKind == Define.ExtKinds.XAE200W)
                    {
                        // 人流計数データ確認(特殊リスト追加)("拡張アプリ設定" のとき)
                        if (naviMenuID == (int)Define.CapNaviMenuIDs.ExtSoftSetting)
                        {
                            // Same pattern for XAE300W, AIPeopleCount and XAE200W rows, but only
                            // in the soft-setting menu. Each such row that passes the filters adds
                            // its own ConfirmPeopleCountData entry, so the list can hold that
                            // entry more than once.
                            ComboItemInfo peopleCountItem = new ComboItemInfo();
                            peopleCountItem.Value = (int)Define.ExtAppIDs.ConfirmPeopleCountData;
                            peopleCountItem.ValueString = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord((int)ExtAppSupportDataClass.WordIds.ConfirmPeopleCountData);
                            appList.Add(peopleCountItem);
                        }
                    }
                }
            }
            // Empty when nothing passed the filters, but never null.
            return appList;
        }

        /// <summary>
        /// 拡張アプリのDictionaryを作成
        /// </summary>
        /// <param name="naviMenuID">メニューID</param>
        /// <param name="dest">宛先</param>
        /// <param name="lang">言語</param>
        /// <returns>拡張アプリのDictionary</returns>
        public Dictionary<int, ExtAppSupportData> MakeExtAppDic(int naviMenuID, int dest, int lang)
        {
            // Uses the same menu, destination and language filtering as MakeExtAppComboList. Relay
            // apps are kept in every menu, and no extra entries are added. Values are copies, so
            // changing them does not reach the stored rows, except for the shared
            // PartnerApplicationName dictionary.
            Dictionary<int, ExtAppSupportData> dic = new Dictionary<int, ExtAppSupportData>();

            foreach (KeyValuePair<int, ExtAppSupportData> item in this._firmInfoList)
            {
                switch (naviMenuID)
                {
                    case (int)Define.CapNaviMenuIDs.ExtInstallUpdate:
                        if (!item.Value.FuncInstallUpdate)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtKeyManagement:
                        if (!item.Value.FuncKeyMake)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtKeyInstallation:
                        if (!item.Value.FuncKeyInstall)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtSoftSetting:
                        if (!item.Value.FuncConfig)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtUnInstall:
                        if (!item.Value.FuncUnInstall)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtEdgeContainerSetting:
                        if (!item.Value.FuncEdgeContainer)
                        {
                            continue;
                        }
                        break;
                    // As in the combo list, the upload flag decides this menu.
                    case (int)Define.CapNaviMenuIDs.ExtOtherSetting:
                        if (!item.Value.FuncUpload)
                        {
                            continue;
                        }
                        break;
                    case (int)Define.CapNaviMenuIDs.ExtSoftInfoLicenseManagement:
                        // 無条件でリストに入れる
                        break;
                    default:
                        break;
                }

                /* 宛先用、言語用条件チェック */
                if ((item.Value.IsDestinationType(dest) == true) && (item.Value.IsLanguage(lang) == true))
                {
                    // Keys are unique in the source dictionary, so Add cannot collide here.
                    dic.Add(item.Key, item.Value.Clone());
                }
            }
            return dic;
        }

        /// <summary>
        /// <para>拡張アプリサポート情報取得</para>
        /// </summary>
        /// <returns><para>拡張アプリサポート情報</para></returns>
        public Dictionary<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData> GetInfoList()
        {
            // Copies every row, padding included, without any filter. Clone shares
            // PartnerApplicationName, so edits to that dictionary through a copy reach the stored
            // row.
            Dictionary<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData> infoList = new Dictionary<int, Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData>();

            // 拡張アプリサポート情報を全件
            foreach (var item in _firmInfoList)
            {
                // 拡張アプリサポート情報コピー
                infoList.Add(item.Key, item.Value.Clone());
            }

            // 拡張アプリサポート情報を返す
            return infoList;
        }

        /// <summary>
        /// <para>CSVヘッダーの列番号列挙</para>
        /// </summary>
        private enum eFirmInfoCsvColumn
        {
            /// <summary>
            /// <para>拡張アプリ名</para>
            /// </summary>
            KIND_NAME = 0,

            /// <summary>
            /// <para>アイテム番号</para>
            /// </summary>
            KIND_ID,

            /// <summary>
            /// <para>製品型番</para>
            /// </summary>
            EXT_KIND,

            /// <summary>
            /// <para>1 拡張アプリ名</para>
            /// </summary>
            WORD_ID,

            /// <summary>
            /// <para>機器登録設定 遠隔 拡張アプリインストール/アップデート</para>
            /// </summary>
            FUNC_INST_UPD,

            /// <summary>
            /// <para>機器登録設定 遠隔 拡張アプリ鍵作成</para>
            /// </summary>
            FUNC_KEY_MAKE,

            /// <summary>
            /// <para>機器登録設定 遠隔 拡張アプリ鍵追加インストール</para>
            /// </summary>
            FUNC_KEY_INST,

            /// <summary>
            /// <para>機器登録設定 遠隔 拡張アプリ各種設定</para>
            /// </summary>
            FUNC_CONFIG,

            /// <summary>
            /// <para>機器登録設定 遠隔 拡張アプリアンインストール</para>
            /// </summary>
            FUNC_UNINST,

            /// <summary>
            /// <para>機器登録設定 遠隔 拡張アプリ鍵削除</para>
            /// </summary>
            FUNC_KEY_DEL,

            /// <summary>
            /// <para>機器登録設定 遠隔 EdgeContainer設定</para>
            /// </summary>
            FUNC_EDGECONTAINER,

            /// <summary>
            /// <para>機器登録設定 遠隔 その他設定 ダウンロード</para>
            /// </summary>
            FUNC_DOWNLOAD,

            /// <summary>
            /// <para>機器登録設定 遠隔 その他設定 アップロード</para>
            /// </summary>
            FUNC_UPLOAD,

            /// <summary>
            /// <para>仕向け 日本</para>
            /// </summary>
            DEST_J,

            /// <summary>
            /// <para>仕向け 北米</para>
            /// </summary>
            DEST_P,

            /// <summary>
            /// <para>仕向け その他</para>
            /// </summary>
            DEST_G,

            /// <summary>
            /// <para>言語 日本語</para>
            /// </summary>
            LANG_JP,

            /// <summary>
            /// <para>言語 英語</para>
            /// </summary>
            LANG_EN,

            /// <summary>
            /// <para>言語 中国語</para>
            /// </summary>
            LANG_CH,

            /// <summary>
            /// Language columns 19 to 24, in this order; the rewrite in EncryptCsvFile writes the
            /// properties in the same order. Inserting a member shifts every later index and
            /// MAX_COL, so the source CSV, ReadLineToList and the rewrite must change together.
            /// </summary>
            LANG_IT,

            LANG_FR,

            LANG_DE,

            LANG_ES,

            LANG_RU,

            LANG_PR,


            /// <summary>
            /// <para>属性 拡張アプリ 登録アプリは組込アプリ</para>
            /// </summary>
            ATTR_BUILT_IN,

            /// <summary>
            /// <para>拡張アプリの設定の表示場所</para>
            /// </summary>
            SETTING_DISPLAY,

            /// <summary>
            /// <para>CSVの最大列数</para>
            /// </summary>
            MAX_COL
        }
    }

    /// <summary>
    /// <para>拡張アプリサポート情報クラス</para>
    /// </summary>
    public class ExtAppSupportData
    {
        /// <summary>
        /// <para>定数</para>
        /// </summary>
        private const string STR_CAM_TYPE = "-cam";
        /// <summary>
        /// 拡張アプリの設定の表示場所
        /// </summary>
        public enum SettingDispType
        {
            /// <summary>
            /// 拡張ソフト設定
            /// </summary>
            Browser,
            /// <summary>
            /// iPro Settings
            /// </summary>
            IProSetting
        }

        // AIProcessingRelayチェック用
        private static readonly Regex AiProcessingRelayRegex = new Regex(@"(?<=(-cam))\d{1}");

        /// <summary>
        /// 中継AIの種類かどうか
        /// </summary>
        private bool? m_IsAiProcessingRelay;

        /// <summary>
        /// 他社モジュールで処理するAIかどうか
        /// </summary>
        private bool? m_IsAiProcessingRelayByOthers;

        /// <summary>
        /// 中継アプリのみか
        /// </summary>
        private bool? m_IsRelayAppOnlyRelay;

        /// <summary>
        /// カメラ番号
        /// </summary>
        private string m_CameraNo = null;

        /// <summary>
        /// XAE400か
        /// </summary>
        private bool? m_IsXae400OrAISceneChangeDetection;
        /// <summary>
        /// <para>拡張アプリ名</para>
        /// </summary>
        public string KindName { get; set; }

        /// <summary>
        /// <para>製品型番</para>
        /// </summary>
        public string ExtKind { get; set; }

        /// <summary>
        /// <para>Webアプリ内 拡張アプリ種類</para>
        /// </summary>
        public string ExtKind_OriginData { get; set; }

        /// <summary>
        /// <para>ワードID</para>
        /// </summary>
        public int WordId { get; set; }

        /// <summary>
        /// <para>機器登録設定 遠隔 拡張アプリインストール/アップデート</para>
        /// </summary>
        public bool FuncInstallUpdate { get; set; }

        /// <summary>
        /// <para>機器登録設定 遠隔 拡張アプリ鍵作成</para>
        /// </summary>
        public bool FuncKeyMake { get; set; }

        /// <summary>
        /// <para>機器登録設定 遠隔 拡張アプリ鍵追加インストール</para>
        /// </summary>
        public bool FuncKeyInstall { get; set; }

        /// <summary>
        /// <para>機器登録設定 遠隔 拡張アプリ各種設定</para>
        /// </summary>
        public bool FuncConfig { get; set; }

        /// <summary>
        /// <para>機器登録設定 遠隔 拡張アプリアンインストール</para>
        /// </summary>
        public bool FuncUnInstall { get; set; }

        /// <summary>
        /// <para>機器登録設定 遠隔 拡張アプリ鍵削除</para>
        /// </summary>
        public bool FuncKeyDelete { get; set; }

        /// <summary>
        /// <para>機器登録設定 遠隔 拡張アプリダウンロード</para>
        /// </summary>
        public bool FuncDownload { get; set; }

        /// <summary>
        /// <para>拡張アプリアップロード</para>
        /// </summary>
        public bool FuncUpload { get; set; }

        /// <summary>
        /// <para>EdgeContainer設定</para>
        /// </summary>
        public bool FuncEdgeContainer { get; set; }

        /// <summary>
        /// <para>1 日本</para>
        /// </summary>
        public bool DestJ { get; set; }

        /// <summary>
        /// <para>2 北米</para>
        /// </summary>
        public bool DestP { get; set; }

        /// <summary>
        /// <para>3 その他</para>
        /// </summary>
        public bool DestG { get; set; }

        /// <summary>
        /// <para>1 日本語</para>
        /// </summary>
        public bool LangJP { get; set; }

        /// <summary>
        /// <para>2 英語</para>
        /// </summary>
        public bool LangEN { get; set; }

        /// <summary>
        /// <para>3 中国語</para>
        /// </summary>
        public bool LangCH { get; set; }

        /// <summary>
        /// <para>3 属性 拡張アプリ 登録アプリは組込アプリ</para>
        /// </summary>
        public bool AttrBuiltIn { get; set; }

        /// <summary>
        /// <para>イタリア語</para>
        /// </summary>
        public bool LangIT { get; set; }

        /// <summary>
        /// <para>フランス語</para>
        /// </summary>
        public bool LangFR { get; set; }

        /// <summary>
        /// <para>ドイツ語</para>
        /// </summary>
        public bool LangDE { get; set; }

        /// <summary>
        /// <para>スペイン語</para>
        /// </summary>
        public bool LangES { get; set; }

        /// <summary>
        /// <para>ロシア語</para>
        /// </summary>
        public bool LangRU { get; set; }

        /// <summary>
        /// <para>ポルトガル語</para>
        /// </summary>
        public bool LangPR { get; set; }

        /// <summary>
        /// <para>拡張アプリの設定の表示場所</para>
        /// </summary>
        public Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData.SettingDispType SettingDisplay { get; set; }

        /// <summary>
        /// <para>パートナーアプリアイコン名</para>
        /// </summary>
        public Dictionary<int, string> PartnerApplicationName { get; set; }

        /// <summary>
        /// <para>アプリケーションバージョン</para>
        /// </summary>
        public string AplVersion { get; set; }

        /// <summary>
        /// <para>拡張アプリサポート情報のインスタンス生成</para>
        /// </summary>
        public ExtAppSupportData()
        {
            // These defaults describe an app with no kind, no functions, no destinations and no
            // languages, with WordId at int.MinValue. DecryptEdfFile's padding rows hold exactly
            // these values, and IsDestinationType and IsLanguage return false for them.
            this.KindName = string.Empty;
            this.ExtKind = string.Empty;
            this.ExtKind_OriginData = string.Empty;
            this.WordId = int.MinValue;
            this.FuncInstallUpdate = false;
            this.FuncKeyMake = false;
            this.FuncKeyInstall = false;
            this.FuncConfig = false;
            this.FuncUnInstall = false;
            this.FuncKeyDelete = false;
            this.FuncEdgeContainer = false;
            this.FuncDownload = false;
            this.FuncUpload = false;
            this.DestJ = false;
            this.DestP = false;
            this.DestG = false;
            this.LangJP = false;
            this.LangEN = false;
            this.LangCH = false;
            this.AttrBuiltIn = false;
            this.LangIT = false;
            this.LangFR = false;
            this.LangDE = false;
            this.LangES = false;
            this.LangRU = false;
            this.LangPR = false;
            this.SettingDisplay = ExtAppSupportData.SettingDispType.Browser;
            // Each instance gets a fresh dictionary; Clone then shares it rather than creating
            // another.
            this.PartnerApplicationName = new Dictionary<int, string>();
            this.AplVersion = string.Empty;
        }

        /// <summary>
        /// <para>選択された宛先で使用可能かの確認</para>
        /// </summary>
        /// <param name="dest">宛先</param>
        /// <returns>宛先で使用可能かの確認</returns>
        public bool IsDestinationType(int dest)
        {
            // Evia and any unlisted dest value give false, so no row is offered there whatever its
            // flags.
            bool yesno = false;

            switch(dest)
            {
                //日本
                case (int)SystemAdmin.CountryDestinationTypes.Japan:
                    {
                        yesno = this.DestJ;
                        break;
                    }

                //北米
                case (int)SystemAdmin.CountryDestinationTypes.Praclus_NorthAmerica:
                    {
                        yesno = this.DestP;
                        break;
                    }

                //その他
                case (int)SystemAdmin.CountryDestinationTypes.Global:
                    {
                        yesno = this.DestG;
                        break;
                    }
                //新興国
                case (int)SystemAdmin.CountryDestinationTypes.Evia:
                    {
                        yesno = false;
                        break;
                    }
            }

            return yesno;
        }

        /// <summary>
        /// <para>選択された言語で使用可能かの確認</para>
        /// </summary>
        /// <param name="lang">言語</param>
        /// <returns>宛先で使用可能かの確認</returns>
        public bool IsLanguage(int lang)
        {
            // Each listed language maps to one flag; any other lang value returns false.
            bool yesno = false;

            switch (lang)
            {
                         //日本語
                case (int)AdminConsoleConfig.Languages.Japanese:
                     {
                         yesno = this.LangJP;
                         break;
                     }

                         //英語
                case (int)AdminConsoleConfig.Languages.English:
                     {
                         yesno = this.LangEN;
                         break;
                     }

                          //中国語
                case (int)AdminConsoleConfig.Languages.Simple_Chinese:
                       {
                           yesno = this.LangCH;
                           break;
                       }

                        //イタリア語
                case (int)AdminConsoleConfig.Languages.Italian:
                       {
                           yesno = this.LangIT;
                           break;
                       }
                        //フランス語
                case (int)AdminConsoleConfig.Languages.French:
                       {
                           yesno = this.LangFR;
                           break;
                       }

                        //ドイツ語
                case (int)AdminConsoleConfig.Languages.German:
                       {
                           yesno = this.LangDE;
                           break;
                       }
                        //スペイン語
                case (int)AdminConsoleConfig.Languages.Spanish:
                       {
                           yesno = this.LangES;
                           break;
                       }
                        //ロシア語
                case (int)AdminConsoleConfig.Languages.Russian:
                       {
                           yesno = this.LangRU;
                           break;
                       }
                        //ポルトガル語
                case (int)AdminConsoleConfig.Languages.Portuguese:
                       {
                           yesno = this.LangPR;
                           break;
                       }
            }

            return yesno;
        }

        /// <summary>
        /// <para>拡張アプリデータの情報をクローンする</para>
        /// </summary>
        /// <returns>クローンした情報</returns>
        public Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData Clone()
        {
            // Copies every public property. The m_ caches are not copied, so the clone recomputes
            // them from its own ExtKind on first use. PartnerApplicationName is the same
            // dictionary instance as in the source.
            return new Lorvolin.Bus.AdminConsole.TORVEZA.ExtAppSupportData()
            {
                KindName = this.KindName,
                ExtKind = this.ExtKind,
                ExtKind_OriginData = this.ExtKind_OriginData,
                WordId = this.WordId,
                FuncInstallUpdate = this.FuncInstallUpdate,
                FuncKeyMake = this.FuncKeyMake,
                FuncKeyInstall = this.FuncKeyInstall,
                FuncConfig = this.FuncConfig,
                FuncUnInstall = this.FuncUnInstall,
                FuncKeyDelete = this.FuncKeyDelete,
                FuncEdgeContainer = this.FuncEdgeContainer,
                FuncDownload = this.FuncDownload,
                FuncUpload = this.FuncUpload,
                DestJ = this.DestJ,
                DestP = this.DestP,
                DestG = this.DestG,
                LangJP = this.LangJP,
                LangEN = this.LangEN,
                LangCH = this.LangCH,
                AttrBuiltIn = this.AttrBuiltIn,
                LangIT = this.LangIT,
                LangFR = this.LangFR,
                LangDE = this.LangDE,
                LangES = this.LangES,
                LangRU = this.LangRU,
                LangPR = this.LangPR,
                SettingDisplay = this.SettingDisplay,
                PartnerApplicationName = this.PartnerApplicationName,
                // ヘルプ用追記
                AplVersion = this.AplVersion
            };
        }

        /// <summary>
        /// 中継AIの種類かどうか
        /// </summary>
        /// <returns></returns>
        public bool IsAiProcessingRelayApp()
        {
            // Lazy cache: the answer is computed once from ExtKind on the first call and then
            // kept, so setting ExtKind afterwards does not change it. The other cached getters
            // below follow the same rule.
            if (m_IsAiProcessingRelay == null)
            {
                m_IsAiProcessingRelay = SetIsAiProcessingRelayApp();
            }
            return (bool)m_IsAiProcessingRelay;
        }

        /// <summary>
        /// <para>XAE400以降か</para>
        /// </summary>
        /// <returns></returns>
        public bool IsAISceneChangeDetectionApp()
        {
            // True when ExtKind contains either the AISceneChangeDetection kind string or the
            // XAE400W kind string.
            if (m_IsXae400OrAISceneChangeDetection == null)
            {
                m_IsXae400OrAISceneChangeDetection = SetIsAISceneChangeDetectionApp();
            }
            return (bool)m_IsXae400OrAISceneChangeDetection;
        }

        /// <summary>
        /// <para>中継アプリのみか</para>
        /// </summary>
        /// <returns></returns>
        public bool IsRelayAppOnlyRelay()
        {
            // True for relay apps whose kind contains one of the two AiProcessingRelay kind
            // strings. IsRelayAppOnlyOthers is its complement among relay apps: for a relay app
            // exactly one of the two is true, and for a non-relay app both are false.
            if(m_IsRelayAppOnlyRelay == null)
            {
                m_IsRelayAppOnlyRelay = SetIsRelayAppOnlyRelay();
            }
            return (bool)m_IsRelayAppOnlyRelay;
        }

        /// <summary>
        /// <para>他社モジュールで処理する中継アプリか</para>
        /// </summary>
        /// <returns></returns>
        public bool IsRelayAppOnlyOthers()
        {
            if (m_IsAiProcessingRelayByOthers == null)
            {
                m_IsAiProcessingRelayByOthers = SetIsRelayAppOnlyOthers();
            }
            return (bool)m_IsAiProcessingRelayByOthers;
        }

        /// <summary>
        /// <para>カメラ番号を取得</para>
        /// </summary>
        /// <returns></returns>
        public string GetCameraNo()
        {
            // null marks the value as not yet computed. SetCameraNo never returns null, so the
            // value is fixed after the first call, and an empty string means no camera number.
            if (m_CameraNo == null)
            {
                m_CameraNo = SetCameraNo();
            }
            return m_CameraNo;
        }

        /// <summary>
        /// <para>中継アプリの語句を取得する</para>
        /// </summary>
        /// <param name="wordID"></param>
        /// <returns></returns>
        public string GetAIRelayWord(int wordID)
        {
            // Joins the app's word, a space, and word 13600254 formatted with the camera number as
            // argument {0}. For a non-relay kind the number is empty.
            string camNo = GetCameraNo();

            return SharedInstance.Wording.GetWord(wordID) + " " 
                + string.Format(SharedInstance.Wording.GetWord(13600254),camNo);
        }

        /// <summary>
        /// <para>利用制限しないカメラへ映像送信する中継アプリのために、拡張アプリ種類部分一致で判定</para>
        /// </summary>
        /// <param name="colName">名称</param>
        public bool IsEqualsColumnName(string colName)
        {
            // Example with ExtKind abc: column abc-x matches; abc-cam1 does not, because it
            // contains -cam and abc is not a relay kind. With ExtKind abc-cam1, column abc-cam1
            // matches. An empty ExtKind makes StartsWith true for every name, and a null colName
            // throws.
            return colName.StartsWith(ExtKind) && (!colName.Contains(STR_CAM_TYPE) || IsAiProcessingRelayApp());
        }

        /// <summary>
        /// <para>表示する語句を返す</para>
        /// </summary>
        /// <returns>表示する語句</returns>
        public string GetDispWord()
        {
            int wordId;

            // Uses the global SharedInstance destination, where MakeExtAppComboList uses its dest
            // argument.
            if ( (ExtKind == Define.ExtKinds.XAE203W) && (SharedInstance.CountryDestinationType != SystemAdmin.CountryDestinationTypes.Japan) )
            {
                wordId = (int)ExtAppSupportDataClass.WordIds.ExtAINonMaskDetectionCertainAreas;
            }
            else
            {
                wordId = this.WordId;
            }
            return SharedInstance.Wording.GetWord(wordId);
        }
        //==========================private==========================
        /// <summary>
        /// 接続先のカメラ番号を取得
        /// </summary>
        private string SetCameraNo()
        {
            // Only relay kinds have a number. The regex takes the single digit that follows -cam,
            // so abc-cam3 gives 3 and abc-cam12 gives 1.
            if (IsAiProcessingRelayApp())
            {
                MatchCollection matchCollection = AiProcessingRelayRegex.Matches(ExtKind);
                if (matchCollection != null && matchCollection.Count > 0)
                {
                    return matchCollection[0].Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// <para>他社モジュールで処理する中継アプリか</para>
        /// </summary>
        /// <returns>中継アプリのみか 他社モジュールで処理するAIの種類かどうか</returns>
        private bool SetIsRelayAppOnlyOthers()
        {
            // True for relay apps whose kind contains neither AiProcessingRelay_P_G nor
            // AiProcessingRelay_J.
            return IsAiProcessingRelayApp() && (!ExtKind.Contains(Define.ExtKinds.AiProcessingRelay_P_G) && !ExtKind.Contains(Define.ExtKinds.AiProcessingRelay_J));
        }

        /// <summary>
        /// <para>中継アプリのみか</para>
        /// </summary>
        /// <returns>中継アプリか</returns>
        private bool SetIsRelayAppOnlyRelay()
        {
            return IsAiProcessingRelayApp() && (ExtKind.Contains(Define.ExtKinds.AiProcessingRelay_P_G) || ExtKind.Contains(Define.ExtKinds.AiProcessingRelay_J));
        }

        /// <summary>
        /// 中継AIの種類かどうか
        /// </summary>
        /// <returns></returns>
        private bool SetIsAiProcessingRelayApp()
        {
            // The regex needs -cam followed by one digit anywhere in the kind, so xyz-cam0
            // qualifies and xyz-cam does not. ExtKind is lowercased when loaded from a file, so
            // -CAM in the file still matches.
            return !string.IsNullOrEmpty(ExtKind) && AiProcessingRelayRegex.IsMatch(ExtKind);
        }

        /// <summary>
        /// XAE400以降か どうか
        /// </summary>
        /// <returns></returns>
        private bool SetIsAISceneChangeDetectionApp()
        {
            // Either substring is enough; a null or empty ExtKind gives false before Contains is
            // reached.
            return !string.IsNullOrEmpty(ExtKind) && (ExtKind.Contains(Define.ExtKinds.AISceneChangeDetection) || ExtKind.Contains(Define.ExtKinds.XAE400W));
        }
    }

}
