// Written new: the base's parts (config tokens, preferences, the language provider...) are exported to the composition
// host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
