using System.Runtime.CompilerServices;

// The tests run the tool's internal .mxb creators and wizard helpers.
[assembly: InternalsVisibleTo("136_NationalInstruments.Tests")]
