// Written new: the tests run the task attribute tables, which are internal, as the task proxy does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("371_NationalInstruments.Tests")]
