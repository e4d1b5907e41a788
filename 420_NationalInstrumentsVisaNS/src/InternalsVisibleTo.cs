using System.Runtime.CompilerServices;

// The tests read through the formatted-input interface and match resources through their internal types.
[assembly: InternalsVisibleTo("420_NationalInstrumentsVisaNS.Tests")]
