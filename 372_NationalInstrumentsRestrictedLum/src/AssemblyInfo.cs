// Written new: the plug-in's exports (the filter type's serializer) go to the composition host, which catalogs only
// assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]

// The tests run the formula's analysis, which is internal, as the formula model does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("372_NationalInstrumentsRestrictedLum.Tests")]
