// Written new: the router and its algorithm are exported to the composition host, which catalogs only assemblies that
// carry this attribute; the wiring behaviors import them.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
