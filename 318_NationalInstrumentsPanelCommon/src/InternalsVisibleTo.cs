using System.Runtime.CompilerServices;

// The tests of this part (tests/318_NationalInstrumentsPanelCommon.Tests) reach the editors' internal rules.
[assembly: InternalsVisibleTo("318_NationalInstrumentsPanelCommon.Tests")]
