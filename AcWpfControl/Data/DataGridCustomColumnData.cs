using System.Windows;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Definition of one DataGridCustom column: how the DataTable column ColumnName is shown and
    /// what its header looks like.
    /// </summary>
    public class DataGridCustomColumnData
    {
        #region Enums

        /// <summary>
        /// Kind of a column. String (0) and StringGroup (9) are the text columns a filter looks at;
        /// upper-case and older names are aliases of the same kinds.
        /// </summary>
        public enum ColumnType
        {
            /// <summary>Text that the device list filter searches.</summary>
            String = 0,
            /// <summary>Row number ("#") column.</summary>
            Index = 1,
            /// <summary>Check box bound two way to a bool column.</summary>
            CheckBox = 2,
            /// <summary>Hidden row key column.</summary>
            UniqID = 3,
            /// <summary>State shown as a button-like chip.</summary>
            Button = 4,
            /// <summary>Update icon shown while the value is set.</summary>
            UpdateIcon = 5,
            /// <summary>Device state shown as an icon.</summary>
            StateImage = 6,
            /// <summary>Firmware state shown as an icon.</summary>
            FWImage = 7,
            /// <summary>Mark shown in place of the value (for example a hidden password).</summary>
            Visiblity = 8,
            /// <summary>Grouped text that the device list filter searches.</summary>
            StringGroup = 9,
            /// <summary>Plain text.</summary>
            Text = 10,
            /// <summary>Hidden column whose value stays on the row.</summary>
            HIDDEN_TEXT = 11,
            /// <summary>Image file shown in the cell.</summary>
            IMAGE = 12,
            /// <summary>Image file shown dimmed.</summary>
            IMAGE_DIM = 13,
            /// <summary>Progress bar of a 0-100 value.</summary>
            PROGRESSBAR = 14,
            /// <summary>Version text.</summary>
            Version = 15,
            /// <summary>Same as String: the text columns the device lists make as TEXT, which their filter searches.</summary>
            TEXT = String,
            /// <summary>Same as String: the device list's text columns, which its filter searches.</summary>
            Normal = String,
            /// <summary>Same as CheckBox.</summary>
            Checked = CheckBox,
            /// <summary>Same as Button.</summary>
            BUTTON = Button,
            /// <summary>Same as StateImage.</summary>
            State = StateImage,
            /// <summary>Same as FWImage.</summary>
            FWState = FWImage,
        }

        /// <summary>Kind of a column header.</summary>
        public enum HeaderColumnType
        {
            /// <summary>Header text; the column can be sorted when IsNeedSortCol is set.</summary>
            Text = 0,
            /// <summary>Header text only.</summary>
            SIMPLE = 1,
            /// <summary>Check box that checks or unchecks every shown row.</summary>
            CheckBox = 2,
            /// <summary>Same as Text.</summary>
            Normal = Text,
        }

        #endregion

        #region Properties

        /// <summary>Kind of the column.</summary>
        public ColumnType Type { get; set; }

        /// <summary>Kind of the header.</summary>
        public HeaderColumnType HeaderType { get; set; }

        /// <summary>DataTable column (binding name) the column shows.</summary>
        public string ColumnName { get; set; }

        /// <summary>Header text.</summary>
        public string HeaderDispWord { get; set; }

        /// <summary>
        /// The column has an int companion column "&lt;ColumnName&gt;_CellStyleInfo" holding
        /// DataGridCustom.CELLSTYLE_* flags.
        /// </summary>
        public bool IsNeedCellStyleInfo { get; set; }

        /// <summary>The user can sort by the column.</summary>
        public bool IsNeedSortCol { get; set; }

        /// <summary>Margin of the cell text.</summary>
        public Thickness ColumnTextMargin { get; set; } = new Thickness(AcWpfDefine.Margin8pxW, 0, AcWpfDefine.Margin8pxW, 0);

        /// <summary>Column width (double.NaN: automatic).</summary>
        public double ColWidth { get; set; } = double.NaN;

        #endregion
    }
}
