using System.Runtime.CompilerServices;

// The tests check how a native status becomes an exception through the internal ExceptionBuilder.
[assembly: InternalsVisibleTo("186_NationalInstrumentsMax.Tests")]
