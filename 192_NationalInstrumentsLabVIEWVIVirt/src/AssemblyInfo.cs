// Written new: the target's parts (its definition and parser, its compiler services and publisher) are exported to the
// composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
