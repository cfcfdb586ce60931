/*
 * Converts one camera's shared-memory record to and from objects: a special-mode flag, an entry
 * count, and up to MAX_CHANNEL pairs of channel number and process ID at fixed offsets. ReadData
 * replaces ChannelIdDic and IsSpecialImageMode from the mapped file, and SaveData writes them back
 * and zeroes every unused slot. Both methods open a view of exactly TotalSize bytes from offset 0,
 * so the mapped file must be at least that large.
 */
using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;

namespace Lorvolin.Bus.AdminConsole
{
    /// <summary>
    /// カメラ1台分の共有メモリの内容
    /// 管理コンソールと、同じカメラを開いている iPro 設定ツールのプロセスが読み書きする。
    /// 読み書きの前後は呼び出し側が CommonFunc.LockGlobalMutex で排他すること。
    /// </summary>
    /// <remarks>
    /// 配置(リトルエンディアンの Int32):
    /// [0] 特殊映像モード(パノラマ/EPTZ)なら 1、[4] 登録チャンネル数 n、
    /// [8 + i*8] チャンネル番号、[12 + i*8] ツールのプロセスID (i = 0..n-1、最大 MAX_CHANNEL 件)。
    /// </remarks>
    public class CameraMemoryData
    {
        #region Const
        /// <summary>登録できるチャンネルの最大数</summary>
        public const int MAX_CHANNEL = 16;

        private const int OFFSET_SPECIAL_MODE = 0;
        private const int OFFSET_COUNT = 4;
        private const int OFFSET_ENTRIES = 8;
        /// <summary>
        /// Each entry holds two Int32 values, the channel first and then the process ID, so it is 8
        /// bytes long.
        /// </summary>
        private const int ENTRY_SIZE = 8;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public CameraMemoryData()
        {
            ChannelIdDic = new Dictionary<CameraChannelNoT, int>();
        }
        #endregion

        #region Property
        /// <summary>
        /// チャンネル → そのチャンネルを開いているツールのプロセスID
        /// </summary>
        public Dictionary<CameraChannelNoT, int> ChannelIdDic { get; private set; }

        /// <summary>
        /// ツールが特殊映像モード(パノラマ または EPTZ)でカメラ全体を使っているか
        /// </summary>
        public bool IsSpecialImageMode { get; set; }

        /// <summary>
        /// 共有メモリに必要なサイズ(バイト)
        /// </summary>
        public int TotalSize
        {
            // 8 header bytes + 16 × 8 entry bytes = 136 bytes.
            get { return OFFSET_ENTRIES + MAX_CHANNEL * ENTRY_SIZE; }
        }
        #endregion

        #region Method
        /// <summary>
        /// 共有メモリから読み込む
        /// </summary>
        /// <param name="mmf">共有メモリ</param>
        public void ReadData(MemoryMappedFile mmf)
        {
            // A new dictionary replaces the old one rather than clearing it, so entries from an
            // earlier read never survive, and any caller still holding the old reference keeps the
            // old contents.
            ChannelIdDic = new Dictionary<CameraChannelNoT, int>();
            using (MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor(0, TotalSize, MemoryMappedFileAccess.Read))
            {
                IsSpecialImageMode = accessor.ReadInt32(OFFSET_SPECIAL_MODE) != 0;
                // The stored count is clamped to 0..MAX_CHANNEL, so a negative value reads no
                // entries and a value such as 20 reads only 16, keeping every read inside the
                // view.
                int count = Math.Max(0, Math.Min(accessor.ReadInt32(OFFSET_COUNT), MAX_CHANNEL));
                for (int i = 0; i < count; i++)
                {
                    long offset = OFFSET_ENTRIES + (long)i * ENTRY_SIZE;
                    // The cast has no range check, so any stored integer, including 0 from a
                    // zeroed slot, becomes a key if it falls within the count.
                    CameraChannelNoT channel = (CameraChannelNoT)accessor.ReadInt32(offset);
                    int processId = accessor.ReadInt32(offset + 4);
                    // 同じチャンネルが重なっていたら後の値を使う
                    ChannelIdDic[channel] = processId;
                }
            }
        }

        /// <summary>
        /// 共有メモリへ書き込む
        /// </summary>
        /// <param name="mmf">共有メモリ</param>
        /// <exception cref="InvalidOperationException">チャンネルが MAX_CHANNEL を超える</exception>
        public void SaveData(MemoryMappedFile mmf)
        {
            // This check runs before the view is opened, so nothing is written when the dictionary
            // has more entries than the fixed layout can hold.
            if (ChannelIdDic.Count > MAX_CHANNEL)
            {
                throw new InvalidOperationException("Too many channels for the shared memory block.");
            }

            using (MemoryMappedViewAccessor accessor = mmf.CreateViewAccessor(0, TotalSize, MemoryMappedFileAccess.Write))
            {
                accessor.Write(OFFSET_SPECIAL_MODE, IsSpecialImageMode ? 1 : 0);
                // ReadData uses this count to know how many entries follow.
                accessor.Write(OFFSET_COUNT, ChannelIdDic.Count);
                int i = 0;
                // Entries are written in the dictionary's enumeration order; ReadData only
                // rebuilds a dictionary from them, so their order does not matter.
                foreach (KeyValuePair<CameraChannelNoT, int> item in ChannelIdDic)
                {
                    long offset = OFFSET_ENTRIES + (long)i * ENTRY_SIZE;
                    accessor.Write(offset, (int)item.Key);
                    accessor.Write(offset + 4, item.Value);
                    i++;
                }
                // 使わない枠は0にする
                for (; i < MAX_CHANNEL; i++)
                {
                    long offset = OFFSET_ENTRIES + (long)i * ENTRY_SIZE;
                    accessor.Write(offset, 0);
                    accessor.Write(offset + 4, 0);
                }
                // Pushes the written bytes to the shared mapping before the accessor is disposed.
                accessor.Flush();
            }
        }
        #endregion
    }
}
