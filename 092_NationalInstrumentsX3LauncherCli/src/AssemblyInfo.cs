// Written new: the launcher client's parts (the client and its socket client) are exported to the composition host,
// which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
