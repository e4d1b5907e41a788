using System.Runtime.CompilerServices;

// The part's tests reach its internal test panel view models.
[assembly: InternalsVisibleTo("278_NationalInstruments.Tests")]
