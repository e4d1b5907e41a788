// The tests set a reflector on a graph as a model of computation's plug-in does (DfirReflectionUtilities.SetReflector is
// internal).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("357_NationalInstruments.Tests")]
