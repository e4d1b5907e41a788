using System.Runtime.CompilerServices;

// The part's tests (tests/223_NationalInstrumentsRestrictedCCo.Tests) name its internal state lexers.
[assembly: InternalsVisibleTo("223_NationalInstrumentsRestrictedCCo.Tests")]
