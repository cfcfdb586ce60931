// Compile-only stand-in for the System.Windows.Interactivity package (not served by the registry here):
// maps the XAML namespace URI that ExtSoftInstallPartnerEditArea.xaml uses (xmlns:Behaviors) to the CLR namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]
