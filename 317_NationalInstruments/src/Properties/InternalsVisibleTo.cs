using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("317_NationalInstruments.Tests")]
