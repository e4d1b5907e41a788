// Written new: the part's tests reach the engine's internal start and password check.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("133_NationalInstruments.Tests")]
