using System.Runtime.CompilerServices;

// The tests drive the maps, the error checks and the version and timeout handling through their internal members.
[assembly: InternalsVisibleTo("257_NationalInstrumentsVisa.Tests")]
