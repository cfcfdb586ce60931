/*
 * Holds one device table for a report: a title, a header row and body rows keyed by row number,
 * each row a list of column cells. The constructor gives every property an empty value, so a new
 * instance starts with no rows instead of nulls.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// 機器一覧(カメラ一覧、その他機器一覧)の情報
    /// </summary>
    public class ReportDeviceInfo
    {
        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public ReportDeviceInfo()
        {
            Title = string.Empty;
            ItemTitleList = new List<ReportColumnData>();
            ItemInfoList = new Dictionary<int, List<ReportColumnData>>();
        }
        #endregion

        #region Property
        /// <summary>一覧の題名</summary>
        public string Title { get; set; }
        /// <summary>見出し行</summary>
        public List<ReportColumnData> ItemTitleList { get; set; }
        /// <summary>行番号(0始まり) → その行のセル</summary>
        public Dictionary<int, List<ReportColumnData>> ItemInfoList { get; set; }
        #endregion
    }
}
