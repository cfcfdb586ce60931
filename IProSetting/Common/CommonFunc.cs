/*
 * Wraps named objects that several processes share: a mutex created under the "Global\" prefix so
 * that processes in every session reach the same one, and a memory-mapped file that is created or
 * opened by name. Each LockGlobalMutex call must be paired with ReleaseLockGlobalMutex on the same
 * thread, and SaveDataToMemory does this pairing itself around its write. GetLanguageStr only
 * forwards to the shared wording object.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Common
{
    /// <summary>
    /// 共通関数
    /// プロセス間で共有する名前付きミューテックスと共有メモリ(メモリマップトファイル)、文言取得。
    /// </summary>
    public static class CommonFunc
    {
        #region Const
        /// <summary>
        /// 全セッション共通の名前空間に作るための接頭辞
        /// </summary>
        private const string GLOBAL_PREFIX = "Global\\";
        #endregion

        #region Mutex
        /// <summary>
        /// プロセス間で共有する名前付きミューテックスを取得し、所有するまで待つ
        /// </summary>
        /// <param name="name">ミューテックス名(IPアドレス、MACアドレス+用途 など)</param>
        /// <returns>所有したミューテックス。ReleaseLockGlobalMutex で解放すること</returns>
        public static Mutex LockGlobalMutex(string name)
        {
            // With initiallyOwned false, the constructor opens the existing mutex of that name or
            // creates it, without taking ownership; ownership comes only from WaitOne, which
            // blocks with no timeout.
            Mutex mutex = new Mutex(false, GLOBAL_PREFIX + name);
            try
            {
                mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // 前の所有プロセスが解放せずに終了した。所有権はこちらに移っている。
            }
            return mutex;
        }

        /// <summary>
        /// LockGlobalMutex で取得したミューテックスを解放する
        /// </summary>
        /// <param name="mutex">ミューテックス(null は何もしない)</param>
        public static void ReleaseLockGlobalMutex(Mutex mutex)
        {
            // The null check lets callers pass a variable that never received a mutex.
            if (mutex == null)
            {
                return;
            }
            try
            {
                mutex.ReleaseMutex();
            }
            catch (ApplicationException)
            {
                // 所有していない(別スレッドで取得した)ミューテックスは解放できない。破棄のみ行う。
            }
            finally
            {
                // Dispose runs whether or not the release succeeded, so this process's handle is
                // always closed.
                mutex.Dispose();
            }
        }
        #endregion

        #region 共有メモリ
        /// <summary>
        /// 名前付き共有メモリを作成する(既にあれば開く)
        /// </summary>
        /// <param name="name">共有メモリ名</param>
        /// <param name="size">サイズ(バイト)</param>
        /// <returns>共有メモリ</returns>
        public static MemoryMappedFile CreateOrOpenMemory(string name, int size)
        {
            // CreateOrOpen rejects a capacity of zero or less, so Math.Max raises a size of 0 or
            // below to 1.
            return MemoryMappedFile.CreateOrOpen(name, Math.Max(size, 1), MemoryMappedFileAccess.ReadWrite);
        }

        /// <summary>
        /// 共有メモリの先頭に文字列(UTF-8)を書き込む
        /// 書き込み中は共有メモリ名のミューテックスで他プロセスと排他する。
        /// 共有メモリより長い部分は書き込まない。残りの領域は0で埋める。
        /// </summary>
        /// <param name="mmf">共有メモリ</param>
        /// <param name="data">書き込む文字列</param>
        /// <param name="name">共有メモリ名(排他に使う)</param>
        public static void SaveDataToMemory(MemoryMappedFile mmf, string data, string name)
        {
            // Null is written as an empty string, which leaves the whole mapping zero-filled.
            byte[] bytes = Encoding.UTF8.GetBytes(data ?? string.Empty);
            // The lock uses the shared-memory name, so a reader must lock that same name to keep
            // out this write.
            Mutex mutex = LockGlobalMutex(name);
            try
            {
                using (MemoryMappedViewStream stream = mmf.CreateViewStream())
                {
                    // The cut is made in bytes, not characters: a 300-byte string written to a
                    // 256-byte view writes only its first 256 bytes.
                    int length = (int)Math.Min(bytes.Length, stream.Length);
                    stream.Write(bytes, 0, length);
                    // 前回の内容が残らないように残りを0にする
                    while (stream.Position < stream.Length)
                    {
                        stream.WriteByte(0);
                    }
                    stream.Flush();
                }
            }
            finally
            {
                // The release sits in finally, so an exception during the write does not leave the
                // mutex held.
                ReleaseLockGlobalMutex(mutex);
            }
        }
        #endregion

        #region 文言
        /// <summary>
        /// 現在の言語の文言を取得する
        /// </summary>
        /// <param name="wordId">文言ID</param>
        /// <returns>文言</returns>
        public static string GetLanguageStr(int wordId)
        {
            return SharedInstance.Wording.GetWord(wordId);
        }
        #endregion
    }
}
