using System.Runtime.CompilerServices;

// The tests drive the capability parsing, acquisition strategies, session bookkeeping and error rules through their internal classes.
[assembly: InternalsVisibleTo("378_NationalInstrumentsInstrumentFra.Tests")]
