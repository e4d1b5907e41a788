using System.Runtime.CompilerServices;

// The tests run the designers' internal code generation, templates and wizards.
[assembly: InternalsVisibleTo("110_NationalInstrumentsDAQmxComponen.Tests")]
