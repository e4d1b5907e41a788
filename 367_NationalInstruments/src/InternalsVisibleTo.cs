using System.Runtime.CompilerServices;

// The tests drive the channel-name parsing, the enum and filter mappings and the error building through their internal members.
[assembly: InternalsVisibleTo("367_NationalInstruments.Tests")]
