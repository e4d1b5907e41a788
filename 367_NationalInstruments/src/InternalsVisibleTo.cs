using System.Runtime.CompilerServices;

// The tests drive the channel-name parsing, the enum and filter mappings and the error building through their internal members.
[assembly: InternalsVisibleTo("367_NationalInstruments.Tests")]
// The component model's tests build tasks over a driver task that answers in place of the native library.
[assembly: InternalsVisibleTo("106_NationalInstrumentsDAQmxComponen.Tests")]
// The DAQmx parameter providers' tests check the query lists' cache key.
[assembly: InternalsVisibleTo("198_NationalInstruments.Tests")]
// 371's data-logging providers drive the API's internal task through their proxies (371's own copy of these internals is left out).
[assembly: InternalsVisibleTo("371_NationalInstruments")]
// 371's tests drive its task proxy, whose members take the API's internal enums.
[assembly: InternalsVisibleTo("371_NationalInstruments.Tests")]
