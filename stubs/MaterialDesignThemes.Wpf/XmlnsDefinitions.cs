// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here):
// maps the XAML namespace URI that TORVEZA's views use (xmlns:materialDesign/md/coreOptions) to the CLR namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
