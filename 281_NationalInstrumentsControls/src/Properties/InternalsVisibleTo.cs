using System.Runtime.CompilerServices;

// The parts built on this assembly use its internal helpers throughout (WeakEvent, MathUtility, the scale presenters, the
// data mapper proxies and clones); the names are the ones their code gives them. The tests read the SI parsing helpers.
[assembly: InternalsVisibleTo("NationalInstruments.Controls.Numerics")]
[assembly: InternalsVisibleTo("NationalInstruments.Controls.Graphs")]
[assembly: InternalsVisibleTo("NationalInstruments.Controls.Booleans")]
[assembly: InternalsVisibleTo("NationalInstruments.Controls.Industry")]
[assembly: InternalsVisibleTo("NationalInstruments.SCT")]
[assembly: InternalsVisibleTo("NationalInstruments.ShellControls")]
[assembly: InternalsVisibleTo("NationalInstruments.Controls.LabVIEW")]
[assembly: InternalsVisibleTo("NationalInstruments.Controls.LabVIEW.Design")]
[assembly: InternalsVisibleTo("NationalInstruments.Controls.Runtime")]
[assembly: InternalsVisibleTo("281_NationalInstrumentsControls.Tests")]
[assembly: InternalsVisibleTo("282_NationalInstrumentsControls.Tests")]
