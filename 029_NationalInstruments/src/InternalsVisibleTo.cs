using System.Runtime.CompilerServices;

// The tests run the package manager wrapper, its session initializer and the package cache as the host composes them.
[assembly: InternalsVisibleTo("029_NationalInstruments.Tests")]
