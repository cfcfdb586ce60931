using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// AESによる文字列・ファイルの暗号化/復号（アプリが自分で書いて読むデータファイル・設定値用）。
    /// The key of each key type comes from a setting: the appSettings entry
    /// <c>AESCryptographyManager.Key.&lt;keyType&gt;</c> (keyType is the number given to the
    /// constructor, or the <see cref="HashKeyType"/> name) holds a pass phrase, from which a
    /// 256-bit AES key is derived (PBKDF2). Without that setting, encrypting or decrypting throws
    /// <see cref="InvalidOperationException"/>.
    /// Text form: Base64 of (16-byte random IV + AES-CBC/PKCS7 cipher of the UTF-8 text).
    /// File form: the same bytes, written raw. In plain mode text passes through unchanged and
    /// files are copied as they are.
    /// </summary>
    public class AESCryptographyManager
    {
        #region 列挙型

        /// <summary>
        /// 鍵種別（名前付き）
        /// </summary>
        public enum HashKeyType
        {
            /// <summary>共通鍵2</summary>
            Common2 = 0,
        }

        #endregion

        #region 定数

        /// <summary>鍵設定の名前の接頭辞（appSettings のキー）</summary>
        public const string KEY_SETTING_PREFIX = "AESCryptographyManager.Key.";

        /// <summary>暗号化ファイルの拡張子</summary>
        private const string ENCODED_FILE_EXT = ".nts";

        /// <summary>復号ファイルの拡張子</summary>
        private const string DECODED_FILE_EXT = ".zip";

        /// <summary>IVの長さ（バイト）</summary>
        private const int IV_LENGTH = 16;

        /// <summary>鍵導出の反復回数</summary>
        private const int KEY_ITERATIONS = 10000;

        #endregion

        #region フィールド

        /// <summary>鍵設定の名前</summary>
        private readonly string _keyName;

        /// <summary>平文モード（true なら暗号化しない）</summary>
        private readonly bool _plainMode;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 鍵種別を指定して作成する
        /// </summary>
        /// <param name="keyType">鍵種別</param>
        public AESCryptographyManager(int keyType)
            : this(keyType, false)
        {
        }

        /// <summary>
        /// 鍵種別と平文モードを指定して作成する
        /// </summary>
        /// <param name="keyType">鍵種別</param>
        /// <param name="plainMode">確認用の平文で扱う場合は true（暗号化・復号をしない）</param>
        public AESCryptographyManager(int keyType, bool plainMode)
        {
            _keyName = KEY_SETTING_PREFIX + keyType;
            _plainMode = plainMode;
        }

        /// <summary>
        /// 名前付きの鍵種別と平文モードを指定して作成する
        /// </summary>
        /// <param name="keyType">鍵種別</param>
        /// <param name="plainMode">確認用の平文で扱う場合は true（暗号化・復号をしない）</param>
        public AESCryptographyManager(HashKeyType keyType, bool plainMode)
        {
            _keyName = KEY_SETTING_PREFIX + keyType;
            _plainMode = plainMode;
        }

        #endregion

        #region 文字列

        /// <summary>
        /// 文字列を暗号化する（Base64文字列）
        /// </summary>
        public string EncodeHash(string text)
        {
            if (_plainMode)
            {
                return text;
            }
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }

        /// <summary>
        /// EncodeHash の結果を復号する。不正な入力は例外（FormatException / CryptographicException）。
        /// </summary>
        public string DecodeHash(string text)
        {
            if (_plainMode)
            {
                return text;
            }
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(text.Trim())));
        }

        /// <summary>
        /// 長い文字列（URL・メッセージ本文など）を復号する。長さの制限はなく、動作は DecodeHash と同じ。
        /// </summary>
        public string DecodeHashUnLimit(string text)
        {
            return DecodeHash(text);
        }

        /// <summary>
        /// 拡張アプリ情報ファイルの文字列（EncodeHash の結果）を復号する。失敗は例外。
        /// </summary>
        public string KmsDecodeHash(string text)
        {
            return DecodeHash(text);
        }

        /// <summary>
        /// 送信用に文字列を暗号化する（EncodeHash と同じ形式）
        /// </summary>
        public string Encode(string text)
        {
            return EncodeHash(text);
        }

        #endregion

        #region ファイル

        /// <summary>
        /// ファイルを暗号化し、「パス + .nts」に書き出す
        /// </summary>
        /// <param name="path">入力ファイル</param>
        public void EncodeHashFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            File.WriteAllBytes(path + ENCODED_FILE_EXT, _plainMode ? data : Encrypt(data));
        }

        /// <summary>
        /// EncodeHashFile で作ったファイルを復号し、「パス + .zip」に書き出す
        /// </summary>
        /// <param name="path">暗号化ファイル</param>
        public void DecodeHashFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            File.WriteAllBytes(path + DECODED_FILE_EXT, _plainMode ? data : Decrypt(data));
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 設定から鍵を作る
        /// </summary>
        private byte[] GetKey()
        {
            string passPhrase = ConfigurationManager.AppSettings[_keyName];
            if (string.IsNullOrEmpty(passPhrase))
            {
                throw new InvalidOperationException("No AES key is configured: appSettings \"" + _keyName + "\" is missing.");
            }
            byte[] salt = Encoding.UTF8.GetBytes(_keyName);
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(passPhrase, salt, KEY_ITERATIONS))
            {
                return derive.GetBytes(32);
            }
        }

        /// <summary>
        /// 暗号化する（先頭にランダムなIVを付ける）
        /// </summary>
        private byte[] Encrypt(byte[] plain)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey();
                aes.GenerateIV();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] result = new byte[IV_LENGTH + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, IV_LENGTH);
                    Buffer.BlockCopy(cipher, 0, result, IV_LENGTH, cipher.Length);
                    return result;
                }
            }
        }

        /// <summary>
        /// 復号する（先頭のIVを使う）
        /// </summary>
        private byte[] Decrypt(byte[] data)
        {
            if (data == null || data.Length < IV_LENGTH * 2)
            {
                throw new CryptographicException("The data is too short to be AES encrypted data.");
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey();
                byte[] iv = new byte[IV_LENGTH];
                Buffer.BlockCopy(data, 0, iv, 0, IV_LENGTH);
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, IV_LENGTH, data.Length - IV_LENGTH);
                }
            }
        }

        #endregion
    }
}
