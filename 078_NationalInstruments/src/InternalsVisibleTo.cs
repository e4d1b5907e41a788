using System.Runtime.CompilerServices;

// The tests reach the error checks, the resources and the time conversion through their internal members.
[assembly: InternalsVisibleTo("078_NationalInstruments.Tests")]
