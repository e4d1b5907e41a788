using System.Runtime.CompilerServices;

// The designers, editors and converters are internal; the part's tests run them.
[assembly: InternalsVisibleTo("369_NationalInstrumentsDesign.Tests")]
