// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA (MainModel.ChangeTheme): Theme.Dark, Theme.Light and Theme.Create.
using System;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// A scheme: a base (light or dark) plus primary and accent colours.
    /// The stand-in keeps only the colours; it has no light or dark brushes.
    /// </summary>
    public class Theme : ITheme
    {
        #region Base schemes

        /// <summary>One base scheme; only its name tells light and dark apart.</summary>
        private sealed class BaseTheme : IBaseTheme
        {
            private readonly string _name;

            public BaseTheme(string name)
            {
                _name = name;
            }

            public override string ToString()
            {
                return _name;
            }
        }

        /// <summary>The dark base scheme.</summary>
        public static IBaseTheme Dark { get; } = new BaseTheme("Dark");

        /// <summary>The light base scheme.</summary>
        public static IBaseTheme Light { get; } = new BaseTheme("Light");

        #endregion

        #region Properties

        /// <summary>The primary colour.</summary>
        public Color PrimaryMid { get; private set; }

        /// <summary>The accent colour.</summary>
        public Color SecondaryMid { get; private set; }

        #endregion

        #region Create

        /// <summary>
        /// Makes a scheme from a base scheme and the primary and accent colours.
        /// </summary>
        public static ITheme Create(IBaseTheme baseTheme, Color primary, Color accent)
        {
            if (baseTheme == null) throw new ArgumentNullException(nameof(baseTheme));
            return new Theme { PrimaryMid = primary, SecondaryMid = accent };
        }

        #endregion
    }
}
