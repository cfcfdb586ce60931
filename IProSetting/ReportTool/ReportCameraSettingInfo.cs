/*
 * Data for one camera-settings page: the table cells and the camera image path.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// カメラ設定ページ1ページ分(1カメラ、マルチチャンネルは1チャンネル)の情報
    /// </summary>
    public class ReportCameraSettingInfo
    {
        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public ReportCameraSettingInfo()
        {
            // Starts as an empty list so a fresh page has no cells rather than a null list.
            SettingInfoList = new List<ReportCellData>();
            // Empty string rather than null when the page has no camera image.
            ImagePath = string.Empty;
        }
        #endregion

        #region Property
        /// <summary>設定値の表(行・列指定のセル)</summary>
        public List<ReportCellData> SettingInfoList { get; set; }
        /// <summary>カメラ画像のパス</summary>
        public string ImagePath { get; set; }
        #endregion
    }
}
