using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Filter input: a combo box to choose the column (ItemList / SelectItemID) and a text box
    /// for the filter word (FilterText, with HintText as its hint).
    /// </summary>
    public class FilterCtrl : UserControl
    {
        #region Fields

        private readonly ComboBoxCustom _comboBox;
        private readonly TextBox _textBox;

        #endregion

        #region Dependency properties

        /// <summary>Columns to choose from.</summary>
        public static readonly DependencyProperty ItemListProperty =
            DependencyProperty.Register(nameof(ItemList), typeof(List<ComboItemInfo>), typeof(FilterCtrl),
                new PropertyMetadata(null));

        /// <summary>Columns to choose from.</summary>
        public List<ComboItemInfo> ItemList
        {
            get { return (List<ComboItemInfo>)GetValue(ItemListProperty); }
            set { SetValue(ItemListProperty, value); }
        }

        /// <summary>Value of the chosen column item (binds two way by default).</summary>
        public static readonly DependencyProperty SelectItemIDProperty =
            DependencyProperty.Register(nameof(SelectItemID), typeof(int), typeof(FilterCtrl),
                new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Value of the chosen column item.</summary>
        public int SelectItemID
        {
            get { return (int)GetValue(SelectItemIDProperty); }
            set { SetValue(SelectItemIDProperty, value); }
        }

        /// <summary>Filter word (binds two way by default; updated as the user types).</summary>
        public static readonly DependencyProperty FilterTextProperty =
            DependencyProperty.Register(nameof(FilterText), typeof(string), typeof(FilterCtrl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>Filter word.</summary>
        public string FilterText
        {
            get { return (string)GetValue(FilterTextProperty); }
            set { SetValue(FilterTextProperty, value); }
        }

        /// <summary>Hint of the filter word box.</summary>
        public static readonly DependencyProperty HintTextProperty =
            DependencyProperty.Register(nameof(HintText), typeof(string), typeof(FilterCtrl),
                new PropertyMetadata(null));

        /// <summary>Hint of the filter word box.</summary>
        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Builds the combo box and the text box bound to this control's properties.</summary>
        public FilterCtrl()
        {
            _comboBox = new ComboBoxCustom { MinWidth = 120, VerticalAlignment = VerticalAlignment.Center };
            _comboBox.SetBinding(ComboBoxCustom.ItemListProperty, new Binding(nameof(ItemList)) { Source = this });
            _comboBox.SetBinding(ComboBoxCustom.SelectedIDProperty, new Binding(nameof(SelectItemID)) { Source = this, Mode = BindingMode.TwoWay });

            _textBox = new TextBox { MinWidth = 140, Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center };
            _textBox.SetBinding(TextBox.TextProperty, new Binding(nameof(FilterText))
            {
                Source = this,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            });
            _textBox.SetBinding(HintAssist.HintProperty, new Binding(nameof(HintText)) { Source = this });
            _textBox.SetBinding(ToolTipProperty, new Binding(nameof(HintText)) { Source = this });

            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_comboBox);
            panel.Children.Add(_textBox);
            this.Content = panel;
        }

        #endregion
    }
}
