using System.Runtime.CompilerServices;

// The tests parse arguments through the internal command-line handler.
[assembly: InternalsVisibleTo("374_NationalInstruments.Tests")]
