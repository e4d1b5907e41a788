using System.Runtime.CompilerServices;

// The part's tests (tests/260_NationalInstruments.Tests) reach its internal module builder and the web runtime's text writer.
[assembly: InternalsVisibleTo("260_NationalInstruments.Tests")]
