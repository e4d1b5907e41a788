using System.Runtime.CompilerServices;

// The tests drive the capability parsing, session bookkeeping and error rules through their internal classes.
[assembly: InternalsVisibleTo("375_NationalInstrumentsInstrumentFra.Tests")]
