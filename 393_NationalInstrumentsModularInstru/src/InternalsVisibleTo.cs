using System.Runtime.CompilerServices;

// The tests drive the driver's name and code tables, its status-to-exception map and its IVI conversions through their
// internal members.
[assembly: InternalsVisibleTo("393_NationalInstrumentsModularInstru.Tests")]
