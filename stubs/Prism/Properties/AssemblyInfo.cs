// Stand-in for Prism 4.1 (Microsoft.Practices.Prism): the XAML namespace under which views name the
// region attached properties (prism:RegionManager.RegionName).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Regions")]
