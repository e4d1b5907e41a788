using System.Runtime.CompilerServices;

// Written new: the tests run the licence definition's compile-time check, which is internal to the assembly.
[assembly: InternalsVisibleTo("309_NationalInstrumentsMocCommon.Tests")]
