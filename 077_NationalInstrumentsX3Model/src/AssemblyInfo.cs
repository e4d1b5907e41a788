// Written new: the model's parts (block collection, palette, device model, VI library service...) are exported to the
// composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
