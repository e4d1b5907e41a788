using System.Windows;

// Written new: the controls of this assembly (the data files pane, its list items, the data export settings) take their
// default styles from the assembly's themes/generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
