using System.Runtime.CompilerServices;

// The tests drive the conversions between the driver's enums and the IVI DCPwr class enums through their internal members.
[assembly: InternalsVisibleTo("135_NationalInstrumentsModularInstru.Tests")]
