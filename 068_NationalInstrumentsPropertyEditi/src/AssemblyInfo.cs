using System.Runtime.CompilerServices;
using System.Windows;

// Written new. The assembly's parts (the property editor tool window, the value-editor and category-editor registries,
// the metadata store and its attribute readers) are exported to the composition host, which catalogs only assemblies
// that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]

// The default templates of this assembly's templated editors are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

// The tests run the property editor's edit batches as PropertyEditor.PropagateValue does, through its internal PropertyEditorTransaction.
[assembly: InternalsVisibleTo("068_NationalInstrumentsPropertyEditi.Tests")]
