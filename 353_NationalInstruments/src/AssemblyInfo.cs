// Written new: the VISA runtime's parts (the name control provider, the session manager) are exported to the
// composition host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]

// The tests run the GPIB rescan, which is internal, as the provider's refresh does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("353_NationalInstruments.Tests")]
