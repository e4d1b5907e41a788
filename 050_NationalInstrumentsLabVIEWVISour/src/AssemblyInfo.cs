// Written new: the VI model's parts (the virtual instrument definition and its parser, the nodes and terminals...)
// are exported to the composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
