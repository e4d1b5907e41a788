// Written new: the app's parts (the project initializer the X3 feature set imports) are exported to the composition
// host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
