namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Row filter of a DataGridCustom: the rows whose ColumnName value contains FilterWord are
    /// shown (Condition true) or hidden (Condition false). An empty FilterWord shows every row.
    /// </summary>
    public class DataGridCustomFilterSetting
    {
        #region Properties

        /// <summary>Column the filter looks at.</summary>
        public string ColumnName { get; set; }

        /// <summary>Text the column value is matched against.</summary>
        public string FilterWord { get; set; }

        /// <summary>True: keep the matching rows; False: keep the rows that do not match.</summary>
        public bool Condition { get; set; }

        #endregion
    }
}
