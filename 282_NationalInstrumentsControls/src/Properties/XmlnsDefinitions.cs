using System.Windows.Markup;

// The controls' XAML namespace, under which markup names the graphs and their plots (351's float-to-fixed analysis
// graph, 361's views: xmlns="http://schemas.ni.com/controls/2009/xaml/presentation").
[assembly: XmlnsDefinition("http://schemas.ni.com/controls/2009/xaml/presentation", "NationalInstruments.Controls")]
