// Written new: the experiment's definition, data service and parser are exported to the composition host, which
// catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
