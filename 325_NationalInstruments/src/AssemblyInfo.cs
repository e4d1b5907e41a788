[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("325_NationalInstruments.Tests")]
