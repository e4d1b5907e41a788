using System.Runtime.CompilerServices;

// The tests read the chart data store, the Smith chart coordinate helper, the data processor and the pipeline steps,
// which are internal.
[assembly: InternalsVisibleTo("282_NationalInstrumentsControls.Tests")]
