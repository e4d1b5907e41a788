// Written new: the compiler's parts (the VI compiler service's initialization, the CLR target's parser, publisher
// and compiler services, the target manager) are exported to the composition host, which catalogs only assemblies
// that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
