using System.Windows;

// Written new: where this assembly's theme dictionary stands (Themes/Generic.xaml, for the controls that take their look
// by DefaultStyleKey: the designer's context palette window).
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
