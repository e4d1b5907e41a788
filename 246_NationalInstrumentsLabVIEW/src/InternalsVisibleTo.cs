using System.Runtime.CompilerServices;

// The tests drive the launcher's market segment chooser, whose classes are internal.
[assembly: InternalsVisibleTo("246_NationalInstrumentsLabVIEW.Tests")]
