// Written new: the shell's parts (the document manager, the user interface, the storage types...) are exported to the
// composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
