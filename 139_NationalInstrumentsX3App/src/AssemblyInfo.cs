// Written new: the app's parts (the plug-in manager, the copy-paste and open-url helpers, the vi.lib folder loader and
// its service) are exported to the composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
