// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: Content="{coreOptions:PackIcon Kind=FolderOpenOutline}" (ExtSoftInstallPartnerEditArea.xaml).
using System;
using System.Windows.Markup;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Markup extension that makes a <see cref="PackIcon"/> of the given kind.
    /// </summary>
    [MarkupExtensionReturnType(typeof(PackIcon))]
    public class PackIconExtension : MarkupExtension
    {
        /// <summary>Which icon is made.</summary>
        public PackIconKind Kind { get; set; }

        /// <summary>
        /// Makes the icon.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new PackIcon { Kind = Kind };
        }
    }
}
