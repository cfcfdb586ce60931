using System;
using System.Globalization;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Converts a word id (int) to the word of the current language.
    /// </summary>
    internal class WordIdConverter : IValueConverter
    {
        #region IValueConverter

        /// <summary>Word of the id; empty for anything else.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int id ? AcWpfUtility.GetWord(id) : string.Empty;
        }

        /// <summary>Not supported (one way).</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
