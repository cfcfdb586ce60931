/*
 * Checks user names and passwords typed on screens and returns small integer codes that match the
 * screen's InputCheckResult numbering. Passwords arrive as SecureString and go through
 * ConvertToString before each check. Length, character and match checks are separate calls, and
 * the caller combines their results.
 */
using System;
using System.Security;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ユーザー名・パスワードの入力チェック。戻り値は画面の InputCheckResult と同じ番号
    /// （0 不正なし、1 最小桁数未満、2 最大桁数超過、3 一致しない、4 使えない文字、5 NGワード）。
    /// </summary>
    public static class InputCheck
    {
        #region 定数

        /// <summary>不正なし</summary>
        private const int NO_ERR = 0;
        /// <summary>最小桁数未満</summary>
        private const int ERR_MIN_LENGTH = 1;
        /// <summary>最大桁数超過</summary>
        private const int ERR_MAX_LENGTH = 2;
        /// <summary>一致しない</summary>
        private const int ERR_MATCH = 3;
        /// <summary>使えない文字（半角英数と記号以外）</summary>
        private const int ERR_CHAR_TYPE = 4;
        /// <summary>NGワード（ユーザー名を含む）</summary>
        private const int ERR_NG_WORD = 5;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 桁数チェック（null は0桁）
        /// </summary>
        /// <param name="text">入力値</param>
        /// <param name="minLength">最小桁数</param>
        /// <param name="maxLength">最大桁数</param>
        /// <returns>0 / 1（最小桁数未満） / 2（最大桁数超過）</returns>
        public static int LengthCheck(string text, int minLength, int maxLength)
        {
            // A null text counts as zero length, so it fails only when minLength is above 0.
            int length = (text == null) ? 0 : text.Length;
            // The minimum is checked before the maximum. With min 4 and max 8, "abc" gives 1,
            // "abcdefghi" gives 2 and "abcd" gives 0.
            if (length < minLength)
            {
                return ERR_MIN_LENGTH;
            }
            if (length > maxLength)
            {
                return ERR_MAX_LENGTH;
            }
            return NO_ERR;
        }

        /// <summary>
        /// パスワードの桁数チェック
        /// </summary>
        public static int LengthCheck(SecureString text, int minLength, int maxLength)
        {
            // Converts the password, then applies the same rules as the string overload.
            return LengthCheck(text.ConvertToString(), minLength, maxLength);
        }

        /// <summary>
        /// パスワードの文字チェック。使える文字は半角英数と記号のみ（空白以外の表示可能なASCII）。
        /// ユーザー名を含むパスワードは使えない。
        /// </summary>
        /// <param name="password">パスワード</param>
        /// <param name="userName">ユーザー名</param>
        /// <param name="passwordType">パスワードの種類（カメラ）</param>
        /// <returns>0 / 4（使えない文字） / 5（ユーザー名を含む）</returns>
        public static int CharCheck(SecureString password, string userName, CheckParam.ePasswordType passwordType)
        {
            string text = password.ConvertToString();
            foreach (char c in text)
            {
                // '!' to '~' is the printable ASCII range without space. A space, a control
                // character or a non-ASCII character such as a full-width letter gives 4, and the
                // first such character ends the scan.
                if (c < '!' || c > '~')
                {
                    return ERR_CHAR_TYPE;
                }
            }
            // The character scan runs first, so a password with both faults reports 4. The ordinal
            // match is case-sensitive: with user name "admin", "xadmin1" gives 5 but "Admin1" does
            // not. A null or empty user name skips this check.
            if (!string.IsNullOrEmpty(userName) && text.IndexOf(userName, StringComparison.Ordinal) >= 0)
            {
                return ERR_NG_WORD;
            }
            return NO_ERR;
        }

        /// <summary>
        /// 一致チェック（null は空と同じ）
        /// </summary>
        /// <param name="password">パスワード</param>
        /// <param name="rePassword">確認入力</param>
        /// <returns>0 / 3（一致しない）</returns>
        public static int MatchCheck(SecureString password, SecureString rePassword)
        {
            // The comparison is ordinal, so passwords that differ only in letter case give 3.
            return string.Equals(password.ConvertToString(), rePassword.ConvertToString(), StringComparison.Ordinal) ? NO_ERR : ERR_MATCH;
        }

        #endregion
    }
}
