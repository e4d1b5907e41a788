// Written new: the editor's parts (the activity document type, its template layouts and block types, the product
// wrappers) are exported to the composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
