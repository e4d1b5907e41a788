using System.Runtime.CompilerServices;

// The tests drive the event providers and the hosts' toolbox items, which are internal.
[assembly: InternalsVisibleTo("138_NationalInstrumentsCWIMAQControl.Tests")]
