using System.Runtime.CompilerServices;

// Written new: the tests run the analysis (repetitions vector, consistency), which is internal to the assembly.
[assembly: InternalsVisibleTo("238_NationalInstrumentsRestrictedMul.Tests")]
