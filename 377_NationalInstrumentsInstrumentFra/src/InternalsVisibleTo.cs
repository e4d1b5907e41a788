using System.Runtime.CompilerServices;

// The tests drive the capability parsing, constraint rules, session bookkeeping and error rules through their internal classes.
[assembly: InternalsVisibleTo("377_NationalInstrumentsInstrumentFra.Tests")]
