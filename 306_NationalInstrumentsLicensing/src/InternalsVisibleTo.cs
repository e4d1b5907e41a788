using System.Runtime.CompilerServices;

// The tests run the licence manager's client proxy and the add-on licence reader, which are internal.
[assembly: InternalsVisibleTo("306_NationalInstrumentsLicensing.Tests")]
