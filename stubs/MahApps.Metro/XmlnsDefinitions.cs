// Compile-only stand-in for the MahApps.Metro package (not served by the registry here):
// maps the XAML namespace URI that TORVEZA's views use (xmlns:mah/metro/Controls) to the CLR namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
