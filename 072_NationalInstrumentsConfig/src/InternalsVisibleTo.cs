using System.Runtime.CompilerServices;

// The tests start the reads and saves of the settings models as the page does, through their internal Revert and Save.
[assembly: InternalsVisibleTo("072_NationalInstrumentsConfig.Tests")]
