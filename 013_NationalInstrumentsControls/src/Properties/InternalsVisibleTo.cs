using System.Runtime.CompilerServices;

// The tests read the numeric operations and the exponent helper of the text box.
[assembly: InternalsVisibleTo("013_NationalInstrumentsControls.Tests")]
