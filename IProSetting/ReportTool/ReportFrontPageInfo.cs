namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// レポートの表紙(作成依頼書)の情報
    /// </summary>
    public class ReportFrontPageInfo
    {
        #region Property
        /// <summary>作成日(未設定なら表示しない)</summary>
        public string Date { get; set; }
        /// <summary>レポートのタイトル</summary>
        public string Title { get; set; }
        /// <summary>現場名</summary>
        public string SiteName { get; set; }
        /// <summary>提出先</summary>
        public string Recipient { get; set; }
        /// <summary>施工者</summary>
        public string Installer { get; set; }
        /// <summary>承認者</summary>
        public string Approval { get; set; }
        #endregion
    }
}
