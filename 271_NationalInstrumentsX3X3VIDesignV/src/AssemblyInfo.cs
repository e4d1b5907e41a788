// Written new: the design's parts (the multi-project support, the value display definitions...) are exported to the
// composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
