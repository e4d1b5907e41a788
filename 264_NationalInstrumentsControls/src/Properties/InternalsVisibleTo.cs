using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("264_NationalInstrumentsControls.Tests")]
