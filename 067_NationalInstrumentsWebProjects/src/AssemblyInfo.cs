// Written new: the assembly's parts (the web and local storage types, the error helper and its string
// resources) are exported to the composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
