using System.Runtime.CompilerServices;

// The tests follow the explorer's model through its internal steps (the data items under the project manager's
// items, the parser's and generator's round trip of them).
[assembly: InternalsVisibleTo("090_NationalInstrumentsProjectExplor.Tests")]
