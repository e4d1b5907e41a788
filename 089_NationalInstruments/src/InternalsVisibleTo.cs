using System.Runtime.CompilerServices;

// The tests drive the module's 128-bit time arithmetic through its internal Module1 helpers.
[assembly: InternalsVisibleTo("089_NationalInstruments.Tests")]
