/*
 * Writes the report as an Excel 2003 XML workbook in two passes. Write first gets the ordered
 * camera pages, then CollectStyles walks every device header, device row and camera cell so each
 * distinct fill color and header look gets a style id. Only then are the Styles element and the
 * sheets written, and the same GetFillStyle and GetHeaderStyle calls return the ids already
 * registered. Every cell goes through Cell and WriteRow, which place cells by zero-based row and
 * column and use 1-based Index attributes where positions skip ahead.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// レポートを Excel の XML スプレッドシート(SpreadsheetML 2003)で書き出す
    /// シート: 表紙(ある場合)、機器一覧、カメラ設定ページごとに1シート。
    /// </summary>
    internal class ReportExcelWriter
    {
        #region Const
        /// <summary>
        /// This is the default namespace and is also bound to the ss: prefix declared on Workbook,
        /// so namespaced attributes such as ID and Index come out as ss:ID and ss:Index.
        /// </summary>
        private const string NS_SS = "urn:schemas-microsoft-com:office:spreadsheet";
        /// <summary>
        /// These fixed style ids are written by WriteStyles before the collected ones; STYLE_TITLE
        /// also sets a 14 point size.
        /// </summary>
        private const string STYLE_BOLD = "sBold";
        private const string STYLE_TITLE = "sTitle";
        #endregion

        #region Field
        private readonly ReportController _report;
        /// <summary>背景色(#RRGGBB) → スタイルID</summary>
        private readonly Dictionary<string, string> _fillStyles = new Dictionary<string, string>();
        /// <summary>太字・中央揃え・背景色の組 → スタイルID</summary>
        private readonly Dictionary<string, string> _headerStyles = new Dictionary<string, string>();
        #endregion

        #region コンストラクター
        internal ReportExcelWriter(ReportController report)
        {
            _report = report;
        }
        #endregion

        #region Method
        /// <summary>
        /// ファイルに書き出す
        /// </summary>
        internal void Write(string path)
        {
            List<ReportCameraSettingInfo> cameraPages = _report.GetOrderedCameraPages();
            // This must run before WriteStyles: a color first seen while writing a sheet would get
            // an id with no Style entry in the Styles element already written.
            CollectStyles(cameraPages);

            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(path, settings))
            {
                w.WriteStartDocument();
                // The mso-application instruction lets Windows open the .xml file with Excel
                // rather than a generic XML viewer.
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", NS_SS);
                w.WriteAttributeString("xmlns", "ss", null, NS_SS);

                WriteStyles(w);

                // The Cover sheet appears only when a front page exists. DeviceList is always
                // written, even when both device tables are null. Camera sheets are named Camera1,
                // Camera2 and so on.
                if (_report.FrontPageInfo != null)
                {
                    WriteFrontPage(w, _report.FrontPageInfo);
                }
                WriteDeviceList(w);
                for (int i = 0; i < cameraPages.Count; i++)
                {
                    WriteCameraPage(w, cameraPages[i], i + 1);
                }

                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        /// <summary>
        /// 使われている背景色のスタイルを集める
        /// </summary>
        private void CollectStyles(List<ReportCameraSettingInfo> cameraPages)
        {
            // This mirrors what WriteDeviceTable later styles: header cells by their bold, center
            // and color combination, and body cells by color only.
            foreach (ReportDeviceInfo info in new[] { _report.DeviceInfoCameraList, _report.DeviceInfoOthersList })
            {
                if (info == null) continue;
                foreach (ReportColumnData col in info.ItemTitleList ?? new List<ReportColumnData>())
                {
                    GetHeaderStyle(col);
                }
                foreach (List<ReportColumnData> row in ReportController.GetOrderedRows(info))
                {
                    // The return value is discarded; the call only registers the color.
                    foreach (ReportColumnData col in row) GetFillStyle(col.BackArgb);
                }
            }
            foreach (ReportCameraSettingInfo page in cameraPages)
            {
                foreach (ReportCellData cell in page.SettingInfoList ?? new List<ReportCellData>())
                {
                    GetFillStyle(cell.BackArgb);
                }
            }
        }

        /// <summary>
        /// Maps a color to a fill style id, creating one on first sight. Ids are numbered by the
        /// count at creation: the first distinct color becomes sFill0 and the next sFill1. A
        /// repeated color, or two colors that differ only in alpha, reuse the same id.
        /// </summary>
        private string GetFillStyle(uint argb)
        {
            string key = ToHex(argb);
            string id;
            if (!_fillStyles.TryGetValue(key, out id))
            {
                id = "sFill" + _fillStyles.Count;
                _fillStyles.Add(key, id);
            }
            return id;
        }

        /// <summary>
        /// The key combines bold, center and color, for example "True|False|#C0C0C0". WriteStyles
        /// splits it on '|' and parses it back with bool.Parse; the hex part never contains '|', so
        /// the split yields three parts.
        /// </summary>
        private string GetHeaderStyle(ReportColumnData col)
        {
            string key = string.Format("{0}|{1}|{2}", col.IsBold, col.IsCenter, ToHex(col.BackArgb));
            string id;
            if (!_headerStyles.TryGetValue(key, out id))
            {
                id = "sHead" + _headerStyles.Count;
                _headerStyles.Add(key, id);
            }
            return id;
        }

        private void WriteStyles(XmlWriter w)
        {
            w.WriteStartElement("Styles", NS_SS);

            WriteStyle(w, STYLE_TITLE, true, false, null, 14);
            WriteStyle(w, STYLE_BOLD, true, false, null, 0);
            foreach (KeyValuePair<string, string> item in _fillStyles)
            {
                WriteStyle(w, item.Value, false, false, item.Key, 0);
            }
            foreach (KeyValuePair<string, string> item in _headerStyles)
            {
                string[] parts = item.Key.Split('|');
                WriteStyle(w, item.Value, bool.Parse(parts[0]), bool.Parse(parts[1]), parts[2], 0);
            }

            w.WriteEndElement();
        }

        /// <summary>
        /// A non-null fill adds a thin continuous border on all four sides and a solid interior of
        /// that color. So every fill and header style draws cell borders, and the title and bold
        /// styles do not. Font is written only for bold or a positive size.
        /// </summary>
        private static void WriteStyle(XmlWriter w, string id, bool bold, bool center, string fill, int fontSize)
        {
            w.WriteStartElement("Style", NS_SS);
            w.WriteAttributeString("ID", NS_SS, id);
            if (center)
            {
                w.WriteStartElement("Alignment", NS_SS);
                w.WriteAttributeString("Horizontal", NS_SS, "Center");
                w.WriteEndElement();
            }
            if (fill != null)
            {
                w.WriteStartElement("Borders", NS_SS);
                foreach (string pos in new[] { "Left", "Top", "Right", "Bottom" })
                {
                    w.WriteStartElement("Border", NS_SS);
                    w.WriteAttributeString("Position", NS_SS, pos);
                    w.WriteAttributeString("LineStyle", NS_SS, "Continuous");
                    w.WriteAttributeString("Weight", NS_SS, "1");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            if (bold || fontSize > 0)
            {
                w.WriteStartElement("Font", NS_SS);
                if (bold) w.WriteAttributeString("Bold", NS_SS, "1");
                if (fontSize > 0) w.WriteAttributeString("Size", NS_SS, fontSize.ToString());
                w.WriteEndElement();
            }
            if (fill != null)
            {
                w.WriteStartElement("Interior", NS_SS);
                w.WriteAttributeString("Color", NS_SS, fill);
                w.WriteAttributeString("Pattern", NS_SS, "Solid");
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        /// <summary>
        /// 表紙シート: 作成日、タイトル、現場名、提出先、施工者、承認者 を1行ずつ
        /// </summary>
        private void WriteFrontPage(XmlWriter w, ReportFrontPageInfo info)
        {
            // Each field goes in column 0 of its own row, in fixed order. A null field becomes an
            // empty cell, so its row is still written.
            StartSheet(w, "Cover");
            WriteRow(w, new[] { Cell(0, info.Date, null) });
            WriteRow(w, new[] { Cell(0, info.Title, STYLE_TITLE) });
            WriteRow(w, new[] { Cell(0, info.SiteName, null) });
            WriteRow(w, new[] { Cell(0, info.Recipient, null) });
            WriteRow(w, new[] { Cell(0, info.Installer, null) });
            WriteRow(w, new[] { Cell(0, info.Approval, null) });
            EndSheet(w);
        }

        /// <summary>
        /// 機器一覧シート: カメラ一覧、空行、その他機器一覧
        /// </summary>
        private void WriteDeviceList(XmlWriter w)
        {
            StartSheet(w, "DeviceList");
            WriteDeviceTable(w, _report.DeviceInfoCameraList);
            // An empty row separates the two tables; it is written even when one or both tables
            // are null.
            WriteRow(w, new KeyValuePair<int, string[]>[0]);
            WriteDeviceTable(w, _report.DeviceInfoOthersList);
            EndSheet(w);
        }

        /// <summary>
        /// Writes a bold title row, one header row, then the body rows in the order GetOrderedRows
        /// yields them. Rows carry no Index, so they follow directly after whatever the sheet
        /// already holds.
        /// </summary>
        private void WriteDeviceTable(XmlWriter w, ReportDeviceInfo info)
        {
            if (info == null)
            {
                return;
            }
            WriteRow(w, new[] { Cell(0, info.Title, STYLE_BOLD) });

            var header = new List<KeyValuePair<int, string[]>>();
            foreach (ReportColumnData col in info.ItemTitleList ?? new List<ReportColumnData>())
            {
                header.Add(Cell(col.Column, col.Text, GetHeaderStyle(col)));
            }
            WriteRow(w, header.ToArray());

            foreach (List<ReportColumnData> row in ReportController.GetOrderedRows(info))
            {
                var cells = new List<KeyValuePair<int, string[]>>();
                foreach (ReportColumnData col in row)
                {
                    cells.Add(Cell(col.Column, col.Text, GetFillStyle(col.BackArgb)));
                }
                WriteRow(w, cells.ToArray());
            }
        }

        /// <summary>
        /// カメラ設定シート: セルを行・列の位置に置き、最後の行の下に画像ファイルのパスを書く
        /// </summary>
        private void WriteCameraPage(XmlWriter w, ReportCameraSettingInfo page, int pageNo)
        {
            StartSheet(w, "Camera" + pageNo);

            // Cells are grouped by row number. The sorted dictionary yields rows in ascending
            // order, so a gap between rows can be expressed with Index.
            var rows = new SortedDictionary<int, List<KeyValuePair<int, string[]>>>();
            foreach (ReportCellData cell in page.SettingInfoList ?? new List<ReportCellData>())
            {
                List<KeyValuePair<int, string[]>> row;
                if (!rows.TryGetValue(cell.Row, out row))
                {
                    row = new List<KeyValuePair<int, string[]>>();
                    rows.Add(cell.Row, row);
                }
                row.Add(Cell(cell.Column, cell.Text, GetFillStyle(cell.BackArgb)));
            }

            int next = 0;
            foreach (KeyValuePair<int, List<KeyValuePair<int, string[]>>> row in rows)
            {
                // A row gets an explicit Index only when it does not directly follow the previous
                // row. For rows 0, 1 and 4, the first two match next, while row 4 differs from
                // next 2 and gets Index 5, leaving two blank rows.
                WriteRow(w, row.Value.ToArray(), row.Key != next ? row.Key : -1);
                next = row.Key + 1;
            }
            if (!string.IsNullOrEmpty(page.ImagePath))
            {
                // The path goes one row below the row after the last, leaving one blank row: after
                // a last row 4, next is 5 and the path gets Index 7. With no cells, it lands in
                // the second row.
                WriteRow(w, new[] { Cell(0, page.ImagePath, null) }, next + 1);
            }
            EndSheet(w);
        }

        private static void StartSheet(XmlWriter w, string name)
        {
            w.WriteStartElement("Worksheet", NS_SS);
            w.WriteAttributeString("Name", NS_SS, name);
            w.WriteStartElement("Table", NS_SS);
        }

        private static void EndSheet(XmlWriter w)
        {
            w.WriteEndElement();
            w.WriteEndElement();
        }

        /// <summary>
        /// セル(列番号、{文字列, スタイルID})
        /// </summary>
        private static KeyValuePair<int, string[]> Cell(int column, string text, string styleId)
        {
            // A null text becomes empty, and a null style id makes WriteRow omit StyleID.
            return new KeyValuePair<int, string[]>(column, new[] { text ?? string.Empty, styleId });
        }

        /// <summary>
        /// 1行書く。rowIndex(0始まり)が 0 以上なら行番号を明示する(間の行を空ける)。
        /// </summary>
        private static void WriteRow(XmlWriter w, KeyValuePair<int, string[]>[] cells, int rowIndex = -1)
        {
            w.WriteStartElement("Row", NS_SS);
            if (rowIndex >= 0)
            {
                w.WriteAttributeString("Index", NS_SS, (rowIndex + 1).ToString());
            }
            // 列番号の順に並べる(Index 指定は右方向にしか飛べない)
            var ordered = new List<KeyValuePair<int, string[]>>(cells);
            ordered.Sort((a, b) => a.Key.CompareTo(b.Key));
            int nextColumn = 0;
            foreach (KeyValuePair<int, string[]> cell in ordered)
            {
                w.WriteStartElement("Cell", NS_SS);
                // Index is 1-based and written only for a gap. For cells at columns 0 and 2, the
                // first gets no Index; nextColumn then becomes 1, so the second gets Index 3.
                if (cell.Key != nextColumn)
                {
                    w.WriteAttributeString("Index", NS_SS, (cell.Key + 1).ToString());
                }
                if (cell.Value[1] != null)
                {
                    w.WriteAttributeString("StyleID", NS_SS, cell.Value[1]);
                }
                w.WriteStartElement("Data", NS_SS);
                w.WriteAttributeString("Type", NS_SS, "String");
                w.WriteString(cell.Value[0]);
                w.WriteEndElement();
                w.WriteEndElement();
                nextColumn = cell.Key + 1;
            }
            w.WriteEndElement();
        }

        /// <summary>
        /// 0xAARRGGBB を "#RRGGBB" にする
        /// </summary>
        private static string ToHex(uint argb)
        {
            // Drops the alpha byte and pads to six digits: 0x80FF8800 becomes #FF8800, and
            // 0xFF0000FF becomes #0000FF.
            return string.Format("#{0:X6}", argb & 0xFFFFFFu);
        }
        #endregion
    }
}
