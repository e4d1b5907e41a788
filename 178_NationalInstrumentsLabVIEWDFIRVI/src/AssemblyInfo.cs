// Written new: the builder provider (X3DFIRBuilderProvider) is exported to the composition host, which catalogs only
// assemblies that carry this attribute; the builder asks the VI's host for it.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
