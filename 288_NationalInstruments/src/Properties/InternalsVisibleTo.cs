using System.Runtime.CompilerServices;

// The tests reach the assembly's internal range rules (as 281's tests do its internals).
[assembly: InternalsVisibleTo("288_NationalInstruments.Tests")]
