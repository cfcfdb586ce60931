/*
 * Builds a card that shows nine captioned device values in a grid of three caption and value
 * column pairs, filled top to bottom and then left to right. The constructor creates every text
 * block once. Changing either the values object or the captions object calls UpdateTexts, which
 * rewrites all captions and values from whatever is currently set, so either object may be
 * assigned first. A third property forwards its margin to the grid. ItemNames, the two text block
 * arrays and the arrays built in UpdateTexts all share one index order.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Card that shows the selected device's model, IP and MAC address, serial number, title,
    /// version, SDK, ROM and RAM with their captions.
    /// </summary>
    public class ExtSoftwareDevCard : UserControl
    {
        #region Fields

        /// <summary>Names of the shown values, in display order.</summary>
        private static readonly string[] ItemNames =
        {
            nameof(ExtSoftwareDevData.Model), nameof(ExtSoftwareDevData.IpAddr), nameof(ExtSoftwareDevData.MacAddr),
            nameof(ExtSoftwareDevData.SerialNo), nameof(ExtSoftwareDevData.CamTitle), nameof(ExtSoftwareDevData.Version),
            nameof(ExtSoftwareDevData.SDK), nameof(ExtSoftwareDevData.ROM), nameof(ExtSoftwareDevData.RAM),
        };

        /// <summary>
        /// Parallel to ItemNames: index i in _captions and _values belongs to the same item, and
        /// both arrays are filled in the constructor before any property callback can use them.
        /// </summary>
        private readonly TextBlock[] _captions = new TextBlock[ItemNames.Length];
        private readonly TextBlock[] _values = new TextBlock[ItemNames.Length];
        private readonly Grid _grid;

        #endregion

        #region Dependency properties

        /// <summary>Values of the device.</summary>
        public static readonly DependencyProperty ExtSoftDevDataProperty =
            DependencyProperty.Register(nameof(ExtSoftDevData), typeof(ExtSoftwareDevData), typeof(ExtSoftwareDevCard),
                new PropertyMetadata(null, (d, e) => ((ExtSoftwareDevCard)d).UpdateTexts()));

        /// <summary>Values of the device.</summary>
        public ExtSoftwareDevData ExtSoftDevData
        {
            get { return (ExtSoftwareDevData)GetValue(ExtSoftDevDataProperty); }
            set { SetValue(ExtSoftDevDataProperty, value); }
        }

        /// <summary>Captions of the values.</summary>
        public static readonly DependencyProperty ExtSoftDispWordProperty =
            DependencyProperty.Register(nameof(ExtSoftDispWord), typeof(ExtSoftwareDispWord), typeof(ExtSoftwareDevCard),
                new PropertyMetadata(null, (d, e) => ((ExtSoftwareDevCard)d).UpdateTexts()));

        /// <summary>Captions of the values.</summary>
        public ExtSoftwareDispWord ExtSoftDispWord
        {
            get { return (ExtSoftwareDispWord)GetValue(ExtSoftDispWordProperty); }
            set { SetValue(ExtSoftDispWordProperty, value); }
        }

        /// <summary>Margin inside the card.</summary>
        public static readonly DependencyProperty InnerMarginProperty =
            DependencyProperty.Register(nameof(InnerMargin), typeof(Thickness), typeof(ExtSoftwareDevCard),
                new PropertyMetadata(new Thickness(8), (d, e) => ((ExtSoftwareDevCard)d)._grid.Margin = (Thickness)e.NewValue));

        /// <summary>Margin inside the card.</summary>
        public Thickness InnerMargin
        {
            get { return (Thickness)GetValue(InnerMarginProperty); }
            set { SetValue(InnerMarginProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Builds three columns of caption and value pairs.</summary>
        public ExtSoftwareDevCard()
        {
            const int columns = 3;
            // At this point InnerMargin still holds its default of 8; later changes reach the grid
            // through the property callback.
            _grid = new Grid { Margin = this.InnerMargin };
            for (int c = 0; c < columns * 2; c++)
            {
                // Even columns hold captions and size to their text, while odd columns hold values
                // and share the remaining width equally.
                _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = c % 2 == 0 ? GridLength.Auto : new GridLength(1, GridUnitType.Star) });
            }
            // Ceiling division so that every item gets a cell: 9 items over 3 columns gives (9 +
            // 2) / 3 = 3 rows, and 10 items would give 4.
            int rows = (ItemNames.Length + columns - 1) / columns;
            for (int r = 0; r < rows; r++)
            {
                _grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            for (int i = 0; i < ItemNames.Length; i++)
            {
                // Items fill a column pair before moving right: with 3 rows, item 4 lands in row 1
                // and column (4 / 3) * 2 = 2, the second pair.
                int row = i % rows;
                int column = (i / rows) * 2;
                _captions[i] = new TextBlock { Margin = new Thickness(0, 2, 8, 2), FontWeight = FontWeights.Bold };
                _values[i] = new TextBlock { Margin = new Thickness(0, 2, 16, 2), TextTrimming = TextTrimming.CharacterEllipsis };
                Grid.SetRow(_captions[i], row);
                Grid.SetColumn(_captions[i], column);
                Grid.SetRow(_values[i], row);
                Grid.SetColumn(_values[i], column + 1);
                _grid.Children.Add(_captions[i]);
                _grid.Children.Add(_values[i]);
            }

            this.Content = _grid;
        }

        #endregion

        #region Private

        /// <summary>Writes the captions and values.</summary>
        private void UpdateTexts()
        {
            ExtSoftwareDevData data = this.ExtSoftDevData;
            ExtSoftwareDispWord words = this.ExtSoftDispWord;
            // The order here must match ItemNames and the caption array below, because the loop
            // pairs them only by index; a null data object leaves every value null.
            string[] values =
            {
                data?.Model, data?.IpAddr, data?.MacAddr, data?.SerialNo, data?.CamTitle, data?.Version, data?.SDK, data?.ROM, data?.RAM,
            };
            string[] captions =
            {
                words?.Model, words?.IpAddr, words?.MacAddr, words?.SerialNo, words?.CamTitle, words?.Version, words?.SDK, words?.ROM, words?.RAM,
            };
            for (int i = 0; i < ItemNames.Length; i++)
            {
                // Null captions or values become empty text, so clearing either property blanks
                // its column.
                _captions[i].Text = captions[i] ?? string.Empty;
                _values[i].Text = values[i] ?? string.Empty;
                // The tooltip lets the user read a value that the ellipsis trimming has cut short,
                // and it is left unset for empty values so that no blank tooltip appears.
                _values[i].ToolTip = string.IsNullOrEmpty(values[i]) ? null : values[i];
            }
        }

        #endregion
    }
}
