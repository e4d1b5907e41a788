using System.Runtime.CompilerServices;

// The tests drive the fetch buffers, the enum conversions and the attribute checks through their internal members.
[assembly: InternalsVisibleTo("252_NationalInstrumentsModularInstru.Tests")]
