/*
 * Converts between SecureString and plain strings for password fields. ConvertToString copies the
 * protected characters into an unmanaged Unicode buffer, reads them out, then zeroes and frees
 * that buffer. AppendString feeds a string into a SecureString one character at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// SecureString と文字列の変換（パスワード入力欄の値を設定データへ渡すときに使う）
    /// </summary>
    public static class SecureStringEx
    {
        #region 公開メソッド

        /// <summary>
        /// SecureString の中身を文字列にする。null は空文字列。
        /// </summary>
        /// <param name="secure">変換するパスワード</param>
        /// <returns>平文の文字列</returns>
        public static string ConvertToString(this SecureString secure)
        {
            // A null or empty SecureString returns before any unmanaged buffer is allocated.
            if (secure == null || secure.Length == 0)
            {
                return string.Empty;
            }
            IntPtr ptr = IntPtr.Zero;
            // ptr starts at zero, so the finally block frees only a buffer that was really
            // allocated, even when the copy throws.
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(secure);
                // Passing the length reads exactly the password's characters.
                return Marshal.PtrToStringUni(ptr, secure.Length);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
                }
            }
        }

        /// <summary>
        /// 文字列を SecureString の末尾に1文字ずつ追加する。どちらかが null なら何もしない。
        /// </summary>
        /// <param name="secure">追加先</param>
        /// <param name="text">追加する文字列</param>
        public static void AppendString(SecureString secure, string text)
        {
            if (secure == null || text == null)
            {
                return;
            }
            foreach (char c in text)
            {
                secure.AppendChar(c);
            }
        }

        #endregion
    }
}
