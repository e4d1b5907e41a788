using System.Runtime.CompilerServices;

// The tests drive the generator and the marshalling helpers (Generator, Function and Module1 are internal).
[assembly: InternalsVisibleTo("366_CVI.Tests")]
