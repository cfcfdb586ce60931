/*
 * Keeps a table of rules that decide whether an application may be installed on a device, and
 * loads it from an encrypted file. Load first looks for a plain Shift_JIS CSV in the given folder;
 * if it is there, EncryptCsvFile parses it, writes a reformatted copy, and rewrites the encrypted
 * file from the CSV body. DecryptEdfFile then rebuilds the list from the encrypted file alone,
 * keeping only rows with exactly nine comma-separated fields. AplRestrictMatchingCheck reads that
 * list, so Load must run before it, or every check returns false.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// The list is the only state: Load replaces it and AplRestrictMatchingCheck reads it. Rows
    /// stay in file order, so the first matching row wins.
    /// </summary>
    public class ExtAppRestrictDataClass
    {
        /// <summary>アプリ実行の拡張機能に接続不要エイリアス暗号化ファイル名</summary>
        private const string EXTKIND_AES_FILENAME = "KmsRestrictions.edf";

        /// <summary>アプリ実行の拡張機能に接続不要平文CSVファイル名</summary>
        private const string EXTKIND_ORIG_FILENAME = "KmsRestrictions.csv";

        /// <summary>アプリ実行の拡張機能に接続不要エイリアス暗号化ファイル名 テーブル作成用</summary>
        private const string SYSTEM_GET_FIRM_INFO_FILENAME = "_KmsRestrictions_.csv";

        /// <summary>
        /// モデルと制約情報が登録された辞書
        /// </summary>
        private List<ExtAppRestrictData> _AppRestrictDataList = new List<ExtAppRestrictData>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtAppRestrictDataClass()
        {
            this._AppRestrictDataList = new List<ExtAppRestrictData>();
        }


        /// <summary>
        /// インストールファイルフォルダ一覧を読み込む
        /// </summary>
        ///<param name="path">エイリアス暗号化ファイルがあるフォルダパス</param>
        public bool Load(string path)
        {
            // The CSV is optional; when it is absent, the existing encrypted file is read
            // unchanged.
            if (File.Exists(Path.Combine(path, EXTKIND_ORIG_FILENAME)))
            {
                // Errors are swallowed inside EncryptCsvFile, so a bad CSV never stops the decrypt
                // step below from reading whatever encrypted file is already present.
                this.EncryptCsvFile(path);
            }
            // The return value reflects only the decrypt step; whether encryption succeeded is not
            // reported.
            return this.DecryptEdfFile(path);
        }

        /// <summary>
        /// 逆にCSVを暗号化する
        /// </summary>
        ///<param name="path">エイリアス暗号化ファイルがあるフォルダパス</param>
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
                    // The header line was consumed above. Each remaining line becomes a row only
                    // if it splits into exactly nine fields, e.g. A,app,1,10,2.0,1.0,2.0,1.0,3.0;
                    // other lines are skipped.
                    while (!csvReader.EndOfStream)
                    {
                        string line = csvReader.ReadLine();
                        // カンマ区切りで分割して配列に格納する
                        string[] values = line.Split(',');
                        //列数が足りているかどうかを確認する。×なら正しく読めていない
                        if (values.Length - 1 == (int)eAppRestrictCsvColumn.AplVersionUpper)
                        {
                            // Rows parsed here only feed the reformatted copy written next;
                            // DecryptEdfFile later replaces the list with what it reads back.
                            this.ReadLineToList(values);
                        }
                        else
                        {
                            csvResult = true;
                        }
                    }
                }

                // デバッグ用にcsv作成
                using (StreamWriter effectsWriter = new StreamWriter(Path.Combine(path, SYSTEM_GET_FIRM_INFO_FILENAME), false))
                {
                    // If the CSV is completely empty, ReadLine returned null and this access
                    // throws, which the catch below turns into a silent return.
                    if (header.Length > 0)
                    {
                        effectsWriter.WriteLine(header);
                    }
                    //CSVファイルに書き込む内容を詰めて1行ずつ書き込む
                    for (int i = 0; i < this._AppRestrictDataList.Count; ++i)
                    {
                        // Each row is rebuilt in enum column order, nine fields joined by eight
                        // commas, the same layout the column-count check expects.
                        StringBuilder strLine = new StringBuilder();
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].TargetType);
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].AplType);
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].InstallType);
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].MessageID);
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].MsgInsertVersion);
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].CamVersionLower);
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].CamVersionUpper);
                        strLine.AppendFormat("{0},", this._AppRestrictDataList[i].AplVersionLower);
                        strLine.AppendFormat("{0}", this._AppRestrictDataList[i].AplVersionUpper);
                        effectsWriter.WriteLine(strLine.ToString());
                    }
                }

                // 暗号化
                string output = "";
                // The encrypted payload is taken from the CSV file itself, not from the parsed
                // list, so malformed lines are encrypted too and are only filtered out after
                // decryption.
                using (StreamReader effectsReader = new StreamReader(Path.Combine(path, EXTKIND_ORIG_FILENAME),
                                    Encoding.GetEncoding("Shift_JIS")))
                {
                    // Skipping the header leaves only data lines in the encrypted text, so
                    // DecryptEdfFile treats every decrypted line as a candidate row.
                    effectsReader.ReadLine();
                    output = effectsReader.ReadToEnd();
                }

                // A CSV holding only a header yields empty output, and the existing encrypted file
                // is then left untouched.
                if (output != "")
                {
                    string code = "";
                    // The same constructor argument is used in DecryptEdfFile, which reads back
                    // what is written here.
                    AESCryptographyManager CryptMngPass = new AESCryptographyManager(3);
                    if (!string.IsNullOrEmpty(output))
                    {
                        code = CryptMngPass.EncodeHash(output);
                        // The encrypted file is overwritten, not appended to, so it holds only the
                        // latest CSV body.
                        using (StreamWriter effectsWriter = new StreamWriter(Path.Combine(path, EXTKIND_AES_FILENAME), false))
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
                // Any I/O, encoding or encryption error ends this method silently; files already
                // written stay as they are.
                return;
            }
        }

        /// <summary>
        /// エイリアス暗号化ファイルの読込
        /// </summary>
        ///<param name="path">string型、読み込みファイルの絶対パス。 </param>
        ///<returns>取得結果 true:正常 false:異常</returns>
        private bool DecryptEdfFile(string path)
        {
            try
            {
                // The list is cleared before reading, so a missing or undecodable file leaves it
                // empty rather than holding rows from a previous Load or from EncryptCsvFile.
                this._AppRestrictDataList = new List<ExtAppRestrictData>();

                //暗号化されたファイルを読み込む
                using (StreamReader sr_edf =
                    new StreamReader(Path.Combine(path, EXTKIND_AES_FILENAME), Encoding.GetEncoding("Shift_JIS")))
                {
                    AESCryptographyManager CryptMngPass = new AESCryptographyManager(3);
                    string decode = "";

                    // An empty file or a decoding error makes this false, and the method then
                    // returns false with the list still empty.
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
                            if (values.Length - 1 == (int)eAppRestrictCsvColumn.AplVersionUpper)
                            {
                                //読み込めているのでリストに登録する
                                ExtAppRestrictData info = this.ReadLineToListConvert(values);
                                //リストにカメラ情報を登録する
                                this._AppRestrictDataList.Add(info);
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
            // True means the file was decoded, even if no line had nine fields and the list is
            // empty.
            return true;
        }

        /// <summary>リストに読み込んだ値を登録する</summary>
        /// <param name="values">カンマ区切りで区切られた文字列の配列</param>
        private void ReadLineToList(string[] values)
        {
            // Builds a row from a split CSV line and appends it to the list. The caller has
            // already checked for exactly nine fields, so every index is in range.
            ExtAppRestrictData info = new ExtAppRestrictData();

            info.TargetType = values[(int)eAppRestrictCsvColumn.TargetType];
            info.AplType = values[(int)eAppRestrictCsvColumn.AplType];
            info.InstallType = values[(int)eAppRestrictCsvColumn.InstallType];
            info.MessageID = values[(int)eAppRestrictCsvColumn.MessageID];
            info.MsgInsertVersion = values[(int)eAppRestrictCsvColumn.MsgInsertVersion];
            info.CamVersionLower = values[(int)eAppRestrictCsvColumn.CamVersionLower];
            info.CamVersionUpper = values[(int)eAppRestrictCsvColumn.CamVersionUpper];
            info.AplVersionLower = values[(int)eAppRestrictCsvColumn.AplVersionLower];
            info.AplVersionUpper = values[(int)eAppRestrictCsvColumn.AplVersionUpper];

            this._AppRestrictDataList.Add(info);
        }

        /// <summary>リストに読み込んだ値を登録する</summary>
        /// <param name="values">カンマ区切りで区切られた文字列の配列</param>
        private ExtAppRestrictData ReadLineToListConvert(string[] values)
        {
            // Same mapping as ReadLineToList, but it returns the row instead of adding it, so the
            // caller decides where it goes.
            ExtAppRestrictData info = new ExtAppRestrictData();

            info.TargetType = values[(int)eAppRestrictCsvColumn.TargetType];
            info.AplType = values[(int)eAppRestrictCsvColumn.AplType];
            info.InstallType = values[(int)eAppRestrictCsvColumn.InstallType];
            info.MessageID = values[(int)eAppRestrictCsvColumn.MessageID];
            info.MsgInsertVersion = values[(int)eAppRestrictCsvColumn.MsgInsertVersion];
            info.CamVersionLower = values[(int)eAppRestrictCsvColumn.CamVersionLower];
            info.CamVersionUpper = values[(int)eAppRestrictCsvColumn.CamVersionUpper];
            info.AplVersionLower = values[(int)eAppRestrictCsvColumn.AplVersionLower];
            info.AplVersionUpper = values[(int)eAppRestrictCsvColumn.AplVersionUpper];

            return info;
        }

        /// <summary>
        /// 暗号化された制約情報を復号化する
        /// </summary>
        /// <param name="code">暗号化された文字列</param>
        /// <param name="cryptMngPass">暗号化情報を扱うクラス</param>
        /// <param name="decode">復号化された文字列</param>
        /// <returns>復号化できたらtrue</returns>
        private bool GetDecryptionExtInfoFile(string code, AESCryptographyManager cryptMngPass, ref string decode)
        {
            // Returns false for null or empty input without calling the decoder, and turns any
            // decoder exception into false with decode reset to an empty string.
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

        /// <summary>最新アプリとデバイスのversionのマッチング前確認</summary>
        /// <param name="devType">デバイスのタイプ名</param>
        /// <param name="installAplVer">アプリのバージョン</param>
        /// <param name="deviceVersion">デバイスのソフトのバージョン</param>
        /// <param name="installAplName">アプリの名前</param>
        /// <param name="messageId">表示するメッセージID</param>
        /// <param name="msgInsertVersion">メッセージに挿入するバージョン</param>
        /// <param name="installType">インストール種別</param>
        /// <returns>この組み合わせを入れるかどうかの判定</returns>
        public bool AplRestrictMatchingCheck(string devType, string installAplVer, string deviceVersion, string installAplName, ref int messageId, ref string msgInsertVersion, ref int installType)
        {
            // Scans rows in list order and stops at the first one that passes three tests. Its
            // device type must equal devType exactly, its application name must occur
            // case-insensitively inside installAplName, and both inclusive version ranges must
            // contain the given versions. Only then are the ref outputs written; when nothing
            // matches, they keep the caller's values and false is returned.
            bool result = false;

            //まずはバージョンを数値に変換しておく
            double dDeviceVersion = this.ChangeStringToDouble(deviceVersion);
            // Versions are compared as numbers, so '1.10' parses to 1.1 and sorts below '1.9'.
            // Parsing uses the current culture's number format.
            double dInstallAplVer = this.ChangeStringToDouble(installAplVer);

            //当たりが見つからなかった場合に何もかえさないようにする
            double restrictCamVerUpper = double.NaN;
            double restrictAplVerUpper = double.NaN;

            // Every decrypted row, starting at index 0, is checked as a restriction.
            if (this._AppRestrictDataList != null && this._AppRestrictDataList.Count > 0)
            {
                for (int i = 0; i < this._AppRestrictDataList.Count; i++)
                {
                    // An empty AplType is contained in every name, so such a row matches any
                    // application for its device type.
                    if ((this._AppRestrictDataList[i].TargetType == devType) &&
                        (installAplName.ToLower().Contains(this._AppRestrictDataList[i].AplType.ToLower())))
                    {
                        // Example: with device bounds 1.0 to 2.0, application bounds 3.0 to 4.0,
                        // device '1.5' and app '3.2', both 1.0 <= 1.5 <= 2.0 and 3.0 <= 3.2 <= 4.0
                        // hold, so this row is returned.
                        double dRestrictCamVerLower = this.ChangeStringToDouble(this._AppRestrictDataList[i].CamVersionLower);
                        restrictCamVerUpper = this.ChangeStringToDouble(this._AppRestrictDataList[i].CamVersionUpper);

                        //デバイスのソフトバージョンは、制約内かチェックする
                        if ((dRestrictCamVerLower <= dDeviceVersion) && (dDeviceVersion <= restrictCamVerUpper))
                        {
                            double dRestrictAplVerLower = this.ChangeStringToDouble(this._AppRestrictDataList[i].AplVersionLower);
                            restrictAplVerUpper = this.ChangeStringToDouble(this._AppRestrictDataList[i].AplVersionUpper);

                            // アプリのバージョンは制約内かチェックする
                            if ((dRestrictAplVerLower <= dInstallAplVer) && (dInstallAplVer <= restrictAplVerUpper))
                            {
                                int number = 0;
                                // A MessageID or InstallType that is not an integer yields 0,
                                // because int.TryParse sets its output to 0 on failure.
                                int.TryParse(this._AppRestrictDataList[i].MessageID, out number);
                                messageId = number;
                                int.TryParse(this._AppRestrictDataList[i].InstallType, out number);
                                installType = number;
                                msgInsertVersion = this._AppRestrictDataList[i].MsgInsertVersion;
                                result = true;
                                // Stopping here makes the earliest matching row win when several
                                // rows overlap.
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// An empty or unparsable string returns 0, not NaN, because double.TryParse overwrites the
        /// initial value with 0 on failure. An empty bound therefore behaves like version 0.
        /// </summary>
        public double ChangeStringToDouble(string targetNum)
        {
            Double value = double.NaN;

            double.TryParse(targetNum, out value);

            return value;
        }

        /// <summary>拡張機能の制約情報タイトル</summary>
        private enum eAppRestrictCsvColumn : int
        {
            /// <summary>ターゲット種別 </summary>
            TargetType = 0,

            /// <summary>実行アプリ </summary>
            AplType = 1,

            /// <summary>インストール種別 </summary>
            InstallType = 2,

            /// <summary>メッセージID </summary>
            MessageID = 3,

            /// <summary>メッセージ表示の時に使用するアプリソフトのバージョン</summary>
            MsgInsertVersion = 4,

            /// <summary>対象デバイスの下限 </summary>
            CamVersionLower = 5,

            /// <summary>対象デバイスの上限 </summary>
            CamVersionUpper = 6,

            /// <summary>対象アプリの下限 </summary>
            AplVersionLower = 7,

            /// <summary>対象アプリの上限 </summary>
            AplVersionUpper = 8,
        }
    }
}
