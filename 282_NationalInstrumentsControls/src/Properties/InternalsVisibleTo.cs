using System.Runtime.CompilerServices;

// The tests read the chart data store and the Smith chart coordinate helper, which are internal.
[assembly: InternalsVisibleTo("282_NationalInstrumentsControls.Tests")]
