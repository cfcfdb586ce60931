/*
 * Collects the report content (cover, camera and other device lists, camera-setting pages) plus
 * output options. SaveReportFile makes the target folder, builds a time-stamped name and hands
 * this controller to the Excel or XPS writer for the chosen format. It also records the path in
 * SavedFilePath. The two internal helpers return camera pages and list rows sorted by their
 * integer keys, turning missing collections into empty ones.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// 機器情報レポートの出力
    /// 表紙・機器一覧・カメラ設定ページを Excel(XML スプレッドシート) または XPS で保存する。
    /// </summary>
    public class ReportController
    {
        #region enum宣言
        /// <summary>
        /// 出力形式
        /// </summary>
        public enum FileType
        {
            /// <summary>Excel (XML スプレッドシート 2003、拡張子 .xml)</summary>
            Excel,
            /// <summary>XPS 文書</summary>
            XPS,
        }
        #endregion

        #region Const
        /// <summary>出力ファイル名(拡張子なし)の頭</summary>
        public const string FILE_NAME_PREFIX = "Report_";
        /// <summary>余白の既定値(1/96 インチ単位)</summary>
        public const int DEFAULT_LAYOUT_MARGIN = 40;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public ReportController()
        {
            // Must be set before saving, since Directory.CreateDirectory rejects an empty path.
            SaveDirPath = string.Empty;
            CameraSettingInfoList = new Dictionary<int, ReportCameraSettingInfo>();
            DeviceInfoCameraList = new ReportDeviceInfo();
            DeviceInfoOthersList = new ReportDeviceInfo();
            // Excel is the default format.
            ReportFileType = FileType.Excel;
            LayoutMargin = DEFAULT_LAYOUT_MARGIN;
        }
        #endregion

        #region Property
        /// <summary>保存先フォルダ</summary>
        public string SaveDirPath { get; set; }
        /// <summary>表紙(null なら表紙を出力しない)</summary>
        public ReportFrontPageInfo FrontPageInfo { get; set; }
        /// <summary>ページ番号(0始まり) → カメラ設定ページ</summary>
        public Dictionary<int, ReportCameraSettingInfo> CameraSettingInfoList { get; set; }
        /// <summary>カメラ一覧</summary>
        public ReportDeviceInfo DeviceInfoCameraList { get; set; }
        /// <summary>その他機器一覧</summary>
        public ReportDeviceInfo DeviceInfoOthersList { get; set; }
        /// <summary>出力形式</summary>
        public FileType ReportFileType { get; set; }
        /// <summary>XPS のページ余白(1/96 インチ単位)</summary>
        public int LayoutMargin { get; set; }
        /// <summary>最後に保存したファイルのパス</summary>
        public string SavedFilePath { get; private set; }
        #endregion

        #region Method
        /// <summary>
        /// レポートを保存する
        /// XPS は WPF の要素で組むため UI スレッドから呼ぶこと。
        /// </summary>
        /// <exception cref="IOException">保存できなかった</exception>
        public void SaveReportFile()
        {
            // Creates any missing parent folders and does nothing if the folder already exists.
            Directory.CreateDirectory(SaveDirPath);
            // Seconds resolution, so two saves within the same second produce the same file name.
            string baseName = FILE_NAME_PREFIX + DateTime.Now.ToString("yyyyMMdd_HHmmss");

            // Any value other than XPS, including an undefined cast value, takes the Excel branch.
            switch (ReportFileType)
            {
                case FileType.XPS:
                    // SavedFilePath is assigned before writing, so if the writer throws it still
                    // holds the path of the failed attempt.
                    SavedFilePath = Path.Combine(SaveDirPath, baseName + ".xps");
                    new ReportXpsWriter(this).Write(SavedFilePath);
                    break;
                default:
                    SavedFilePath = Path.Combine(SaveDirPath, baseName + ".xml");
                    new ReportExcelWriter(this).Write(SavedFilePath);
                    break;
            }
        }

        /// <summary>
        /// カメラ設定ページをページ番号順に並べる
        /// </summary>
        internal List<ReportCameraSettingInfo> GetOrderedCameraPages()
        {
            // A null dictionary gives an empty key list; sorting ascending lets keys have gaps,
            // e.g. keys {3, 0, 7} return pages 0, 3, 7 in that order.
            var keys = new List<int>(CameraSettingInfoList?.Keys ?? (IEnumerable<int>)new int[0]);
            keys.Sort();
            var pages = new List<ReportCameraSettingInfo>();
            foreach (int key in keys)
            {
                // Entries stored as null are returned as null.
                pages.Add(CameraSettingInfoList[key]);
            }
            return pages;
        }

        /// <summary>
        /// 一覧の行を行番号順に並べる
        /// </summary>
        internal static List<List<ReportColumnData>> GetOrderedRows(ReportDeviceInfo info)
        {
            var rows = new List<List<ReportColumnData>>();
            // A null info or a null row dictionary gives an empty list rather than an exception.
            if (info?.ItemInfoList == null)
            {
                return rows;
            }
            var keys = new List<int>(info.ItemInfoList.Keys);
            keys.Sort();
            foreach (int key in keys)
            {
                // A null row becomes an empty list so every key still yields one row, e.g. keys
                // {2, 0} with row 2 null give [row 0, empty].
                rows.Add(info.ItemInfoList[key] ?? new List<ReportColumnData>());
            }
            return rows;
        }
        #endregion
    }
}
