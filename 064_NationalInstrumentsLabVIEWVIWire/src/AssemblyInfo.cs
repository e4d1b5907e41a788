// Written new: the VI's routing algorithm is exported to the composition host, which catalogs only assemblies that
// carry this attribute; the VI's wiring behavior imports it through 001's router.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]
