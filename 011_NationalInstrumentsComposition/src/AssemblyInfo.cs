// Written new: the core's parts (the composition host itself, exported as ICompositionHost, and the services it
// hands out) are exported to the composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
