/*
 * Nested types of MainModel for credential storage and the model table. AuthDataClass holds four
 * user name and password pairs, already encrypted, and reads and writes them as one XML file in a
 * given folder through XmlSettingFile. AuthManager does the encryption with Windows DPAPI in
 * current-user scope and turns the ciphertext into Base64. Values go into AuthDataClass through
 * EncodeUserPass and come back out through DecodeUserPass. DeviceModelTable holds the
 * support-level maps and firmware update combinations built from the database, plus a helper that
 * normalizes device model names for lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（宣言部で使う入れ子の型：認証情報、機種テーブル）
    /// </summary>
    public partial class MainModel
    {
        #region 認証情報

        /// <summary>
        /// 保存する認証情報（ユーザー名・パスワード。値は AuthManager で暗号化した文字列）。
        /// アプリデータフォルダの FILENAME に XML で保存する。
        /// </summary>
        [XmlRoot("AuthData")]
        public class AuthDataClass
        {
            /// <summary>保存ファイル名</summary>
            public const string FILENAME = "AuthData.xml";

            /// <summary>
            /// ユーザー名とパスワードの組（暗号化済み）
            /// </summary>
            public class UserPass
            {
                /// <summary>ユーザー名（暗号化済み）</summary>
                public string User { get; set; } = string.Empty;

                /// <summary>パスワード（暗号化済み）</summary>
                public string Password { get; set; } = string.Empty;
            }

            /// <summary>カメラ</summary>
            public UserPass Camera { get; set; } = new UserPass();

            /// <summary>レコーダー</summary>
            public UserPass RecNX { get; set; } = new UserPass();

            /// <summary>その他の機器</summary>
            public UserPass Others { get; set; } = new UserPass();

            /// <summary>拡張アプリのキー発行（ログイン）</summary>
            public UserPass ExtKeyIssue { get; set; } = new UserPass();

            /// <summary>直前の読込み・保存の失敗理由</summary>
            [XmlIgnore]
            public string ErrMessage { get; private set; } = string.Empty;

            /// <summary>
            /// 保存ファイルがあるか
            /// </summary>
            /// <param name="dir">フォルダ</param>
            public bool IsExistFile(string dir)
            {
                // Checks only that the file exists, not that its content can be read.
                return File.Exists(Path.Combine(dir, FILENAME));
            }

            /// <summary>
            /// 保存ファイルから読み込む
            /// </summary>
            /// <param name="dir">フォルダ</param>
            /// <returns>読み込めたら true。失敗したら false（値は変えず、ErrMessage に理由）</returns>
            public bool Load(string dir)
            {
                string errMessage;
                // Reads into a separate instance instead of this one, so a failed read leaves the
                // current pairs unchanged.
                AuthDataClass data = XmlSettingFile.Read<AuthDataClass>(dir, FILENAME, out errMessage);
                // ErrMessage is overwritten on every call, including a successful one.
                ErrMessage = errMessage;
                if (data == null)
                {
                    return false;
                }
                // Missing elements fall back to empty pairs, so callers can use Camera, RecNX and
                // the others without null checks.
                Camera = data.Camera ?? new UserPass();
                RecNX = data.RecNX ?? new UserPass();
                Others = data.Others ?? new UserPass();
                ExtKeyIssue = data.ExtKeyIssue ?? new UserPass();
                return true;
            }

            /// <summary>
            /// 保存ファイルに書き込む（フォルダがなければ作る）
            /// </summary>
            /// <param name="dir">フォルダ</param>
            /// <returns>保存できたら true。失敗したら false（ErrMessage に理由）</returns>
            public bool Save(string dir)
            {
                string errMessage;
                // Serializes this whole object; ErrMessage is left out of the file by its
                // XmlIgnore attribute.
                bool saved = XmlSettingFile.Write(dir, FILENAME, this, out errMessage);
                ErrMessage = errMessage;
                return saved;
            }
        }

        /// <summary>
        /// 認証情報の暗号化・復号。
        /// 鍵はOSのユーザー単位のデータ保護（DPAPI）が持ち、このツールは鍵を持たない。
        /// 暗号文は Base64 で表す。
        /// </summary>
        private class AuthManager
        {
            /// <summary>
            /// 暗号化・復号が使えるかを確かめる（認証情報の初期化）
            /// </summary>
            /// <returns>true:使える false:データ保護を使えない</returns>
            public bool Initialize()
            {
                try
                {
                    // A random probe is encrypted and decrypted, and success needs the round trip
                    // to return the same text.
                    string probe = Guid.NewGuid().ToString("N");
                    // With no extra entropy and CurrentUser scope, only the same Windows user
                    // profile can decrypt the result.
                    byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(probe), null, DataProtectionScope.CurrentUser);
                    byte[] plain = ProtectedData.Unprotect(cipher, null, DataProtectionScope.CurrentUser);
                    return Encoding.UTF8.GetString(plain) == probe;
                }
                catch (Exception ex) when (ex is CryptographicException || ex is PlatformNotSupportedException || ex is IOException || ex is UnauthorizedAccessException)
                {
                    // Only these exception types give false; any other exception propagates to the
                    // caller.
                    return false;
                }
            }

            /// <summary>
            /// ユーザー名・パスワードを暗号化する（空はそのまま空）
            /// </summary>
            /// <param name="text">平文</param>
            /// <returns>暗号文（Base64）</returns>
            public string EncodeUserPass(string text)
            {
                // Empty input is not encrypted, so an empty value stays empty in the file.
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }
                byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser);
                // Base64 turns the ciphertext bytes into plain text that can be stored in an XML
                // string element.
                return Convert.ToBase64String(cipher);
            }

            /// <summary>
            /// ユーザー名・パスワードを復号する。空、または復号できない値（別ユーザーの保存など）は空にする。
            /// </summary>
            /// <param name="text">暗号文（Base64）</param>
            /// <returns>平文</returns>
            public string DecodeUserPass(string text)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }
                try
                {
                    // Convert.FromBase64String throws FormatException on invalid input, and
                    // Unprotect throws CryptographicException for data from another user. Both
                    // cases are caught below.
                    byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser);
                    return Encoding.UTF8.GetString(plain);
                }
                catch (Exception ex) when (ex is CryptographicException || ex is FormatException)
                {
                    return string.Empty;
                }
            }
        }

        #endregion

        #region 機種テーブル

        /// <summary>
        /// 機種の対応レベルとファーム更新の組合せ（DBfromTableCreate が DB から作る）
        /// </summary>
        private class DeviceModelTable
        {
            /// <summary>カメラ機種 → 対応レベル</summary>
            public Dictionary<int, int> SupportedCameraLevel { get; set; } = new Dictionary<int, int>();

            /// <summary>レコーダー機種 → 対応レベル</summary>
            public Dictionary<int, int> SupportedRecorderLevel { get; set; } = new Dictionary<int, int>();

            /// <summary>デコーダー機種 → 対応レベル</summary>
            public Dictionary<int, int> SupportedDecorderLevel { get; set; } = new Dictionary<int, int>();

            /// <summary>ファーム更新組合せ（9999系）</summary>
            public Dictionary<int, Dictionary<int, List<int>>> FirmverupCombination_999 { get; set; } = new Dictionary<int, Dictionary<int, List<int>>>();

            /// <summary>ファーム更新組合せ（40x系）</summary>
            public Dictionary<int, Dictionary<int, List<int>>> FirmverupCombination_40x { get; set; } = new Dictionary<int, Dictionary<int, List<int>>>();

            /// <summary>
            /// 機器（API）が返す機種名称を、機種テーブルで引く形に整える（前後の空白を除く。null は空）
            /// </summary>
            /// <param name="modelName">機器が返した機種名称</param>
            /// <returns>整えた機種名称</returns>
            public string ChangeModelName(string modelName)
            {
                // For example, "  ABC-1 " becomes "ABC-1", and null becomes an empty string.
                return modelName == null ? string.Empty : modelName.Trim();
            }
        }

        #endregion
    }
}
