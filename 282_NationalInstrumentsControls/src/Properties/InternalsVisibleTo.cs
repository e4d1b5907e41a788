using System.Runtime.CompilerServices;

// 264 (NationalInstruments.Controls.LabVIEW) builds its multi-plot cursor on the render-target option helpers.
// The tests read the chart data store, the Smith chart coordinate helper, the data processor and the pipeline steps,
// which are internal.
[assembly: InternalsVisibleTo("NationalInstruments.Controls.LabVIEW")]
[assembly: InternalsVisibleTo("282_NationalInstrumentsControls.Tests")]
