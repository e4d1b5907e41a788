using System.Runtime.CompilerServices;

// The tests read the numeric operations and the exponent helper of the text box.
[assembly: InternalsVisibleTo("013_NationalInstrumentsControls.Tests")]

// The LabVIEW controls' numeric touch pad derives from NumericTextBase and edits through its interactor and operations.
[assembly: InternalsVisibleTo("NationalInstruments.Controls.LabVIEW")]
