using System.Runtime.CompilerServices;

// The tests drive the conversions between the driver's enums and the IVI class enums through their internal members.
[assembly: InternalsVisibleTo("236_NationalInstrumentsModularInstru.Tests")]
