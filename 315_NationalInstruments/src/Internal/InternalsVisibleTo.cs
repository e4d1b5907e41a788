using System.Runtime.CompilerServices;

// The tests drive the marshaling copiers, which are internal, on managed memory.
[assembly: InternalsVisibleTo("315_NationalInstruments.Tests")]
