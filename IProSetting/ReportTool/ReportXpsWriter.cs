/*
 * Lays the report out as WPF fixed pages and saves them as an XPS package. Write builds a
 * FixedDocument of A4 pages: an optional cover, the device tables split over as many pages as
 * their rows need, and one page per camera in the controller's order. AddPage places each piece of
 * content at the clamped margin and lays the page out before adding it. Sizes are in 1/96 inch
 * units, and every table line shares one fixed height, which lets the device list paginate by
 * counting lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// レポートを XPS 文書(A4 縦)で書き出す
    /// ページ: 表紙(ある場合)、機器一覧(行数に応じて複数ページ)、カメラ設定ページ。
    /// WPF の要素で組むため UI スレッドで実行すること。
    /// </summary>
    internal class ReportXpsWriter
    {
        #region Const
        /// <summary>A4 の幅(1/96 インチ)</summary>
        private const double PAGE_WIDTH = 793.7;
        /// <summary>A4 の高さ(1/96 インチ)</summary>
        private const double PAGE_HEIGHT = 1122.5;
        /// <summary>
        /// This is the height of every table row, title line and spacer; the device list pagination
        /// relies on each line being exactly this tall.
        /// </summary>
        private const double ROW_HEIGHT = 22;
        private const double FONT_SIZE = 11;
        #endregion

        #region Field
        private readonly ReportController _report;
        private readonly double _margin;
        #endregion

        #region コンストラクター
        internal ReportXpsWriter(ReportController report)
        {
            _report = report;
            // 余白はページの半分未満に収める
            _margin = Math.Max(0, Math.Min(report.LayoutMargin, PAGE_WIDTH / 2 - 50));
        }
        #endregion

        #region Method
        /// <summary>
        /// ファイルに書き出す
        /// </summary>
        internal void Write(string path)
        {
            var document = new FixedDocument();
            document.DocumentPaginator.PageSize = new Size(PAGE_WIDTH, PAGE_HEIGHT);

            if (_report.FrontPageInfo != null)
            {
                AddPage(document, CreateFrontPage(_report.FrontPageInfo));
            }
            foreach (UIElement content in CreateDeviceListPages())
            {
                AddPage(document, content);
            }
            foreach (ReportCameraSettingInfo page in _report.GetOrderedCameraPages())
            {
                AddPage(document, CreateCameraPage(page));
            }

            // The file is removed first so the XpsDocument opened in ReadWrite mode starts from a
            // new, empty package rather than the old file's contents.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (XpsDocument xps = new XpsDocument(path, FileAccess.ReadWrite, CompressionOption.Normal))
            {
                XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(xps);
                writer.Write(document);
            }
        }

        /// <summary>
        /// Places the content at the margin on a white A4 page, then measures and arranges it so
        /// the elements have their sizes before the document is serialized.
        /// </summary>
        private void AddPage(FixedDocument document, UIElement content)
        {
            var page = new FixedPage { Width = PAGE_WIDTH, Height = PAGE_HEIGHT, Background = Brushes.White };
            FixedPage.SetLeft(content, _margin);
            FixedPage.SetTop(content, _margin);
            page.Children.Add(content);

            var size = new Size(PAGE_WIDTH, PAGE_HEIGHT);
            page.Measure(size);
            page.Arrange(new Rect(size));
            page.UpdateLayout();

            var pageContent = new PageContent();
            ((System.Windows.Markup.IAddChild)pageContent).AddChild(page);
            document.Pages.Add(pageContent);
        }

        private double ContentWidth
        {
            get { return PAGE_WIDTH - _margin * 2; }
        }

        private double ContentHeight
        {
            get { return PAGE_HEIGHT - _margin * 2; }
        }

        /// <summary>
        /// 表紙: タイトルを大きく、その下に作成日・現場名・提出先・施工者・承認者
        /// </summary>
        private UIElement CreateFrontPage(ReportFrontPageInfo info)
        {
            // The title is always added, even when empty, and is pushed down a quarter of the
            // content height (about 260 units with a margin of 40). The other fields are skipped
            // when null or empty.
            var panel = new StackPanel { Width = ContentWidth };
            panel.Children.Add(new TextBlock
            {
                Text = info.Title ?? string.Empty,
                FontSize = 28,
                FontWeight = FontWeights.Bold,
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, ContentHeight / 4, 0, 40),
            });
            foreach (string text in new[] { info.Date, info.SiteName, info.Recipient, info.Installer, info.Approval })
            {
                if (string.IsNullOrEmpty(text)) continue;
                panel.Children.Add(new TextBlock
                {
                    Text = text,
                    FontSize = 16,
                    TextAlignment = TextAlignment.Center,
                    TextWrapping = TextWrapping.Wrap,
                    Margin = new Thickness(0, 6, 0, 6),
                });
            }
            return panel;
        }

        /// <summary>
        /// 機器一覧: カメラ一覧とその他機器一覧を続けて並べ、ページに入らない行は次のページへ送る
        /// </summary>
        private List<UIElement> CreateDeviceListPages()
        {
            // 1行ずつ(題名/見出し/値/空行)の並びにしてからページに割り付ける
            var lines = new List<FrameworkElement>();
            foreach (ReportDeviceInfo info in new[] { _report.DeviceInfoCameraList, _report.DeviceInfoOthersList })
            {
                if (info == null) continue;
                // A spacer goes only between tables, never before the first, so a null table
                // leaves no gap.
                if (lines.Count > 0) lines.Add(new Border { Height = ROW_HEIGHT });

                lines.Add(new TextBlock { Text = info.Title ?? string.Empty, FontWeight = FontWeights.Bold, FontSize = FONT_SIZE + 1, Height = ROW_HEIGHT });
                // The header row is built from the header list itself, which is passed both as the
                // cells and as the column source.
                lines.Add(CreateTableRow(info.ItemTitleList ?? new List<ReportColumnData>(), info.ItemTitleList));
                foreach (List<ReportColumnData> row in ReportController.GetOrderedRows(info))
                {
                    lines.Add(CreateTableRow(row, info.ItemTitleList));
                }
            }

            var pages = new List<UIElement>();
            // Pagination counts lines instead of measuring heights, which holds because each line
            // is ROW_HEIGHT tall: a content height of 1042.5 gives 47 lines per page. Max keeps at
            // least one line per page.
            int rowsPerPage = Math.Max(1, (int)(ContentHeight / ROW_HEIGHT));
            StackPanel current = null;
            foreach (FrameworkElement line in lines)
            {
                // A new page starts at the first line and whenever the current page is full. With
                // no tables, the list stays empty and no device list page is produced.
                if (current == null || current.Children.Count >= rowsPerPage)
                {
                    current = new StackPanel { Width = ContentWidth };
                    pages.Add(current);
                }
                current.Children.Add(line);
            }
            return pages;
        }

        /// <summary>
        /// 一覧の1行(列は見出しの数で等分する)
        /// </summary>
        private FrameworkElement CreateTableRow(List<ReportColumnData> cells, List<ReportColumnData> header)
        {
            // The column count is the highest Column plus one across header and cells, and at
            // least 1. So a row with a cell at column 5 under a four-column header splits into six
            // equal star columns.
            int columnCount = 1;
            foreach (ReportColumnData col in header ?? new List<ReportColumnData>()) columnCount = Math.Max(columnCount, col.Column + 1);
            foreach (ReportColumnData col in cells) columnCount = Math.Max(columnCount, col.Column + 1);

            var grid = new Grid { Width = ContentWidth, Height = ROW_HEIGHT };
            for (int i = 0; i < columnCount; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
            foreach (ReportColumnData col in cells)
            {
                UIElement cell = CreateCell(col.Text, col.BackColor, col.IsBold, col.IsCenter);
                Grid.SetColumn(cell, col.Column);
                grid.Children.Add(cell);
            }
            return grid;
        }

        /// <summary>
        /// カメラ設定ページ: 行・列指定のセルの表、その下にカメラ画像
        /// </summary>
        private UIElement CreateCameraPage(ReportCameraSettingInfo page)
        {
            // Row and column counts come from the largest indexes used, so cells may arrive in any
            // order, and unused rows still take ROW_HEIGHT.
            int rowCount = 0;
            int columnCount = 1;
            foreach (ReportCellData cell in page.SettingInfoList ?? new List<ReportCellData>())
            {
                rowCount = Math.Max(rowCount, cell.Row + 1);
                columnCount = Math.Max(columnCount, cell.Column + 1);
            }

            var grid = new Grid { Width = ContentWidth };
            for (int i = 0; i < columnCount; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
            for (int i = 0; i < rowCount; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(ROW_HEIGHT) });
            }
            foreach (ReportCellData cell in page.SettingInfoList ?? new List<ReportCellData>())
            {
                UIElement element = CreateCell(cell.Text, cell.BackColor, false, false);
                Grid.SetRow(element, cell.Row);
                Grid.SetColumn(element, cell.Column);
                grid.Children.Add(element);
            }

            var panel = new StackPanel { Width = ContentWidth };
            panel.Children.Add(grid);

            BitmapImage bitmap = LoadImage(page.ImagePath);
            if (bitmap != null)
            {
                // The image gets the space left below the grid and its 20-unit top margin: with 10
                // rows and a content height of 1042.5, that is 1042.5 - 220 - 20 = 802.5. Uniform
                // stretch keeps the aspect ratio within that box.
                double maxHeight = Math.Max(0, ContentHeight - rowCount * ROW_HEIGHT - 20);
                panel.Children.Add(new Image
                {
                    Source = bitmap,
                    Stretch = Stretch.Uniform,
                    MaxWidth = ContentWidth,
                    MaxHeight = maxHeight,
                    Margin = new Thickness(0, 20, 0, 0),
                });
            }
            return panel;
        }

        /// <summary>
        /// Each cell is a bordered box, and the 0.5 borders of neighbouring cells add up to one
        /// line. Text too long for its column ends in an ellipsis instead of wrapping.
        /// </summary>
        private static UIElement CreateCell(string text, Color backColor, bool bold, bool center)
        {
            return new Border
            {
                Background = new SolidColorBrush(backColor),
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(0.5),
                Padding = new Thickness(3, 2, 3, 2),
                Child = new TextBlock
                {
                    Text = text ?? string.Empty,
                    FontSize = FONT_SIZE,
                    FontWeight = bold ? FontWeights.Bold : FontWeights.Normal,
                    TextAlignment = center ? TextAlignment.Center : TextAlignment.Left,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                },
            };
        }

        /// <summary>
        /// 画像を読み込む(ファイルを開いたままにしない)。なければ null。
        /// </summary>
        private static BitmapImage LoadImage(string path)
        {
            // An empty path, or a file that does not exist, yields null, and the camera page is
            // then written without an image.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad reads the whole image during EndInit, so the file is not held open
            // afterwards; Freeze makes the bitmap immutable.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            // GetFullPath resolves a relative path against the current directory, since
            // UriKind.Absolute needs a full path.
            bitmap.UriSource = new Uri(Path.GetFullPath(path), UriKind.Absolute);
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
        #endregion
    }
}
