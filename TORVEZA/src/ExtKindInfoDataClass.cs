/*
 * Loads a table that maps device models to extension kinds and answers which extension files apply
 * to a device. Load turns a plain CSV, when present, into an encrypted file whose name carries
 * SharedInstance.CountryDestinationType, then rebuilds the list from that file. On decrypt, each
 * six-field row gets its hex IDs converted to decimal, its kind and type lowercased, a compliance
 * flag and a model number. SetExtAppInfoList, CheckIsAiRelayCamera and SearchExtFile all read that
 * list, so Load must come first. SearchExtFile passes matching rows to GetTargetFile, which picks
 * one .ext file under a folder by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// アプリ実行の拡張機能に関するCVSを読み込むクラス
    /// </summary>
    public class ExtKindInfoDataClass
    {
        /// <summary>アプリ実行の拡張機能に接続不要エイリアス暗号化ファイル名</summary>
        private const string EXTKIND_AES_FILENAME = "KmsFirmKindInfo_{0}.edf";

        /// <summary>アプリ実行の拡張機能に接続不要平文CSVファイル名</summary>
        private const string EXTKIND_ORIG_FILENAME = "KmsFirmKindInfo.csv";

        /// <summary>アプリ実行の拡張機能に接続不要エイリアス暗号化ファイル名 テーブル作成用</summary>
        private const string SYSTEM_GET_FIRM_INFO_FILENAME = "_KmsFirmKindInfo_.csv";

        /// <summary>ファームタイプなしの記載</summary>
        private const string FIRM_TYPE_NOTHING = "type1";

        /// <summary>ファームタイプ 判定用</summary>
        private const string STR_FIRM_TYPE = "type";

        /// <summary>ファームタイプ カメラ判定用</summary>
        private const string STR_CAM_TYPE = "-cam";

        /// <summary>未対応機種の記載ワード</summary>
        private const string UNSUPPORT_KEYWORD = "na";

        /// <summary>
        /// 機種と機種情報が登録された辞書
        /// </summary>
        private List<ExtKindInfoData> _firmInfoList = new List<ExtKindInfoData>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtKindInfoDataClass()
        {
            _firmInfoList = new List<ExtKindInfoData>();
        }


        /// <summary>
        /// インストールファイルフォルダ一覧を読み込む
        /// </summary>
        /// <param name="path">エイリアス暗号化ファイルがあるフォルダパス</param>
        public bool Load(string path)
        {
            // When the plain CSV is present, it is re-encrypted first; the return value comes only
            // from reading the encrypted file.
            if (File.Exists(Path.Combine(path, EXTKIND_ORIG_FILENAME)))
            {
                this.EncryptCsvFile(path);
            }
            return this.DecryptEdfFile(path);
        }

        /// <summary>
        /// 機種情報一覧に機種情報を載せる
        /// </summary>
        /// <param name="modelNo">機種情報</param>
        /// <param name="appInfoList">カメラ接続情報用リスト情報</param>
        public void SetExtAppInfoList(int modelNo, ref ExtensionAppInfo[] appInfoList)
        {
            // Every entry is reset to unsupported first, so an entry with no matching row ends up
            // false rather than keeping an older value.
            foreach (ExtensionAppInfo appInfo in appInfoList)
            {
                appInfo.IsSupport = false;

                foreach (ExtKindInfoData info in this._firmInfoList)
                {
                    if (modelNo == info.ModelNo)
                    {
                        // FirmKind is lowercased on load, so ExtKind must be lowercase to match. A
                        // non-compliant row is passed over, and a later row for the same model and
                        // kind can still match.
                        if ((info.Compliant) && (appInfo.ExtKind == info.FirmKind))
                        {
                            appInfo.FuncId = info.FuncID;
                            appInfo.IsSupport = true;
                            // The first compliant row for the model and kind decides FuncId.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 逆にCSVを暗号化する
        /// </summary>
        /// <param name="path">エイリアス暗号化ファイルがあるフォルダパス</param>
        private void EncryptCsvFile(string path)
        {
            try
            {
                bool csvResult = false;
                string header = "";

                //CSVの読み込みを開始
                using (StreamReader csvReader = new StreamReader(
                                        Path.Combine(path, EXTKIND_ORIG_FILENAME),
                                        Encoding.GetEncoding("Shift_JIS")))
                {
                    // 先頭の行は読みとばす
                    header = csvReader.ReadLine();
                    // Each line after the header becomes a row only when it splits into exactly
                    // six fields.
                    while (!csvReader.EndOfStream)
                    {
                        //ファイルを行単位で読み込む
                        string line = csvReader.ReadLine();
                        // カンマ区切りで分割して配列に格納する
                        string[] values = line.Split(',');
                        //列数が足りているかどうかを確認する。×なら正しく読めていない
                        if (values.Length - 1 == (int)eFirmInfoCsvColumn.EXT_TYPE)
                        {
                            //読み込めているのでリストに登録する
                            this.ReadLineToList(values);
                        }
                        else
                        {
                            //読み込めてないのでリストに登録しない
                            csvResult = true;
                        }
                    }
                }

                // デバッグ用にcsv作成
                using (StreamWriter effectsWriter = new StreamWriter(Path.Combine(path, SYSTEM_GET_FIRM_INFO_FILENAME), false))
                {
                    // If the CSV was empty, header is null and this throws; the catch below then
                    // ends the method quietly.
                    if (header.Length > 0)
                    {
                        effectsWriter.WriteLine(header);
                    }
                    //CSVファイルに書き込む内容を詰めて1行ずつ書き込む
                    for (int i = 0; i < this._firmInfoList.Count; ++i)
                    {
                        // Rows are written back with the raw hex IDs and original casing, because
                        // ReadLineToList stores the fields without converting them.
                        StringBuilder strLine = new StringBuilder();
                        strLine.AppendFormat("{0},", this._firmInfoList[i].NoUsingModel);
                        strLine.AppendFormat("{0},", this._firmInfoList[i].Model);
                        strLine.AppendFormat("{0},", this._firmInfoList[i].AkNo);
                        strLine.AppendFormat("{0},", this._firmInfoList[i].FuncID);
                        strLine.AppendFormat("{0},", this._firmInfoList[i].FirmKind);
                        strLine.AppendFormat("{0}", this._firmInfoList[i].FirmType);
                        effectsWriter.WriteLine(strLine.ToString());
                    }
                }

                // 暗号化
                string output = "";
                // The encrypted payload is the CSV body as read from disk, with the header
                // dropped, not the reformatted list.
                using (StreamReader effectsReader = new StreamReader(Path.Combine(path, EXTKIND_ORIG_FILENAME),
                                    Encoding.GetEncoding("Shift_JIS")))
                {
                    effectsReader.ReadLine();
                    output = effectsReader.ReadToEnd();
                }

                // A header-only CSV gives empty output and leaves any existing encrypted file
                // untouched.
                if (output != "")
                {
                    string code = "";
                    AESCryptographyManager CryptMngPass = new AESCryptographyManager(3);
                    if (!string.IsNullOrEmpty(output))
                    {
                        code = CryptMngPass.EncodeHash(output);
                        // The destination's ToString is formatted into the name, so a value
                        // printing as X gives KmsFirmKindInfo_X.edf. DecryptEdfFile builds the
                        // name the same way, so if the value changes in between, it reads a
                        // different file.
                        string devstr = string.Format(EXTKIND_AES_FILENAME, SharedInstance.CountryDestinationType.ToString());
                        using (StreamWriter effectsWriter = new StreamWriter(Path.Combine(path, devstr), false))
                        {
                            //暗号化されたテキストを保存する
                            effectsWriter.WriteLine("{0}", code);
                        }
                    }
                    else
                    {
                        //入力文字が少なすぎるとき
                        code = string.Empty;
                    }
                }
            }
            catch
            {
                // Any failure ends encryption silently, and Load still goes on to the decrypt
                // step.
                return;
            }
        }

        /// <summary>
        /// エイリアス暗号化ファイルの読込
        /// </summary>
        /// <param name="path">string型、読み込みファイルの絶対パス。 </param>
        /// <returns>取得結果 true:正常 false:異常</returns>
        private bool DecryptEdfFile(string path)
        {
            try
            {
                // The list is cleared before reading, so a missing or undecodable file for the
                // current destination leaves no rows.
                this._firmInfoList = new List<ExtKindInfoData>();

                string cipher_f = string.Format(EXTKIND_AES_FILENAME, SharedInstance.CountryDestinationType.ToString());

                //暗号化されたファイルを読み込む
                using (StreamReader sr_edf =
                    new StreamReader(Path.Combine(path, cipher_f), Encoding.GetEncoding("Shift_JIS")))
                {
                    AESCryptographyManager CryptMngPass = new AESCryptographyManager(3);
                    string decode = "";

                    // False here means the file was empty or failed to decode, and the list stays
                    // empty.
                    if (this.GetDecryptionExtInfoFile(sr_edf.ReadToEnd(), CryptMngPass, ref decode))
                    {
                        //\r\nで区切ることでバイナリを1行ずつStringとして取得する
                        //取得したものを文字単位や1行ずつなどの単位でStringの配列に詰める
                        string[] ss = decode.Split(
                            new string[] { "\r\n" },
                            StringSplitOptions.None);

                        //読み込んだ内容を1行ずつStockList()の1行として取り分けて格納する
                        foreach (string s in ss)
                        {
                            //1行をカンマ区切りで分割して配列に格納する
                            string[] values = s.Split(',');

                            //列数が足りているかどうかを確認する。×なら正しく読めていない
                            if (values.Length - 1 == (int)eFirmInfoCsvColumn.EXT_TYPE)
                            {
                                //読み込めているのでリストに登録する
                                ExtKindInfoData info = this.ReadLineToListConvert(values);

                                //リストにカメラ情報を登録する
                                this._firmInfoList.Add(info);
                            }
                        }
                    }
                    else
                    {
                        //ファイルが見つからなかった場合はfalse
                        return false;
                    }
                }
            }
            catch
            {
                //読み込みが失敗したら空欄のまま返す
                return false;
            }
            // True once decoding succeeded, even when no line had six fields.
            return true;
        }

        /// <summary>リストに読み込んだ値を登録する</summary>
        /// <param name="values">カンマ区切りで区切られた文字列の配列</param>
        private void ReadLineToList(string[] values)
        {
            // Used only while encrypting: it stores fields verbatim, without the hex conversion or
            // defaults that ReadLineToListConvert applies.
            ExtKindInfoData info = new ExtKindInfoData();
            info.NoUsingModel = values[(int)eFirmInfoCsvColumn.MODEL];
            info.Model = values[(int)eFirmInfoCsvColumn.GETINFO_MODEL];
            info.AkNo = values[(int)eFirmInfoCsvColumn.AK_NO];
            info.FuncID = values[(int)eFirmInfoCsvColumn.FUNC_ID];
            info.FirmKind = values[(int)eFirmInfoCsvColumn.EXT_KIND];
            info.FirmType = values[(int)eFirmInfoCsvColumn.EXT_TYPE];

            this._firmInfoList.Add(info);
        }

        /// <summary>リストに読み込んだ値を登録する</summary>
        /// <param name="values">カンマ区切りで区切られた文字列の配列</param>
        private ExtKindInfoData ReadLineToListConvert(string[] values)
        {
            ExtKindInfoData info = new ExtKindInfoData();
            info.NoUsingModel = values[(int)eFirmInfoCsvColumn.MODEL];
            info.Model = values[(int)eFirmInfoCsvColumn.GETINFO_MODEL];
            // Hex IDs become decimal strings, e.g. '1A' becomes '26'. 'na', empty or unparsable
            // values become empty, which later makes the row non-compliant.
            info.AkNo = this.Convert16To10(values[(int)eFirmInfoCsvColumn.AK_NO]);
            info.FuncID = this.Convert16To10(values[(int)eFirmInfoCsvColumn.FUNC_ID]);
            // Lowercasing lets SearchExtFile and SetExtAppInfoList compare kinds by plain equality
            // with lowercase input, and lets the type checks use lowercase constants.
            info.FirmKind = values[(int)eFirmInfoCsvColumn.EXT_KIND].ToLower();
            info.FirmType = values[(int)eFirmInfoCsvColumn.EXT_TYPE].ToLower();

            // 適合モデルの算出チェックを行う
            if (info.AkNo != "" &&
                info.FuncID != "" &&
                info.FirmType != UNSUPPORT_KEYWORD)
            {
                // A row is usable only when both IDs are present and its type is not 'na'. An
                // empty type still counts as usable and is rewritten to type1 just below.
                info.Compliant = true;
            }

            if (info.FirmType == "")
            {
                // An empty type means no type condition; GetTargetFile treats type1 as that case.
                info.FirmType = FIRM_TYPE_NOTHING;
            }

            //型番の算出をしておく
            int dummy = -1;
            int modelNo = -1;
            // Derives the numeric model number from the Model column. ModelNo stays -1 unless this
            // call sets it, and rows are matched to devices by this number.
            DeviceInfoBasic.ChangeModelNo(info.Model, ref dummy, ref modelNo);
            info.ModelNo = modelNo;

            return info;
        }

        /// <summary>
        /// 機種情報を読み取った内容からAESファイルを読み込む
        /// </summary>
        /// <param name="code">暗号化された文字列</param>
        /// <param name="cryptMngPass">暗号化情報を扱うクラス</param>
        /// <param name="decode">復号化された文字列</param>
        /// <returns>暗号化オブジェクトが存在していたらtrue</returns>
        private bool GetDecryptionExtInfoFile(string code, AESCryptographyManager cryptMngPass, ref string decode)
        {
            // Empty input fails without decoding, and decoder exceptions become false with an
            // empty result.
            bool result = true;

            //復号化されたテキストを取得する
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    decode = cryptMngPass.KmsDecodeHash(code);
                }
                catch (Exception)
                {
                    decode = "";
                    result = false;
                }
            }
            else
            {
                //ファイルが見つからなかった場合はfalse
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 16進数を10進数に変換する
        /// </summary>
        /// <param name="targetNum">変換対象の数値</param>
        /// <returns>変換後の数値</returns>
        private string Convert16To10(string targetNum)
        {
            string val16to10 = string.Empty;

            try
            {
                // 'na' in any casing is the unsupported marker and maps to empty.
                if (targetNum.ToLower() == UNSUPPORT_KEYWORD)
                {
                    val16to10 = string.Empty;
                }
                else
                {
                    if (targetNum != string.Empty)
                    {
                        // Parses base 16 into a 32-bit int; text that is not hex or exceeds that
                        // range throws and is caught below.
                        val16to10 = Convert.ToInt32(targetNum, 16).ToString();
                    }
                }
            }
            catch (Exception)
            {
                val16to10 = string.Empty;
            }

            return val16to10;
        }

        /// <summary>
        /// True when any row whose model column equals model exactly has a type containing '-cam'.
        /// Rows are checked in list order, and the search stops at the first hit.
        /// </summary>
        public bool CheckIsAiRelayCamera(string model)
        {
            bool result = false;

            foreach (ExtKindInfoData info in this._firmInfoList)
            {
                if (info.NoUsingModel == model)
                {
                    // カメラの場合は機種タイプが含まれるか確認
                    if (info.FirmType.ToLower().Contains(STR_CAM_TYPE))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// インストールファイルフォルダ一覧を読み込む
        /// </summary>
        /// <param name="devInfo">デバイス情報</param>
        /// <param name="dirPath">追加モジュールのフォルダパス</param>
        /// <param name="extKind">拡張対象</param>
        public bool SearchExtFile(TargetDeviceInfo devInfo, string dirPath, string extKind)
        {
            bool result = false;

            // Both outputs are reset first, so a previous search's path or flag never carries into
            // this result.
            devInfo.FirmwarePath1 = string.Empty;
            devInfo.Result1 = false;

            foreach (ExtKindInfoData info in this._firmInfoList)
            {
                // extKind is compared with the lowercased FirmKind, so callers must pass it in
                // lowercase.
                if ((info.ModelNo == devInfo.ModelNo) &&
                    (info.Compliant) &&
                    (info.FirmKind == extKind))
                {
                    // Result1 records that a usable row existed even if no file is found for it;
                    // the return value reports whether a file was actually found.
                    devInfo.Result1 = true;

                    // If this row's search finds nothing, the loop tries later rows for the same
                    // model and kind.
                    string path = this.GetTargetFile(info, dirPath);
                    if (!string.IsNullOrEmpty(path))
                    {
                        devInfo.FirmwarePath1 = path;
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 念のためにちゃんとAlphabet順に検索する
        /// </summary>
        /// <param name="data">拡張機能情報</param>
        /// <param name="dirPath">親フォルダパス</param>
        /// <returns>検索フォルダパス</returns>
        private string GetTargetFile(ExtKindInfoData data, string dirPath)
        {
            // Chooses a search pattern and filter from the row's type and lists matching .ext
            // files in dirPath and all its subfolders. It returns the full path of the file whose
            // name sorts last under string.CompareTo, or an empty string when none qualifies.
            string files = string.Empty;
            Dictionary<string, string> fname = null;
            List<string> not = null;

            // 条件が必要であれば取得する
            if (data.FirmType == FIRM_TYPE_NOTHING)
            {
                // No type condition: any file whose name contains the kind, excluding files whose
                // full path contains 'type' or whose name contains '-cam'.
                files = string.Format("*{0}*.ext", data.FirmKind);

                // type=no を含まない物はすべて、機種-no を含んでいる場合、もしくはファイル名に-cam を含まない物が対象
                fname = new Dictionary<string, string>()
                {
                    {"Path", STR_FIRM_TYPE},
                    {"File", STR_CAM_TYPE},
                };
            }
            else if (data.FirmType.Contains(STR_CAM_TYPE))
            {
                // Camera type: the same pattern, keeping only files whose name contains '-cam'.
                files = string.Format("*{0}*.ext", data.FirmKind);

                // type=クラウドカメラに -cam を含む物のみ
                not = new List<string>()
                    {
                        STR_CAM_TYPE
                    };
            }
            else
            {
                // Other types: the kind and then the type must both appear in the name, in that
                // order, e.g. kind 'abc' and type 'type2' match 'x_abc_type2_v3.ext'.
                files = string.Format("*{0}*{1}*.ext", data.FirmKind, data.FirmType);
            }

            string[] file;
            try
            {
                // A missing or inaccessible folder is treated as holding no files.
                file = Directory.GetFiles(dirPath, files, SearchOption.AllDirectories);
            }
            catch
            {
                //超飛ばす
                file = new string[] { };
            }

            string fileVer = string.Empty;
            string filePath = string.Empty;

            if (file.Count() > 0)
            {
                foreach (string f in file)
                {
                    string fname2 = Path.GetFileName(f);

                    if (fname != null)
                    {
                        bool stop = false;
                        foreach (KeyValuePair<string, string> rule in fname)
                        {
                            // The Path rule tests the full path, including dirPath itself,
                            // case-sensitively. If dirPath contains 'type', every file is excluded
                            // in this branch.
                            if (rule.Key == "Path")
                            {
                                // When the path lacks the word, continue moves to the next rule
                                // without applying the name test to this one.
                                if (!f.Contains(rule.Value))
                                {
                                    // パスに含まれていなければもう1個のコメントを確認
                                    continue;
                                }
                                else
                                {
                                    // もしあったらもう確認しない
                                    stop = true;
                                    break;
                                }
                            }

                            // Reached only for the File rule: a lowercase name containing '-cam'
                            // excludes the file.
                            if (fname2.ToLower().Contains(rule.Value))
                            {
                                stop = true;
                                break;
                            }
                        }

                        if (stop)
                        {
                            continue;
                        }
                    }
                    else if (not != null)
                    {
                        // Skips a file whose lowercase name lacks any listed word; with the single
                        // entry, this keeps only '-cam' files.
                        if (not.Any(type => !fname2.ToLower().Contains(type)))
                        {
                            continue;
                        }
                    }

                    // どれか含んでいるやつ
                    if (fname2.CompareTo(fileVer) > 0)
                    {
                        // fileVer starts empty, so the first surviving file is taken, and later
                        // names replace it only when they sort after it, e.g. 'abc_v2.ext'
                        // replaces 'abc_v1.ext'.
                        fileVer = fname2;
                        filePath = f;
                    }
                }
            }

            // Empty when no file survived the filters.
            return filePath;
        }


        /// <summary>機種情報一覧CVSファイルの列挙</summary>
        private enum eFirmInfoCsvColumn : int
        {
            /// <summary>機種 </summary>
            MODEL = 0,

            /// <summary>機種取得用 </summary>
            GETINFO_MODEL,

            /// <summary>AK NO</summary>
            AK_NO,

            /// <summary>FUNCID</summary>
            FUNC_ID,

            /// <summary>拡張種別 </summary>
            EXT_KIND,

            /// <summary>機種タイプ </summary>
            EXT_TYPE,
        }
    }
}
