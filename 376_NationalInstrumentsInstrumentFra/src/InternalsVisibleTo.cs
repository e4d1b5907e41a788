using System.Runtime.CompilerServices;

// The tests drive the capability parsing, session bookkeeping, debug modes and error rules through their internal classes.
[assembly: InternalsVisibleTo("376_NationalInstrumentsInstrumentFra.Tests")]
