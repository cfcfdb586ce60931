/*
 * Shows the rows of a DataTable view in columns built from ColumnList definitions, and keeps
 * CheckCount, IsCheckColumn and FilteringUniqueIdList in step with what is shown. A change of
 * ItemsSource, ColumnList or FilterSetting lands in a callback. That callback rebuilds the columns
 * or re-applies the row filter and, unless it returns early, finishes by recounting the checked
 * rows shown. The first CheckBox column becomes the check column. Clicks on row and header check
 * boxes, and ListChanged of the watched view, all feed the count. _isCheckingAll stops a bulk
 * check from recounting after every row. Nested converters turn raw row values (bool, strings,
 * DBNull, CELLSTYLE_* bit flags) into cell content and cell styles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Data grid of a DataTable whose columns are built from ColumnList. It applies FilterSetting
    /// as a row filter, hands the ids of the rows shown back through FilteringUniqueIdList, keeps
    /// CheckCount equal to the number of checked rows shown and draws the
    /// "&lt;column&gt;_CellStyleInfo" flags (CELLSTYLE_*). Without explicit bindings it binds
    /// ItemsSource to "DeviceDataTable", ColumnList to "ColumnList" and FilterSetting to
    /// "FilterSet" of its DataContext.
    /// </summary>
    public class DataGridCustom : DataGrid
    {
        #region Constants

        /// <summary>Cell style flag: normal.</summary>
        public const int CELLSTYLE_NORMAL = 0;

        /// <summary>Cell style flag: bold (changed value).</summary>
        public const int CELLSTYLE_BOLD = 1;

        /// <summary>Cell style flag: red (error).</summary>
        public const int CELLSTYLE_RED = 2;

        /// <summary>Cell style flag: disabled.</summary>
        public const int CELLSTYLE_DISABLE = 4;

        /// <summary>Suffix of the cell style companion column.</summary>
        private const string CellStyleSuffix = "_CellStyleInfo";

        /// <summary>Text shown in place of a hidden value.</summary>
        private const string MaskText = "********";

        #endregion

        #region Fields

        /// <summary>Name of the check column (the first CheckBox column), or null.</summary>
        private string _checkColumnName;

        /// <summary>View the grid shows (the DataTable's view) whose changes are watched.</summary>
        private IBindingList _watchedList;

        /// <summary>True while the rows are checked or unchecked from the header.</summary>
        private bool _isCheckingAll;

        #endregion

        #region Dependency properties

        /// <summary>Number of checked rows shown (binds two way by default).</summary>
        public static readonly DependencyProperty CheckCountProperty =
            DependencyProperty.Register(nameof(CheckCount), typeof(int), typeof(DataGridCustom),
                new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Number of checked rows shown.</summary>
        public int CheckCount
        {
            get { return (int)GetValue(CheckCountProperty); }
            // The class itself writes these values with SetCurrentValue, which keeps a two-way
            // binding in place. Calling this setter would replace that binding with a local value.
            set { SetValue(CheckCountProperty, value); }
        }

        /// <summary>State of the header check box: every shown row checked (binds two way by default).</summary>
        public static readonly DependencyProperty IsCheckColumnProperty =
            DependencyProperty.Register(nameof(IsCheckColumn), typeof(bool), typeof(DataGridCustom),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>State of the header check box.</summary>
        public bool IsCheckColumn
        {
            get { return (bool)GetValue(IsCheckColumnProperty); }
            set { SetValue(IsCheckColumnProperty, value); }
        }

        /// <summary>Column definitions.</summary>
        public static readonly DependencyProperty ColumnListProperty =
            DependencyProperty.Register(nameof(ColumnList), typeof(List<DataGridCustomColumnData>), typeof(DataGridCustom),
                new PropertyMetadata(null, OnColumnListChanged));

        /// <summary>Column definitions.</summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get { return (List<DataGridCustomColumnData>)GetValue(ColumnListProperty); }
            set { SetValue(ColumnListProperty, value); }
        }

        /// <summary>Ids of the rows shown after filtering, from the Index or UniqID column (binds two way by default).</summary>
        public static readonly DependencyProperty FilteringUniqueIdListProperty =
            DependencyProperty.Register(nameof(FilteringUniqueIdList), typeof(List<int>), typeof(DataGridCustom),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Ids of the rows shown after filtering.</summary>
        public List<int> FilteringUniqueIdList
        {
            get { return (List<int>)GetValue(FilteringUniqueIdListProperty); }
            set { SetValue(FilteringUniqueIdListProperty, value); }
        }

        /// <summary>Row filter.</summary>
        public static readonly DependencyProperty FilterSettingProperty =
            DependencyProperty.Register(nameof(FilterSetting), typeof(DataGridCustomFilterSetting), typeof(DataGridCustom),
                new PropertyMetadata(null, OnFilterSettingChanged));

        /// <summary>Row filter.</summary>
        public DataGridCustomFilterSetting FilterSetting
        {
            get { return (DataGridCustomFilterSetting)GetValue(FilterSettingProperty); }
            set { SetValue(FilterSettingProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Sets the default bindings to the DataContext.</summary>
        public DataGridCustom()
        {
            // Columns come only from ColumnList. Automatic generation would add one column per
            // DataTable column, including the _CellStyleInfo companion columns.
            this.AutoGenerateColumns = false;
            // The rows belong to the DataTable, so the grid neither adds nor deletes them.
            this.CanUserAddRows = false;
            this.CanUserDeleteRows = false;
            // These constructor bindings act as defaults. A binding set later on the same
            // property, for example in XAML, replaces them. OneWay means the grid never writes
            // back to these paths.
            this.SetBinding(ItemsSourceProperty, new Binding("DeviceDataTable") { Mode = BindingMode.OneWay });
            this.SetBinding(ColumnListProperty, new Binding("ColumnList") { Mode = BindingMode.OneWay });
            this.SetBinding(FilterSettingProperty, new Binding("FilterSet") { Mode = BindingMode.OneWay });
        }

        #endregion

        #region Items

        /// <inheritdoc/>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);

            // The handler moves from the old view to the new one, so a replaced table stops
            // driving this grid's count.
            if (_watchedList != null)
            {
                _watchedList.ListChanged -= this.OnWatchedListChanged;
            }
            // Only an IBindingList, such as a DataView, is watched. Other sources get no recount
            // when their rows change.
            _watchedList = newValue as IBindingList;
            if (_watchedList != null)
            {
                _watchedList.ListChanged += this.OnWatchedListChanged;
            }

            // The filter runs first because both the count and the id list are computed over the
            // rows it leaves shown.
            this.ApplyFilter();
            this.UpdateCheckCount();
        }

        /// <summary>Rows added, removed or changed: the count follows.</summary>
        private void OnWatchedListChanged(object sender, ListChangedEventArgs e)
        {
            // During CheckAll each row write raises ListChanged. Skipping here avoids one full
            // recount per row, and CheckAll recounts once at the end.
            if (!_isCheckingAll)
            {
                this.UpdateCheckCount();
            }
        }

        /// <summary>Rows shown by the grid.</summary>
        private IEnumerable<DataRowView> ShownRows()
        {
            // Items is the filtered and sorted view, so rows hidden by CustomFilter are left out.
            // Items that are not DataRowView are skipped.
            return this.Items.OfType<DataRowView>();
        }

        #endregion

        #region Check column

        /// <summary>CheckCount and the header state follow the check column of the shown rows.</summary>
        private void UpdateCheckCount()
        {
            // Without a check column, CheckCount and IsCheckColumn keep their previous values.
            if (string.IsNullOrEmpty(_checkColumnName))
            {
                return;
            }
            int shown = 0;
            int count = 0;
            foreach (DataRowView row in this.ShownRows())
            {
                // If the row's table lacks the check column, the whole recount stops without
                // touching CheckCount.
                if (!row.Row.Table.Columns.Contains(_checkColumnName))
                {
                    return;
                }
                shown++;
                // DBNull, "False" and non-bool values count as unchecked (see IsTrue).
                if (IsTrue(row[_checkColumnName]))
                {
                    count++;
                }
            }
            this.SetCurrentValue(CheckCountProperty, count);
            // With 3 rows shown and all 3 checked, the header shows checked. With 2 of 3 it shows
            // unchecked. With no rows shown it shows unchecked rather than checked.
            this.SetCurrentValue(IsCheckColumnProperty, shown > 0 && count == shown);
        }

        /// <summary>Checks or unchecks every shown row that is not disabled.</summary>
        private void CheckAll(bool isChecked)
        {
            if (string.IsNullOrEmpty(_checkColumnName))
            {
                return;
            }
            string styleColumn = _checkColumnName + CellStyleSuffix;
            _isCheckingAll = true;
            try
            {
                // The rows are copied first because each write raises ListChanged on the view,
                // which can reorder or re-filter Items while they are being enumerated.
                foreach (DataRowView row in this.ShownRows().ToList())
                {
                    DataColumnCollection columns = row.Row.Table.Columns;
                    // A missing check column ends the whole loop instead of skipping a single row.
                    if (!columns.Contains(_checkColumnName))
                    {
                        break;
                    }
                    // A style value of 5 (BOLD 1 + DISABLE 4) has the DISABLE bit, so that row
                    // keeps its current check state.
                    if (columns.Contains(styleColumn) && (ToInt(row[styleColumn]) & CELLSTYLE_DISABLE) != 0)
                    {
                        continue;
                    }
                    // The write goes to the DataRow itself, so the row's two-way check box binding
                    // and other views of the table see the change.
                    row.Row[_checkColumnName] = isChecked;
                }
            }
            finally
            {
                _isCheckingAll = false;
            }
            // One recount after all writes replaces the recounts suppressed during the loop.
            this.UpdateCheckCount();
        }

        #endregion

        #region Filter

        /// <summary>Applies FilterSetting to the shown view (an empty word shows every row).</summary>
        private void ApplyFilter()
        {
            // The default view of a DataView is a BindingListCollectionView, which supports
            // CustomFilter. Any other source skips filtering, the id list and the recount.
            var view = CollectionViewSource.GetDefaultView(this.ItemsSource) as BindingListCollectionView;
            if (view == null)
            {
                return;
            }
            // The table is passed in so that column names it does not have are left out of the
            // expression.
            string expression = BuildFilter(this.FilterSetting, (this.ItemsSource as DataView)?.Table);
            // Assigning CustomFilter refreshes the view, so an unchanged expression is not
            // assigned again.
            if (view.CustomFilter != expression)
            {
                view.CustomFilter = expression;
            }
            // The ids of the rows left shown go back to the DataContext.
            string idColumn = this.ColumnList?.FirstOrDefault(d => d != null &&
                (d.Type == DataGridCustomColumnData.ColumnType.Index || d.Type == DataGridCustomColumnData.ColumnType.UniqID))?.ColumnName;
            // The first Index or UniqID definition names the id column. Without one,
            // FilteringUniqueIdList keeps its old value.
            if (!string.IsNullOrEmpty(idColumn))
            {
                // Ids are read from the rows still shown. A DBNull or non-numeric id becomes 0
                // through ToInt.
                this.SetCurrentValue(FilteringUniqueIdListProperty, this.ShownRows()
                    .Where(row => row.Row.Table.Columns.Contains(idColumn)).Select(row => ToInt(row[idColumn])).ToList());
            }
            // The rows shown may have changed, so the check count is refreshed.
            this.UpdateCheckCount();
        }

        /// <summary>
        /// Row filter expression: the value of one of the columns (comma separated) contains the
        /// word, negated when Condition is false. The word is already escaped for LIKE.
        /// </summary>
        private static string BuildFilter(DataGridCustomFilterSetting setting, DataTable table)
        {
            // An empty word or column list gives an empty expression, which clears the filter and
            // shows every row.
            if (setting == null || string.IsNullOrEmpty(setting.FilterWord) || string.IsNullOrEmpty(setting.ColumnName))
            {
                return string.Empty;
            }
            var parts = new List<string>();
            foreach (string name in setting.ColumnName.Split(','))
            {
                string column = name.Trim();
                // Blank entries are skipped. When the table is known, names it lacks are also
                // skipped.
                if (column.Length == 0 || (table != null && !table.Columns.Contains(column)))
                {
                    continue;
                }
                // Convert to string lets LIKE match numeric and other non-text columns. A ']'
                // inside a column name is escaped with a backslash so the bracketed name stays
                // intact.
                parts.Add(string.Format(CultureInfo.InvariantCulture, "Convert([{0}], 'System.String') LIKE '%{1}%'",
                    column.Replace("]", "\\]"), setting.FilterWord));
            }
            // If every name was skipped, there is no filter at all rather than an empty "()"
            // group.
            if (parts.Count == 0)
            {
                return string.Empty;
            }
            // With ColumnName "Name, IP" and word "ab", this gives "(Convert([Name],
            // 'System.String') LIKE '%ab%' OR Convert([IP], 'System.String') LIKE '%ab%')".
            string match = "(" + string.Join(" OR ", parts) + ")";
            // When Condition is false, the whole group is negated, keeping rows where none of the
            // columns contains the word.
            return setting.Condition ? match : "NOT " + match;
        }

        #endregion

        #region Columns

        /// <summary>Builds the grid columns from the definitions.</summary>
        private void BuildColumns()
        {
            this.Columns.Clear();
            // The reset stops a new list from inheriting the check column of the previous one.
            // CreateColumn sets it again.
            _checkColumnName = null;
            List<DataGridCustomColumnData> list = this.ColumnList;
            if (list == null)
            {
                return;
            }
            // Definitions that are null or have no column name produce no column.
            foreach (DataGridCustomColumnData data in list.Where(d => d != null && !string.IsNullOrEmpty(d.ColumnName)))
            {
                DataGridColumn column = this.CreateColumn(data);
                column.Header = this.CreateHeader(data);
                // A SIMPLE header is never sortable, even when IsNeedSortCol is true.
                column.CanUserSort = data.IsNeedSortCol && data.HeaderType != DataGridCustomColumnData.HeaderColumnType.SIMPLE;
                // Sorting uses the plain column name, not the bracketed binding path.
                column.SortMemberPath = data.ColumnName;
                // NaN gives an automatic width. A value such as 120 gives a fixed width of 120.
                column.Width = double.IsNaN(data.ColWidth) ? DataGridLength.Auto : new DataGridLength(data.ColWidth);
                if (data.IsNeedCellStyleInfo)
                {
                    // A column "State" takes its flags from the companion column
                    // "State_CellStyleInfo".
                    column.CellStyle = CreateCellStyle(data.ColumnName + CellStyleSuffix);
                }
                this.Columns.Add(column);
            }
            // The check column may have changed, so the count is recomputed.
            this.UpdateCheckCount();
        }

        /// <summary>Column of the definition's kind.</summary>
        private DataGridColumn CreateColumn(DataGridCustomColumnData data)
        {
            // The bracketed path uses the DataRowView indexer by column name, so names with spaces
            // or dots still bind.
            string path = "[" + data.ColumnName + "]";
            switch (data.Type)
            {
                case DataGridCustomColumnData.ColumnType.UniqID:
                case DataGridCustomColumnData.ColumnType.HIDDEN_TEXT:
                    // These columns stay in the grid, bound and sortable, but collapsed and
                    // read-only.
                    return new DataGridTextColumn { Binding = new Binding(path) { Mode = BindingMode.OneWay }, Visibility = Visibility.Collapsed, IsReadOnly = true };

                case DataGridCustomColumnData.ColumnType.CheckBox:
                    // Only the first CheckBox column becomes the check column. Later ones still
                    // show check boxes but are not counted.
                    if (_checkColumnName == null)
                    {
                        _checkColumnName = data.ColumnName;
                    }
                    return this.CreateCheckBoxColumn(data, path);

                case DataGridCustomColumnData.ColumnType.PROGRESSBAR:
                    {
                        var bar = new FrameworkElementFactory(typeof(ProgressBar));
                        // Maximum 100 treats the value as a percentage: a row value of 50 fills
                        // half the bar.
                        bar.SetValue(RangeBase.MaximumProperty, 100.0);
                        bar.SetValue(MinHeightProperty, 12.0);
                        bar.SetValue(MarginProperty, data.ColumnTextMargin);
                        bar.SetBinding(RangeBase.ValueProperty, new Binding(path) { Mode = BindingMode.OneWay, Converter = new NumberConverter() });
                        return CreateTemplateColumn(bar);
                    }

                case DataGridCustomColumnData.ColumnType.StateImage:
                case DataGridCustomColumnData.ColumnType.FWImage:
                case DataGridCustomColumnData.ColumnType.UpdateIcon:
                case DataGridCustomColumnData.ColumnType.Button:
                    {
                        var presenter = new FrameworkElementFactory(typeof(ContentControl));
                        presenter.SetValue(MarginProperty, data.ColumnTextMargin);
                        presenter.SetValue(FocusableProperty, false);
                        presenter.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                        // Each column gets its own converter holding the column type, which
                        // selects the kind of cell content.
                        presenter.SetBinding(ContentControl.ContentProperty, new Binding(path) { Mode = BindingMode.OneWay, Converter = new StateCellConverter(data.Type) });
                        return CreateTemplateColumn(presenter);
                    }

                case DataGridCustomColumnData.ColumnType.IMAGE:
                case DataGridCustomColumnData.ColumnType.IMAGE_DIM:
                    {
                        var image = new FrameworkElementFactory(typeof(Image));
                        image.SetValue(MarginProperty, data.ColumnTextMargin);
                        image.SetValue(Image.StretchProperty, Stretch.Uniform);
                        image.SetValue(MaxHeightProperty, 48.0);
                        // IMAGE_DIM shows the same image as IMAGE at half opacity.
                        image.SetValue(OpacityProperty, data.Type == DataGridCustomColumnData.ColumnType.IMAGE_DIM ? 0.5 : 1.0);
                        image.SetBinding(Image.SourceProperty, new Binding(path) { Mode = BindingMode.OneWay, Converter = new ImageFileConverter() });
                        return CreateTemplateColumn(image);
                    }

                case DataGridCustomColumnData.ColumnType.Visiblity:
                    // The value itself is never shown, only the mask text or nothing.
                    return CreateTextColumn(data, new Binding(path) { Mode = BindingMode.OneWay, Converter = new MaskConverter() });

                default:
                    // Every other type is shown as plain read-only text.
                    return CreateTextColumn(data, new Binding(path) { Mode = BindingMode.OneWay });
            }
        }

        /// <summary>Read-only text column with the definition's text margin.</summary>
        private static DataGridColumn CreateTextColumn(DataGridCustomColumnData data, Binding binding)
        {
            var style = new Style(typeof(TextBlock));
            style.Setters.Add(new Setter(MarginProperty, data.ColumnTextMargin));
            style.Setters.Add(new Setter(VerticalAlignmentProperty, VerticalAlignment.Center));
            return new DataGridTextColumn { Binding = binding, IsReadOnly = true, ElementStyle = style };
        }

        /// <summary>Check box column bound two way to the row.</summary>
        private DataGridColumn CreateCheckBoxColumn(DataGridCustomColumnData data, string path)
        {
            var check = new FrameworkElementFactory(typeof(CheckBox));
            check.SetValue(MarginProperty, data.ColumnTextMargin);
            check.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            check.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            // PropertyChanged writes the row as soon as the box toggles, instead of waiting for
            // the row edit to end.
            check.SetBinding(ToggleButton.IsCheckedProperty, new Binding(path)
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = new BoolConverter(),
            });
            // Click is raised after the toggle, by which time the binding has written the row, so
            // this recount sees the new value.
            check.AddHandler(ToggleButton.ClickEvent, new RoutedEventHandler((s, e) => this.UpdateCheckCount()));
            return CreateTemplateColumn(check);
        }

        /// <summary>Template column showing the element.</summary>
        private static DataGridColumn CreateTemplateColumn(FrameworkElementFactory element)
        {
            // The template is instantiated for each cell, so every cell gets its own element.
            return new DataGridTemplateColumn { CellTemplate = new DataTemplate { VisualTree = element } };
        }

        /// <summary>Header of the definition: text, or a check box that checks every shown row.</summary>
        private object CreateHeader(DataGridCustomColumnData data)
        {
            if (data.HeaderType != DataGridCustomColumnData.HeaderColumnType.CheckBox)
            {
                // A null header word shows as an empty header.
                return data.HeaderDispWord ?? string.Empty;
            }

            var header = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center };
            // The header follows IsCheckColumn, so it turns checked only when every shown row is
            // checked.
            header.SetBinding(ToggleButton.IsCheckedProperty,
                new Binding(nameof(IsCheckColumn)) { Source = this, Mode = BindingMode.OneWay });
            // The header's new state decides the action: checked checks every row that is not
            // disabled, and unchecked or indeterminate clears them.
            header.Click += (s, e) => this.CheckAll(header.IsChecked == true);
            return header;
        }

        /// <summary>Cell style that draws the CELLSTYLE_* flags of the companion column.</summary>
        private static Style CreateCellStyle(string styleColumn)
        {
            // The cell's DataContext is the row, so the bracketed path reads the companion column
            // of the same row.
            string path = "[" + styleColumn + "]";
            var style = new Style(typeof(DataGridCell));
            style.Setters.Add(new Setter(FontWeightProperty, new Binding(path) { Converter = new CellStyleConverter(CellStyleConverter.Part.Weight) }));
            style.Setters.Add(new Setter(ForegroundProperty, new Binding(path) { Converter = new CellStyleConverter(CellStyleConverter.Part.Foreground) }));
            // A disabled cell cannot be edited or clicked, which also blocks its check box.
            style.Setters.Add(new Setter(IsEnabledProperty, new Binding(path) { Converter = new CellStyleConverter(CellStyleConverter.Part.Enabled) }));
            return style;
        }

        #endregion

        #region Property callbacks

        private static void OnColumnListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGridCustom)d).BuildColumns();
        }

        /// <summary>
        /// A new filter object re-applies the filter, but changing a property of the same object
        /// does not.
        /// </summary>
        private static void OnFilterSettingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGridCustom)d).ApplyFilter();
        }

        #endregion

        #region Value helpers

        private static bool IsTrue(object value)
        {
            if (value is bool b)
            {
                return b;
            }
            // Strings parse case-insensitively ("true", "True"). Numbers such as 1 do not parse
            // and count as false.
            return value != null && value != DBNull.Value && bool.TryParse(value.ToString(), out bool parsed) && parsed;
        }

        private static int ToInt(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return 0;
            }
            // A failed parse leaves 0. For example, "12" gives 12, while "3.5" and "True" give 0.
            int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out int result);
            return result;
        }

        #endregion

        #region Converters

        /// <summary>Row value (bool, "True", DBNull) to a check box state and back.</summary>
        private sealed class BoolConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return IsTrue(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Unchecked and indeterminate (null) states both write false to the row.
                return value is bool b && b;
            }
        }

        /// <summary>Row value to a double (0 when empty).</summary>
        private sealed class NumberConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value == null || value == DBNull.Value)
                {
                    return 0.0;
                }
                // A failed parse leaves 0.0, so the bar shows empty.
                double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double result);
                return result;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }

        /// <summary>Any value shown as a mask; empty and "False" give nothing.</summary>
        private sealed class MaskConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                string text = value == null || value == DBNull.Value ? string.Empty : value.ToString();
                // "False" in any case gives an empty cell, while "0" or any other text shows the
                // mask.
                return text.Length == 0 || string.Equals(text, bool.FalseString, StringComparison.OrdinalIgnoreCase) ? string.Empty : MaskText;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }

        /// <summary>Image file path to an image (null when the file cannot be read).</summary>
        private sealed class ImageFileConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                string path = value as string;
                // Non-string values and missing files give an empty cell.
                if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                {
                    return null;
                }
                try
                {
                    var image = new System.Windows.Media.Imaging.BitmapImage();
                    image.BeginInit();
                    // OnLoad reads the whole file during EndInit, so the file is not kept open.
                    // Freeze makes the image immutable and usable from any thread.
                    image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(path, UriKind.Absolute);
                    image.EndInit();
                    image.Freeze();
                    return image;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// State value to its cell content: update and firmware icons while set, a state mark for
        /// a device state, and a status chip (waiting, OK, scheduled OK, running, error) for a progress state.
        /// </summary>
        private sealed class StateCellConverter : IValueConverter
        {
            private readonly DataGridCustomColumnData.ColumnType _type;

            public StateCellConverter(DataGridCustomColumnData.ColumnType type)
            {
                _type = type;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // A true bool or "True" becomes 1. Anything else goes through ToInt: for example,
                // false gives 0 and "3" gives 3.
                int state = IsTrue(value) ? 1 : ToInt(value);
                switch (_type)
                {
                    case DataGridCustomColumnData.ColumnType.UpdateIcon:
                        // Any non-zero state shows the icon.
                        return state != 0 ? Icon("updateDevice") : null;
                    case DataGridCustomColumnData.ColumnType.FWImage:
                        return state != 0 ? Icon("FirmDownload") : null;
                    case DataGridCustomColumnData.ColumnType.StateImage:
                        if (state == 0)
                        {
                            return null;
                        }
                        // The state number itself is shown as the mark's tooltip.
                        return new System.Windows.Shapes.Ellipse
                        {
                            Width = 10,
                            Height = 10,
                            Fill = new SolidColorBrush(Color.FromRgb(0x4F, 0xC3, 0xF7)),
                            ToolTip = state.ToString(CultureInfo.InvariantCulture),
                        };
                    default:
                        // Button columns also fall here and show a status chip.
                        return StatusChip(state);
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }

            private static object Icon(string name)
            {
                // A new element is made for each cell because a WPF element can have only one
                // visual parent.
                Viewbox icon = new IconItemData(name).Icon;
                icon.Width = 16;
                icon.Height = 16;
                return icon;
            }

            /// <summary>Chip of a progress state in the order waiting, OK, scheduled OK, running, error.</summary>
            private static object StatusChip(int state)
            {
                Color color;
                // Following the order above: 0 waiting, 1 OK, 2 scheduled OK, 3 running, 4 error.
                // States 1 and 2 share a colour, and 3 uses the same colour as the state mark. Any
                // other value, including 0, falls to the default colour.
                switch (state)
                {
                    case 3:
                        color = Color.FromRgb(0x4F, 0xC3, 0xF7);
                        break;
                    case 1:
                    case 2:
                        color = Color.FromRgb(0x4C, 0xAF, 0x50);
                        break;
                    case 4:
                        color = Color.FromRgb(0xF4, 0x43, 0x36);
                        break;
                    default:
                        color = Color.FromRgb(0x9E, 0x9E, 0x9E);
                        break;
                }
                return new Border
                {
                    Width = 48,
                    Height = 14,
                    CornerRadius = new CornerRadius(7),
                    Background = new SolidColorBrush(color),
                };
            }
        }

        /// <summary>CELLSTYLE_* flags to the weight, colour or enabled state of a cell.</summary>
        private sealed class CellStyleConverter : IValueConverter
        {
            public enum Part
            {
                Weight,
                Foreground,
                Enabled,
            }

            private readonly Part _part;

            public CellStyleConverter(Part part)
            {
                _part = part;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The flags combine bit by bit. A value of 3 (BOLD 1 + RED 2) is both bold and
                // red.
                int flags = ToInt(value);
                switch (_part)
                {
                    case Part.Weight:
                        return (flags & CELLSTYLE_BOLD) != 0 ? FontWeights.Bold : FontWeights.Normal;
                    case Part.Foreground:
                        // Red is checked before disabled, so a value of 6 (RED 2 + DISABLE 4)
                        // shows red text in a disabled cell.
                        if ((flags & CELLSTYLE_RED) != 0)
                        {
                            return Brushes.Red;
                        }
                        if ((flags & CELLSTYLE_DISABLE) != 0)
                        {
                            return Brushes.Gray;
                        }
                        // UnsetValue makes the setter have no effect, so the cell keeps its normal
                        // foreground.
                        return DependencyProperty.UnsetValue;
                    default:
                        // The cell is enabled unless the DISABLE bit is set.
                        return (flags & CELLSTYLE_DISABLE) == 0;
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }

        #endregion
    }
}
