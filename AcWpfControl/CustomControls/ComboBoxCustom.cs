using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Combo box fed with ComboItemInfo items (ItemList): it shows their ValueString and keeps
    /// SelectedID equal to the Value of the selected item.
    /// </summary>
    public class ComboBoxCustom : ComboBox
    {
        #region Fields

        /// <summary>True while the selection is set from SelectedID (no write-back).</summary>
        private bool _isSyncing;

        #endregion

        #region Dependency properties

        /// <summary>Items of the combo box.</summary>
        public static readonly DependencyProperty ItemListProperty =
            DependencyProperty.Register(nameof(ItemList), typeof(List<ComboItemInfo>), typeof(ComboBoxCustom),
                new PropertyMetadata(null, OnItemListChanged));

        /// <summary>Items of the combo box.</summary>
        public List<ComboItemInfo> ItemList
        {
            get { return (List<ComboItemInfo>)GetValue(ItemListProperty); }
            set { SetValue(ItemListProperty, value); }
        }

        /// <summary>Value of the selected item (binds two way by default).</summary>
        public static readonly DependencyProperty SelectedIDProperty =
            DependencyProperty.Register(nameof(SelectedID), typeof(int), typeof(ComboBoxCustom),
                new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedIDChanged));

        /// <summary>Value of the selected item.</summary>
        public int SelectedID
        {
            get { return (int)GetValue(SelectedIDProperty); }
            set { SetValue(SelectedIDProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Shows each item's text in its own font.</summary>
        public ComboBoxCustom()
        {
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding(nameof(ComboItemInfo.ValueString)));
            text.SetBinding(TextBlock.FontSizeProperty, new Binding(nameof(ComboItemInfo.FontSize)));
            text.SetBinding(TextBlock.FontFamilyProperty, new Binding(nameof(ComboItemInfo.FontFamily)));
            this.ItemTemplate = new DataTemplate(typeof(ComboItemInfo)) { VisualTree = text };
        }

        #endregion

        #region Selection

        /// <inheritdoc/>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (!_isSyncing && this.SelectedItem is ComboItemInfo item && item.Value != this.SelectedID)
            {
                _isSyncing = true;
                try
                {
                    this.SetCurrentValue(SelectedIDProperty, item.Value);
                }
                finally
                {
                    _isSyncing = false;
                }
            }
            base.OnSelectionChanged(e);
        }

        private static void OnItemListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var combo = (ComboBoxCustom)d;
            combo._isSyncing = true;
            try
            {
                combo.ItemsSource = (List<ComboItemInfo>)e.NewValue;
            }
            finally
            {
                combo._isSyncing = false;
            }
            combo.SelectByID();
        }

        private static void OnSelectedIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var combo = (ComboBoxCustom)d;
            if (!combo._isSyncing)
            {
                combo.SelectByID();
            }
        }

        /// <summary>Selects the item whose Value is SelectedID (none when there is no such item).</summary>
        private void SelectByID()
        {
            List<ComboItemInfo> items = this.ItemList;
            ComboItemInfo match = items?.FirstOrDefault(i => i != null && i.Value == this.SelectedID);
            _isSyncing = true;
            try
            {
                this.SelectedItem = match;
            }
            finally
            {
                _isSyncing = false;
            }
        }

        #endregion
    }
}
