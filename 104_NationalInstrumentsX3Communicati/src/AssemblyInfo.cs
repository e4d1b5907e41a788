// Written new: the socket client, which the launcher client imports, is exported to the composition host, which
// catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
