using System.Runtime.CompilerServices;

// The tests drive the enum conversions, the time-span and waveform helpers and the property store through their internal members.
[assembly: InternalsVisibleTo("120_NationalInstrumentsModularInstru.Tests")]
