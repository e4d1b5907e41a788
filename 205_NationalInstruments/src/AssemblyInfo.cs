// Written new: the test panel's parts (its document and document type, the node commands that open it) are exported to
// the composition host, which catalogs only assemblies that carry this attribute; its controls' default styles are in
// this assembly's Themes/Generic.xaml.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
[assembly: System.Windows.ThemeInfo(System.Windows.ResourceDictionaryLocation.None, System.Windows.ResourceDictionaryLocation.SourceAssembly)]

// The tests choose the panel's modes and overloads through its choice commands, which are internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("205_NationalInstruments.Tests")]
